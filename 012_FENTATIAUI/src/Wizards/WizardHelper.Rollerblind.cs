using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards
{
    /// <summary>
    /// Class dedicated to handle the 'two-steps/wizard' logic for certain functions.
    /// </summary>
    public static partial class WizardHelper
    {
        #region Rollerblind_003

        #region Wizard Pages

        // Another version of GetPages_RollerblindNoTilt002, for a FnRollerblindNoTilt002 that no part holds;
        // WizardHelper.IntruderAndCarHeating builds the fuller one, for the FnRollerblind002 the wizard wraps.
#if FnRollerblindNoTilt002

        /// <summary>
        /// Gets the function-specific wizard pages to add to the general wizard 
        /// </summary>
        /// <param name="viewModel">The function view-model.</param>
        /// <returns></returns>
        public static IList<WizardStepPage> GetPages_RollerblindNoTilt002(Model.PredefinedFunctions.FnRollerblindNoTilt002 viewModel)
        {
            List<WizardStepPage> pages = new List<WizardStepPage>();


            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.UpSignal, Common.UILabels.UpSignals.ToLocalizationKey(), false, false));
            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.DownSignal, Common.UILabels.DownSignals.ToLocalizationKey(), false, false));

            // Controlled Outputs
            var controlledOutputsStep = new AddFunction.Rollerblind002.Step_ControlledOutput(viewModel.ControlledOutput,
                                                                                Localization.Keys.Wizards.CommonEntries.ControlledOutputs);
            // Motor options are a child of the controlled-output step, so they belong to that step
            // rather than showing as a separate top-level page.
            controlledOutputsStep.AddChildStepPage(new AddFunction.Rollerblind002.Step_MotorOptions(viewModel.ControlledOutput));

            pages.Add(controlledOutputsStep);

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.Feedbacks, Localization.Keys.Wizards.CommonEntries.FeedbackSignals, false, false));

            // The third argument is true for the optional groups such as control signals, sensors,
            // calendar, function inputs and emergency. It is false for the up/down signals,
            // outputs and feedbacks.
            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.SignalsControl, Common.UILabels.Signals.ToLocalizationKey(), true, false));

            var windSensorStep = new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.WindSpeed, Common.UILabels.WindSensors.ToLocalizationKey(), true, false);
            // The wind-speed thresholds are a child page of the wind sensor step and are edited on
            // the same WindSpeed object.
            windSensorStep.AddChildStepPage(new AddFunction.Rollerblind002.Step_WindSpeedOptions(viewModel.WindSpeed, Common.UILabels.WindSpeed.ToLocalizationKey(), true));
            pages.Add(windSensorStep);

            var luxSensorStep = new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.LuxSignal, Common.UILabels.LuxSensor.ToLocalizationKey(), true, false);
            // The lux sensor link and its thresholds use different objects: the sensor link uses
            // LuxSignal and the thresholds use LuxOptions.
            luxSensorStep.AddChildStepPage(new AddFunction.Rollerblind002.Step_LuxThresholds(viewModel.LuxOptions, Common.UILabels.LuxsensorSettings.ToLocalizationKey(), true));
            pages.Add(luxSensorStep);

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.CalendarV2(viewModel.Scheduler, Localization.Keys.Wizards.CommonEntries.Calendars, true, false));

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.FunctionSetPercentageTiltEventLink, Localization.Keys.Wizards.CommonEntries.FunctionInputs, true, false));

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.Emergency, Common.UILabels.EmergencySignals.ToLocalizationKey(), true, false));

            // Both force-position links are child pages of the disable-automation step. Their
            // third argument is false, unlike the parent step's.
            var StopAutomationCondStep = new FENTATIA.UI.Wizards.SharedSteps.FunctionSignalsWithTwoIntRange(viewModel.StopAutomation, Common.UILabels.DisableAutomation.ToLocalizationKey(), true);
            StopAutomationCondStep.AddChildStepPage(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.OverrideOff, Common.UILabels.ForceNonSafetyPosition.ToLocalizationKey(), false, false));
            StopAutomationCondStep.AddChildStepPage(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.OverrideOn, Common.UILabels.ForceSafetyPosition.ToLocalizationKey(), false, false));

            pages.Add(StopAutomationCondStep);

            // The signal status and location pages come last, after every signal link, so they
            // reflect the signals chosen on the earlier pages.
            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.FunctionSignalStatus());

            // The cast requires RawFunction to implement ISignalProvider. If it does not, this
            // line throws InvalidCastException while the wait cursor is still shown.
            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2.CurrentLocationWizardStep((Model.Interfaces.ISignalProvider)viewModel.RawFunction));

            return pages;
        }

