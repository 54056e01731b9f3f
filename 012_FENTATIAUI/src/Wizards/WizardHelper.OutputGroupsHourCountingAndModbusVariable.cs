/*
 * Runs the add and edit wizards for twin analogue output groups, hour counting and remote Modbus
 * variable functions, and builds the page list for twin digital output groups. Each Add or Edit
 * method shows a wait cursor, registers handlers on the configuration dialog invoker, builds a
 * Wizard3 with an icon and title keys, and wraps a typed view model in a WizardController. That
 * controller is kept in the shared _currentWizardController field and fed pages from the matching
 * GetPages method. When ShowDialog returns true, the raw function is inserted into or updated in
 * CurrInstallation. A cancelled add instead deletes the signals the function consumed, and the
 * handlers are unregistered before the method returns.
 */
using DevExpress.Xpf.Core;
using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.AddFunction;
using FENTATIA.UI.Wizards.AddFunction.HourCounting001;
using FENTATIA.UI.Wizards.AddFunction.RemoteModbusVariable001;
using FENTATIA.UI.Wizards.AddFunction.SystemFunction001;
using FENTATIA.UI.Wizards.AddFunction.TwinAnalogueOutputGroup001;
using FENTATIA.UI.Wizards.AddFunction.TwinDigitalOutputGroup001;
using FENTATIA.UI.Wizards.SharedSteps;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using HourCounting001 = FENTATIA.UI.Wizards.AddFunction.HourCounting001;
using RemoteModbusVariable001 = FENTATIA.UI.Wizards.AddFunction.RemoteModbusVariable001;
using SystemFunction001 = FENTATIA.UI.Wizards.AddFunction.SystemFunction001;
using TwinAnalogueOutputGroup001 = FENTATIA.UI.Wizards.AddFunction.TwinAnalogueOutputGroup001;
using TwinDigitalOutputGroup001 = FENTATIA.UI.Wizards.AddFunction.TwinDigitalOutputGroup001;

namespace FENTATIA.UI.Wizards
{
    public static partial class WizardHelper
    {
        #region Twin Digital Output Group

        /// <summary>
        /// Builds the ordered page list for a twin digital output group; pages appear in the order
        /// they are added. The disable and recalculation pages each get an options page attached as
        /// a child before they are added, so those options do not sit in the top-level list. Like
        /// every GetPages method here, it ends with the signal status page and then the location
        /// page.
        /// </summary>
        static IList<WizardStepPage> GetPages_TwinDigitalOutputGroup001(FnTwinDigitalOutputGroup001 vModel)
        {
            var TwinDigitalOutputGroup001StepPages = new List<WizardStepPage>();

            TwinDigitalOutputGroup001StepPages.Add(new SignalLink(vModel.OnOffDigital, Keys.Function.Twin.Digital.Output.FunctionType));

            TwinDigitalOutputGroup001StepPages.Add(new SignalLink(vModel.PumpDigital, UILabels.ControlledOnOffPumpFunctions.ToLocalizationKey()));

            TwinDigitalOutputGroup001StepPages.Add(new SignalLink(vModel.UpdatePriority, UILabels.UpdatePrioritySignals.ToLocalizationKey()));

            // The disable step is its own page type rather than a plain SignalLink, because it
            // must carry the disable options as a child page.
            var Disable = new DisableSignals(vModel.Disable, UILabels.DisableSignals.ToLocalizationKey());
            Disable.AddChildStepPage(new TwinDigitalOutputGroup001.Step_DisableSignalsOptions(vModel.DisableSignalsOptions, Keys.Wizards.CommonEntries.Options));
            TwinDigitalOutputGroup001StepPages.Add(Disable);

            // The local shares its type's name. Inside this method, RecalcNumOutputs refers to the
            // variable once it is declared.
            var RecalcNumOutputs = new RecalcNumOutputs(vModel.RecalcNumOutputs, UILabels.RecalcNumberOfOutputSignals.ToLocalizationKey());
            RecalcNumOutputs.AddChildStepPage(new TwinDigitalOutputGroup001.Step_GroupOptions(vModel.GroupOptions, Keys.Wizards.CommonEntries.Options));
            TwinDigitalOutputGroup001StepPages.Add(RecalcNumOutputs);

            TwinDigitalOutputGroup001StepPages.Add(new SignalLink(vModel.OverridePrioritySignal, UILabels.OverridePrioritySignal.ToLocalizationKey()));

            TwinDigitalOutputGroup001StepPages.Add(new SignalLink(vModel.Outputs, Keys.Wizards.CommonEntries.OutputSignals));

            // The signal status page takes no model argument, unlike the other pages, which are
            // each bound to one part of vModel.
            TwinDigitalOutputGroup001StepPages.Add(new FunctionSignalStatus());

            TwinDigitalOutputGroup001StepPages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return TwinDigitalOutputGroup001StepPages;
        }
        #endregion

