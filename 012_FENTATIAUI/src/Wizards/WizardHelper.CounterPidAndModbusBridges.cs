/*
 * Runs the add and edit wizards for the counter, analogue PID and the two Modbus output bridge
 * function types, and builds the ordered page lists those wizards show. Each Add or Edit method
 * sets a wait cursor, registers handlers on the dialog invoker, builds a Wizard3 with an icon and
 * titles, wraps a mode-specific view model in a new WizardController stored in the shared
 * _currentWizardController field, and hands it pages from the matching GetPages builder. It then
 * clears the cursor and shows the dialog modally. If the user accepts, the view model's raw
 * function is inserted into or updated in the current installation; Add also removes consumed
 * signals on cancel. Every Add and Edit method unregisters the invoker handlers it registered just
 * before returning.
 */
#region Using Directives

using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Input;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Settings;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.SharedSteps;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Wizards.AddFunction.ModbusTcpOutputBridge001;
using Keys = FENTATIA.Localization.Keys;

#endregion

namespace FENTATIA.UI.Wizards
{
    public static partial class WizardHelper
    {
        #region Private Methods

        /// <summary>
        /// Builds the timer wizard pages. The first step receives both vModel.Settings and
        /// vModel.OnOffTimeouts. Start and Stop each get their own SignalLink step, so the two
        /// command lists are edited on separate pages. The fixed tail is the signal status step
        /// followed by the location step, the same tail every builder here ends with.
        /// </summary>
        private static IList<WizardStepPage> GetPages_Timer003(Model.PredefinedFunctions.FnTimer003 vModel)
        {
            var pages = new List<WizardStepPage>
            {
                new AddFunction.Timer003.Step_20(vModel.Settings, vModel.OnOffTimeouts, UILabels.TimerConfiguration.ToLocalizationKey()),
                new SharedSteps.SignalLink(vModel.Start, Keys.Wizards.Function.DelayTimer.Pages.SignalCommandsPage.StartStop1),
                new SharedSteps.SignalLink(vModel.Stop, Keys.Wizards.Function.DelayTimer.Pages.SignalCommandsPage.StartStop2),
                new SharedSteps.SignalLink(vModel.Outputs, Keys.Wizards.CommonEntries.ControlledOutput),
                new FunctionSignalStatus(),
                new CurrentLocationWizardStep(vModel.RawFunction)
            };

            return pages;
        }

        #endregion        

        #region  Counter

