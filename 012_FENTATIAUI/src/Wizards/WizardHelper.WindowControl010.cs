/*
 * Builds and runs the add and edit wizards for the compatibility window-control function.
 * GetPages_WindowControl010 turns the function view model into the ordered step pages. Both entry
 * points show a wait cursor, register the dialog invoker handlers, create a Wizard3 and store its
 * WizardController in the shared _currentWizardController, and set up the pages. They then restore
 * the cursor, show the dialog modally and unregister the handlers afterwards. An accepted add
 * inserts the raw function and an accepted edit updates it; otherwise the result is null.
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
    public static partial class WizardHelper
    {
        #region Compatibility WindowControl010

        /// <summary>
        /// List order is step order: open and close signals, controlled outputs, wind, rain,
        /// temperature and real-time sensors, then signal status and location. Some pages carry a
        /// child page that is attached to its parent page.
        /// </summary>
        private static IList<WizardStepPage> GetPages_WindowControl010(FnWindowControl010 viewModel)
        {
            var retList = new List<WizardStepPage>();

            retList.Add(new SignalLink(viewModel.OpenSignal, UILabels.OpenSignals.ToLocalizationKey()));
            retList.Add(new SignalLink(viewModel.CloseSignal, UILabels.CloseSignals.ToLocalizationKey()));

            var controlledOutputSignalsPageResult = new AddFunction.WindowControl010.ControlledOutputs(
                                                                                   viewModel.ControlledOutputUp,
                                                                                   viewModel.ControlledOutputDown,
                                                                                   (string)Localization.Keys.Wizards.CommonEntries.ControlledOutput,
                                                                                   Localization.Keys.Wizards.CommonEntries.ControlledOutput);

            // The options page is attached to the controlled-outputs page before that page goes
            // into the list, so it is shown as that page's child step.
            controlledOutputSignalsPageResult.AddChildStepPage(new AddFunction.WindowControl010.ControlledOutputsOptions(viewModel.ControlledOutputOptions, Localization.Keys.Wizards.CommonEntries.Options, true));
            retList.Add(controlledOutputSignalsPageResult);

            var windSpeedLinkResult = new SignalLink(viewModel.WindSpeed, UILabels.WindSensors.ToLocalizationKey(), true);
            windSpeedLinkResult.AddChildStepPage(new AddFunction.WindowControl010.Step_WindSpeedOptions(viewModel.WindSpeed, UILabels.WindSpeed.ToLocalizationKey(), true));
            retList.Add(windSpeedLinkResult);

            retList.Add(new SignalLink(viewModel.RainSensor, UILabels.RainSensor.ToLocalizationKey(), true));
            
            var temperatureSensorPageResult = new SignalLink(viewModel.TemperatureSignal, UILabels.TemperatureSensors.ToLocalizationKey(), true);

            // The thresholds child page binds to TemperatureOptions, while its parent page binds
            // to TemperatureSignal.
            temperatureSensorPageResult.AddChildStepPage(new AddFunction.WindowControl010.Step_TempThresholds(viewModel.TemperatureOptions, UILabels.TemperatureSettings.ToLocalizationKey(), true));
            retList.Add(temperatureSensorPageResult);

            retList.Add(new SignalLink(viewModel.RealTimeSignal, UILabels.RealTimeSignals.ToLocalizationKey(), true));
            retList.Add(new FunctionSignalStatus());
            retList.Add(new CurrentLocationWizardStep(viewModel.RawFunction));

            return retList;
        }

        public static IFunction AddFunctionWindowControl010(ILocation parent)
        {
            // The wait cursor covers building the wizard and its pages. It is cleared before
            // ShowDialog so the modal dialog opens with the normal cursor.
            Mouse.OverrideCursor = Cursors.Wait;
            // The handlers stay registered for the wizard's whole lifetime and are unregistered
            // once the dialog closes, whether it was accepted or not.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxwindowcompatibility-80x80.png", false, true)
            {
                WizardTitle = Localization.Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Localization.Keys.Function.Rollerblind.Compatibility.WindowControl.FunctionType
            };

            var vmodel = new AddFunction.WindowControl010.FnViewModel(
                parent,
                Modalities.Add);
            // The controller goes into a shared static field, so each new wizard call replaces the
            // previous one.
            _currentWizardController = new WizardController(wz, vmodel);

            _currentWizardController.SetupPages(GetPages_WindowControl010(vmodel.CurrentFunction));

            IFunction fDataRes = null;
            
            Mouse.OverrideCursor = null;
            // ShowDialog returns a nullable bool. Only true counts as accepted; false and null
            // both take the cancel branch.
            if (_currentWizardController.ShowDialog() == true)
            {
                // The view model is read back from the controller, which holds the same instance
                // passed in above.
                var viewModel = _currentWizardController.WzModel as AddFunction.WindowControl010.FnViewModel;
                fDataRes = CurrInstallation.Insert(viewModel.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // The add was abandoned, so the signals consumed by the draft function are deleted
                // because that function is never inserted.
                Installation.DeleteFunctionConsumedSignals(vmodel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return fDataRes;
        }

        public static IFunction EditFunctionWindowControl010(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxwindowcompatibility-80x80.png", false, false)
            {
                WizardTitle = Localization.Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Localization.Keys.Function.Rollerblind.Compatibility.WindowControl.FunctionType
            };

            var vmodel = new AddFunction.WindowControl010.FnViewModel(
                function,
                Modalities.Edit);
            _currentWizardController = new WizardController(wz, vmodel);

            _currentWizardController.SetupPages(GetPages_WindowControl010(vmodel.CurrentFunction));

            IFunction fDataRes = null;

            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                var viewModel = _currentWizardController.WzModel as AddFunction.WindowControl010.FnViewModel;
                // Unlike the add path, the edit path has no cleanup when the dialog is cancelled,
                // and it returns null.
                fDataRes = CurrInstallation.Update(viewModel.CurrentFunction.RawFunction, viewModel.AdditionaInfo) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return fDataRes;
        }

        #endregion
    }
}
