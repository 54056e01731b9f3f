/*
 * Opens modal wizards that add or edit three kinds of function in the current installation: one
 * Add/Edit pair per kind, plus a private builder that lays out each kind's step pages. Each entry
 * point shows a wait cursor, registers handlers on the dialog invoker, builds a view model in Add
 * or Edit modality, and wraps it with a Wizard3 in the shared static _currentWizardController. The
 * controller then receives the builder's pages through SetupPages. The cursor is cleared before
 * the blocking ShowDialog, and on confirmation the model is read back from the controller and
 * inserted into or updated in CurrInstallation. Handlers are unregistered at the end of each
 * method, pairing every Register call with an Unregister.
 */
using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;
using FENTATIA.UI.Wizards.SharedSteps;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards
{

    public static partial class WizardHelper
    {
        #region All Light Functions


        #region Light.Compatibility.Dimmable

        /// <summary>
        /// Returns the newly inserted function, or null when the user cancels or when Insert's
        /// result is not an IFunction. It sets Mouse.OverrideCursor and shows a modal dialog, so it
        /// must run on the WPF dispatcher thread.
        /// </summary>
        public static IFunction AddFunctionLight014(ILocation parent)
        {
            // The wait cursor covers the view-model and page construction, which happen before the
            // dialog appears.
            Mouse.OverrideCursor = Cursors.Wait;

            // Registered before the wizard is built and removed at the end of the method, so the
            // handlers are active only while this wizard is open.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // In Add modality the view model is built against the parent location; its
            // CurrentFunction feeds both the page builder and the final Insert.
            var vm = new FENTATIA.UI.Wizards.AddFunction.Light014.FnViewModel(parent, FENTATIA.Model.Common.Modalities.Add);
            // The field is static and shared by every wizard in WizardHelper, so it holds the most
            // recently opened wizard. The third Wizard3 argument is true here and false in the
            // Edit variant; the other arguments match.
            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxdimmercompatibility_80x80.png", false, true)
            {
                WizardTitle = Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Light.Compatibility.Dimmable.FunctionType
            }, vm);

            // Pages are bound to vm.CurrentFunction, so values set in the steps land on the same
            // object whose RawFunction is inserted later.
            _currentWizardController.SetupPages(GetPages_Light014(vm.CurrentFunction));

            IFunction function = null;
            // Cleared before ShowDialog because that call blocks until the wizard closes; leaving
            // it set would keep the wait cursor over the whole dialog.
            Mouse.OverrideCursor = null;
            // ShowDialog yields a nullable bool, and comparing with true treats both false and
            // null as a cancel. For example, closing the window without confirming takes the else
            // branch.
            if (_currentWizardController.ShowDialog() == true)
            {
                // The model is read back from the controller rather than reusing the local, so
                // whatever model the controller holds on close is the one committed.
                vm = (FENTATIA.UI.Wizards.AddFunction.Light014.FnViewModel)_currentWizardController.WzModel;

                // The second argument is passed as null; the as cast makes function null if Insert
                // returns something that is not an IFunction.
                function = CurrInstallation.Insert(vm.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
            {
                // On cancel, the static Installation helper releases the signals the new function
                // consumed while the wizard was open, since the function was never inserted. Only
                // the Add methods do this.
                FENTATIA.Model.Installation.Installation.DeleteFunctionConsumedSignals(vm.CurrentFunction.RawFunction);
            }

            // Runs after both branches, pairing the registration made at the top of the method.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return function;
        }

        /// <summary>
        /// Follows the same flow as AddFunctionLight014, but the view model starts from the given
        /// function in Edit modality and a confirmed result goes through Update instead of Insert.
        /// Returns the updated function, or null on cancel.
        /// </summary>
        public static IFunction EditFunctionLight014(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // Both modes share GetPages_Light014, so Add and Edit show the same steps; only the
            // modality, the title key and the third Wizard3 argument differ.
            var vm = new FENTATIA.UI.Wizards.AddFunction.Light014.FnViewModel(function, FENTATIA.Model.Common.Modalities.Edit);
            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxdimmercompatibility_80x80.png", false, false)
            {
                WizardTitle = Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Light.Compatibility.Dimmable.FunctionType
            }, vm);

            _currentWizardController.SetupPages(GetPages_Light014(vm.CurrentFunction));

            IFunction fn = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                vm = (FENTATIA.UI.Wizards.AddFunction.Light014.FnViewModel)_currentWizardController.WzModel;

                // Commits the edited raw function together with the view model's AdditionaInfo;
                // nothing is released here on cancel.
                fn = CurrInstallation.Update(vm.CurrentFunction.RawFunction, vm.AdditionaInfo, false, false) as IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return fn;
        }

        #endregion


        #endregion

        #region Temperature.DigitalThermostat

        /// <summary>
        /// Builds seven top-level steps in display order: five signal-link steps bound to the view
        /// model's signal groups, then the shared signal status step and the location step for the
        /// raw function. The output step takes a common localization key, while the others convert
        /// UILabels values.
        /// </summary>
        private static IList<WizardStepPage> GetPages_DigitalThermostat010(FnDigitalThermostat010 vModel)
        {
            var pages = new List<WizardStepPage>
            {
                new SharedSteps.SignalLink(vModel.Thermostat, UILabels.ThermostatSignals.ToLocalizationKey()),
                new SharedSteps.SignalLink(vModel.NightSetBack, UILabels.NightSetBackSignals.ToLocalizationKey()),

                new SharedSteps.SignalLink(vModel.ControlInput, UILabels.StopSignals.ToLocalizationKey()),
                new SharedSteps.SignalLink(vModel.ControlOutput, Keys.Wizards.CommonEntries.OutputSignals),

                new SharedSteps.SignalLink(vModel.RealTime, UILabels.RealTimeSignalsForNightSetback.ToLocalizationKey()),
                new SharedSteps.FunctionSignalStatus(),
                new CurrentLocationWizardStep(vModel.RawFunction)
            };

            return pages;
        }


        /// <summary>
        /// Same Add flow as AddFunctionLight014, with the DigitalThermostat010 view model, icon and
        /// subtitle; cancel still releases consumed signals.
        /// </summary>
        public static IFunction AddFunctionDigitalThermostat010(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var vm = new FENTATIA.UI.Wizards.AddFunction.DigitalThermostat010.FnViewModel(parent, FENTATIA.Model.Common.Modalities.Add);
            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxdigitalthermostat-80x80.png", false, true)
            {
                WizardTitle = Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Temperature.Compatibility.DigitalThermostat.FunctionType
            }, vm);

            _currentWizardController.SetupPages(GetPages_DigitalThermostat010(vm.CurrentFunction));

            IFunction function = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                vm = (FENTATIA.UI.Wizards.AddFunction.DigitalThermostat010.FnViewModel)_currentWizardController.WzModel;

                function = CurrInstallation.Insert(vm.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
            {
                FENTATIA.Model.Installation.Installation.DeleteFunctionConsumedSignals(vm.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return function;
        }

        /// <summary>
        /// Edit counterpart of AddFunctionDigitalThermostat010; returns the Update result, or null
        /// if the wizard is not confirmed.
        /// </summary>
        public static IFunction EditFunctionDigitalThermostat010(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var vm = new FENTATIA.UI.Wizards.AddFunction.DigitalThermostat010.FnViewModel(function, FENTATIA.Model.Common.Modalities.Edit);
            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxdigitalthermostat-80x80.png", false, false)
            {
                WizardTitle = Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Temperature.Compatibility.DigitalThermostat.FunctionType
            }, vm);

            _currentWizardController.SetupPages(GetPages_DigitalThermostat010(vm.CurrentFunction));

            IFunction fn = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                vm = (FENTATIA.UI.Wizards.AddFunction.DigitalThermostat010.FnViewModel)_currentWizardController.WzModel;

                fn = CurrInstallation.Update(vm.CurrentFunction.RawFunction, vm.AdditionaInfo, false, false) as IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return fn;
        }


        #endregion


        #region Temperature.TemperatureRegulation

        /// <summary>
        /// Builds six top-level steps, three of which carry child steps attached through
        /// AddChildStepPage rather than appearing in the flat list. Heating and cooling mirror each
        /// other: an Override step over their Info object with four children for outputs, off
        /// signals, night setback signals and options.
        /// </summary>
        private static IList<WizardStepPage> GetPages_TemperatureRegulation010(FnTemperatureRegulation010 vModel)
        {
            var pages = new List<WizardStepPage>();

            var tempPage = new Wizards.AddFunction.TemperatureRegulation010.Temperature(vModel.TemperatureSignals, UILabels.TemperatureSensors.ToLocalizationKey());
            // The options step is nested under the temperature sensor step, so it belongs to that
            // page instead of being a separate entry.
            tempPage.AddChildStepPage(new Wizards.AddFunction.TemperatureRegulation010.TemperatureOptions(vModel.TemperatureOptions, UILabels.TemperatureOptions.ToLocalizationKey()));
            pages.Add(tempPage);
            pages.Add(new Wizards.AddFunction.TemperatureRegulation010.OutdoorTemperatureSensor(vModel.OutdoorTemperatureSensor, UILabels.OutdoorTemperatureSensor.ToLocalizationKey()));

            var heatingTab = new SharedSteps.Override(vModel.HeatingInfo, Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries.HeatingTab);
            heatingTab.AddChildStepPage(new SharedSteps.SignalLink(vModel.HeatingOutputs, UILabels.HeatOutput.ToLocalizationKey()));
            heatingTab.AddChildStepPage(new SharedSteps.SignalLink(vModel.HeatingOffSignals, UILabels.OffSignals.ToLocalizationKey()));
            heatingTab.AddChildStepPage(new SharedSteps.SignalLink(vModel.HeatingNightSetbackSignals, UILabels.NightSetBackSignals.ToLocalizationKey()));
            heatingTab.AddChildStepPage(new Wizards.AddFunction.TemperatureRegulation010.HeatingOptions(vModel.HeatingOptions, Keys.Wizards.CommonEntries.Options));
            pages.Add(heatingTab);

            var coolingTab = new SharedSteps.Override(vModel.CoolingInfo, Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries.CoolingTab);
            coolingTab.AddChildStepPage(new SharedSteps.SignalLink(vModel.CoolingOutputs, UILabels.CoolOutput.ToLocalizationKey()));
            coolingTab.AddChildStepPage(new SharedSteps.SignalLink(vModel.CoolingOffSignals, UILabels.OffSignals.ToLocalizationKey()));
            coolingTab.AddChildStepPage(new SharedSteps.SignalLink(vModel.CoolingNightSetbackSignals, UILabels.NightSetBackSignals.ToLocalizationKey()));
            coolingTab.AddChildStepPage(new Wizards.AddFunction.TemperatureRegulation010.CoolingOptions(vModel.CoolingOptions, Keys.Wizards.CommonEntries.Options));
            pages.Add(coolingTab);


            // The signal status and location steps close the wizard, matching the tail of the
            // other page builders.
            pages.Add(new SharedSteps.FunctionSignalStatus());
            pages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return pages;
        }


        /// <summary>
        /// Add flow for TemperatureRegulation010, identical in shape to the other Add methods; the
        /// returned function is null when cancelled.
        /// </summary>
        public static IFunction AddTemperatureRegulation010(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var vm = new FENTATIA.UI.Wizards.AddFunction.TemperatureRegulation010.FnViewModel(parent, FENTATIA.Model.Common.Modalities.Add);
            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulationcompatibility-80x80.png", false, true)
            {
                WizardTitle = Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Temperature.Compatibility.TemperatureRegulation.FunctionType
            }, vm);

            _currentWizardController.SetupPages(GetPages_TemperatureRegulation010(vm.CurrentFunction));

            IFunction function = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                vm = (FENTATIA.UI.Wizards.AddFunction.TemperatureRegulation010.FnViewModel)_currentWizardController.WzModel;

                function = CurrInstallation.Insert(vm.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
            {
                FENTATIA.Model.Installation.Installation.DeleteFunctionConsumedSignals(vm.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return function;
        }

        /// <summary>
        /// Edit flow for TemperatureRegulation010; only a confirmed dialog reaches Update.
        /// </summary>
        public static IFunction EditTemperatureRegulation010(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var vm = new FENTATIA.UI.Wizards.AddFunction.TemperatureRegulation010.FnViewModel(function, FENTATIA.Model.Common.Modalities.Edit);
            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulationcompatibility-80x80.png", false, false)
            {
                WizardTitle = Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Temperature.Compatibility.TemperatureRegulation.FunctionType
            }, vm);

            _currentWizardController.SetupPages(GetPages_TemperatureRegulation010(vm.CurrentFunction));

            IFunction fn = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                vm = (FENTATIA.UI.Wizards.AddFunction.TemperatureRegulation010.FnViewModel)_currentWizardController.WzModel;

                fn = CurrInstallation.Update(vm.CurrentFunction.RawFunction, vm.AdditionaInfo, false, false) as IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return fn;
        }


        #endregion

        #region Common methods

        /// <summary>
        /// Obtiene la lista de páginas del wizard.
        /// </summary>
        /// <param name="vModel">Modelo de función del wizard.</param>
        /// <returns>Las páginas del wizard.</returns>
        private static IList<WizardStepPage> GetPages_Light014(FnLight014 vModel)
        {
            // Light014 has eleven top-level steps; the motion step carries one child step and the
            // scene Override step carries six.
            List<WizardStepPage> pages = new List<WizardStepPage>();

            pages.Add(new SignalLink(vModel.Inputs, UILabels.OnOffInputSignals.ToLocalizationKey()));
            pages.Add(new AddFunction.Light014.Step_DimmerSignals(vModel.Outputs, Localization.Keys.Wizards.CommonEntries.ControlledOutput));
            pages.Add(new SignalLink(vModel.Feedback, Localization.Keys.Wizards.CommonEntries.FeedbackSignals));

            // From this step onward each top-level step receives an extra true argument, which the
            // first three steps do not.
            pages.Add(new SignalLink(vModel.AutomationOverride, UILabels.AutomationOverride.ToLocalizationKey(), true));
            // The energy-save delay step is a child of the motion step, so it is reached through
            // that page.
            WizardStepPage page = new AddFunction.Light014.Step_Motion(vModel.MotionDetection, UILabels.MotionDetectors.ToLocalizationKey());
            page.AddChildStepPage(new DelayTime(vModel.EnergySave, UILabels.EnergySaveTimer.ToLocalizationKey(), true));
            pages.Add(page);
            pages.Add(new FunctionSignalsWithTwoIntRange(vModel.Luxmeter, UILabels.LuxSensor.ToLocalizationKey(), true));
            pages.Add(new SignalLink(vModel.RealTimeSignal, UILabels.RealTimeSignals.ToLocalizationKey(), true));
            
            pages.Add(new SignalLink(vModel.FunctionStateSetNumber, Localization.Keys.Wizards.CommonEntries.FunctionInputs, true));

            // The page variable is reused for the scene Override step after the motion step has
            // already been added to the list.
            page = new Override(vModel.SceneryInfo, UILabels.SceneSelection.ToLocalizationKey(), true);
            // Scenarios 1 to 4 use plain signal links, while scenarios 5 and 6 share the
            // Scenario5_6 step type with different view-model data.
            page.AddChildStepPage(new SignalLink(vModel.Scenario1_20p, UILabels.Scenario1.ToLocalizationKey()));
            page.AddChildStepPage(new SignalLink(vModel.Scenario2_40p, UILabels.Scenario2.ToLocalizationKey()));
            page.AddChildStepPage(new SignalLink(vModel.Scenario3_60p, UILabels.Scenario3.ToLocalizationKey()));
            page.AddChildStepPage(new SignalLink(vModel.Scenario4_80p, UILabels.Scenario4.ToLocalizationKey()));
            page.AddChildStepPage(new AddFunction.Light014.Scenario5_6(vModel.Scenario5, UILabels.Scenario5.ToLocalizationKey()));
            page.AddChildStepPage(new AddFunction.Light014.Scenario5_6(vModel.Scenario6, UILabels.Scenario6.ToLocalizationKey()));

            pages.Add(page);

            pages.Add(new FunctionSignalStatus());

            // The location step is built from the raw function and comes last, as in the other
            // builders.
            pages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return pages;
        }
        #endregion
    }
}