        #region Twin Analogue Output Group
        /// <summary>
        /// Returns the function that was inserted, or null when the wizard is not confirmed. The
        /// view model is created in Add modality under the given parent location.
        /// </summary>
        public static IFunction AddTwinAnalogueOutputGroup001(ILocation parent)
        {
            // The wait cursor covers handler registration and wizard setup. It is reset to null
            // just before ShowDialog, so the cursor is not left busy while the modal dialog is
            // open.
            Mouse.OverrideCursor = Cursors.Wait;
            // Paired with UnregisterInvokerHandlers at the end of the method, which is reached on
            // both the confirm and the cancel branch.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            var Wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-80x80.png", false)
            {
                WizardTitle = Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Twin.Analog.OutputGroup.FunctionType
            };
            var WzModel = new TwinAnalogueOutputGroup001.FnViewModel(parent, Modalities.Add);
            // _currentWizardController is a static field shared by every wizard method in the
            // class. Each call overwrites it, so it always points at the wizard being run now.
            _currentWizardController = new WizardController(Wizard, WzModel);
            _currentWizardController.SetupPages(GetPages_TwinAnalogueOutputGroup001(WzModel.CurrentFunction));
            IFunction addedFunction = null;
            Mouse.OverrideCursor = null;
            // ShowDialog yields a nullable bool. Comparing it with true treats both false and null
            // as a cancel.
            if (_currentWizardController.ShowDialog() == true)
            {
                // The model is read back from the controller and cast to the concrete type
                // constructed above. A different model type would throw here.
                var VM = (TwinAnalogueOutputGroup001.FnViewModel)_currentWizardController.WzModel;
                // The as cast turns a non-IFunction result from Insert into null rather than an
                // exception, so callers must handle null even after a confirmed dialog.
                addedFunction = CurrInstallation.Insert(VM.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // The function was never inserted, so the signals it consumed while the wizard was
                // open are released through the static Installation call.
                Installation.DeleteFunctionConsumedSignals(WzModel.CurrentFunction.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return addedFunction;
        }

        /// <summary>
        /// Wraps the existing function in an Edit-modality view model and returns the updated
        /// function, or null if the dialog is not confirmed. Unlike the add path, a cancel does no
        /// signal cleanup.
        /// </summary>
        public static IFunction EditFunctionTwinAnalogueOutputGroup001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            var Wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtwinanaloguegroup-80x80.png", false)
            {
                WizardTitle = Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Twin.Analog.OutputGroup.FunctionType
            };
            var WzModel = new TwinAnalogueOutputGroup001.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(Wizard, WzModel);
            _currentWizardController.SetupPages(GetPages_TwinAnalogueOutputGroup001(WzModel.CurrentFunction));
            IFunction editedFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var VM = (TwinAnalogueOutputGroup001.FnViewModel)_currentWizardController.WzModel;
                // Update takes the view model's AdditionaInfo along with the raw function; the add
                // path passes only the raw function to Insert.
                editedFunction = CurrInstallation.Update(VM.CurrentFunction.RawFunction, VM.AdditionaInfo) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return editedFunction;
        }

        /// <summary>
        /// For analogue groups the group options hang under the on/off input page, and the disable
        /// signals are a plain SignalLink page without children. The twin digital layout does the
        /// opposite.
        /// </summary>
        static IList<WizardStepPage> GetPages_TwinAnalogueOutputGroup001(FnTwinAnalogueOutputGroup001 vModel)
        {
            var TwinAnalogueOutputGroup001StepPages = new List<WizardStepPage>();

            TwinAnalogueOutputGroup001StepPages.Add(new SignalLink(vModel.PumpAnalogue, Keys.Function.Twin.Analog.Output.FunctionType));

            // OnOffAnalogue is a dedicated page type, so it can hold the group options as a child
            // page.
            var OnOffAnalogue = new OnOffAnalogue(vModel.OnOffAnalogue, UILabels.OnOffInputSignals.ToLocalizationKey());
            OnOffAnalogue.AddChildStepPage(new TwinAnalogueOutputGroup001.Step_GroupOptions(vModel.GroupOptions, Keys.Wizards.CommonEntries.Options));
            TwinAnalogueOutputGroup001StepPages.Add(OnOffAnalogue);

            TwinAnalogueOutputGroup001StepPages.Add(new SignalLink(vModel.Disable, UILabels.DisableSignals.ToLocalizationKey()));

            TwinAnalogueOutputGroup001StepPages.Add(new SignalLink(vModel.UpdatePriority, UILabels.UpdatePrioritySignals.ToLocalizationKey()));

            TwinAnalogueOutputGroup001StepPages.Add(new SignalLink(vModel.Outputs, Keys.Wizards.CommonEntries.OutputSignals));

            TwinAnalogueOutputGroup001StepPages.Add(new FunctionSignalStatus());

            TwinAnalogueOutputGroup001StepPages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return TwinAnalogueOutputGroup001StepPages;
        }
        #endregion

        #region HourCounting

        /// <summary>
        /// Follows the same add flow as the twin analogue wizard, with only the icon, subtitle key,
        /// view model type and page builder changed.
        /// </summary>
        public static IFunction AddFunctionHourCounting001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            var Wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxhourcounting-80x80.png", false)
            {
                WizardTitle = Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Keys.Function.HourCounting.FunctionType
            };
            // The namespace alias selects the hour counting FnViewModel, since several imported
            // namespaces define a type with that name.
            var WzModel = new HourCounting001.FnViewModel(parent, Modalities.Add);
            _currentWizardController = new WizardController(Wizard, WzModel);
            _currentWizardController.SetupPages(GetPages_HourCounting001(WzModel.CurrentFunction));
            IFunction addedFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var VM = (HourCounting001.FnViewModel)_currentWizardController.WzModel;
                addedFunction = CurrInstallation.Insert(VM.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // A cancelled add releases the signals consumed by the function that was never
                // inserted.
                Installation.DeleteFunctionConsumedSignals(WzModel.CurrentFunction.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return addedFunction;
        }

        /// <summary>
        /// Edit counterpart for hour counting. It returns the result of Update, or null if the
        /// dialog is not confirmed.
        /// </summary>
        public static IFunction EditFunctionHourCounting001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            var Wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxhourcounting-80x80.png", false)
            {
                WizardTitle = Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Keys.Function.HourCounting.FunctionType
            };
            var WzModel = new HourCounting001.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(Wizard, WzModel);
            _currentWizardController.SetupPages(GetPages_HourCounting001(WzModel.CurrentFunction));
            IFunction editedFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var VM = (HourCounting001.FnViewModel)_currentWizardController.WzModel;
                editedFunction = CurrInstallation.Update(VM.CurrentFunction.RawFunction, VM.AdditionaInfo) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return editedFunction;
        }

        /// <summary>
        /// The options page is bound to vModel.Property and sits between the reset signals and the
        /// outputs. The output page is labelled as the alarm status output rather than with the
        /// generic output key.
        /// </summary>
        static IList<WizardStepPage> GetPages_HourCounting001(FnHourCounting001 vModel)
        {
            var HourCounting001StepPages = new List<WizardStepPage>();

            HourCounting001StepPages.Add(new SignalLink(vModel.Inputs, Keys.Wizards.CommonEntries.InputSignals));

            HourCounting001StepPages.Add(new SignalLink(vModel.Reset, Keys.Wizards.CommonEntries.ResetSignals));

            HourCounting001StepPages.Add(new HourCounting001.Step_HourCountingOptions(vModel.Property, Keys.Wizards.CommonEntries.Options));

            HourCounting001StepPages.Add(new SignalLink(vModel.Outputs, UILabels.AlarmStatusOutput.ToLocalizationKey()));

            HourCounting001StepPages.Add(new FunctionSignalStatus());

            HourCounting001StepPages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return HourCounting001StepPages;
        }
        #endregion

        #region RemoteModbusVariable

        /// <summary>
        /// Add flow for a remote Modbus variable, following the same sequence as the other add
        /// methods.
        /// </summary>
        public static IFunction AddFunctionRemoteModbusVariable001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // This function type reuses the Modbus output bridge icon resource.
            var Wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-80x80.png", false)
            {
                WizardTitle = Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Modbus.RemoteVariable.FunctionType
            };
            var WzModel = new RemoteModbusVariable001.FnViewModel(parent, Modalities.Add);
            _currentWizardController = new WizardController(Wizard, WzModel);
            _currentWizardController.SetupPages(GetPages_RemoteModbusVariable001(WzModel.CurrentFunction));
            IFunction addedFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var VM = (RemoteModbusVariable001.FnViewModel)_currentWizardController.WzModel;
                addedFunction = CurrInstallation.Insert(VM.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // As in the other add methods, cancelling deletes the signals consumed by the
                // function that was not inserted.
                Installation.DeleteFunctionConsumedSignals(WzModel.CurrentFunction.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return addedFunction;
        }

        /// <summary>
        /// Edit counterpart for a remote Modbus variable. It returns the updated function, or null
        /// when the dialog is not confirmed.
        /// </summary>
        public static IFunction EditFunctionRemoteModbusVariable001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            var Wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-80x80.png", false)
            {
                WizardTitle = Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Modbus.RemoteVariable.FunctionType
            };
            var WzModel = new RemoteModbusVariable001.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(Wizard, WzModel);
            _currentWizardController.SetupPages(GetPages_RemoteModbusVariable001(WzModel.CurrentFunction));
            IFunction editedFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var VM = (RemoteModbusVariable001.FnViewModel)_currentWizardController.WzModel;
                editedFunction = CurrInstallation.Update(VM.CurrentFunction.RawFunction, VM.AdditionaInfo) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return editedFunction;
        }

        /// <summary>
        /// This wizard has no signal link pages. It has a single property page, then the shared
        /// signal status and location pages, which makes three pages in all.
        /// </summary>
        static IList<WizardStepPage> GetPages_RemoteModbusVariable001(FnRemoteModbusVariable001 vModel)
        {
            var RemoteModbusVariable001StepPages = new List<WizardStepPage>();

            // Step_Property is taken from the RemoteModbusVariable001 namespace through its alias,
            // and it edits vModel.Property under the generic options label.
            RemoteModbusVariable001StepPages.Add(new RemoteModbusVariable001.Step_Property(vModel.Property,
                                                                                           Keys.Wizards.CommonEntries.Options));

            RemoteModbusVariable001StepPages.Add(new FunctionSignalStatus());

            RemoteModbusVariable001StepPages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return RemoteModbusVariable001StepPages;
        }
        #endregion


    }
}
