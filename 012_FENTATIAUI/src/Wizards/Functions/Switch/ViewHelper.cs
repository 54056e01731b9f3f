/*
 * Copies settings in both directions between an FnSwitch model and the FnViewModel that the switch
 * wizard pages bind to, and builds that wizard's page list. UpdateViewModelFromModel fills scalar
 * fields, a tree of diagnostic signal rows, the calendar activities and the display selection.
 * UpdateModelFromViewModel writes the edited values back and creates or removes calendar options
 * in the OptionManager singleton. Both methods also use the Installation singleton. The view
 * model's step flags mirror the model's UiPreferences values.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
using ResourceLoader.Images;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch.Commands;
using FENTATIA.ObjectModel.OptionModels.OptionCommands;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.Functions.Pages;
using FENTATIA.UI.Wizards.Functions.Switch.Pages;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Wizards.SharedSteps;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Helpers.CarPark;
using FENTATIA.Model.Parameters.v2;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.CommonEntries;
using CommandDisplay = FENTATIA.Localization.Keys.Wizards.Function.Switch.Pages.CommandDisplay;


namespace FENTATIA.UI.Wizards.Functions.Switch
{
    public static class ViewHelper
    {
        /// <summary>
        /// Calls GetInstance on each use instead of caching the instance.
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();

        public static void UpdateViewModelFromModel(FnViewModel viewModel, FnSwitch model)
        {
            viewModel.FunctionName = model.RawFunction.Name;
            viewModel.CurrentFxLocation = model.RawFunction.CurrentLocation;
            // Min and max are loaded for display only; UpdateModelFromViewModel writes back just
            // the current value.
            viewModel.StepDisableTimeoutCurrentValue = model.DisableTimeout.Content.Value;
            viewModel.StepDisableTimeoutMinValue = model.DisableTimeout.Content.Min;
            viewModel.StepDisableTimeoutMaxValue = model.DisableTimeout.Content.Max;
            viewModel.StepTimerOff = model.TimerOff.Content.Value;
            viewModel.StepSignalStatusIsInvolved = model.UiPreferences.IsInvolvedSignalStatus.Value;
            viewModel.StepCurrentLocationIsInvolved = model.UiPreferences.IsInvolvedCurrentLocation.Value;
            viewModel.StepLocalCalendarIsInvolved = model.UiPreferences.IsInvolvedLocalCalendar.Value;
            viewModel.StepFunctionStateIsInvolved = model.UiPreferences.IsInvolvedFunctionState.Value;
            viewModel.StepCommandDisplayIsInvolved = model.UiPreferences.IsInvolvedCommandDisplay.Value;

            // Called before the consumer lookups in the loops below.
            Installation.GetInstance().UpdateSignalUsedInFx();

            var functionIndex = -1;
            // Random.Next returns a non-negative value, so multiplying by -1 makes the group id
            // zero or negative; the generator is seeded from the current millisecond.
            var fxGroupId = functionIndex * new Random((DateTime.Now).Millisecond).Next();
            viewModel.StepDiagnosticSignals.Clear();
            var counter = 0;
            var previousCounter = 0;
            var dEsIOSt = new DummyElement();
            dEsIOSt.Name = UILabels.Functions.Localize();
            dEsIOSt.Family = ElementFamilies.System;
            var dEsListOutputSt = new List<IFunction>();
            // The header row uses fxGroupId as its own id and -1 as its parent, has an empty
            // consumer list, and is added only when there are output signals.
            if (model.RawFunction.ProvidedSignals[SignalDirections.Output].Count != 0)
            {
                viewModel.StepDiagnosticSignals.Add(
                    new FunctionStateViewModel(dEsIOSt, dEsListOutputSt, fxGroupId, -1, true));
            }

            // Each output row takes the next counter value as its id and fxGroupId as its parent,
            // followed by its public consumers as children. Example: with output O1 having public
            // consumer A and non-public consumer B, then output O2, O1 gets id 0, A gets id 1 with
            // parent 0, B is skipped, and O2 gets id 2.
            foreach (var outputSignal in model.RawFunction.ProvidedSignals[SignalDirections.Output])
            {
                var functionThatConsumeSignal = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(outputSignal);
                viewModel.StepDiagnosticSignals.Add(new FunctionStateViewModel(outputSignal, functionThatConsumeSignal,
                    counter, fxGroupId, false));
                previousCounter = counter;
                counter++;
                foreach (var function in functionThatConsumeSignal)
                {
                    if (function.Visibility == Visibilities.Public)
                    {
                        // Consumer rows use previousCounter, the id of the output row just added,
                        // as their parent.
                        viewModel.StepDiagnosticSignals.Add(new FunctionStateViewModel(function,
                            functionThatConsumeSignal, counter, previousCounter, false));
                        counter++;
                    }
                }

                previousCounter++;
            }

            previousCounter++;

            // Input rows continue the same counter and also hang off fxGroupId, so in the example
            // above the first input gets id 3. Unlike the output loop, every consumer is added
            // whatever its visibility.
            foreach (var inputSignal in model.RawFunction.ProvidedSignals[SignalDirections.Input])
            {
                var functionThatConsumeSignal = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(inputSignal);
                viewModel.StepDiagnosticSignals.Add(new FunctionStateViewModel(inputSignal, functionThatConsumeSignal,
                    counter, fxGroupId, false));
                previousCounter = counter;
                counter++;
                foreach (var function in functionThatConsumeSignal)
                {
                    viewModel.StepDiagnosticSignals.Add(new FunctionStateViewModel(function, functionThatConsumeSignal,
                        counter, previousCounter, false));
                    counter++;
                }
            }

            // The icon fields keep their previous values when the stored icon name is null or
            // empty.
            if (!string.IsNullOrEmpty(model.CustomIcon.Content.Value))
            {
                viewModel.CustomIconFullPath = GetFullPath(model.CustomIcon.Content.Value);
                viewModel.SelectedCustomIcon = model.CustomIcon.Content.Value;
            }

            viewModel.RtcActivities.Clear();
            // The list is rebuilt from scratch, and each calendar activity becomes one row copying
            // its index, parameter id and schedule fields.
            foreach (var activity in model.RtcActivities)
            {
                var rtcActVm = new RtcActivityViewModel();
                rtcActVm.Index = activity.Index.Value;
                rtcActVm.ParamertId = activity.ParameterId.Value;
                rtcActVm.Description = activity.Description.Value;
                rtcActVm.IsEnabled = activity.Enable.Value;
                rtcActVm.Time = activity.DayTime.Value;
                rtcActVm.MonthDaysArray = activity.MonthDays.Value;
                rtcActVm.MonthsArray = activity.Months.Value;
                rtcActVm.WeekDaysArray = activity.WeekDays.Value;
                rtcActVm.ApplyLevel = activity.Output.Value;

                // Only the first command is read, and only if it is a SwitchActionCommand;
                // otherwise Value keeps the row's default.
                var commands = activity.Commands.GetCommands();
                if (commands.Any())
                {
                    if (commands.FirstOrDefault() is SwitchActionCommand command)
                    {
                        rtcActVm.Value = command.Value.Value;
                    }
                }

                viewModel.RtcActivities.Add(rtcActVm);
            }

            // DisplayEditValue receives the ids of the displays stored on the model; Displays
            // below lists every display device, keyed by UId. Neither list is cleared first.
            foreach (var display in model.CommandDisplay.DisplayInfo.Displays)
            {
                viewModel.DisplayEditValue.Add(display.Id);
            }
            foreach (var dev in CarParkInterfaceDisplayHelper.GetModuleDisplayTech())
            {
                viewModel.Displays.Add(new DisplayItem { Key = dev.UId, Text = dev.Name });
            }
            // One Command is shown for all displays. It is taken from the first stored display and
            // left unchanged when none are stored.
            if (model.CommandDisplay.DisplayInfo.Displays.Any())
            {
                viewModel.Command = model.CommandDisplay.DisplayInfo.Displays.FirstOrDefault().Command;
            }
        }

        /// <summary>
        /// Writes the scalar fields back in reverse; the timeout min and max are not written.
        /// </summary>
        public static void UpdateModelFromViewModel(FnSwitch model, FnViewModel viewModel)
        {
            model.RawFunction.Name = viewModel.FunctionName;
            model.RawFunction.CurrentLocation = viewModel.CurrentFxLocation;
            model.DisableTimeout.Content.Value = viewModel.StepDisableTimeoutCurrentValue;
            model.TimerOff.Content.Value = viewModel.StepTimerOff;
            model.UiPreferences.IsInvolvedSignalStatus.Value = viewModel.StepSignalStatusIsInvolved;
            model.UiPreferences.IsInvolvedCurrentLocation.Value = viewModel.StepCurrentLocationIsInvolved;
            model.UiPreferences.IsInvolvedLocalCalendar.Value = viewModel.StepLocalCalendarIsInvolved;
            model.UiPreferences.IsInvolvedFunctionState.Value = viewModel.StepFunctionStateIsInvolved;
            model.UiPreferences.IsInvolvedCommandDisplay.Value = viewModel.StepCommandDisplayIsInvolved;
            model.CustomIcon.Content.Value = viewModel.SelectedCustomIcon;

            // The installation is updated with the renamed and relocated raw function before any
            // calendar options are touched.
            CurrInstallation.Update(model.RawFunction);
            // When the calendar step is not involved, the stored activities are dropped from the
            // OptionManager and the view model rows are ignored.
            if (!viewModel.StepLocalCalendarIsInvolved)
            {
                RemoveAllRctActivities(model);
            }
            else
            {
                var counter = 0;
                // New activities get indices above the highest stored one. Example: stored indices
                // 0 and 3 give counter 4, so two new rows get 4 and 5. With no stored activities,
                // counting starts at 0.
                if (model.RtcActivities.Any())
                {
                    counter = model.RtcActivities.Max(a => a.Index.Value) + 1;
                }

                // Rows are matched to stored options by parameter id, and SingleOrDefault throws
                // if two stored activities share one. Stored activities with no matching row are
                // left unchanged.
                foreach (var actVm in viewModel.RtcActivities.ToList())
                {
                    var newOption = model.RtcActivities.SingleOrDefault(a => a.ParameterId.Value == actVm.ParamertId);
                    // A row without a stored option is new. It gets a fresh parameter id and the
                    // next index, the option is registered with the OptionManager, and both values
                    // are written back to the row so a later save updates it instead of creating
                    // another.
                    if (newOption == null)
                    {
                        var indice = counter++;
                        var paramId = UniqueIdentifierHelper.GetInstance().GetNewId();
                        newOption = new FunctionOptionRtcActivity(paramId, viewModel.FxModel.RawFunction.UId,
                            "rtcActivity", indice, actVm.Description);

                        newOption.Identifier.Context = indice.ToString();
                        OptionManager.Instance.Add(newOption);

                        actVm.Index = indice;
                        actVm.ParamertId = paramId;
                    }

                    newOption.Index.Value = actVm.Index;
                    newOption.Description.Value = actVm.Description;
                    newOption.Enable.Value = actVm.IsEnabled;
                    newOption.DayTime.Value = actVm.Time;
                    newOption.MonthDays.Value = actVm.MonthDaysArray;
                    newOption.Months.Value = actVm.MonthsArray;
                    newOption.WeekDays.Value = actVm.WeekDaysArray;
                    newOption.Output.Value = actVm.ApplyLevel;

                    // Commands are replaced, so each activity ends with exactly one
                    // SwitchActionCommand, which targets the model's Action parameter and carries
                    // the row's value.
                    newOption.Commands.ClearCommands();
                    var actionCommand =
                        new SwitchActionCommand(model.Action.ParameterId.Value);
                    actionCommand.Value.Value = actVm.Value;
                    newOption.Commands.AddCommand(actionCommand);
                }
            }

            // Displays are rebuilt from the selected ids, all sharing the single view-model
            // Command; an empty selection leaves none. The int cast in the foreach throws if an
            // entry is not a boxed int.
            model.CommandDisplay.DisplayInfo.Displays.Clear();
            foreach (int item in viewModel.DisplayEditValue)
            {
                model.CommandDisplay.DisplayInfo.Displays.Add(new DisplayInfo
                {
                    Id = item,
                    Command = viewModel.Command
                });
            }
        }

        /// <summary>
        /// Turns on the disable-automation, signal-status and current-location steps in the model's
        /// preferences after the view model has been created.
        /// </summary>
        public static FnViewModel GetNewViewModelForAdd(FnSwitch model)
        {
            var viewModel = new FnViewModel(model);
            model.UiPreferences.IsInvolvedDisableAutomation.Value = true;
            model.UiPreferences.IsInvolvedSignalStatus.Value = true;
            model.UiPreferences.IsInvolvedCurrentLocation.Value = true;
            return viewModel;
        }

        /// <summary>
        /// Editing keeps the model's stored preferences as they are.
        /// </summary>
        public static FnViewModel GetNewViewModelForEdit(FnSwitch model) => new FnViewModel(model);

        /// <summary>
        /// The list order is the wizard's step order. SystemName strings label the pages, but the
        /// location page and the function-inputs SignalLink get none. The disable-automation page
        /// carries the force-on and force-off SignalLinks as child steps.
        /// </summary>
        public static IList<WizardStepPage> GetWizardPages(FnSwitch model)
        {
            var pages = new List<WizardStepPage>
                {
                    new StepFnOptionsView(UILabels.FunctionOptions.ToLocalizationKey()) {SystemName = "StepFnOptionsView"},
                    new SignalLink(model.InputSignals, CommonEntries.InputSignals) {SystemName ="StepInputSignals"},
                    new SignalLink(model.OutputSignals, CommonEntries.OutputSignals){SystemName = "StepOutputSignals"},
                    new SignalLink(model.FeedbackSignals, CommonEntries.FeedbackSignals){SystemName = "StepFeedbackSignals"}
                };

            var disableAutomation = new StepFnDisableAutomation(model.Disable, UILabels.DisableAutomation.ToLocalizationKey())
            {
                SystemName = "StepDisableAutomation"
            };
            disableAutomation.AddChildStepPage(new SignalLink(model.ForceOn, UILabels.ForceOutputFullyOn.ToLocalizationKey())
            {
                SystemName = "StepDisableAutomationForceOutputFullyOn"
            });
            disableAutomation.AddChildStepPage(new SignalLink(model.ForceOff, UILabels.ForceOutputFullyOff.ToLocalizationKey())
            {
                SystemName = "StepDisableAutomationForceOutputFullyOff"
            });
            pages.Add(disableAutomation);

            pages.Add(new StepFunctionSignalStatus {SystemName = "StepSignalStatus"});
            pages.Add(new SharedCurrentLocation(UILabels.LocationSelection.ToLocalizationKey()));
            pages.Add(new SignalLink(model.FunctionStateExternal, CommonEntries.FunctionInputs, true));
            pages.Add(new StepRtcView(CommonEntries.Calendars,true){SystemName = "StepLocalCalendar"});
            pages.Add(new StepCommandDisplay(CommandDisplay.StepName, true){SystemName ="StepCommandDisplay"});
            return pages;
        }

        private static string GetFullPath(string partialPath)
        {
            // Prefixes the CustomIcons folder to the stored name and passes 80 to
            // ImageCache.ToImageUri.
            return ImageCache.ToImageUri(@"CustomIcons/" + partialPath, 80);
        }

        private static void RemoveAllRctActivities(FnSwitch model)
        {
            // Removes only options that the OptionManager finds and whose asset state includes
            // Saved; the model's RtcActivities collection itself is not changed here.
            foreach (var activity in model.RtcActivities)
            {
                var option = OptionManager.Instance.Get(activity.ParameterId.Value);
                if (option != null && option.FullAssetsState.HasFlag(Asset.AssetState.Saved))
                    OptionManager.Instance.Remove(option);
            }
        }
    }
}
