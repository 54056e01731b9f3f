/*
 * Opens modal wizards that add or edit four kinds of function: analog math, scheduler, simple
 * sequence and dimmer sequence. Each add or edit method runs the same steps in order. It sets a
 * wait cursor and registers handlers on the dialog invoker. It builds the Wizard3 settings and a
 * view model in Add or Edit modality, then creates a controller that it stores in the shared
 * static field _currentWizardController. It loads that controller's pages from the matching
 * GetPages_ builder, clears the cursor and shows the dialog. On a true result the function is
 * inserted or updated in CurrInstallation, and the handlers are unregistered before the result, or
 * null, is returned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction.DimmerSequence001;
using FENTATIA.UI.Wizards.AddFunction.MathAnalogue001;
using FENTATIA.UI.Wizards.AddFunction.Scheduler001;
using FENTATIA.UI.Wizards.SharedSteps;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;
using static FENTATIA.Localization.Keys.Wizards;

namespace FENTATIA.UI.Wizards
{
    public static partial class WizardHelper
    {
        #region Math Analog

        /// <summary>
        /// Builds a new analog math function under the given parent location. On confirmation the
        /// raw function is inserted into CurrInstallation, and the return value is the insert
        /// result cast with "as", so it is null when that result is not an IFunction. On cancel,
        /// Installation.DeleteFunctionConsumedSignals is called on the draft's raw function, and
        /// null is returned.
        /// </summary>
        public static IFunction AddFunctionMathAnalogue001(ILocation parent)
        {
            // The wait cursor covers handler registration, view model creation and page building;
            // it is cleared just before ShowDialog so the modal wizard shows the normal cursor.
            Mouse.OverrideCursor = Cursors.Wait;

            // Registration happens before the wizard exists and is paired with the
            // UnregisterInvokerHandlers call after the dialog closes, on the same DialogInvoker
            // instance.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // The third constructor argument is true in every add method and false in every edit
            // method; the second is false in all of them.
            Wizard3 wizardSettings = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxmathanalog-64x64.png",
                                                 false,
                                                 true)
                                     {
                                         WizardTitle    = Keys.Wizards.Function.AddFunction.WizardTitle,
                                         WizardSubTitle = Keys.Function.AnalogMath.FunctionType
                                     };

            // Add modality with the parent location: the view model creates a fresh draft
            // function, exposed as CurrentFunction, rather than wrapping an existing one.
            AddFunction.MathAnalogue001.FnViewModel vModel = new AddFunction.MathAnalogue001.FnViewModel(parent, Modalities.Add);

            // Every add and edit method in this class overwrites this static field, so WzModel
            // read after ShowDialog belongs to the controller assigned here.
            _currentWizardController = new WizardController(wizardSettings, vModel);
            // The page builder receives the typed function model (CurrentFunction), not the view
            // model, so every step page binds directly to that model's parts.
            _currentWizardController.SetupPages(GetPages_MathAnalogue001(vModel.CurrentFunction));

            IFunction addedFunction = null;

            Mouse.OverrideCursor = null;

            bool? result = _currentWizardController.ShowDialog();

            // A null dialog result is treated like a false one, so closing the window without a
            // result takes the cancel branch.
            if (result ?? false)
            {
                // WzModel is the same view model passed to the controller, cast back to its
                // concrete type to reach CurrentFunction.
                AddFunction.MathAnalogue001.FnViewModel fnViewModel = (AddFunction.MathAnalogue001.FnViewModel)_currentWizardController.WzModel;
                addedFunction = CurrInstallation.Insert(fnViewModel.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // Only the add path calls this on cancel. It runs on vModel's raw function, which
                // is the draft built for this wizard.
                Installation.DeleteFunctionConsumedSignals(vModel.CurrentFunction.RawFunction);
            }

            // Runs after either branch, matching the registration at the start of the method.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedFunction;
        }

        /// <summary>
        /// Edits an existing analog math function. The view model wraps the given function in Edit
        /// modality. On confirmation CurrInstallation.Update receives the raw function and the view
        /// model's AdditionaInfo, and the cast result is returned. On cancel nothing is called and
        /// null is returned.
        /// </summary>
        public static IFunction EditFunctionMathAnalogue001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 settings = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxmathanalog-64x64.png",
                                           false,
                                           false)
                               {
                                   WizardTitle    = Keys.Wizards.Function.EditFunction.WizardTitle,
                                   WizardSubTitle = Keys.Function.AnalogMath.FunctionType
                               };

            AddFunction.MathAnalogue001.FnViewModel vModel = new AddFunction.MathAnalogue001.FnViewModel(function, Modalities.Edit);

            _currentWizardController = new WizardController(settings, vModel);
            _currentWizardController.SetupPages(GetPages_MathAnalogue001(vModel.CurrentFunction));

            IFunction editedFunction = null;
            Mouse.OverrideCursor = null;

            bool? result = _currentWizardController.ShowDialog();

            if (result ?? false)
            {
                AddFunction.MathAnalogue001.FnViewModel fnViewModel = (AddFunction.MathAnalogue001.FnViewModel)_currentWizardController.WzModel;
                // Named arguments make clear that the raw function is the element to update and
                // AdditionaInfo is passed alongside it as additional info.
                editedFunction = CurrInstallation.Update(elemToUpdate: fnViewModel.CurrentFunction.RawFunction, 
                                                         additionalInfo: fnViewModel.AdditionaInfo) as IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return editedFunction;
        }


        /// <summary>
        /// Five top-level pages in order: input signals, math options, output signals, signal
        /// status and location. The input and output steps receive the same MathOptions object that
        /// the second page edits.
        /// </summary>
        private static IList<WizardStepPage> GetPages_MathAnalogue001(FnMathAnalogue001 vModel)
        {
            List<WizardStepPage> pages = new List<WizardStepPage>
                                         {
                                             new Step_InputSignals(vModel.InputsSignals,
                                                                   vModel.MathOptions,
                                                                   UILabels.AnalogueInput.ToLocalizationKey()),
                                             new MathOptions(vModel.MathOptions,
                                                             UILabels.MathOptions.ToLocalizationKey()),
                                             new Step_OutputSignals(vModel.OutputSignals,
                                                                    vModel.MathOptions,
                                                                    CommonEntries.OutputSignals),
                                             new FunctionSignalStatus(),
                                             new CurrentLocationWizardStep(vModel.RawFunction)
                                         };

            return pages;
        }

        #endregion

        #region Scheduler

        /// <summary>
        /// Adds a scheduler function with the same steps as the math add. After a confirmed insert
        /// it also calls UpdateCalendarSignalStatus on the scheduler of the inserted function.
        /// </summary>
        public static IFunction AddFunctionScheduler001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // Same settings pattern as the other add methods, with the scheduler icon and the
            // scheduler function type as subtitle.
            Wizard3 settings = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxscheduler-80x80.png",
                                           false,
                                           true)
                               {
                                   WizardTitle    = Keys.Wizards.Function.AddFunction.WizardTitle,
                                   WizardSubTitle = Keys.Function.Scheduler.FunctionType
                               };

            // The scheduler view model is created from the parent location in Add modality; its
            // CurrentFunction is an FnScheduler001 that the page builder needs.
            AddFunction.Scheduler001.FnViewModel vModel = new AddFunction.Scheduler001.FnViewModel(parent, Modalities.Add);

            _currentWizardController = new WizardController(settings, vModel);
            _currentWizardController.SetupPages(GetPages_Scheduler001(vModel.CurrentFunction));

            IFunction addedFunction = null;

            Mouse.OverrideCursor = null;

            bool? result = _currentWizardController.ShowDialog();

            if (result ?? false)
            {
                AddFunction.Scheduler001.FnViewModel fnViewModel = (AddFunction.Scheduler001.FnViewModel)_currentWizardController.WzModel;
                // Insert returns the stored element; the next lines work on that element rather
                // than on the wizard's draft.
                addedFunction = CurrInstallation.Insert(fnViewModel.CurrentFunction.RawFunction) as IFunction;
                // The inserted element is rewrapped as FnScheduler001 through
                // PredefinedFunctionHelper, so the calendar update on the next line runs against
                // the function now held by the installation.
                var schedulerFn = PredefinedFunctionHelper.GetAsPredefinedFunction(addedFunction) as FnScheduler001;
                schedulerFn.Scheduler.UpdateCalendarSignalStatus();
            }
            else
            {
                // Same cancel cleanup as the other add methods, applied to the scheduler draft.
                Installation.DeleteFunctionConsumedSignals(vModel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedFunction;
        }

        /// <summary>
        /// Edits an existing scheduler function. Unlike the add path, no calendar signal status
        /// update follows the Update call.
        /// </summary>
        public static IFunction EditFunctionScheduler001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 settings = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxscheduler-80x80.png",
                                           false,
                                           false)
                               {
                                   WizardTitle    = Keys.Wizards.Function.EditFunction.WizardTitle,
                                   WizardSubTitle = Keys.Function.Scheduler.FunctionType
                               };

            AddFunction.Scheduler001.FnViewModel vModel = new AddFunction.Scheduler001.FnViewModel(function, Modalities.Edit);

            _currentWizardController = new WizardController(settings, vModel);
            _currentWizardController.SetupPages(GetPages_Scheduler001(vModel.CurrentFunction));

            IFunction editedFunction = null;
            Mouse.OverrideCursor = null;

            bool? result = _currentWizardController.ShowDialog();

            if (result ?? false)
            {
                AddFunction.Scheduler001.FnViewModel fnViewModel = (AddFunction.Scheduler001.FnViewModel)_currentWizardController.WzModel;
                // Update receives the edited raw function and the view model's AdditionaInfo, as
                // in the other edit methods.
                editedFunction = CurrInstallation.Update(elemToUpdate: fnViewModel.CurrentFunction.RawFunction,
                                                         additionalInfo: fnViewModel.AdditionaInfo) as IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return editedFunction;
        }


        /// <summary>
        /// Three top-level pages: the calendar page, with the options step attached as its child,
        /// then signal status and location.
        /// </summary>
        private static IList<WizardStepPage> GetPages_Scheduler001(FnScheduler001 vModel)
        {
            List<WizardStepPage> pages = new List<WizardStepPage>();

            // The calendar page takes the Scheduler object and the scheduler function type key as
            // its label.
            var calendarPage = new CalendarV2(vModel.Scheduler, Keys.Function.Scheduler.FunctionType);
            // The options step is added as a child of the calendar page rather than to the list,
            // so it is not a top-level page; it edits the same Scheduler object.
            calendarPage.AddChildStepPage(new Step_Options(vModel.Scheduler, UILabels.CalendarOptions.ToLocalizationKey()));

            // Only the calendar page is added here; its child travels with it.
            pages.Add(calendarPage);

            pages.Add(new FunctionSignalStatus());
            pages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return pages;
        }

        #endregion

        #region Sequence

        /// <summary>
        /// Nine top-level pages in order: start/stop and start/pause signal links, sequenced
        /// functions, feedback, calendars, function state inputs, stop automation with two override
        /// child pages, signal status and location. Several constructors get a trailing true
        /// argument that the first three pages do not.
        /// </summary>
        private static IList<WizardStepPage> GetPages_Sequence001(FnSequence001 vModel)
        {
            List<WizardStepPage> pages = new List<WizardStepPage>
                                         {
                                             new SignalLink(vModel.StartStopInput,
                                                            UILabels.StartStopSignals.ToLocalizationKey()),
                                             new SignalLink(vModel.StartPauseInput,
                                                            UILabels.StartPauseSignals.ToLocalizationKey()),
                                             new Step_Functions(vModel.Functions, UILabels.SequencedFunctions.ToLocalizationKey()),
                                             new SignalLink(vModel.Feedback, CommonEntries.FeedbackSignals),
                                             new CalendarV2(vModel.Scheduler, CommonEntries.Calendars, true),
                                             new SignalLink (vModel.FunctionStateSetNumber, CommonEntries.FunctionInputs, true)
                                         };

            // Stop automation is built outside the initializer because it needs child pages
            // attached before it is added.
            var stopAutomationPage = new FunctionSignalsWithTwoIntRange(vModel.StopAutomation, UILabels.StopAutomation.ToLocalizationKey(), true);
            // OverrideOn and OverrideOff are children of the stop automation page, labelled start
            // and stop sequence, and bind to their own model parts.
            stopAutomationPage.AddChildStepPage(new OverrideOn(vModel.OverrideOn, UILabels.StartSequence.ToLocalizationKey(), true));
            stopAutomationPage.AddChildStepPage(new OverrideOff(vModel.OverrideOff, UILabels.StopSequence.ToLocalizationKey(), true));

            // The stop automation page is added after the six pages from the initializer, so it is
            // seventh.
            pages.Add(stopAutomationPage);

            pages.Add(new FunctionSignalStatus());
            pages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return pages;
        }

        /// <summary>
        /// Adds a simple sequence function with the same steps as the math add. The page list is
        /// kept in a local before SetupPages, with the same effect as passing it inline.
        /// </summary>
        public static IFunction AddFunctionSequence001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 settings = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxsequence-80x80.png",
                                            false,
                                            true)
                               {
                                   WizardTitle    = Keys.Wizards.Function.AddFunction.WizardTitle,
                                   WizardSubTitle = Keys.Function.Sequence.Simple.FunctionType
                               };

            // Add modality with the parent creates the draft sequence; its CurrentFunction is the
            // FnSequence001 used by the page builder.
            AddFunction.Sequence001.FnViewModel vModel = new AddFunction.Sequence001.FnViewModel(parent, Modalities.Add);

            _currentWizardController = new WizardController(settings, vModel);
            var pages = GetPages_Sequence001(vModel.CurrentFunction);
            _currentWizardController.SetupPages(pages);

            IFunction addedFunction = null;

            Mouse.OverrideCursor = null;

            bool? result = _currentWizardController.ShowDialog();

            if (result ?? false)
            {
                AddFunction.Sequence001.FnViewModel fnViewModel = (AddFunction.Sequence001.FnViewModel)_currentWizardController.WzModel;
                // The insert result is cast with "as"; null is returned if it is not an IFunction.
                addedFunction = CurrInstallation.Insert(fnViewModel.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // Cancel cleanup on the draft sequence's raw function.
                Installation.DeleteFunctionConsumedSignals(vModel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedFunction;
        }

        /// <summary>
        /// Edits an existing simple sequence. On confirmation Update receives the raw function and
        /// AdditionaInfo; on cancel null is returned and nothing else is called.
        /// </summary>
        public static IFunction EditFunctionSequence001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 settings = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxsequence-80x80.png",
                                           false,
                                           false)
                               {
                                   WizardTitle    = Keys.Wizards.Function.EditFunction.WizardTitle,
                                   WizardSubTitle = Keys.Function.Sequence.Simple.FunctionType
                               };

            AddFunction.Sequence001.FnViewModel vModel = new AddFunction.Sequence001.FnViewModel(function, Modalities.Edit);

            _currentWizardController = new WizardController(settings, vModel);
            // The same page builder serves add and edit, so both wizards show identical pages.
            _currentWizardController.SetupPages(GetPages_Sequence001(vModel.CurrentFunction));

            IFunction editedFunction = null;
            Mouse.OverrideCursor = null;

            bool? result = _currentWizardController.ShowDialog();

            if (result ?? false)
            {
                AddFunction.Sequence001.FnViewModel fnViewModel = (AddFunction.Sequence001.FnViewModel)_currentWizardController.WzModel;
                editedFunction = CurrInstallation.Update(elemToUpdate: fnViewModel.CurrentFunction.RawFunction,
                                                         additionalInfo: fnViewModel.AdditionaInfo) as IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return editedFunction;
        }




        /// <summary>
        /// Nine top-level pages, in the same order as the simple sequence. The difference is the
        /// sequenced-functions page: a signal link over ManagedDimmerFunctions with a dimmer step
        /// page attached as its child.
        /// </summary>
        private static IList<WizardStepPage> GetPages_DimmerSequence001(FnDimmerSequence001 vModel)
        {
            List<WizardStepPage> pages = new List<WizardStepPage>
                                         {
                                             new SignalLink(vModel.StartStopInput,
                                                            UILabels.StartStopSignals.ToLocalizationKey()),
                                             new SignalLink(vModel.StartPauseInput,
                                                            UILabels.StartPauseSignals.ToLocalizationKey())
                                         };

            // The top-level page and its child are both built on ManagedDimmerFunctions, so the
            // child works on the same collection the parent links.
            var sequencedFunctionsPage = new SignalLink(vModel.ManagedDimmerFunctions,
                                                        UILabels.SequencedFunctions.ToLocalizationKey());
            // Step_SequenceDimmer gets the trailing true argument and the sequence steps label; as
            // a child it is not counted among the top-level pages.
            sequencedFunctionsPage.AddChildStepPage(new Step_SequenceDimmer(vModel.ManagedDimmerFunctions,
                                                                            UILabels.SequenceSteps.ToLocalizationKey(),
                                                                            true));

            // Added third, after the two start signal links from the initializer.
            pages.Add(sequencedFunctionsPage);

            pages.Add(new SignalLink(vModel.Feedback, CommonEntries.FeedbackSignals));
            // The calendar page gets the trailing true argument, as in the simple sequence
            // builder.
            pages.Add(new CalendarV2(vModel.Scheduler, CommonEntries.Calendars, true));
            pages.Add(new SignalLink(vModel.FunctionStateSetNumber, CommonEntries.FunctionInputs, true));

            // Built as a separate variable so both override pages can be attached before it is
            // added seventh.
            var stopAutomationPage = new FunctionSignalsWithTwoIntRange(vModel.StopAutomation,
                                                                        UILabels.StopAutomation.ToLocalizationKey(),
                                                                        true);
            stopAutomationPage.AddChildStepPage(new OverrideOn(vModel.OverrideOn, UILabels.StartSequence.ToLocalizationKey(), true));
            stopAutomationPage.AddChildStepPage(new OverrideOff(vModel.OverrideOff, UILabels.StopSequence.ToLocalizationKey(), true));

            // After this come signal status and location, making nine top-level pages.
            pages.Add(stopAutomationPage);

            pages.Add(new FunctionSignalStatus());
            pages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return pages;
        }

        /// <summary>
        /// Adds a dimmer sequence function with the same steps as the other add methods. It inserts
        /// on confirmation and calls the consumed-signal cleanup on cancel.
        /// </summary>
        public static IFunction AddFunctionDimmerSequence001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 settings = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxdimmersequence-80x80.png",
                                           false,
                                           true)
                               {
                                   WizardTitle    = Keys.Wizards.Function.AddFunction.WizardTitle,
                                   WizardSubTitle = Keys.Function.Sequence.Dimmer.FunctionType
                               };

            // The dimmer view model is created from the parent in Add modality; its
            // CurrentFunction is the FnDimmerSequence001 passed to the page builder.
            AddFunction.DimmerSequence001.FnViewModel vModel = new AddFunction.DimmerSequence001.FnViewModel(parent, Modalities.Add);

            _currentWizardController = new WizardController(settings, vModel);
            var pages = GetPages_DimmerSequence001(vModel.CurrentFunction);
            _currentWizardController.SetupPages(pages);

            IFunction addedFunction = null;

            Mouse.OverrideCursor = null;

            bool? result = _currentWizardController.ShowDialog();

            if (result ?? false)
            {
                AddFunction.DimmerSequence001.FnViewModel fnViewModel = (AddFunction.DimmerSequence001.FnViewModel)_currentWizardController.WzModel;
                // The insert result is cast with "as" and returned, or null if the cast fails.
                addedFunction = CurrInstallation.Insert(fnViewModel.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // Cancel cleanup on the dimmer draft's raw function.
                Installation.DeleteFunctionConsumedSignals(vModel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedFunction;
        }

        /// <summary>
        /// Edits an existing dimmer sequence. On confirmation Update receives the raw function and
        /// the view model's AdditionaInfo; otherwise null is returned.
        /// </summary>
        public static IFunction EditFunctionDimmerSequence001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 settings = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxdimmersequence-80x80.png",
                                           false,
                                           false)
                               {
                                   WizardTitle    = Keys.Wizards.Function.EditFunction.WizardTitle,
                                   WizardSubTitle = Keys.Function.Sequence.Dimmer.FunctionType
                               };

            AddFunction.DimmerSequence001.FnViewModel vModel = new AddFunction.DimmerSequence001.FnViewModel(function, Modalities.Edit);

            _currentWizardController = new WizardController(settings, vModel);
            // Uses the same page builder as the add path, so both wizards show identical pages.
            _currentWizardController.SetupPages(GetPages_DimmerSequence001(vModel.CurrentFunction));

            IFunction editedFunction = null;
            Mouse.OverrideCursor = null;

            bool? result = _currentWizardController.ShowDialog();

            if (result ?? false)
            {
                AddFunction.DimmerSequence001.FnViewModel fnViewModel = (AddFunction.DimmerSequence001.FnViewModel)_currentWizardController.WzModel;
                editedFunction = CurrInstallation.Update(elemToUpdate: fnViewModel.CurrentFunction.RawFunction,
                                                         additionalInfo: fnViewModel.AdditionaInfo) as IFunction;
            }

            // Always runs before returning, whichever branch was taken.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return editedFunction;
        }


        #endregion
    }
}