        /// <summary>
        /// Shows the counter wizard in Add mode and returns the inserted function. It returns null
        /// when the dialog is cancelled or closed without a result, or when Insert's result is not
        /// an IFunction.
        /// </summary>
        public static IFunction AddFunctionCounter001(ILocation parent)
        {
            // The wait cursor covers handler registration, view model construction and page setup;
            // it is cleared just before the modal dialog opens so the user sees a normal cursor
            // inside the wizard.
            Mouse.OverrideCursor = Cursors.Wait;

            

            // This registration is paired with the UnregisterInvokerHandlers call at the end of
            // the method, which runs on both the accept and cancel paths.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // The Add variants pass an extra third argument of true that the Edit variants omit.
            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxcounter-80x80.png", false, true)
            {
                 WizardTitle = Keys.Wizards.Function.AddFunction.WizardTitle,
                 WizardSubTitle = Keys.Function.Counter.FunctionType,
            };

            
            var wzViewModel = new AddFunction.Counter001.FnViewModel(parent, Model.Common.Modalities.Add);
            // The controller goes into the shared static field, replacing any previous one, and
            // the result is read back from it after the dialog closes.
            _currentWizardController = new WizardController(wizard, wzViewModel);
            //setup pages for it and launch it 
            _currentWizardController.SetupPages(GetPages_Counter001(wzViewModel.CurrentFunction));
            IFunction function = null;
            Mouse.OverrideCursor = null;
            // ShowDialog returns a nullable bool; a null result is coalesced to false and handled
            // like a cancel.
            if (_currentWizardController.ShowDialog() ?? false)
            {
                // The cast holds because the controller was built with a Counter001 FnViewModel a
                // few lines above.
                var fn = (AddFunction.Counter001.FnViewModel)_currentWizardController.WzModel;
                // Only an accepted wizard reaches the installation; the raw function held by the
                // view model is what gets inserted.
                function = CurrInstallation.Insert(fn.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // clean consumed signals ( outputs )
                Installation.DeleteFunctionConsumedSignals(wzViewModel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return function;
        }

        /// <summary>
        /// Shows the counter wizard in Edit mode for an existing function. It returns the updated
        /// function, or null if the wizard is not accepted. Unlike the Add path, cancelling here
        /// makes no installation call at all.
        /// </summary>
        public static IFunction EditFunctionCounter001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxcounter-80x80.png", false)
            {
                WizardTitle = Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Counter.FunctionType
            };
         
            // The view model is built from the existing function rather than a parent location,
            // with the Edit modality.
            var wzViewModel = new AddFunction.Counter001.FnViewModel(function, Model.Common.Modalities.Edit);
            _currentWizardController = new WizardController(wizard, wzViewModel);
            //setup pages for it and launch it 
            _currentWizardController.SetupPages(GetPages_Counter001(wzViewModel.CurrentFunction));
            IFunction fModel = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var fn = (AddFunction.Counter001.FnViewModel)_currentWizardController.WzModel;
                // Update receives the view model's AdditionaInfo next to the raw function; Insert
                // in the Add path takes only the raw function.
                fModel = CurrInstallation.Update(fn.CurrentFunction.RawFunction, fn.AdditionaInfo) as IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return fModel;
        }

        /// <summary>
        /// Lists the counter wizard steps in the order they are passed to SetupPages. The same
        /// vModel.OptionsCounter is handed to CounterSignals, Feedback and Step_CounterOptions, so
        /// those three pages share one options value even though the options page comes after the
        /// two that read it. DigitalValues and FunctionStateSetNumber are the only SignalLink steps
        /// here given a third argument of true.
        /// </summary>
        private static IList<WizardStepPage> GetPages_Counter001(Model.PredefinedFunctions.FnCounter001 vModel)
        {
            var pages = new List<WizardStepPage>
            {
                new SharedSteps.SignalLink(vModel.InputsIncrement, UILabels.InputsIncrement.ToLocalizationKey()),
                new SharedSteps.SignalLink(vModel.InputsDecrement, UILabels.InputsDecrement.ToLocalizationKey()),
                new AddFunction.Counter001.CounterSignals(vModel.CounterSignals, vModel.OptionsCounter, UILabels.CounterSignals.ToLocalizationKey()),
                new SharedSteps.SignalLink(vModel.Reset, Keys.Wizards.CommonEntries.ResetSignals),
                new AddFunction.Counter001.AnalogueOutputs(vModel.Outputs, Keys.Wizards.CommonEntries.ControlledOutputs),
                new AddFunction.Counter001.Feedback(vModel.Feedbacks, vModel.OptionsCounter, UILabels.Feedback.ToLocalizationKey()),
                new AddFunction.Counter001.Step_CounterOptions(vModel.OptionsCounter, UILabels.CounterOptions.ToLocalizationKey()),                
                new SharedSteps.SignalLink(vModel.DigitalValues, UILabels.DigitalSignals.ToLocalizationKey(), true),
                new SharedSteps.SignalLink(vModel.FunctionStateSetNumber, Keys.Wizards.CommonEntries.FunctionInputs, true),
                new FunctionSignalStatus(),
                new CurrentLocationWizardStep(vModel.RawFunction)
            };

            return pages;
        }

        #endregion
        #region AnaloguePid
        /// <summary>
        /// Shows the analogue PID wizard in Add mode. The flow matches AddFunctionCounter001 step
        /// for step, differing only in icon, subtitle, view model type and page builder; it returns
        /// null unless the wizard is accepted.
        /// </summary>
        public static IFunction AddFunctionAnaloguePid001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

           

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxanaloguepid-80x80.png", false, true)
            {
                WizardTitle = Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Keys.Function.AnalogPid.FunctionType,
            };

            var wzViewModel = new AddFunction.AnaloguePid001.FnViewModel(parent, Model.Common.Modalities.Add);
            _currentWizardController = new WizardController(wizard, wzViewModel);
            //setup pages for it and launch it 
            _currentWizardController.SetupPages(GetPages_AnaloguePid001(wzViewModel.CurrentFunction));
            IFunction function = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var fn = (AddFunction.AnaloguePid001.FnViewModel)_currentWizardController.WzModel;
                // The cast on the line above must name the same FnViewModel type that was passed
                // to the WizardController, or it throws at this point.
                function = CurrInstallation.Insert(fn.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // clean consumed signals ( outputs )
                Installation.DeleteFunctionConsumedSignals(wzViewModel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return function;
        }

        /// <summary>
        /// Shows the analogue PID wizard in Edit mode. It returns the updated function, or null if
        /// the wizard is not accepted; cancelling leaves the installation untouched.
        /// </summary>
        public static IFunction EditFunctionAnaloguePid001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxanaloguepid-80x80.png", false)
            {
                WizardTitle = Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Keys.Function.AnalogPid.FunctionType
            };

            var wzViewModel = new AddFunction.AnaloguePid001.FnViewModel(function, Model.Common.Modalities.Edit);
            _currentWizardController = new WizardController(wizard, wzViewModel);
            //setup pages for it and launch it 
            _currentWizardController.SetupPages(GetPages_AnaloguePid001(wzViewModel.CurrentFunction));
            IFunction fModel = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var fn = (AddFunction.AnaloguePid001.FnViewModel)_currentWizardController.WzModel;
                fModel = CurrInstallation.Update(fn.CurrentFunction.RawFunction, fn.AdditionaInfo) as IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return fModel;
        }

        /// <summary>
        /// Lists the PID wizard steps: analogue inputs first, then PID options, then the reset,
        /// disable and function input signal links, and the analogue outputs last before the shared
        /// status and location steps.
        /// </summary>
        private static IList<WizardStepPage> GetPages_AnaloguePid001(Model.PredefinedFunctions.FnAnaloguePid001 vModel)
        {
            var pages = new List<WizardStepPage>
            {
                new AddFunction.AnaloguePid001.AnalogueInputs(vModel.AnalogueSignals, UILabels.AnalogueInput.ToLocalizationKey()),             
                new AddFunction.AnaloguePid001.Step_PidOptions(vModel.PidOptions, UILabels.PidOptions.ToLocalizationKey()),
                new SharedSteps.SignalLink(vModel.ResetSignals, Keys.Wizards.CommonEntries.ResetSignals),
                new SharedSteps.SignalLink(vModel.DisableSignals, UILabels.DisableSignals.ToLocalizationKey()),
                new SharedSteps.SignalLink(vModel.SetFunctionSignals, Keys.Wizards.CommonEntries.FunctionInputs),
                new AddFunction.AnaloguePid001.AnalogueOutputs(vModel.OutputSignals, Keys.Wizards.CommonEntries.OutputSignals),
                new FunctionSignalStatus(),
                new CurrentLocationWizardStep(vModel.RawFunction)
            };

            return pages;
        }

        #endregion

        #region Modbus Relays        

        /// <summary>
        /// Shows the Modbus output bridge wizard in Add mode, following the same register, build,
        /// show, insert or clean, unregister sequence as the other Add methods.
        /// </summary>
        public static IFunction AddFunctionModbusOutputBridge001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/modbus_blue_80x80.png", false, true)
            {
                WizardTitle = Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Modbus.Bridge.FunctionType,
            };

            var wzViewModel = new AddFunction.ModbusOutputBridge001.FnViewModel(parent, Model.Common.Modalities.Add);
            _currentWizardController = new WizardController(wizard, wzViewModel);
            //setup pages for it and launch it 
            _currentWizardController.SetupPages(GetPages_ModbusOutputBridge001(wzViewModel.CurrentFunction));

            IFunction function = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var fn = (AddFunction.ModbusOutputBridge001.FnViewModel)_currentWizardController.WzModel;
                function = CurrInstallation.Insert(fn.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // clean consumed signals ( outputs )
                Installation.DeleteFunctionConsumedSignals(wzViewModel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return function;
        }

        /// <summary>
        /// Shows the Modbus output bridge wizard in Edit mode. Its icon resource differs from the
        /// one used by the Add method above, and the same icon is used by the TCP bridge Edit
        /// method.
        /// </summary>
        public static IFunction EditFunctionModbusOutputBridge001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

          

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-80x80.png", false)
            {
                WizardTitle = Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Modbus.Bridge.FunctionType
            };

            var wzViewModel = new AddFunction.ModbusOutputBridge001.FnViewModel(function, Model.Common.Modalities.Edit);
            _currentWizardController = new WizardController(wizard, wzViewModel);
            //setup pages for it and launch it 
            _currentWizardController.SetupPages(GetPages_ModbusOutputBridge001(wzViewModel.CurrentFunction));
            IFunction fModel = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var fn = (AddFunction.ModbusOutputBridge001.FnViewModel)_currentWizardController.WzModel;
                fModel = CurrInstallation.Update(fn.CurrentFunction.RawFunction, fn.AdditionaInfo) as IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return fModel;
        }

        /// <summary>
        /// Builds the four pages of the serial Modbus bridge wizard. The types are qualified with
        /// the ModbusOutputBridge001 namespace because only the TCP bridge namespace is imported at
        /// the top of the file.
        /// </summary>
        private static IList<WizardStepPage> GetPages_ModbusOutputBridge001(Model.PredefinedFunctions.FnModbusOutputBridge001 vModel)
        {
            // The frame configurator follows the input signal selection, so the selected inputs
            // are chosen before the frames.
            // The input step also sets the frames' multiplier, as in the TCP bridge.
            var pages = new List<WizardStepPage>
            {
                new AddFunction.ModbusOutputBridge001.Step_InputSignal(vModel.InputsSignals, vModel.FrameConfigurator, Keys.Wizards.CommonEntries.InputSignals),
                new AddFunction.ModbusOutputBridge001.FrameConfigurator(vModel.FrameConfigurator, UILabels.FrameConfigurator.ToLocalizationKey()),
                new FunctionSignalStatus(),
                new CurrentLocationWizardStep(vModel.RawFunction)
            };

            return pages;
        }

        #endregion

        #region Modbus Relays TCP

        /// <summary>
        /// Shows the Modbus TCP output bridge wizard in Add mode. Apart from the orange icon, the
        /// TCP subtitle key and the TCP view model and page builder, it mirrors
        /// AddFunctionModbusOutputBridge001.
        /// </summary>
        public static IFunction AddFunctionModbusTcpOutputBridge001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/modbus_orange_80x80.png", false, true)
            {
                WizardTitle = Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Modbus.TcpBridge.FunctionType,
            };

            var wzViewModel = new AddFunction.ModbusTcpOutputBridge001.FnViewModel(parent, Model.Common.Modalities.Add);
            _currentWizardController = new WizardController(wizard, wzViewModel);
            //setup pages for it and launch it 
            _currentWizardController.SetupPages(GetPages_ModbusTcpOutputBridge001(wzViewModel.CurrentFunction));

            IFunction function = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var fn = (AddFunction.ModbusTcpOutputBridge001.FnViewModel)_currentWizardController.WzModel;
                // Insert's result is cast with as, so a non-IFunction result comes back as null
                // rather than throwing.
                function = CurrInstallation.Insert(fn.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // clean consumed signals ( outputs )
                Installation.DeleteFunctionConsumedSignals(wzViewModel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return function;
        }

        /// <summary>
        /// Shows the Modbus TCP output bridge wizard in Edit mode. It returns the updated function,
        /// or null if the wizard is not accepted.
        /// </summary>
        public static IFunction EditFunctionModbusTcpOutputBridge001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxmodbusoutputbridge-80x80.png", false)
            {
                WizardTitle = Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Keys.Function.Modbus.TcpBridge.FunctionType
            };

            var wzViewModel = new AddFunction.ModbusTcpOutputBridge001.FnViewModel(function, Model.Common.Modalities.Edit);
            _currentWizardController = new WizardController(wizard, wzViewModel);
            //setup pages for it and launch it 
            _currentWizardController.SetupPages(GetPages_ModbusTcpOutputBridge001(wzViewModel.CurrentFunction));
            IFunction fModel = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var fn = (AddFunction.ModbusTcpOutputBridge001.FnViewModel)_currentWizardController.WzModel;
                fModel = CurrInstallation.Update(fn.CurrentFunction.RawFunction, fn.AdditionaInfo) as IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return fModel;
        }       

        #endregion

        

        #region Methods - Constructing steps for each function

        /// <summary>
        /// Builds the TCP bridge pages in the same order as the serial bridge: input signals, frame
        /// configurator, signal status, location. The unqualified Step_InputSignal and
        /// FrameConfigurator resolve to the ModbusTcpOutputBridge001 types through the using
        /// directive, and FnModbusTcpOutputBridge001 resolves through the PredefinedFunctions
        /// import.
        /// </summary>
        private static IList<WizardStepPage> GetPages_ModbusTcpOutputBridge001(
            FnModbusTcpOutputBridge001 vModel)
        {
            var pages = new List<WizardStepPage>();
            // The input step receives the frame configurator as well as the inputs, so choices
            // made on this page reach the frame configuration step that follows.
            pages.Add(new Step_InputSignal(
                vModel.InputsSignals,
                vModel.FrameConfigurator,
                FENTATIA.Localization.Keys.Wizards.CommonEntries.InputSignals));
            pages.Add(new FrameConfigurator(
                vModel.FrameConfigurator,
                UILabels.FrameConfigurator.ToLocalizationKey()));
            // Every builder in this file ends with these two steps in this order, so the location
            // step is always the last page shown.
            pages.Add(new FunctionSignalStatus());
            pages.Add(new CurrentLocationWizardStep(vModel.RawFunction));
            return pages;
        }

        #endregion
    }
}
