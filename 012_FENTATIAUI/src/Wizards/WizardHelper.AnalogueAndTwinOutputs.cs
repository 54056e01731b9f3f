using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction.ModbusTcpOutputBridge001;
using FENTATIA.UI.Wizards.SharedSteps;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;
using Modalities = FENTATIA.Model.Common.Modalities;
using Mouse = System.Windows.Input.Mouse;

namespace FENTATIA.UI.Wizards
{
    /// <summary>
    ///     Static helper class whith static functions almost every main element that is needed for adding smth to the current installation
    /// </summary>
    public static partial class WizardHelper
    {
        #region Methods - AnalogueOutput001

        /// <summary>
        ///     Uses WizardController to collect data starting from selecting an Analog Output function and ending
        ///     at setting its patameters
        /// </summary>
        /// <param name="parent">the parent to place the Analog Output function inside</param>
        /// <returns>The created Analog Output function</returns>
        public static IFunction AddFunctionAnalogueOutput001(ILocation parent)
        {
            // The wait cursor covers building the wizard, view model and pages. It is cleared
            // before ShowDialog so the modal dialog does not show a busy cursor.
            Mouse.OverrideCursor = Cursors.Wait;
            // The dialog invoker handlers are registered before the wizard is built and
            // unregistered after it closes, whichever way it closes. The register and unregister
            // calls must stay paired, or handlers accumulate across wizard runs.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxanalogueoutput-80x80.png");
            wizard.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            wizard.WizardSubTitle = FENTATIA.Localization.Keys.Function.AnalogOutput.FunctionType;
            AddFunction.AnalogueOutput001.FnViewModel vModel = new AddFunction.AnalogueOutput001.FnViewModel(parent, Modalities.Add);
            // _currentWizardController is a static field that each wizard overwrites. Only one
            // wizard can be tracked at a time, so opening a second wizard while one is showing
            // would replace the first one's controller.
            _currentWizardController = new WizardController(wizard, vModel);
            // The pages are built from CurrentFunction of this view model, so the steps edit the
            // same function object that is later inserted or released.
            _currentWizardController.SetupPages(GetPages_AnalogueOutput001(vModel.CurrentFunction));
            IFunction newFunction = null;
            // This must run before ShowDialog, because ShowDialog blocks until the dialog closes.
            Mouse.OverrideCursor = null;
            // ShowDialog returns a nullable bool, and only true counts as confirmation. False and
            // null both take the cancel branch, so closing the window any other way discards the
            // new function.
            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.AnalogueOutput001.FnViewModel model = (AddFunction.AnalogueOutput001.FnViewModel)_currentWizardController.WzModel;
                // Insert receives the raw function, and the result is cast with "as". The method
                // therefore returns null both when the user cancels and when Insert yields
                // something that is not an IFunction, so callers must check for null.
                newFunction = CurrInstallation.Insert(model.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
                Installation.DeleteFunctionConsumedSignals(vModel.CurrentFunction.RawFunction);
            // This runs after both the confirm and cancel branches, so handlers are removed
            // however the dialog was closed.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return newFunction;
        }

        /// <summary>
        ///     Uses WizardController to collect data starting from selecting a function to edit its parameters
        /// </summary>
        /// <param name="function">the function to be edited</param>
        /// <returns>The edited function</returns>
        public static IFunction EditFunctionAnalogueOutput001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxanalogueoutput-80x80.png");
            wizard.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wizard.WizardSubTitle = FENTATIA.Localization.Keys.Function.AnalogOutput.FunctionType;
            AddFunction.AnalogueOutput001.FnViewModel vModel = new AddFunction.AnalogueOutput001.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(wizard, vModel);
            _currentWizardController.SetupPages(GetPages_AnalogueOutput001(vModel.CurrentFunction));
            IFunction editedFunction = null;
            Mouse.OverrideCursor = null;
            // Unlike the add wizard, cancelling an edit releases no signals. The function already
            // exists in the installation, so its consumed signals must stay as they are.
            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.AnalogueOutput001.FnViewModel model = (AddFunction.AnalogueOutput001.FnViewModel)_currentWizardController.WzModel;
                // Update receives the raw function together with the view model's AdditionaInfo,
                // and both flags are passed as false. A cancelled edit leaves editedFunction null,
                // so the caller gets null rather than the unchanged function.
                editedFunction = CurrInstallation.Update(
                    model.CurrentFunction.RawFunction, model.AdditionaInfo, false, false) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return editedFunction;
        }

