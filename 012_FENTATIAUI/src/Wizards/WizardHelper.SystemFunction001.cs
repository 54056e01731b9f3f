/*
 * Runs the add and edit wizards for a system function. Each shows a wait cursor, registers the
 * dialog invoker handlers, builds a Wizard3 and a SystemFunction001.FnViewModel, stores a new
 * WizardController in the shared _currentWizardController, and sets up its pages from
 * GetPages_SystemFunction001. It then clears the cursor and shows the dialog modally. Only a
 * result of true writes to the installation, through Insert or Update, and the handlers are
 * unregistered last.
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
        #region SystemFunction

        /// <summary>
        /// Add wizard for a system function. It uses the same insert-or-release flow as the other
        /// add wizards.
        /// </summary>
        public static IFunction AddFunctionSystemFunction001(ILocation parent)
        {
            // The wait cursor covers only the set-up. It is cleared before ShowDialog, so the user
            // has a normal cursor inside the wizard.
            Mouse.OverrideCursor = Cursors.Wait;
            // Registered before the dialog and unregistered after it returns, on both the
            // confirmed and the cancelled path.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            var Wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxsystemfunction-80x80.png", false)
            {
                WizardTitle = Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Keys.Function.System.FunctionType
            };
            var WzModel = new SystemFunction001.FnViewModel(parent, Modalities.Add);
            // _currentWizardController is one shared field, so each wizard call replaces the
            // previous controller.
            _currentWizardController = new WizardController(Wizard, WzModel);
            _currentWizardController.SetupPages(GetPages_SystemFunction001(WzModel.CurrentFunction));
            IFunction addedFunction = null;
            Mouse.OverrideCursor = null;
            // ShowDialog returns a nullable bool. Both false and null take the cancel path.
            if (_currentWizardController.ShowDialog() == true)
            {
                var VM = (SystemFunction001.FnViewModel)_currentWizardController.WzModel;
                // The cast with as gives null when Insert returns something that is not an
                // IFunction, and the method then returns null, just as on cancel.
                addedFunction = CurrInstallation.Insert(VM.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // Releases signals consumed by the abandoned function.
                Installation.DeleteFunctionConsumedSignals(WzModel.CurrentFunction.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return addedFunction;
        }

        /// <summary>
        /// Edit wizard for a system function. Only a confirmed dialog calls Update.
        /// </summary>
        public static IFunction EditFunctionSystemFunction001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            var Wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxsystemfunction-80x80.png", false)
            {
                WizardTitle = Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Keys.Function.System.FunctionType
            };
            // In Edit mode the view model is built from the existing function rather than from a
            // parent location.
            var WzModel = new SystemFunction001.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(Wizard, WzModel);
            _currentWizardController.SetupPages(GetPages_SystemFunction001(WzModel.CurrentFunction));
            IFunction editedFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var VM = (SystemFunction001.FnViewModel)_currentWizardController.WzModel;
                // The AdditionaInfo from the view model goes into Update together with the raw
                // function.
                editedFunction = CurrInstallation.Update(VM.CurrentFunction.RawFunction, VM.AdditionaInfo) as IFunction;
            }
            // A cancelled edit leaves the installation as it was. Unlike the add path, it releases
            // no consumed signals.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return editedFunction;
        }

        /// <summary>
        /// This list has no CurrentLocationWizardStep, so the system function wizard ends on the
        /// status step.
        /// </summary>
        static IList<WizardStepPage> GetPages_SystemFunction001(FnSystemFunction001 vModel)
        {
            var RemoteModbusVariable001StepPages = new List<WizardStepPage>();

            // The options page edits the function's FunctionItemSystemFunctionOptions under the
            // shared Options label. FunctionSignalStatus follows as the second and last step.
            RemoteModbusVariable001StepPages.Add(new SystemFunction001.Step_Option(vModel.FunctionItemSystemFunctionOptions,
                                                                                   Keys.Wizards.CommonEntries.Options));
            RemoteModbusVariable001StepPages.Add(new FunctionSignalStatus());

            return RemoteModbusVariable001StepPages;
        }
        #endregion
    }
}
