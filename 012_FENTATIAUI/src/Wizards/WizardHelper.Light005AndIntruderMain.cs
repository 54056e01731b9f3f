/*
 * Builds and runs the modal wizards that add or edit three function kinds: a light with dimmer,
 * scene, lux-sensor and energy-save settings, an intruder alarm main function, and an intruder
 * siren. Each Add or Edit method sets a wait cursor, registers the dialog invoker handlers and
 * builds a view model over a new draft or an existing function. It then wraps a Wizard3 and that
 * view model in a WizardController stored in the shared _currentWizardController field, and fills
 * the controller with pages from a GetPages_ builder. After the cursor is cleared the dialog is
 * shown; a confirmed result is inserted into or updated in CurrInstallation, and a cancelled add
 * deletes the signals consumed by the draft. Handlers are unregistered once the dialog has closed,
 * whichever way it closed.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction.IntruderSiren001;
using FENTATIA.UI.Wizards.AddFunction.Light005;
using FENTATIA.UI.Wizards.SharedSteps;

namespace FENTATIA.UI.Wizards
{
    public static partial class WizardHelper
    {
        #region Getting Started

        #region Page Implementation

        /// <summary>
        /// Returns the top-level pages in the order they are added; pages attached with
        /// AddChildStepPage go under their parent page rather than into this list. Most pages
        /// receive one member of vModel, so what the user sets on a page is held in that member of
        /// the function model.
        /// </summary>
        private static IList<UI.Core.Wizards.WizardStepPage> GetPages_Light005(FnLight005 vModel)
        {
            List<UI.Core.Wizards.WizardStepPage> pages = new List<UI.Core.Wizards.WizardStepPage>();
            //---- On/Off -----
            UI.Core.Wizards.WizardStepPage signalLinkPage_OnOff_inputs = new SharedSteps.SignalLink(vModel.InputsS1, UI.Common.UILabels.OnOffConstSignalsS1.ToLocalizationKey(), false);
            // The On/Off page goes into the list before the variable is reassigned, so the reuse
            // of the variable for the scene page below does not remove it.
            pages.Add(signalLinkPage_OnOff_inputs);
            //---- Lamps ----
            var page = new SignalLink(vModel.Outputs, Localization.Keys.Wizards.CommonEntries.ControlledOutput);
            // Dimmer options are a child of the output page, so they sit under the controlled
            // outputs instead of forming their own top-level page.
            page.AddChildStepPage(new AddFunction.Light005.Step_DimmerOptions(vModel.DimmerOptions));
            pages.Add(page);
                       
            //----- Luxmeter ------
            var pageForLuxSensor = new SignalLink(vModel.Luxmeter, UI.Common.UILabels.LuxSensor.ToLocalizationKey(), false);
            // Constant-light settings are a child of the lux sensor page, so the lux sensor links
            // and the settings that use them appear together.
            pageForLuxSensor.AddChildStepPage(new AddFunction.Light005.Step_ConstantLightSettings(vModel.ConstantLightSettings, UI.Common.UILabels.ConstantLightSettings.ToLocalizationKey()));
            pages.Add(pageForLuxSensor);
            //----- Feedbacks ------
            pages.Add(new SignalLink(vModel.Feedback, Localization.Keys.Wizards.CommonEntries.FeedbackSignals));
            //---- Scenes ----
            signalLinkPage_OnOff_inputs = new Override(vModel.SceneryInfo, UI.Common.UILabels.SceneSelection.ToLocalizationKey(), true);
            // The variable now refers to the scene Override page. It gets, in order, a full-on
            // link, four scene pages for S2 to S5 (each pairing its input signals with its scenery
            // info) and an off link, and only then is added to the list.
            signalLinkPage_OnOff_inputs.AddChildStepPage(new SignalLink(vModel.Inputs100P, UI.Common.UILabels.FullOnCommand.ToLocalizationKey(), true));
            signalLinkPage_OnOff_inputs.AddChildStepPage(new SignalLinkConstant(vModel.InputsS2, vModel.InputsS2InfoScenery, UI.Common.UILabels.Scene2S2.ToLocalizationKey(), false));
            signalLinkPage_OnOff_inputs.AddChildStepPage(new SignalLinkConstant(vModel.InputsS3, vModel.InputsS3InfoScenery, UI.Common.UILabels.Scene3S3.ToLocalizationKey(), false));
            signalLinkPage_OnOff_inputs.AddChildStepPage(new SignalLinkConstant(vModel.InputsS4, vModel.InputsS4InfoScenery, UI.Common.UILabels.Scene4S4.ToLocalizationKey(), false));
            signalLinkPage_OnOff_inputs.AddChildStepPage(new SignalLinkConstant(vModel.InputsS5, vModel.InputsS5InfoScenery, UI.Common.UILabels.Scene5S5.ToLocalizationKey(), false));
            signalLinkPage_OnOff_inputs.AddChildStepPage(new SignalLink(vModel.InputsOff, UI.Common.UILabels.Scene0Off.ToLocalizationKey(), true));
            pages.Add(signalLinkPage_OnOff_inputs);
            

            //---- RelePowerSupply -----
            pages.Add(new SignalLink(vModel.RelePowerSupply, UI.Common.UILabels.RelePowerSupply.ToLocalizationKey(), true));

            //---- Detection -----
            pages.Add(new AddFunction.Light005.Step_Motion(vModel.MotionDetection, UI.Common.UILabels.MotionDetectors.ToLocalizationKey()));
            // Motion detection and the energy-save timer with its events are separate top-level
            // pages, each with its own model member.
            pages.Add(new AddFunction.Light005.Step_EnergySaveWithActions(vModel.EnergySaveTimeoutWithEvents, UI.Common.UILabels.EnergySaveTimer.ToLocalizationKey() ));

            // slave zones
            WizardStepPage lastPage = new AddFunction.Light005.OutputZone(vModel.OutputZone1, vModel.OutputZone2, UI.Common.UILabels.SlaveZones.ToLocalizationKey(), UI.Common.UILabels.SlaveZones.ToLocalizationKey(), true);
            pages.Add(lastPage);

            // dimmer sequence A
            var pageSignalLinkSequenceA =
                new SignalLink(vModel.SequenceA, UI.Common.UILabels.SequenceAStartStop.ToLocalizationKey(), true);
            // The start/stop link page and this options page both receive the same
            // vModel.SequenceA object, so the two pages work on one sequence model.
            var pageRangeSequenceA =
                new AddFunction.Light005.Step_SequenceDimmer(vModel.SequenceA, UI.Common.UILabels.SequenceAOptions.ToLocalizationKey(), true);
            pageSignalLinkSequenceA.AddChildStepPage(pageRangeSequenceA);
            pages.Add(pageSignalLinkSequenceA);

            // dimmer sequence B
            var pageSignalLinkSequenceB =
                new SignalLink(vModel.SequenceB, UI.Common.UILabels.SequenceBStartStop.ToLocalizationKey(), true);
            // Same pairing as sequence A, with SequenceB shared by the link page and its options
            // child.
            var pageRangeSequenceB =
                new AddFunction.Light005.Step_SequenceDimmer(vModel.SequenceB, UI.Common.UILabels.SequenceBOptions.ToLocalizationKey(), true);
            pageSignalLinkSequenceB.AddChildStepPage(pageRangeSequenceB);
            pages.Add(pageSignalLinkSequenceB);


            //---- Cal ----
            pages.Add(new SharedSteps.CalendarV2(vModel.Scheduler, Localization.Keys.Wizards.CommonEntries.Calendars, true));

            //-----FunctionSetPercentageEventLink------
            pages.Add(new SignalLink(vModel.FunctionSetPercentageEventLink, Localization.Keys.Wizards.CommonEntries.FunctionInputs, true));

            //---- Corridor Light -----
            pages.Add(new AddFunction.Light005.Step_CorridorLight(vModel.CorridorLight, UI.Common.UILabels.CorridorLight.ToLocalizationKey(), true));


            //---- Recovery Signal-----
            pages.Add(new SharedSteps.FunctionSignalsWithTwoIntRange(vModel.RecoverySignal, UI.Common.UILabels.RecoverySignal.ToLocalizationKey(), true));
            
            //-----StopAutomation-----
            var pageIntListRangeForStopAutomation = new SharedSteps.FunctionSignalsWithTwoIntRange(vModel.StopAutomation, UI.Common.UILabels.StopAutomation.ToLocalizationKey(), true);
            // The forced full-on and full-off pages are children of the stop-automation page, so
            // all three appear together.
            pageIntListRangeForStopAutomation.AddChildStepPage(new SharedSteps.OverrideOn(vModel.OverrideOn, UI.Common.UILabels.ForceOutputFullOn.ToLocalizationKey(),true));
            pageIntListRangeForStopAutomation.AddChildStepPage(new SharedSteps.OverrideOff(vModel.OverrideOff, UI.Common.UILabels.ForceOutputFullOff.ToLocalizationKey(), true));
            pages.Add(pageIntListRangeForStopAutomation);


            // The signal status page is the only page built without a model argument.
            pages.Add(new SharedSteps.FunctionSignalStatus());
            //--Location
            pages.Add(new Wizards.SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(vModel.RawFunction));
            return pages;
        }


        /// <summary>
        /// Shows the add wizard for a new light function under parent and returns the function
        /// inserted into the installation. It returns null if the dialog was not confirmed or if
        /// Insert's result is not an IFunction.
        /// </summary>
        public static IFunction AddFunctionLight005(ILocation parent)
        {
            // The wait cursor covers the building of the view model, the wizard and the pages, and
            // is cleared just before ShowDialog so the open dialog does not show a busy cursor.
            Mouse.OverrideCursor = Cursors.Wait;
            // Paired with the UnregisterInvokerHandlers call after the dialog, which runs on both
            // the confirm and the cancel path.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // Add modality with the parent location: the view model builds a new draft function
            // that is not yet in the installation.
            AddFunction.Light005.FnViewModel vModel = new AddFunction.Light005.FnViewModel(parent, Modalities.Add);
            _currentWizardController = new UI.Core.Wizards.WizardController(new UI.Core.Wizards.Wizard3("pack://application:,,,/UWP.UI;component/Resources/lightwithenergysave-80x80.png", false, true)
                {
                    WizardTitle = Localization.Keys.Wizards.Function.AddFunction.WizardTitle,
                    WizardSubTitle = Localization.Keys.Function.Light.Constant.FunctionType
                }, vModel);


            // Pages get vModel.CurrentFunction, the same view model the controller holds, so the
            // confirm branch reads the user's settings back through the controller.
            _currentWizardController.SetupPages(GetPages_Light005(vModel.CurrentFunction));

            // Despite its name this holds the inserted function, not a flag; it stays null unless
            // the dialog returns true.
            IFunction isSuccessful = null;
            Mouse.OverrideCursor = null;
            // ShowDialog gives a nullable bool, so only an explicit true commits; false and null
            // both take the cancel branch.
            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.Light005.FnViewModel vm = (AddFunction.Light005.FnViewModel)_currentWizardController.WzModel;
                // Only on confirmation is the raw draft function passed to Insert; the "as" cast
                // turns a non-IFunction result into null.
                isSuccessful = CurrInstallation.Insert(vm.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // The cancelled draft is never inserted, so the signals it consumed while the
                // wizard was open are deleted here.
                Model.Installation.Installation.DeleteFunctionConsumedSignals(vModel.CurrentFunction.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return isSuccessful;
        }

        /// <summary>
        /// Same flow as the add wizard, but the view model wraps an existing function in Edit
        /// modality and Wizard3 gets false as its third argument. Nothing is cleaned up on cancel,
        /// because the existing function stays in the installation unchanged.
        /// </summary>
        public static IFunction EditFunctionLight005(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            AddFunction.Light005.FnViewModel vModel = new AddFunction.Light005.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new UI.Core.Wizards.WizardController(new UI.Core.Wizards.Wizard3("pack://application:,,,/UWP.UI;component/Resources/lightwithenergysave-80x80.png", false, false)
            {
                WizardTitle = Localization.Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Localization.Keys.Function.Light.Constant.FunctionType
            }, vModel);


            _currentWizardController.SetupPages(GetPages_Light005(vModel.CurrentFunction));

            IFunction isSuccessful = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.Light005.FnViewModel vm = (AddFunction.Light005.FnViewModel)_currentWizardController.WzModel;
                // Update receives the raw function together with the view model's AdditionaInfo;
                // as in the add path, a result that is not an IFunction gives null.
                isSuccessful = CurrInstallation.Update(vm.CurrentFunction.RawFunction, vm.AdditionaInfo) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return isSuccessful;
        }



        #endregion

        #endregion

        #region Intruder

        /// <summary>
        /// Edit wizard for an intruder main function; the Wizard3 is built first and then passed to
        /// the controller, but the steps are the same as in EditFunctionLight005.
        /// </summary>
        private static IFunction EditFunctionIntruderMain001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 wizardMain001 = new UI.Core.Wizards.Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxIntruderMain.png", false, false)
            {
                WizardTitle = Localization.Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Localization.Keys.Function.Alarm.IntruderAlarm.Group.FunctionType
            };


            AddFunction.IntruderMain001.FnViewModel vModelMain001 = new AddFunction.IntruderMain001.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new UI.Core.Wizards.WizardController(wizardMain001, vModelMain001);


            _currentWizardController.SetupPages(GetPages_IntruderMain001(vModelMain001.CurrentFunction));

            IFunction isSuccessful = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.IntruderMain001.FnViewModel vm = (AddFunction.IntruderMain001.FnViewModel)_currentWizardController.WzModel;

                // A confirmed edit is written back with Update and AdditionaInfo; a cancel leaves
                // the function as it was.
                isSuccessful = CurrInstallation.Update(vm.CurrentFunction.RawFunction, vm.AdditionaInfo) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return isSuccessful;
        }

        /// <summary>
        /// Add wizard for an intruder main function under parent; it returns the inserted function,
        /// or null if the dialog was not confirmed.
        /// </summary>
        public static IFunction AddFunctionIntruderMain001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

                       
            Wizard3 wizardMain001 = new UI.Core.Wizards.Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxIntruderMain.png", false, true)
            {
                WizardTitle = Localization.Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Localization.Keys.Function.Alarm.IntruderAlarm.Group.FunctionType
            };


            AddFunction.IntruderMain001.FnViewModel vModelMain001 = new AddFunction.IntruderMain001.FnViewModel(parent, Modalities.Add);
            _currentWizardController = new UI.Core.Wizards.WizardController(wizardMain001, vModelMain001);


            _currentWizardController.SetupPages(GetPages_IntruderMain001(vModelMain001.CurrentFunction));

            IFunction isSuccessful = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.IntruderMain001.FnViewModel vm = (AddFunction.IntruderMain001.FnViewModel)_currentWizardController.WzModel;
                isSuccessful = CurrInstallation.Insert(vm.CurrentFunction.RawFunction)  as IFunction;
            }
            else
            {
                // A cancelled add releases the signals consumed by the draft main function, the
                // same as the light add path.
                Model.Installation.Installation.DeleteFunctionConsumedSignals(vModelMain001.CurrentFunction.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return isSuccessful;
        }



        #region
        /// <summary>
        /// Pages for an intruder main function: arming signals, calendars, zone function collector,
        /// three feedback links each with output options, state-number inputs, reset and forcing
        /// controls, signal status and location.
        /// </summary>
        private static IList<UI.Core.Wizards.WizardStepPage> GetPages_IntruderMain001(FnIntruderMain001 vModel)
        {
            List<UI.Core.Wizards.WizardStepPage> pages = new List<UI.Core.Wizards.WizardStepPage>();
            //----Arming-----
            pages.Add(new SignalLink(vModel.ArmingSignals, UI.Common.UILabels.ArmingSignals.ToLocalizationKey(), false));
            //---- Cal ----
            pages.Add(new SharedSteps.CalendarV2(vModel.Scheduler, Localization.Keys.Wizards.CommonEntries.Calendars));
            //---- Functions Zone Status Collector -----
            pages.Add(new SignalLink(vModel.ZoneFunctionCollector, UI.Common.UILabels.ZoneFunctions.ToLocalizationKey(), false));
            //---- Feedbacks -----
            var page = new SignalLink(vModel.FeedbacksFeedback, UI.Common.UILabels.Feedback1.ToLocalizationKey(), false);
            // The variable page is reused for three feedback links (feedback, alarm status,
            // buzzer). Each one is added to the list before the variable is reassigned, and each
            // gets its own AlarmOutputOptions child bound to its matching options member.
            page.AddChildStepPage(new AlarmOutputOptions(vModel.Feedbacks_FeedbackOptions, false, Localization.Keys.Wizards.CommonEntries.Options));
            pages.Add(page);


            page = new SignalLink(vModel.FeedbacksAlarmStatus, UI.Common.UILabels.Feedback2.ToLocalizationKey(), false);
            page.AddChildStepPage(new AlarmOutputOptions(vModel.Feedbacks_AlarmStatusOptions, false, Localization.Keys.Wizards.CommonEntries.Options));
            pages.Add(page);

            page = new SignalLink(vModel.FeedbacksBuzzer, UI.Common.UILabels.Buzzer.ToLocalizationKey(), false);
            page.AddChildStepPage(new AlarmOutputOptions(vModel.Feedbacks_BuzzerOptions, false, Localization.Keys.Wizards.CommonEntries.Options));
            pages.Add(page);



            //--State Number Setting Signals
            pages.Add(new SignalLink(vModel.FunctionStateSetNumber, Localization.Keys.Wizards.CommonEntries.FunctionInputs, true));


            //-----StopAutomation-----
            var pageIntListRangeForStopAutomation = new SharedSteps.FunctionSignalsWithTwoIntRange(vModel.StopAutomation, UI.Common.UILabels.ResetAlarm.ToLocalizationKey(),true);
            // The same shared stop-automation and override step types used for the light get alarm
            // labels here: StopAutomation is shown as reset alarm, OverrideOn as force alarm and
            // OverrideOff as force disarmed.
            pageIntListRangeForStopAutomation.AddChildStepPage(new SharedSteps.OverrideOn(vModel.OverrideOn, UI.Common.UILabels.ForceAlarm.ToLocalizationKey(),true));
            pageIntListRangeForStopAutomation.AddChildStepPage(new SharedSteps.OverrideOff(vModel.OverrideOff, UI.Common.UILabels.ForceAlarmDisarmed.ToLocalizationKey(), true));
            pages.Add(pageIntListRangeForStopAutomation);

            // Status and location close the page list, in the same order as in the light wizard.
            pages.Add(new SharedSteps.FunctionSignalStatus());



            //--Location
            pages.Add(new Wizards.SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(vModel.RawFunction));
            return pages;
        }




        #endregion

        #region New Siren Implementation

        /// <summary>
        /// Add wizard for an intruder siren under parent, with the same cursor, handler,
        /// insert-on-confirm and cleanup-on-cancel steps as the other add methods.
        /// </summary>
        public static IFunction AddFunctionIntruderSiren001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);


            Wizard3 wizardSiren001 = new UI.Core.Wizards.Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxsiren-80x80.png", false, true)
            {
                WizardTitle = Localization.Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Localization.Keys.Function.Alarm.Siren.FunctionType
            };



            var vModelSiren001 = new AddFunction.IntruderSiren001.FnViewModel(parent, Modalities.Add);
            _currentWizardController = new UI.Core.Wizards.WizardController(wizardSiren001, vModelSiren001);
                 


            // Pages come from GetPages_IntruderSiren001, built over the siren view model's
            // CurrentFunction.
            _currentWizardController.SetupPages(GetPages_IntruderSiren001(vModelSiren001.CurrentFunction));

            IFunction isSuccessful = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.IntruderSiren001.FnViewModel vm = (AddFunction.IntruderSiren001.FnViewModel)_currentWizardController.WzModel;
                isSuccessful = CurrInstallation.Insert(vm.CurrentFunction.RawFunction)  as IFunction;
            }
            else
            {
                // A cancelled siren add deletes the signals consumed by the siren draft before the
                // handlers are unregistered.
                Model.Installation.Installation.DeleteFunctionConsumedSignals(vModelSiren001.CurrentFunction.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return isSuccessful;
        }
        #endregion

        #endregion
    }
}