        /// <summary>
        /// Three signal steps come first (input, reset and output). They are followed by the signal
        /// status step and then the location step. The status step sits after every signal step, so
        /// it can only be reached once the signals have been set.
        /// </summary>
        private static IList<WizardStepPage> GetPages_AnalogueOutput001(
            FnAnalogueOutput001 vModel)
        {
            var pages = new List<WizardStepPage>();
            pages.Add(new SignalLink(
                vModel.InputSignals,
                FENTATIA.Localization.Keys.Wizards.CommonEntries.InputSignals,
                false,
                false));
            pages.Add(new SignalLink(
                vModel.ResetSignals,
                FENTATIA.Localization.Keys.Wizards.CommonEntries.ResetSignals,
                false,
                false));
            pages.Add(new SignalLink(
                vModel.OutputSignals,
                FENTATIA.Localization.Keys.Wizards.CommonEntries.OutputSignals,
                false,
                false));
            pages.Add(new FunctionSignalStatus());
            // The location step is always last and works on the raw function that is inserted or
            // updated.
            pages.Add(new CurrentLocationWizardStep(vModel.RawFunction));
            return pages;
        }

        #endregion

        #region Methods - TwinAnalogueOutput


        /// <summary>
        ///     Uses WizardController to collect data starting from selecting an Twin Analog Output function and ending
        ///     at setting its patameters
        /// </summary>
        /// <param name="parent">the parent to place the Twin Analog Output function inside</param>
        /// <returns>The created Twin Analog Output function</returns>
        public static IFunction AddTwinAnalogueOutput001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // This follows the same sequence as the single analogue output: wait cursor, register
            // handlers, build the wizard, show it, then insert or release the signals, and finally
            // unregister.
            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtwinanalogueoutput-80x80.png");
            wizard.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            wizard.WizardSubTitle = FENTATIA.Localization.Keys.Function.Twin.Analog.Output.FunctionType;
            AddFunction.TwinAnalogueOutput001.FnViewModel vModel = new AddFunction.TwinAnalogueOutput001.FnViewModel(parent, Modalities.Add);
            _currentWizardController = new WizardController(wizard, vModel);
            _currentWizardController.SetupPages(GetPages_TwinAnalogueOutput001(vModel.CurrentFunction));
            IFunction newFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.TwinAnalogueOutput001.FnViewModel model = (AddFunction.TwinAnalogueOutput001.FnViewModel)_currentWizardController.WzModel;
                newFunction = CurrInstallation.Insert(model.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
                Installation.DeleteFunctionConsumedSignals(vModel.CurrentFunction.RawFunction);
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return newFunction;
        }

        /// <summary>
        ///     Uses WizardController to collect data starting from selecting a function to edit its parameters
        /// </summary>
        /// <param name="function">the function to be edited</param>
        /// <returns>The edited function</returns>
        public static IFunction EditFunctionTwinAnalogueOutput001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtwinanalogueoutput-80x80.png");
            wizard.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wizard.WizardSubTitle = FENTATIA.Localization.Keys.Function.Twin.Analog.Output.FunctionType;
            AddFunction.TwinAnalogueOutput001.FnViewModel vModel = new AddFunction.TwinAnalogueOutput001.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(wizard, vModel);
            _currentWizardController.SetupPages(GetPages_TwinAnalogueOutput001(vModel.CurrentFunction));
            IFunction editedFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.TwinAnalogueOutput001.FnViewModel model = (AddFunction.TwinAnalogueOutput001.FnViewModel)_currentWizardController.WzModel;
                editedFunction = CurrInstallation.Update(
                    model.CurrentFunction.RawFunction, model.AdditionaInfo, false, false) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return editedFunction;
        }

