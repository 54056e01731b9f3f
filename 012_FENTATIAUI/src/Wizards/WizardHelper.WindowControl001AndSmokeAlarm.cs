/*
 * Builds the step pages for the window-control and smoke-alarm wizards and runs their add and edit
 * dialogs. Each GetPages method turns parts of the function's view model into an ordered list of
 * WizardStepPage, some with child pages bound to the same part, ending with the signal status and
 * current location steps. The Add and Edit methods share one sequence: wait cursor, handler
 * registration, Wizard3 and view model, a new WizardController in _currentWizardController, page
 * set-up, then a modal dialog, followed by insert, update or signal release, and finally
 * unregistration.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.SharedSteps;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;

namespace FENTATIA.UI.Wizards
{
    /// <summary>
    /// Function Wizard Helper
    /// Manages the function wizard
    /// </summary>
    public static partial class WizardHelper
    {

        #region WindowControl001

        /// <summary>
        /// Builds the ordered step list for the window-control wizard. The disable-automation page
        /// owns the force-closing and force-opening links as child pages.
        /// </summary>
        private static IList<WizardStepPage> GetPages_WindowControl001(FnWindowControl001 viewModel)
        {
            // Pages appear in the order they are added. Child pages sit under their parent rather
            // than in this list.
            var retList = new List<WizardStepPage>();

            retList.Add(new SignalLink(viewModel.OpenSignal, UILabels.OpenSignals.ToLocalizationKey()));
            retList.Add(new SignalLink(viewModel.CloseSignal, UILabels.CloseSignals.ToLocalizationKey()));
            // The controlled-output page and its motor options child both take
            // viewModel.ControlledOutput, so the options apply to the same outputs chosen on the
            // parent.
            var windowControlPageResult = new AddFunction.WindowControl001.Step_ControlledOutput(
                viewModel.ControlledOutput,
                Localization.Keys.Wizards.CommonEntries.ControlledOutputs);
            windowControlPageResult.AddChildStepPage(
                new AddFunction.WindowControl001.Step_MotorOptions(
                    viewModel.ControlledOutput));
            retList.Add(windowControlPageResult);

            retList.Add(new SignalLink(
                viewModel.Feedbacks,
                Localization.Keys.Wizards.CommonEntries.FeedbackSignals));

            // From here on the pages get a trailing true argument. The open, close,
            // controlled-output and feedback pages above lack it, as do the two override links
            // added under disable-automation.
            retList.Add(new SignalLink(viewModel.SignalsControl, UILabels.Signals.ToLocalizationKey(), true));
            var windSpeedLinkResult = new SignalLink(
                viewModel.WindSpeed,
                UILabels.WindSensors.ToLocalizationKey(), true);
            // The wind speed options child is bound to the same WindSpeed part as its link page.
            windSpeedLinkResult.AddChildStepPage(new AddFunction.WindowControl001.Step_WindSpeedOptions(viewModel.WindSpeed, UILabels.WindSpeed.ToLocalizationKey(), true));
            retList.Add(windSpeedLinkResult);

            // Rain uses its own step type, Step_RainSensor, rather than a plain SignalLink.
            retList.Add(new AddFunction.WindowControl001.Step_RainSensor(
                viewModel.RainSignal,
                UILabels.RainSensors.ToLocalizationKey(),
                true));

            var temperatureSensorPageResult = new SignalLink(viewModel.Temperature, UILabels.TemperatureSensors.ToLocalizationKey(), true);

            // The temperature actions child shares the Temperature part with its parent link.
            temperatureSensorPageResult.AddChildStepPage(new AddFunction.WindowControl001.Step_TemperatureActions(viewModel.Temperature, UILabels.TemperatureSettings.ToLocalizationKey(), true));
            retList.Add(temperatureSensorPageResult);

            retList.Add(new SignalLink(
                viewModel.FunctionSetPercentageEventLink,
                Localization.Keys.Wizards.CommonEntries.FunctionInputs, true));

            retList.Add(new SignalLink(viewModel.Emergency, UILabels.EmergencySignals.ToLocalizationKey(), true));
            retList.Add(new CalendarV2(viewModel.Scheduler, Localization.Keys.Wizards.CommonEntries.Calendars, true));
            // This range page works on StopAutomation and carries the DisableAutomation label.
            var signalDisableAutomationPageResult = new FunctionSignalsWithTwoIntRange(
                viewModel.StopAutomation,
                UILabels.DisableAutomation.ToLocalizationKey(),
                true);
            retList.Add(signalDisableAutomationPageResult);

            // Child pages are added after the parent is already in the list; the parent is held by
            // reference, so the pages still appear under it.
            signalDisableAutomationPageResult.AddChildStepPage(new SignalLink(viewModel.OverrideOn, UILabels.ForceWindowClosing.ToLocalizationKey()));
            signalDisableAutomationPageResult.AddChildStepPage(new SignalLink(viewModel.OverrideOff, UILabels.ForceWindowOpening.ToLocalizationKey()));

            // The signal status and current location steps close the list. The location step gets
            // the raw function rather than a part of the view model.
            retList.Add(new FunctionSignalStatus());
            retList.Add(new CurrentLocationWizardStep(viewModel.RawFunction));
            return retList;
        }

        /// <summary>
        /// Add wizard for a window-control function; it follows the same register, show, then
        /// insert-or-release sequence as the compatibility variant.
        /// </summary>
        public static IFunction AddFunctionWindowControl001(ILocation parent)
        {
            // Set before the set-up work and cleared just before ShowDialog.
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // The add wizard passes true as the third Wizard3 argument, and the edit wizard below
            // passes false.
            var wz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxwindowcontrol-80x80.png", false, true)
            {
                WizardTitle = Localization.Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Localization.Keys.Function.Rollerblind.WindowControl.FunctionType
            };

            var vmodel = new AddFunction.WindowControl001.FnViewModel(
                parent,
                Modalities.Add);
            // This replaces any earlier controller in the shared field. The later read of WzModel
            // goes through this controller.
            _currentWizardController = new WizardController(wz, vmodel);

            _currentWizardController.SetupPages(GetPages_WindowControl001(vmodel.CurrentFunction));

            IFunction fDataRes = null;
            
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                // On confirmation the function is read back through the controller's WzModel. The
                // local vmodel is used only on the cancel path.
                var viewModel = _currentWizardController.WzModel as AddFunction.WindowControl001.FnViewModel;
                fDataRes = CurrInstallation.Insert(viewModel.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // A cancelled add releases the signals the unfinished function had already
                // consumed. The edit methods never do this.
                Installation.DeleteFunctionConsumedSignals(vmodel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // Null unless the dialog was confirmed and Insert returned an IFunction.
            return fDataRes;
        }

        /// <summary>
        /// Edit wizard for a window-control function; confirmation updates the function, and
        /// cancellation leaves it unchanged.
        /// </summary>
        public static IFunction EditFunctionWindowControl001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxwindowcontrol-80x80.png", false, false)
            {
                WizardTitle = Localization.Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Localization.Keys.Function.Rollerblind.WindowControl.FunctionType
            };

            // Edit builds the view model from the existing function, in Edit mode.
            var vmodel = new AddFunction.WindowControl001.FnViewModel(
                function,
                Modalities.Edit);
            _currentWizardController = new WizardController(wz, vmodel);

            _currentWizardController.SetupPages(GetPages_WindowControl001(vmodel.CurrentFunction));

            IFunction fDataRes = null;

            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                var viewModel = _currentWizardController.WzModel as AddFunction.WindowControl001.FnViewModel;
                // Update receives the raw function together with AdditionaInfo. Cancelling skips
                // it and changes nothing else.
                fDataRes = CurrInstallation.Update(viewModel.CurrentFunction.RawFunction, viewModel.AdditionaInfo) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return fDataRes;
        }
        #endregion
        #region SmokeAlarm001

        /// <summary>
        /// Builds the smoke-alarm steps. The reset-alarm range page is bound to the StopAutomation
        /// signals and owns the force-on and force-off pages.
        /// </summary>
        private static IList<WizardStepPage> GetPages_SmokeAlarm001(FnSmokeAlarm001 vModel)
        {
            // Smoke-alarm order: alarm signal, alarm status output, feedback, the reset-alarm
            // range page with its two override children, then status and location.
            var retList = new List<WizardStepPage>();

            retList.Add(new SignalLink(vModel.AlarmSignal, UILabels.AlarmSignals.ToLocalizationKey()));
            retList.Add(new SignalLink(vModel.FeedbacksAlarmStatus, UILabels.AlarmStatusOutput.ToLocalizationKey()));
            // The feedback link uses the common FeedbackSignals key, while the other pages here
            // use UILabels keys.
            retList.Add(new SignalLink(vModel.FeedbacksFeedback, Localization.Keys.Wizards.CommonEntries.FeedbackSignals));

            var resetAlarmPageResult = new FunctionSignalsWithTwoIntRange(
                vModel.StopAutomation, 
                UILabels.ResetAlarm.ToLocalizationKey(),
                true);

            // OverrideOn and OverrideOff are their own step types here, whereas the window control
            // uses SignalLink for its overrides. Both children are attached before the parent
            // enters the list, the reverse of the window-control order, and the result is the
            // same.
            resetAlarmPageResult.AddChildStepPage(new OverrideOn(vModel.OverrideOn, UILabels.ForceAlarmOn.ToLocalizationKey(), true));
            resetAlarmPageResult.AddChildStepPage(new OverrideOff(vModel.OverrideOff, UILabels.ForceAlarmOff.ToLocalizationKey(), true));
            retList.Add(resetAlarmPageResult);
            retList.Add(new FunctionSignalStatus());
            retList.Add(new CurrentLocationWizardStep(vModel.RawFunction));
            return retList;
        }

        /// <summary>
        /// Add wizard for a smoke-alarm function; it returns null and releases consumed signals
        /// when the dialog is not confirmed.
        /// </summary>
        public static IFunction AddFunctionSmokeAlarm001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // Both the add and edit smoke-alarm wizards use the same icon. Add again passes true
            // as the third argument.
            var wz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxsmokealarm-80x80.png", false, true)
            {
                WizardTitle = Localization.Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Localization.Keys.Function.Alarm.Smoke.FunctionType
            };

            var vmodel = new AddFunction.SmokeAlarm001.FnViewModel(
                parent,
                Modalities.Add);
            _currentWizardController = new WizardController(wz, vmodel);

            _currentWizardController.SetupPages(GetPages_SmokeAlarm001(vmodel.CurrentFunction));

            IFunction fDataRes = null;
            
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var viewModel = _currentWizardController.WzModel as AddFunction.SmokeAlarm001.FnViewModel;
                fDataRes = CurrInstallation.Insert(viewModel.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // The cancel path uses vmodel directly to release what the unfinished function
                // consumed.
                Installation.DeleteFunctionConsumedSignals(vmodel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return fDataRes;
        }

        /// <summary>
        /// Edit wizard for a smoke-alarm function; it returns the updated function, or null when
        /// the dialog is not confirmed.
        /// </summary>
        public static IFunction EditFunctionSmokeAlarm001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // The edit wizard passes false as the third Wizard3 argument.
            var wz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxsmokealarm-80x80.png", false, false)
            {
                WizardTitle = Localization.Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Localization.Keys.Function.Alarm.Smoke.FunctionType
            };

            var vmodel = new AddFunction.SmokeAlarm001.FnViewModel(
                function,
                Modalities.Edit);
            _currentWizardController = new WizardController(wz, vmodel);

            _currentWizardController.SetupPages(GetPages_SmokeAlarm001(vmodel.CurrentFunction));

            IFunction fDataRes = null;

            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                var viewModel = _currentWizardController.WzModel as AddFunction.SmokeAlarm001.FnViewModel;
                // Only a confirmed dialog reaches Update. On cancel the method returns null and
                // leaves the function as it was.
                fDataRes = CurrInstallation.Update(viewModel.CurrentFunction.RawFunction, viewModel.AdditionaInfo) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return fDataRes;
        }
        #endregion
    }
}
