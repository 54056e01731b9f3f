/*
 * Opens the wizard dialogs that add or edit three predefined function kinds: astronomical clock
 * (edit only), switch and program. Each method shows the wait cursor and registers the dialog
 * invoker handlers. It then builds a Wizard3 and a typed function view model, stores a new
 * WizardController in the shared static _currentWizardController, links it back into the view
 * model, and fills the view model and pages. It restores the cursor and shows the modal dialog. On
 * OK the view model is copied into the typed function and its raw function is inserted into or
 * updated in CurrInstallation; the handlers are unregistered on both paths, and null is returned
 * when the dialog is not confirmed.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.SccElementSelection;

namespace FENTATIA.UI.Wizards {
    public static partial class WizardHelper {
        /// <summary>
        /// Converts the passed function to the typed FnAstronomicalClock and opens its edit wizard,
        /// returning the updated function or null if the dialog is not confirmed.
        /// </summary>
        public static FENTATIA.Model.Interfaces.IFunction EditFunctionAstronomicalClock(FENTATIA.Model.Interfaces.IFunction function) {
            // The wait cursor covers the setup and is cleared just before ShowDialog, so the
            // normal cursor shows while the modal wizard is open.
            Mouse.OverrideCursor = Cursors.Wait;
            // Registration lasts for this wizard only and is undone at the end on both the OK and
            // cancel paths; every method in this file keeps this pairing.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // The icon is a fixed resource here, while the switch and program edit wizards take it
            // from the view model. The third argument is false in every edit method and true in
            // every add method.
            Wizard3 wzModel = new FENTATIA.UI.Core.Wizards.Wizard3("pack://application:,,,/UWP.UI;component/Resources/Function.AstronomicalClock.Actions.Add.80x80.png", false, false);
            wzModel.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wzModel.WizardSubTitle = FENTATIA.Localization.Keys.Function.AstronomicalClock.FunctionType;
            FENTATIA.Model.PredefinedFunctions.FnAstronomicalClock editedFn = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FENTATIA.Model.PredefinedFunctions.FnAstronomicalClock>(function);
            // Copies the location of the passed function onto the typed function's raw function
            // before the view model is built from it.
            editedFn.RawFunction.CurrentLocation = function.CurrentLocation;
            Functions.AstronomicalClock.FnViewModel viewModel = Functions.AstronomicalClock.ViewHelper.GetNewViewModelForEdit(editedFn);
            // Overwrites the shared controller field, so it holds only the controller of the most
            // recent call.
            _currentWizardController = new WizardController(wzModel, viewModel);
            // The view model keeps a back-reference to its controller, which is cleared again only
            // after a confirmed dialog.
            viewModel.WizardController = (_currentWizardController);
            // Here the view model is filled after the controller exists, while the switch and
            // program edit methods fill it before creating Wizard3.
            Functions.AstronomicalClock.ViewHelper.UpdateViewModelFromModel(viewModel, editedFn);
            System.Collections.Generic.IList<FENTATIA.UI.Core.Wizards.WizardStepPage> wizardPages = Functions.AstronomicalClock.ViewHelper.GetWizardPages(editedFn);
            _currentWizardController.SetupPages(wizardPages);
            var editedFx = null as FENTATIA.Model.Interfaces.IFunction;
            Mouse.OverrideCursor = null;
            // ShowDialog returns a nullable bool; false and null both count as cancel, leaving the
            // model untouched and the result null.
            if(_currentWizardController.ShowDialog() == true) {
                // Reads the view model back from the controller's WzModel, cast to the concrete
                // type, and not from the local variable.
                Functions.AstronomicalClock.FnViewModel fxViewModel = _currentWizardController.WzModel as Functions.AstronomicalClock.FnViewModel;
                Functions.AstronomicalClock.ViewHelper.UpdateModelFromViewModel(editedFn, fxViewModel);
                // Edits pass activity info with AllowNotify set, while the add methods pass null
                // to Insert.
                var activityInfo = new FENTATIA.Model.Installation.ActivityAdditionalInfo();
                activityInfo.AllowNotify = true;
                // The as-cast yields null if Update returns something that is not an IFunction.
                editedFx = CurrInstallation.Update(fxViewModel.FxModel.RawFunction, activityInfo) as FENTATIA.Model.Interfaces.IFunction;
                viewModel.WizardController = null;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return editedFx;
        }
        /// <summary>
        /// Creates a new switch function under parent through the add wizard; returns the inserted
        /// function, or null if the dialog is not confirmed.
        /// </summary>
        public static FENTATIA.Model.Interfaces.IFunction AddFunctionSwitch(FENTATIA.Model.Interfaces.ILocation parent) {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Wizard3 wzModel = new FENTATIA.UI.Core.Wizards.Wizard3("pack://application:,,,/UWP.UI;component/Resources/Function.Switch.Actions.Add.80x80.png", false, true);
            wzModel.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            // Built from null, so this is a new switch; only its location is set before the view
            // model is made from it.
            FENTATIA.Model.PredefinedFunctions.FnSwitch editedFn = new FENTATIA.Model.PredefinedFunctions.FnSwitch(null);
            editedFn.RawFunction.CurrentLocation = parent;
            Functions.Switch.FnViewModel viewModel = Functions.Switch.ViewHelper.GetNewViewModelForAdd(editedFn);
            _currentWizardController = new WizardController(wzModel, viewModel);
            viewModel.WizardController = (_currentWizardController);
            Functions.Switch.ViewHelper.UpdateViewModelFromModel(viewModel, editedFn);
            IList<WizardStepPage> wizardPages = Functions.Switch.ViewHelper.GetWizardPages(editedFn);
            _currentWizardController.SetupPages(wizardPages);
            var newFx = null as FENTATIA.Model.Interfaces.IFunction;
            Mouse.OverrideCursor = null;
            if(_currentWizardController.ShowDialog() == true) {
                Functions.Switch.FnViewModel fxViewModel = _currentWizardController.WzModel as Functions.Switch.FnViewModel;
                Functions.Switch.ViewHelper.UpdateModelFromViewModel(editedFn, fxViewModel);
                // Inserts with no activity info; the as-cast gives null if the result is not an
                // IFunction.
                newFx = CurrInstallation.Insert(fxViewModel.FxModel.RawFunction, null) as FENTATIA.Model.Interfaces.IFunction;
                viewModel.WizardController = null;
            }
            else {
                // On cancel, the signals consumed by the discarded raw function are deleted
                // through Installation.DeleteFunctionConsumedSignals; the edit methods do no such
                // cleanup.
                FENTATIA.Model.Installation.Installation.DeleteFunctionConsumedSignals(viewModel.FxModel.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return newFx;
        }
        /// <summary>
        /// Edit wizard for an existing switch; same flow as the astronomical clock edit except for
        /// the step order below.
        /// </summary>
        public static FENTATIA.Model.Interfaces.IFunction EditFunctionSwitch(FENTATIA.Model.Interfaces.IFunction function) {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            FENTATIA.Model.PredefinedFunctions.FnSwitch editedFn = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FENTATIA.Model.PredefinedFunctions.FnSwitch>(function);
            editedFn.RawFunction.CurrentLocation = function.CurrentLocation;
            Functions.Switch.FnViewModel viewModel = Functions.Switch.ViewHelper.GetNewViewModelForEdit(editedFn);
            // The view model must be filled before Wizard3 is created, because its
            // CustomIconFullPath supplies the wizard icon.
            Functions.Switch.ViewHelper.UpdateViewModelFromModel(viewModel, editedFn);
            Wizard3 wzModel = new FENTATIA.UI.Core.Wizards.Wizard3(viewModel.CustomIconFullPath, false, false);
            wzModel.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            _currentWizardController = new WizardController(wzModel, viewModel);
            viewModel.WizardController = (_currentWizardController);
            IList<WizardStepPage> wizardPages = Functions.Switch.ViewHelper.GetWizardPages(editedFn);
            _currentWizardController.SetupPages(wizardPages);
            var editedFx = null as FENTATIA.Model.Interfaces.IFunction;
            Mouse.OverrideCursor = null;
            if(_currentWizardController.ShowDialog() == true) {
                Functions.Switch.FnViewModel fxViewModel = _currentWizardController.WzModel as Functions.Switch.FnViewModel;
                Functions.Switch.ViewHelper.UpdateModelFromViewModel(editedFn, fxViewModel);
                var activityInfo = new FENTATIA.Model.Installation.ActivityAdditionalInfo();
                activityInfo.AllowNotify = true;
                // Update with AllowNotify set, as in the other edit methods; the result is null if
                // it is not an IFunction.
                editedFx = CurrInstallation.Update(fxViewModel.FxModel.RawFunction, activityInfo) as FENTATIA.Model.Interfaces.IFunction;
                viewModel.WizardController = null;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return editedFx;
        }
        /// <summary>
        /// Add wizard for a program function; same flow as AddFunctionSwitch with the Program view
        /// helper and icon.
        /// </summary>
        public static FENTATIA.Model.Interfaces.IFunction AddFunctionProgram(FENTATIA.Model.Interfaces.ILocation parent) {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Wizard3 wzModel = new FENTATIA.UI.Core.Wizards.Wizard3("pack://application:,,,/UWP.UI;component/Resources/Function.Program.Actions.Add.80x80.png", false, true);
            wzModel.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            FENTATIA.Model.PredefinedFunctions.FnProgram editedFn = new FENTATIA.Model.PredefinedFunctions.FnProgram(null);
            editedFn.RawFunction.CurrentLocation = parent;
            Functions.Program.FnViewModel viewModel = Functions.Program.ViewHelper.GetNewViewModelForAdd(editedFn);
            _currentWizardController = new WizardController(wzModel, viewModel);
            viewModel.WizardController = (_currentWizardController);
            Functions.Program.ViewHelper.UpdateViewModelFromModel(viewModel, editedFn);
            IList<WizardStepPage> wizardPages = Functions.Program.ViewHelper.GetWizardPages(editedFn);
            _currentWizardController.SetupPages(wizardPages);
            var newFx = null as FENTATIA.Model.Interfaces.IFunction;
            Mouse.OverrideCursor = null;
            if(_currentWizardController.ShowDialog() == true) {
                Functions.Program.FnViewModel fxViewModel = _currentWizardController.WzModel as Functions.Program.FnViewModel;
                Functions.Program.ViewHelper.UpdateModelFromViewModel(editedFn, fxViewModel);
                // Inserts the new raw function with no activity info, as in the switch add.
                newFx = CurrInstallation.Insert(fxViewModel.FxModel.RawFunction, null) as FENTATIA.Model.Interfaces.IFunction;
                viewModel.WizardController = null;
            }
            else {
                // The cancel path deletes the consumed signals of the unsaved program function, as
                // in the switch add.
                FENTATIA.Model.Installation.Installation.DeleteFunctionConsumedSignals(viewModel.FxModel.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return newFx;
        }
        /// <summary>
        /// Edit wizard for a program function; like EditFunctionSwitch, it fills the view model
        /// first and reads the icon from it.
        /// </summary>
        public static FENTATIA.Model.Interfaces.IFunction EditFunctionProgram(FENTATIA.Model.Interfaces.IFunction function) {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            FENTATIA.Model.PredefinedFunctions.FnProgram editedFn = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FENTATIA.Model.PredefinedFunctions.FnProgram>(function);
            editedFn.RawFunction.CurrentLocation = function.CurrentLocation;
            Functions.Program.FnViewModel viewModel = Functions.Program.ViewHelper.GetNewViewModelForEdit(editedFn);
            Functions.Program.ViewHelper.UpdateViewModelFromModel(viewModel, editedFn);
            Wizard3 wzModel = new FENTATIA.UI.Core.Wizards.Wizard3(viewModel.CustomIconFullPath, false, false);
            wzModel.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            _currentWizardController = new WizardController(wzModel, viewModel);
            viewModel.WizardController = (_currentWizardController);
            IList<WizardStepPage> wizardPages = Functions.Program.ViewHelper.GetWizardPages(editedFn);
            _currentWizardController.SetupPages(wizardPages);
            var editedFx = null as FENTATIA.Model.Interfaces.IFunction;
            Mouse.OverrideCursor = null;
            if(_currentWizardController.ShowDialog() == true) {
                Functions.Program.FnViewModel fxViewModel = _currentWizardController.WzModel as Functions.Program.FnViewModel;
                Functions.Program.ViewHelper.UpdateModelFromViewModel(editedFn, fxViewModel);
                var activityInfo = new FENTATIA.Model.Installation.ActivityAdditionalInfo();
                activityInfo.AllowNotify = true;
                editedFx = CurrInstallation.Update(fxViewModel.FxModel.RawFunction, activityInfo) as FENTATIA.Model.Interfaces.IFunction;
                viewModel.WizardController = null;
            }
            // Runs whether or not the dialog was confirmed, balancing the registration at the top.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return editedFx;
        }
    }
}
