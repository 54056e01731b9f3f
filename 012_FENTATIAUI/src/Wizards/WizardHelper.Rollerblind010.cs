/*
 * Builds the add and edit wizards for the rollerblind 010 function, along with the page list both
 * of them share. Each API method wraps the function in an FnViewModel and passes its
 * CurrentFunction to the page builder. It then shows the dialog and inserts or updates the raw
 * function held by that view model. Every page is built from members of that same function object.
 */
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
    public static partial class WizardHelper
    {
        #region Rollerblind_010

        #region Wizard Pages

        /// <summary>
        /// Gets the function-specific wizard pages to add to the general wizard 
        /// </summary>
        /// <param name="viewModel">The function view-model.</param>
        /// <returns></returns>
        private static IList<WizardStepPage> GetPages_Rollerblind010(Model.PredefinedFunctions.FnRollerblind010 viewModel)
        {
            // The list holds eight top-level pages in this order: up signal, down signal,
            // controlled outputs, wind sensor, lux sensor, real-time signal, signal status,
            // location.
            List<WizardStepPage> pages = new List<WizardStepPage>();

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.UpSignal, Common.UILabels.UpSignals.ToLocalizationKey(), false, false));

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.DownSignal, Common.UILabels.DownSignals.ToLocalizationKey(), false, false));

            // Controlled Outputs
            var controlledOutputsStep = new AddFunction.Rollerblind010.ControlledOutputs(viewModel.ControlledOutputUp,
                                                                                         viewModel.ControlledOutputDown,
                                                                Localization.Keys.Wizards.CommonEntries.ControlledOutput,
                                                                Localization.Keys.Wizards.CommonEntries.ControlledOutput);
            // The options page is attached as a child of the controlled-outputs step rather than
            // as a separate list entry, and it gets the function's ControlledOutputOptions.
            controlledOutputsStep.AddChildStepPage(new AddFunction.Rollerblind010.ControlledOutputsOptions(viewModel.ControlledOutputOptions,
                Localization.Keys.Wizards.CommonEntries.Options, true));

            pages.Add(controlledOutputsStep);

            var windSensorStep = new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.WindSpeed, Common.UILabels.WindSensors.ToLocalizationKey(), true, false);
            // Wind speed options and, below them, lux thresholds follow the same pattern: each
            // sensor link step owns a child step. The wind child is built from the same WindSpeed
            // member as its parent link.
            windSensorStep.AddChildStepPage(new AddFunction.Rollerblind010.Step_WindSpeedOptions(viewModel.WindSpeed, Common.UILabels.WindSpeed.ToLocalizationKey(), true));
            pages.Add(windSensorStep);

            var luxSensorStep = new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.LuxSignal, Common.UILabels.LuxSensor.ToLocalizationKey(), true, false);
            luxSensorStep.AddChildStepPage(new AddFunction.Rollerblind010.Step_LuxThresholds(viewModel.LuxOptions, Common.UILabels.LuxsensorSettings.ToLocalizationKey(), true));
            pages.Add(luxSensorStep);

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.SignalLink(viewModel.RealTimeSignal, Common.UILabels.RealTimeSignals.ToLocalizationKey(), true, false));

            // A status page and the location step close the list; the location step gets the raw
            // function rather than the view-model wrapper.
            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.FunctionSignalStatus());

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(viewModel.RawFunction));

            return pages;
        }

        #endregion

        #region Wizard API

        /// <summary>
        /// Displays the wizard to add a new rollerblind (compatibility) 010 function to the installation.
        /// </summary>
        /// <param name="parent">The parent location (floor).</param>
        /// <returns></returns>
        public static Model.Interfaces.IFunction AddFunctionRollerblind010(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxrollerblindcompatibility-80x80.png", false, true);

            wizard.WizardTitle = Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Function.Rollerblind.Compatibility.SimpleCurtain.FunctionType;

            var wizModel = new AddFunction.Rollerblind010.FnViewModel(parent, Modalities.Add);

            _currentWizardController = new WizardController(wizard, wizModel);

            // The same page builder serves both add and edit, so a change to the page list affects
            // both wizards.
            _currentWizardController.SetupPages(GetPages_Rollerblind010(wizModel.CurrentFunction));

            Model.Interfaces.IFunction function = null;

            Mouse.OverrideCursor = null;

            // Comparing with true treats a null dialog result as a cancel.
            if (_currentWizardController.ShowDialog() == true)
            {
                var model = _currentWizardController.WzModel as AddFunction.Rollerblind010.FnViewModel;
                // The raw function is inserted with null additional info, and a return that is not
                // an IFunction becomes null through the as-cast.
                function = CurrInstallation.Insert(model.CurrentFunction.RawFunction, null) as Model.Interfaces.IFunction;
            }
            else
            {
                // On cancel, the signals consumed by the raw function that was never inserted are
                // deleted through the static installation call, and the method returns null.
                Model.Installation.Installation.DeleteFunctionConsumedSignals(wizModel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return function;
        }

        /// <summary>
        /// Displays the wizard to edit the provided rollerblind (compatibility) 010 function.
        /// </summary>
        /// <param name="function">The function to edit.</param>
        /// <returns></returns>
        public static Model.Interfaces.IFunction EditFunctionRollerblind010(Model.Interfaces.IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // The third Wizard3 argument is false here and true in the add wizard; the image path
            // is the same.
            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxrollerblindcompatibility-80x80.png", false, false);

            wizard.WizardTitle = Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Function.Rollerblind.Compatibility.SimpleCurtain.FunctionType;

            var wizModel = new AddFunction.Rollerblind010.FnViewModel(function, Modalities.Edit);

            _currentWizardController = new WizardController(wizard, wizModel);
            _currentWizardController.SetupPages(GetPages_Rollerblind010(wizModel.CurrentFunction));

            Model.Interfaces.IFunction updatedFunction = null;

            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                var model = _currentWizardController.WzModel as AddFunction.Rollerblind010.FnViewModel;
                // Update receives the model's additional info alongside the raw function. A
                // cancelled edit returns null and, unlike add, makes no installation call.
                updatedFunction = CurrInstallation.Update(model.CurrentFunction.RawFunction, model.AdditionaInfo) as Model.Interfaces.IFunction;
            }

            // Unregistering disposes the controller, so the model has to be read before this line.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return updatedFunction;
        }

        #endregion

        #endregion
    }
}
