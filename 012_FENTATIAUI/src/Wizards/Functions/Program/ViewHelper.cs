/*
 * Copies data both ways between a program function's option model and its wizard view model, and
 * builds the wizard's page list. Loading fills the view model's function fields, a diagnostic list
 * of output and input signals with the functions that consume them, the program steps sorted by
 * ordinal, and the calendar activities. Saving writes those fields back and updates the
 * installation. It then matches each step and activity to its model option by parameter id,
 * creating options for those without a match and writing the new ids back so a later save updates
 * rather than adds. With the local calendar turned off, saving removes only activities still
 * flagged new and stores none.
 */
namespace FENTATIA.UI.Wizards.Functions.Program
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using FENTATIA.Assets;
    using ResourceLoader.Images;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Parameters.v2;
    using FENTATIA.Model.PredefinedFunctions;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram.Assets;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram.Commands;
    using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
    using FENTATIA.ObjectModel.OptionModels.OptionCommands;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Core.Wizards;
    using FENTATIA.UI.Extensions;
    using FENTATIA.UI.Wizards.Functions.Pages;
    using FENTATIA.UI.Wizards.Functions.Program.Pages;
    using FENTATIA.UI.Wizards.Functions.Program.ProgramStep;
    using FENTATIA.UI.Wizards.Functions.Program.ProgramSteps;
    using FENTATIA.UI.Wizards.SharedSteps;

    public static class ViewHelper
    {
        /// <summary>
        /// Returns the installation singleton on every access.
        /// </summary>
        private static Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        #region *** Methods ***
        public static void UpdateViewModelFromModel(FnViewModel viewModel, FnProgram model)
        {
            viewModel.FunctionName = model.RawFunction.Name;
            viewModel.CurrentFxLocation = model.RawFunction.CurrentLocation;
            viewModel.StepTimeOn = model.TimeOn.Content.Value;
            // While the delay-off asset is still in its default state, the default value is shown;
            // otherwise the stored value is shown.
            if (model.DelayOff.Content.State.HasFlag(Asset.AssetState.Default))
            {
                viewModel.StepDelayOff = model.DelayOff.Content.Default;
            }
            else
            {
                viewModel.StepDelayOff = model.DelayOff.Content.Value;
            }

            viewModel.StepSignalStatusIsInvolved = model.UiPreferences.IsInvolvedSignalStatus.Value;
            viewModel.StepCurrentLocationIsInvolved = model.UiPreferences.IsInvolvedCurrentLocation.Value;
            viewModel.StepCurrentLocalCalendarIsInvolved = model.UiPreferences.IsInvolvedLocalCalendar.Value;
            viewModel.StepFunctionStateIsInvolved = model.UiPreferences.IsInvolvedFunctionState.Value;
            Installation.GetInstance().UpdateSignalUsedInFx();

            // Signal diagnostic
            const int Multiplier = -1;
            // Random.Next returns a non-negative int, so multiplying by -1 gives zero or a
            // negative value. It serves as the header's index and as the grouping index of every
            // signal row, while function rows group under their signal's row index, which is never
            // negative.
            int random = Multiplier * new Random(DateTime.Now.Millisecond).Next();
            viewModel.StepDiagnosticSignals.Clear();
            const int firstIndex = 0;
            int secondIndex = firstIndex;
            int thirdIndex = firstIndex;
            DummyElement elementToAdd = new DummyElement();
            elementToAdd.Name = UILabels.Functions.Localize();
            elementToAdd.Family = ElementFamilies.System;
            IList<IFunction> functionToBeEmpty = new List<IFunction>();
            // The header row, captioned with the localized functions label, is added only when the
            // function has at least one physical output signal. Its grouping index is -1.
            if (model.RawFunction.ProvidedSignals[SignalDirections.PhysicalOut].Count != firstIndex)
            {
                viewModel.StepDiagnosticSignals.Add(new FunctionStateViewModel(elementToAdd, functionToBeEmpty, random, -1, true));
            }

            // Worked trace: take output signals A and B, where A is consumed by visible functions
            // F1 and F2. A gets index 0, F1 and F2 get 1 and 2 with grouping index 0, and B gets
            // index 3. Consumers that are not Visible get no row and use no index.
            foreach (ISignal signal in model.RawFunction.ProvidedSignals[SignalDirections.PhysicalOut])
            {
                IList<IFunction> functionThatConsumeSignal = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(signal);
                // For each output signal, secondIndex runs across all rows. Function rows beneath
                // a signal share thirdIndex, the row index of that signal.
                viewModel.StepDiagnosticSignals.Add(new FunctionStateViewModel(signal, functionThatConsumeSignal, secondIndex, random, false));
                thirdIndex = secondIndex;
                secondIndex++;
                foreach (IFunction func in functionThatConsumeSignal)
                {
                    if (func.Visibility == Visibilities.Visible)
                    {
                        viewModel.StepDiagnosticSignals.Add(new FunctionStateViewModel(func, functionThatConsumeSignal, secondIndex, thirdIndex, false));
                        secondIndex++;
                    }
                }

                thirdIndex++;
            }
            thirdIndex++;
            // Input signals continue the same index sequence after the outputs. Here every
            // consuming function gets a row, whatever its visibility.
            foreach (ISignal signal in model.RawFunction.ProvidedSignals[SignalDirections.Input])
            {
                IList<IFunction> functionThatConsumeSignal = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(signal);
                viewModel.StepDiagnosticSignals.Add(new FunctionStateViewModel(signal, functionThatConsumeSignal, secondIndex, random, false));
                thirdIndex = secondIndex;
                secondIndex++;
                foreach (IFunction func in functionThatConsumeSignal)
                {
                    viewModel.StepDiagnosticSignals.Add(new FunctionStateViewModel(func, functionThatConsumeSignal, secondIndex, thirdIndex, false));
                    secondIndex++;
                }
            }

            // The icon fields are set only when the model has a non-empty custom icon name;
            // otherwise the view model keeps whatever values it already had.
            if (!string.IsNullOrEmpty(model.Info.CustomIcon.Value))
            {
                viewModel.CustomIconFullPath = GetFullPath(model.Info.CustomIcon.Value);
                viewModel.SelectedCustomIcon = model.Info.CustomIcon.Value;
            }

            DateTime now = DateTime.Now;
            DateTime today = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
            // Example: a maximum of 5400 seconds gives 01:30 today. The same value goes to every
            // step and to the function view model.
            DateTime delayOffMaxValue = today.AddSeconds(model.DelayOff.Content.Max);
            viewModel.Steps.Clear();
            // Steps are sorted by their Ordinal asset's Value, while each step view model is
            // filled from the CurrentValue properties.
            foreach (FENTATIA.ObjectModel.OptionModels.Functions.FnProgram.ProgramStep item in model.ProgramSteps.OrderBy(ps => ps.Ordinal.Value))
            {
                StepViewModel stepViewModel = new StepViewModel
                {
                    Ordinal = item.Ordinal.CurrentValue,
                    Enabled = item.Enabled.CurrentValue,
                    Name = item.Name.CurrentValue,
                    TimeOn = item.TimeOn.CurrentValue,
                    DelayOff = item.DelayOff.CurrentValue,
                    DelayOffMaxValue = delayOffMaxValue,
                    ParameterId = item.ParameterId.CurrentValue
                };
                foreach (AssetElementContainer.ElementStep element in item.ElementContainer.Elements)
                {
                    var eleVm = new ElementViewModel();
                    eleVm.Id = element.Id;
                    stepViewModel.Elements.Add(eleVm);
                }

                viewModel.Steps.Add(stepViewModel);
            }

            viewModel.StepDelayOffMaxValue = delayOffMaxValue;

            // View model RTC Activity list
            viewModel.RtcActivities.Clear();
            foreach (var actModel in model.RtcActivities)
            {
                var actVmodel = new RtcActivityViewModel();
                actVmodel.Index = actModel.Index.Value;
                actVmodel.ParamertId = actModel.ParameterId.Value;
                actVmodel.Description = actModel.Description.Value;
                actVmodel.IsEnabled = actModel.Enable.Value;
                actVmodel.Time = actModel.DayTime.Value;
                actVmodel.MonthDaysArray = actModel.MonthDays.Value;
                actVmodel.MonthsArray = actModel.Months.Value;
                actVmodel.WeekDaysArray = actModel.WeekDays.Value;
                actVmodel.ApplyLevel = actModel.Output.Value;
                // Only the first command of an activity is read, and only if it is a
                // ProgramActionCommand; otherwise Request keeps its default.
                var commands = actModel.Commands.GetCommands();
                if (commands.Any())
                {
                    var cmdModel = commands.FirstOrDefault() as ProgramActionCommand;
                    if (cmdModel != null)
                    {
                        actVmodel.Request = cmdModel.Request.Value;
                    }
                }

                viewModel.RtcActivities.Add(actVmodel);
            }
        }

        public static void UpdateModelFromViewModel(FnProgram model, FnViewModel viewModel)
        {
            model.RawFunction.Name = viewModel.FunctionName;
            model.RawFunction.CurrentLocation = viewModel.CurrentFxLocation;
            model.TimeOn.Content.Value = viewModel.StepTimeOn;
            model.DelayOff.Content.Value = viewModel.StepDelayOff;
            model.UiPreferences.IsInvolvedSignalStatus.Value = viewModel.StepSignalStatusIsInvolved;
            model.UiPreferences.IsInvolvedCurrentLocation.Value = viewModel.StepCurrentLocationIsInvolved;
            model.UiPreferences.IsInvolvedLocalCalendar.Value = viewModel.StepCurrentLocalCalendarIsInvolved;
            model.UiPreferences.IsInvolvedFunctionState.Value = viewModel.StepFunctionStateIsInvolved;
            model.Info.CustomIcon.Value = viewModel.SelectedCustomIcon;

            // Save
            Installation.GetInstance().Update(model.RawFunction);

            // Update or create stepss
            foreach (var stepVm in viewModel.Steps.ToList())
            {
                //*** UPDATE PROGRAM STEPS **********************************
                var programStep = model.ProgramSteps.SingleOrDefault(a => a.ParameterId.Value == stepVm.ParameterId);
                // A view-model step with no model step of the same parameter id gets a new option
                // registered with the option manager. SingleOrDefault throws if two model steps
                // share that id.
                if (programStep == null)
                {
                    programStep = new FENTATIA.ObjectModel.OptionModels.Functions.FnProgram.ProgramStep(UniqueIdentifierHelper.GetInstance().GetNewId(), viewModel.FxModel.RawFunction.UId, "ProgramStep");
                    programStep.Identifier.Context = $"{programStep.ParameterId.Value}";
                    OptionManager.Instance.Add(programStep);
                    // Writing the id back lets the next save find this option instead of creating
                    // another.
                    stepVm.ParameterId = programStep.ParameterId.Value;
                }

                programStep.Ordinal.Value = stepVm.Ordinal;
                programStep.Enabled.Value = stepVm.Enabled;
                programStep.Name.Value = stepVm.Name;
                programStep.TimeOn.Value = stepVm.TimeOn;
                programStep.DelayOff.Value = stepVm.DelayOff;
                // The element list is rebuilt from scratch, so removed elements disappear and the
                // order follows the view model.
                programStep.ElementContainer.Elements.Clear();
                foreach (var eviewModel in stepVm.Elements)
                {
                    var elementStep = new AssetElementContainer.ElementStep();
                    elementStep.Id = eviewModel.Id;
                    programStep.ElementContainer.Elements.Add(elementStep);
                }
            }

            // No calendar, no rtc activities
            if (!viewModel.StepCurrentLocalCalendarIsInvolved)
            {
                // Without the local calendar no activity is saved. The method returns here, after
                // the function fields and steps have already been written.
                RemoveAllRctActivities(model);
                return;
            }

            // Update or create rct activities
            // Add activities at the end, even if there are removed activities
            var rctActIndex = 0;
            // New activity indices start one past the highest existing index, so none is reused:
            // existing indices 0, 1 and 4 give 5, then 6. With no activities, the first index is
            // 0.
            if (model.RtcActivities.Any())
            {
                rctActIndex = model.RtcActivities.Max(a => a.Index.Value) + 1;
            }

            foreach (var actVm in viewModel.RtcActivities.ToList())
            {
                // **** RCT ACTIVITY *****************
                var rctActModel =
                    model.RtcActivities.SingleOrDefault(a => a.ParameterId.Value == actVm.ParamertId);
                // An activity without a matching parameter id is new. It takes the next index and
                // a fresh id, and both are written back to the view model so a repeated save
                // updates it.
                if (rctActModel == null)
                {
                    // New activity
                    int actIndex = rctActIndex++;
                    int paramId = UniqueIdentifierHelper.GetInstance().GetNewId();
                    rctActModel = new FunctionOptionRtcActivity(paramId, viewModel.FxModel.RawFunction.UId, "rtcActivity", actIndex, actVm.Description);
                    rctActModel.Identifier.Context = actIndex.ToString();
                    OptionManager.Instance.Add(rctActModel);

                    // Send id to the view
                    actVm.Index = actIndex;
                    actVm.ParamertId = paramId;
                }

                rctActModel.Index.Value = actVm.Index;
                rctActModel.Description.Value = actVm.Description;
                rctActModel.Enable.Value = actVm.IsEnabled;
                rctActModel.DayTime.Value = actVm.Time;
                rctActModel.MonthDays.Value = actVm.MonthDaysArray;
                rctActModel.Months.Value = actVm.MonthsArray;
                rctActModel.WeekDays.Value = actVm.WeekDaysArray;
                rctActModel.Output.Value = actVm.ApplyLevel;

                // Update comands
                rctActModel.Commands.ClearCommands();
                // Each save replaces the activity's commands with exactly one program action
                // command. It targets the function's action parameter and carries the view's
                // request.
                var cmdModel = new ProgramActionCommand(model.Action.ParameterId.Value);
                cmdModel.Request.Value = actVm.Request;
                rctActModel.Commands.AddCommand(cmdModel);
            }
        }

        private static void RemoveAllRctActivities(FnProgram model)
        {
            foreach (FunctionOptionRtcActivity actModel in model.RtcActivities)
            {
                // Remove from parameters
                FENTATIA.ObjectModel.OptionModels.OptionBase op = OptionManager.Instance.Get(actModel.ParameterId.Value);
                // Only activities whose option is still flagged New are removed from the option
                // manager; those without that flag stay registered.
                if (op != null && op.FullAssetsState.HasFlag(Asset.AssetState.New))
                {
                    OptionManager.Instance.Remove(op);
                }
            }
        }

        public static FnViewModel GetNewViewModelForAdd(FnProgram model)
        {
            var fnViewModel = new FnViewModel(model);
            // For a new function, signal status and current location are marked as involved on the
            // model, after the view model has been created.
            model.UiPreferences.IsInvolvedSignalStatus.Value = true;
            model.UiPreferences.IsInvolvedCurrentLocation.Value = true;
            return fnViewModel;
        }

        public static FnViewModel GetNewViewModelForEdit(FnProgram model)
        {
            var fnViewModel = new FnViewModel(model);
            return fnViewModel;
        }

        public static IList<WizardStepPage> GetWizardPages(FnProgram model)
        {
            // The ten pages come in a fixed order; the last two are given no SystemName.
            List<WizardStepPage> returnList = new List<WizardStepPage>
            {
                new StepFnOptionsView(UILabels.FunctionOptions.ToLocalizationKey(), false) { SystemName = nameof(StepFnOptionsView) },
                new SignalLink(model.InputSignals, FENTATIA.Localization.Keys.Wizards.CommonEntries.InputSignals, false, false) { SystemName = "StepInputSignals" },
                new StepFnProgramStepView(FENTATIA.Localization.Keys.Wizards.Function.Program.Pages.ProgramStep.StepName, false) { SystemName = "StepProgramStep" },
                new SignalLink(model.FeedbackSignals, FENTATIA.Localization.Keys.Wizards.CommonEntries.FeedbackSignals, false, false) { SystemName = "StepFeedbackSignals" },
                new SignalLink(model.ForceOn, UILabels.ForceOutputFullyOn.ToLocalizationKey(), false, false) { SystemName = "StepForceOn" },
                new SignalLink(model.ForceOff, UILabels.ForceOutputFullyOff.ToLocalizationKey(), false, false) { SystemName = "StepForceOff" },
                new StepRtcView(FENTATIA.Localization.Keys.Wizards.CommonEntries.Calendars, true) { SystemName = "StepLocalCalendar" },
                new StepFunctionSignalStatus { SystemName = "StepSignalStatus" }, new SharedCurrentLocation(UILabels.LocationSelection.ToLocalizationKey()),
                new SignalLink(model.FunctionStateExternal, FENTATIA.Localization.Keys.Wizards.CommonEntries.FunctionInputs, true, false)
            };
            return returnList;
        }

        private static string GetFullPath(string partialPath)
        {
            // Prefixes the icon name with the CustomIcons folder before resolving it through the
            // image cache.
            return ImageCache.ToImageUri($"CustomIcons/{partialPath}", 80);
        }
    }
    #endregion
}