        /// <summary>
        /// Gets a list of WizardStepPages for Twin Analog Output function.
        /// </summary>
        /// <param name="vModel">The view model of the wizard.</param>
        /// <returns>A list of WizardStepPages for Twin Analog Output function.</returns>
        private static IList<WizardStepPage> GetPages_TwinAnalogueOutput001(
            FnTwinAnalogueOutput001 vModel)
        {
            // The order is fault, service, analogue outputs, options, status and location. The
            // options step here comes after the output signals, while the twin digital output asks
            // for options before its outputs.
            var pages = new List<WizardStepPage>();
            
            //Add faults signal page
            pages.Add(new SignalLink(
                vModel.Fault,
                UILabels.FaultSignals.ToLocalizationKey(),
                false,
                false));
            
            //Add services signal page
            pages.Add(new SignalLink(
                vModel.Service,
                UILabels.ServiceSignals.ToLocalizationKey(),
                false,
                false));

            //Add outputs signal page
            pages.Add(new SignalLink(
                vModel.OutputsAnalogue,
                FENTATIA.Localization.Keys.Wizards.CommonEntries.OutputSignals,
                false,
                false));

            //Add options step page
            pages.Add(new AddFunction.TwinAnalogueOutput001.Step_PumpOptions(
                vModel.PumpOptions,
                FENTATIA.Localization.Keys.Wizards.CommonEntries.Options));

            //Add status page
            pages.Add(new FunctionSignalStatus());
            
            //Add current locationinformation
            pages.Add(new CurrentLocationWizardStep(vModel.RawFunction));
            // The list is returned in step order, and the wizard shows the pages in that order.
            return pages;
        }

        #endregion

        #region Methods - TwinDigitalOutput001

        /// <summary>
        ///     Uses WizardController to collect data starting from selecting an Twin Digital Output function and ending
        ///     at setting its patameters
        /// </summary>
        /// <param name="parent">the parent to place the Twin Digital Output function inside</param>
        /// <returns>The created Twin Digital Output function</returns>
        public static IFunction AddTwinDigitalOutput001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtwindigitaloutput-80x80.png");
            wizard.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            wizard.WizardSubTitle = FENTATIA.Localization.Keys.Function.Twin.Digital.Output.FunctionType;
            AddFunction.TwinDigitalOutput001.FnViewModel vModel = new AddFunction.TwinDigitalOutput001.FnViewModel(parent, Modalities.Add);
            _currentWizardController = new WizardController(wizard, vModel);
            _currentWizardController.SetupPages(GetPages_TwinDigitalOutput001(vModel.CurrentFunction));
            IFunction newFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.TwinDigitalOutput001.FnViewModel model = (AddFunction.TwinDigitalOutput001.FnViewModel)_currentWizardController.WzModel;
                newFunction = CurrInstallation.Insert(model.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
                Installation.DeleteFunctionConsumedSignals(vModel.CurrentFunction.RawFunction);
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return newFunction;
        }