#endif
        #endregion

        #region Wizard API

        /// <summary>
        /// Displays the wizard to add a new rollerblind (no tilt) 003 function to the installation.
        /// </summary>
        /// <param name="parent">The parent location (floor).</param>
        /// <returns></returns>
        public static Model.Interfaces.IFunction AddFunctionRollerblindNoTilt002(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // The last argument differs between add (true) and edit (false) and is the only
            // constructor setting that changes between the two modes.
            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxrollerblind-80x80.png", false, true);

            wizard.WizardTitle = Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Function.Rollerblind.SimpleCurtain.FunctionType;

            // This constructor takes a parent location for a new function. The edit path passes
            // the existing function instead.
            var wizModel = new AddFunction.Rollerblind002.FnViewModel(parent, Modalities.Add);

            // The controller is stored in a shared static field, so only one of these wizards can
            // be active at a time. Opening a second one replaces the reference.
            _currentWizardController = new WizardController(wizard, wizModel);

            // The pages are built from the view-model's function, and each step is bound directly
            // to its members. Edits the user makes on a page therefore change the function that is
            // later inserted or released.
            _currentWizardController.SetupPages(GetPages_RollerblindNoTilt002(wizModel.CurrentFunction));

            Model.Interfaces.IFunction function = null;

            // The wait cursor is cleared before ShowDialog, which blocks until the wizard closes.
            // Clearing it afterwards would leave the busy cursor over the whole dialog.
            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                var model = _currentWizardController.WzModel as AddFunction.Rollerblind002.FnViewModel;
                // Only a confirmed dialog inserts the function. ShowDialog returns a nullable
                // bool, so a closed or dismissed window (null) counts as a cancel, the same as
                // false.
                function = CurrInstallation.Insert(model.CurrentFunction.RawFunction, null) as Model.Interfaces.IFunction;
            }
            else
            {
                // Cancelling an add releases the signals the new function reserved while the
                // wizard was open, so they are free for other functions. The function was never
                // inserted, so nothing else has to be undone.
                Model.Installation.Installation.DeleteFunctionConsumedSignals(wizModel.CurrentFunction.RawFunction);
            }

            // The handlers registered at the start are removed on both the confirm and cancel
            // paths. If Insert or DeleteFunctionConsumedSignals throws, this line is skipped and
            // the handlers stay registered, and so does the wait cursor if the throw comes before
            // the dialog opens.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return function;
        }

        /// <summary>
        /// Displays the wizard to edit the provided rollerblind (no tilt) 003 function.
        /// </summary>
        /// <param name="function">The function to edit.</param>
        /// <returns></returns>
        public static Model.Interfaces.IFunction EditFunctionRollerblindNoTilt002(Model.Interfaces.IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxrollerblind-80x80.png", false, false);

            wizard.WizardTitle = Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Function.Rollerblind.SimpleCurtain.FunctionType;

            var wizModel = new AddFunction.Rollerblind002.FnViewModel(function, Modalities.Edit);

            _currentWizardController = new WizardController(wizard, wizModel);
            _currentWizardController.SetupPages(GetPages_RollerblindNoTilt002(wizModel.CurrentFunction));

            Model.Interfaces.IFunction updatedFunction = null;

            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                var model = _currentWizardController.WzModel as AddFunction.Rollerblind002.FnViewModel;
                // The edit wizard works on the function that already exists, so cancelling deletes
                // nothing and leaves the function and its signals as they were. This method
                // returns null in that case.
                updatedFunction = CurrInstallation.Update(model.CurrentFunction.RawFunction, model.AdditionaInfo) as Model.Interfaces.IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return updatedFunction;
        }

        #endregion

        #endregion

        #region Rollerblind_001

        #region Wizard Pages

        /// <summary>
        /// Gets the function-specific wizard pages to add to the general wizard 
        /// </summary>
        /// <param name="viewModel">The function view-model.</param>
        /// <returns></returns>
        private static IList<WizardStepPage> GetPages_Rollerblind001(Model.PredefinedFunctions.FnRollerblind001 viewModel)
        {
            List<WizardStepPage> pages = new List<WizardStepPage>();

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.UpSignal, Common.UILabels.UpSignals.ToLocalizationKey(), false, false));
            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.DownSignal, Common.UILabels.DownSignals.ToLocalizationKey(), false, false));
            // This tilting variant adds clockwise and anticlockwise tilt signals after up/down.
            // Apart from those, the page list matches the no-tilt variant.
            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.TiltClockwiseSignal, Common.UILabels.TiltClockwiseSignal.ToLocalizationKey(), false, false));
            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.TiltAnticlockwiseSignal, Common.UILabels.TiltAnticlockwiseSignal.ToLocalizationKey(), false, false));

            // Controlled Outputs
            var controlledOutputsStep = new AddFunction.Rollerblind001.Step_ControlledOutput(viewModel.ControlledOutput,
                                                                                Localization.Keys.Wizards.CommonEntries.ControlledOutputs);
            controlledOutputsStep.AddChildStepPage(new AddFunction.Rollerblind001.Step_MotorOptions(viewModel.ControlledOutput));

            pages.Add(controlledOutputsStep);

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.Feedbacks, Localization.Keys.Wizards.CommonEntries.FeedbackSignals, false, false));

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.SignalsControl, Common.UILabels.Signals.ToLocalizationKey(), true, false));

            var windSensorStep = new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.WindSpeed, Common.UILabels.WindSensors.ToLocalizationKey(), true, false);
            windSensorStep.AddChildStepPage(new AddFunction.Rollerblind001.Step_WindSpeedOptions(viewModel.WindSpeed, Common.UILabels.WindSpeed.ToLocalizationKey(), true));
            pages.Add(windSensorStep);

            var luxSensorStep = new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.LuxSignal, Common.UILabels.LuxSensor.ToLocalizationKey(), true, false);
            luxSensorStep.AddChildStepPage(new AddFunction.Rollerblind001.Step_LuxThresholds(viewModel.LuxOptions, Common.UILabels.LuxsensorSettings.ToLocalizationKey(), true));
            pages.Add(luxSensorStep);

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.CalendarV2(viewModel.Scheduler, Localization.Keys.Wizards.CommonEntries.Calendars, true, false));

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.FunctionSetPercentageTiltEventLink, Localization.Keys.Wizards.CommonEntries.FunctionInputs, true, false));

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.Emergency, Common.UILabels.EmergencySignals.ToLocalizationKey(), true, false));

            var StopAutomationCondStep = new FENTATIA.UI.Wizards.SharedSteps.FunctionSignalsWithTwoIntRange(viewModel.StopAutomation, Common.UILabels.DisableAutomation.ToLocalizationKey(), true);
            StopAutomationCondStep.AddChildStepPage(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.OverrideOff, Common.UILabels.ForceNonSafetyPosition.ToLocalizationKey(), false, false));
            StopAutomationCondStep.AddChildStepPage(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.OverrideOn, Common.UILabels.ForceSafetyPosition.ToLocalizationKey(), false, false));

            pages.Add(StopAutomationCondStep);

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.FunctionSignalStatus());

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(viewModel.RawFunction));

            return pages;
        }

        #endregion

        #region Wizard API

        /// <summary>
        /// Displays the wizard to add a new rollerblind 001 function to the installation.
        /// </summary>
        /// <param name="parent">The parent location (floor).</param>
        /// <returns></returns>
        public static Model.Interfaces.IFunction AddFunctionRollerblind001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxrollerblind-80x80.png", false, true);

            wizard.WizardTitle = Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Function.Rollerblind.TiltingCurtain.FunctionType;

            var wizModel = new AddFunction.Rollerblind001.FnViewModel(parent, Modalities.Add);

            _currentWizardController = new WizardController(wizard, wizModel);

            _currentWizardController.SetupPages(GetPages_Rollerblind001(wizModel.CurrentFunction));

            Model.Interfaces.IFunction function = null;

            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                var model = _currentWizardController.WzModel as AddFunction.Rollerblind001.FnViewModel;
                // Insert receives null as its second argument here, while the edit paths pass the
                // view-model's AdditionaInfo to Update.
                function = CurrInstallation.Insert(model.CurrentFunction.RawFunction, null) as Model.Interfaces.IFunction;
            }
            else
            {
                // Cancelling releases the signals reserved during the add so they are not left
                // held by a function that was never saved.
                Model.Installation.Installation.DeleteFunctionConsumedSignals(wizModel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return function;
        }

        /// <summary>
        /// Displays the wizard to edit the provided rollerblind 001 function.
        /// </summary>
        /// <param name="function">The function to edit.</param>
        /// <returns></returns>
        public static Model.Interfaces.IFunction EditFunctionRollerblind001(Model.Interfaces.IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxrollerblind-80x80.png", false, false);

            wizard.WizardTitle = Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Function.Rollerblind.TiltingCurtain.FunctionType;

            var wizModel = new AddFunction.Rollerblind001.FnViewModel(function, Modalities.Edit);

            _currentWizardController = new WizardController(wizard, wizModel);
            _currentWizardController.SetupPages(GetPages_Rollerblind001(wizModel.CurrentFunction));

            Model.Interfaces.IFunction updatedFunction = null;

            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                var model = _currentWizardController.WzModel as AddFunction.Rollerblind001.FnViewModel;
                // Update is given the wizard's AdditionaInfo together with the edited function.
                updatedFunction = CurrInstallation.Update(model.CurrentFunction.RawFunction, model.AdditionaInfo) as Model.Interfaces.IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return updatedFunction;
        }

        #endregion

        #endregion

    }
}