        /// <summary>
        ///     Uses WizardController to collect data starting from selecting a function to edit its parameters
        /// </summary>
        /// <param name="function">the function to be edited</param>
        /// <returns>The edited function</returns>
        public static IFunction EditFunctionTwinDigitalOutput001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtwindigitaloutput-80x80.png");
            wizard.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wizard.WizardSubTitle = FENTATIA.Localization.Keys.Function.Twin.Digital.Output.FunctionType;
            AddFunction.TwinDigitalOutput001.FnViewModel vModel = new AddFunction.TwinDigitalOutput001.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(wizard, vModel);
            _currentWizardController.SetupPages(GetPages_TwinDigitalOutput001(vModel.CurrentFunction));
            IFunction editedFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.TwinDigitalOutput001.FnViewModel model = (AddFunction.TwinDigitalOutput001.FnViewModel)_currentWizardController.WzModel;
                editedFunction = CurrInstallation.Update(
                    model.CurrentFunction.RawFunction, model.AdditionaInfo, false, false) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return editedFunction;
        }

        /// <summary>
        /// Gets a list of WizardStepPages for Twin Digital Output function.
        /// </summary>
        /// <param name="vModel">The view model of the wizard.</param>
        /// <returns>A list of WizardStepPages for Twin Digital Output function.</returns>
        private static IList<WizardStepPage> GetPages_TwinDigitalOutput001(
            FnTwinDigitalOutput001 vModel)
        {
            // The order is fault, service, options, digital outputs, status and location. The
            // options step is placed before the output signal step, which differs from the twin
            // analogue output.
            var pages = new List<WizardStepPage>();

            //Add faults signal page
            pages.Add(new SignalLink(
                vModel.Fault,
                UILabels.FaultSignals.ToLocalizationKey(),
                false,
                false));

            //Add services signal page
            pages.Add(new SignalLink(
                vModel.Service,
                UILabels.ServiceSignals.ToLocalizationKey(),
                false,
                false));

            //Add options step page
            pages.Add(new AddFunction.TwinDigitalOutput001.Step_PumpOptions(
                vModel.PumpOptions,
                FENTATIA.Localization.Keys.Wizards.CommonEntries.Options));

            //Add outputs signal page
            pages.Add(new SignalLink(
                vModel.OutputsDigital,               
                FENTATIA.Localization.Keys.Wizards.CommonEntries.OutputSignals,
                false,
                false));
            
            //Add status page
            pages.Add(new FunctionSignalStatus());

            //Add current locationinformation
            pages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            // The last two steps are the same as in the other output wizards: signal status, then
            // current location.
            return pages;
        }

        #endregion

        #region Methods - TwinDigitalOutputGroup001
        /// <summary>
        ///     Uses WizardController to collect data starting from selecting an Twin Digital Output Group function and ending
        ///     at setting its patameters
        /// </summary>
        /// <param name="parent">the parent to place the Twin Digital Output Group function inside</param>
        /// <returns>The created Twin Digital Output Group function</returns>
        public static IFunction AddTwinDigitalOutputGroup001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-80x80.png");
            wizard.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            wizard.WizardSubTitle = FENTATIA.Localization.Keys.Function.Twin.Digital.OutputGroup.FunctionType;
            // The add mode view model is created from the parent location, while the edit mode
            // below is created from the existing function. The same page builder serves both
            // modes.
            AddFunction.TwinDigitalOutputGroup001.FnViewModel vModel = new AddFunction.TwinDigitalOutputGroup001.FnViewModel(parent, Modalities.Add);
            _currentWizardController = new WizardController(wizard, vModel);
            _currentWizardController.SetupPages(GetPages_TwinDigitalOutputGroup001(vModel.CurrentFunction));
            IFunction newFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                // The result is read back from the controller's WzModel and cast to this wizard's
                // view model type. The cast assumes that WzModel is still a view model of this
                // type.
                AddFunction.TwinDigitalOutputGroup001.FnViewModel model = (AddFunction.TwinDigitalOutputGroup001.FnViewModel)_currentWizardController.WzModel;
                newFunction = CurrInstallation.Insert(model.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
                Installation.DeleteFunctionConsumedSignals(vModel.CurrentFunction.RawFunction);
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return newFunction;
        }

        /// <summary>
        ///     Uses WizardController to collect data starting from selecting a function to edit its parameters
        /// </summary>
        /// <param name="function">the function to be edited</param>
        /// <returns>The edited function</returns>
        public static IFunction EditFunctionTwinDigitalOutputGroup001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Wizard3 wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-80x80.png");
            wizard.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wizard.WizardSubTitle = FENTATIA.Localization.Keys.Function.Twin.Digital.OutputGroup.FunctionType;
            // Edit mode wraps the existing function, so the pages change that function's data
            // until Update is called on confirmation.
            AddFunction.TwinDigitalOutputGroup001.FnViewModel vModel = new AddFunction.TwinDigitalOutputGroup001.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(wizard, vModel);
            _currentWizardController.SetupPages(GetPages_TwinDigitalOutputGroup001(vModel.CurrentFunction));
            IFunction editedFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                // As in the other edit wizards, the update is applied only when ShowDialog returns
                // true. Otherwise the method returns null.
                AddFunction.TwinDigitalOutputGroup001.FnViewModel model = (AddFunction.TwinDigitalOutputGroup001.FnViewModel)_currentWizardController.WzModel;
                editedFunction = CurrInstallation.Update(
                    model.CurrentFunction.RawFunction, model.AdditionaInfo, false, false) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return editedFunction;
        }

        #endregion
    }
}
