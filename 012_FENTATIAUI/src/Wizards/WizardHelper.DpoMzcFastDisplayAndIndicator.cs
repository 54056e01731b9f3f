/*
 * Runs modal add and edit wizards for several car-park function kinds, plus an add wizard for an
 * astronomical clock, and returns the function that was stored. Each entry point shows a wait
 * cursor and registers invoker handlers on the dialog invoker. It then builds a Wizard3 header
 * with an icon and titles, wraps a per-kind view model in a WizardController held in the shared
 * static _currentWizardController field, and hands it the step pages from a matching GetPages_
 * helper. After ShowDialog, a confirmed add calls CurrInstallation.Insert and a confirmed edit
 * calls CurrInstallation.Update, while a cancelled add calls
 * Installation.DeleteFunctionConsumedSignals. The handlers are unregistered just before the method
 * returns the function, or null if the dialog was not confirmed.
 */
#region Usings


#region UWP Assemblies
using FENTATIA.Events;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction.Dpo001;
using FENTATIA.UI.Wizards.AddFunction.FastDisplay001;
using FENTATIA.UI.Wizards.AddFunction.Indicator001;
using FENTATIA.UI.Wizards.AddFunction.Mzc001;
#endregion

using System.Collections.Generic;
using System.Windows.Input;


#endregion Usings

namespace FENTATIA.UI.Wizards
{
    public static partial class WizardHelper
    {
        /// <summary>
        /// Adds a Dpo001 function under parent. It returns null unless ShowDialog yields exactly
        /// true, because ShowDialog returns a nullable bool and a null result is treated like
        /// false.
        /// </summary>
        public static IFunction AddFunctionDpo001(ILocation parent)
        {
            // The wait cursor covers building the view model and pages. It is reset to null just
            // before ShowDialog, so the cursor is normal while the dialog is open.
            Mouse.OverrideCursor = Cursors.Wait;

            // Because of wizard, we need to register invoker event handlers manually to support cross thread communication (wedos and mtm)
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // The third constructor argument is true in every add wizard here and false in every
            // edit wizard. The icon URI and subtitle only identify the function kind.
            Wizard3 modelParemeters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxdpo-80x80.png", false, true)
            {
                WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Function.CarPark.Dpo.FunctionType
            };

            // In Add modality the view model builds a new function from the parent location. Its
            // CurrentFunction feeds the page list and, on cancel, the consumed-signal cleanup.
            AddFunction.Dpo001.FnViewModel fnViewModel = new AddFunction.Dpo001.FnViewModel(parent, FENTATIA.Model.Common.Modalities.Add);

            // Assigning the static field replaces any earlier controller. Other WizardHelper
            // members that read _currentWizardController will see this one until another wizard is
            // opened.
            _currentWizardController = new WizardController(modelParemeters, fnViewModel);

            #region Set steps

            // The pages are built around the same CurrentFunction object the view model owns, so
            // edits made in the steps are what the confirmed branch later reads back through
            // WzModel.
            _currentWizardController.SetupPages(GetPages_Dpo001(fnViewModel.CurrentFunction));

            #endregion Set steps

            // This stays null on the cancel path, so callers must handle a null return.
            IFunction currentFunction = null;

            Mouse.OverrideCursor = null;

            #region Wizard Result

            if (_currentWizardController.ShowDialog() == true)
            {
                // The cast assumes WzModel is still the Dpo001 view model given to the controller.
                // Any other type would throw InvalidCastException here.
                AddFunction.Dpo001.FnViewModel resultParameters = (AddFunction.Dpo001.FnViewModel)_currentWizardController.WzModel;

                // Insert is passed null as its second argument. Because of the "as" cast, a result
                // that is not an IFunction becomes null, so a null return does not always mean the
                // dialog was cancelled.
                currentFunction = CurrInstallation.Insert(resultParameters.CurrentFunction.RawFunction, null) as IFunction;
            }
            // restore consumed signal memberships
            else
            {
                // This runs for both false and null dialog results. It uses the local fnViewModel
                // rather than WzModel, so it releases whatever signals the unsaved function
                // consumed while the steps were open.
                Installation.DeleteFunctionConsumedSignals(fnViewModel.CurrentFunction.RawFunction);
            }

            #endregion

            // Unregistering pairs with the registration at the top. It comes after Insert or the
            // cleanup call, so the handlers are still registered while those run.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return currentFunction;
        }

        /// <summary>
        /// Edits an existing Dpo001 function. The steps are the same as the add flow, but the view
        /// model starts from function in Edit modality, and a confirmed dialog calls Update instead
        /// of Insert. On cancel, no cleanup call is made.
        /// </summary>
        public static IFunction EditFunctionDpo001(IFunction function)
        {
            // As in the add flow, the wait cursor covers only setup and is cleared before the
            // modal dialog appears.
            Mouse.OverrideCursor = Cursors.Wait;

            // Because of wizard, we need to register invoker event handlers manually to support cross thread communication (wedos and mtm)
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // Passing false as the third argument and using the EditFunction title is all that
            // separates this header from the add header.
            Wizard3 modelParemeters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxdpo-80x80.png", false, false)
            {
                WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Function.CarPark.Dpo.FunctionType
            };

            // Edit modality wraps the existing function rather than creating one from a location.
            AddFunction.Dpo001.FnViewModel fnViewModel = new AddFunction.Dpo001.FnViewModel(function, FENTATIA.Model.Common.Modalities.Edit);

            // This overwrites the shared controller field, exactly as the add wizards do.
            _currentWizardController = new WizardController(modelParemeters, fnViewModel);

            // The edit flow reuses the add page list, so any change to GetPages_Dpo001 affects
            // both flows.
            _currentWizardController.SetupPages(GetPages_Dpo001(fnViewModel.CurrentFunction));

            // This stays null if the dialog is not confirmed; the original function object is not
            // returned in that case.
            IFunction currentFunction = null;

            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.Dpo001.FnViewModel resultParameters = (AddFunction.Dpo001.FnViewModel)_currentWizardController.WzModel;

                // Update receives the edited raw function, the view model's AdditionaInfo and two
                // false flags. The result goes through "as IFunction", so it can be null.
                currentFunction = CurrInstallation.Update(resultParameters.CurrentFunction.RawFunction, resultParameters.AdditionaInfo, false, false) as IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return currentFunction;
        }

        /// <summary>
        /// Builds the Dpo001 steps in display order: a first/second input signal link, options, the
        /// function signal status step, and the location step. The list order is the order passed
        /// to SetupPages.
        /// </summary>
        private static IList<WizardStepPage> GetPages_Dpo001(Model.PredefinedFunctions.FnDpo001 vModel)
        {
            List<WizardStepPage> steps = new List<WizardStepPage>
            {
                new FENTATIA.UI.Wizards.AddFunction.Dpo001.SignalLinkFirstSecond(vModel.InputsFirst, vModel.InputsSecond, UILabels.CounterSignals.ToLocalizationKey(), (string)UILabels.InputFirst.ToLocalizationKey(), (string)UILabels.InputSecond.ToLocalizationKey(), false),
                new AddFunction.Dpo001.Step_Options(vModel.Options, FENTATIA.Localization.Keys.Wizards.CommonEntries.Options),
                new SharedSteps.FunctionSignalStatus(),
                new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(vModel.RawFunction)
            };

            // A new list is returned on every call, so the add and edit wizards never share page
            // instances.
            return steps;
        }

        /// <summary>
        /// Adds an Mzc001 function. It follows the same sequence as AddFunctionDpo001: register
        /// handlers, build the header, set up the controller and pages, show the dialog, then
        /// Insert or release consumed signals.
        /// </summary>
        public static IFunction AddFunctionMzc001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Because of wizard, we need to register invoker event handlers manually to support cross thread communication (wedos and mtm)
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);


            // Header for the add wizard; only the icon and subtitle differ from the other add
            // wizards.
            Wizard3 modelParemeters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxmzc-80x80.png", false, true)
            {
                WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Function.CarPark.Mzc.FunctionType
            };

            // This view model is the Mzc001 type; the later cast to WzModel must name the same
            // type.
            AddFunction.Mzc001.FnViewModel fnViewModel = new AddFunction.Mzc001.FnViewModel(parent, FENTATIA.Model.Common.Modalities.Add);

            _currentWizardController = new WizardController(modelParemeters, fnViewModel);

            #region Set steps

            // The pages come from GetPages_Mzc001 and receive the FnMzc001 model held by the view
            // model.
            _currentWizardController.SetupPages(GetPages_Mzc001(fnViewModel.CurrentFunction));

            #endregion Set steps

            IFunction currentFunction = null;

            Mouse.OverrideCursor = null;

            #region Wizard Result

            // Only an explicit true result inserts the function.
            if (_currentWizardController.ShowDialog() == true)
            {
                // This cast depends on the controller keeping the Mzc001 view model passed to it.
                AddFunction.Mzc001.FnViewModel resultParameters = (AddFunction.Mzc001.FnViewModel)_currentWizardController.WzModel;

                // Insert is passed null as its second argument, as in the other add wizards.
                currentFunction = CurrInstallation.Insert(resultParameters.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
            {
                // A cancelled or closed dialog releases the signals the unsaved Mzc001 function
                // consumed.
                Installation.DeleteFunctionConsumedSignals(fnViewModel.CurrentFunction.RawFunction);
            }

            #endregion

            // Runs after Insert or the cleanup call, matching the registration at the top.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return currentFunction;
        }

        /// <summary>
        /// Edits an existing Mzc001 function. A confirmed dialog calls Update, and a cancelled one
        /// makes no cleanup call.
        /// </summary>
        public static IFunction EditFunctionMzc001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Because of wizard, we need to register invoker event handlers manually to support cross thread communication (wedos and mtm)
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // false as the third argument, plus the EditFunction title, marks this as the edit
            // header.
            Wizard3 modelParemeters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxmzc-80x80.png", false, false)
            {
                WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Function.CarPark.Mzc.FunctionType
            };

            // Edit modality wraps the function passed in.
            AddFunction.Mzc001.FnViewModel fnViewModel = new AddFunction.Mzc001.FnViewModel(function, FENTATIA.Model.Common.Modalities.Edit);

            _currentWizardController = new WizardController(modelParemeters, fnViewModel);

            #region Set steps

            // Uses the same nine pages as the add flow.
            _currentWizardController.SetupPages(GetPages_Mzc001(fnViewModel.CurrentFunction));

            #endregion Set steps

            IFunction currentFunction = null;

            Mouse.OverrideCursor = null;

            #region Wizard Result

            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.Mzc001.FnViewModel resultParameters = (AddFunction.Mzc001.FnViewModel)_currentWizardController.WzModel;

                // Update gets the same AdditionaInfo and two false flags as the other edit
                // wizards.
                currentFunction = CurrInstallation.Update(resultParameters.CurrentFunction.RawFunction, resultParameters.AdditionaInfo, false, false) as IFunction;
            }

            #endregion

            // Unregisters after Update has run.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return currentFunction;
        }

        /// <summary>
        /// Builds nine Mzc001 steps in order: a Dpo entry/exit signal link, overwrite inputs,
        /// overwrite analogue inputs, options, increment inputs, decrement inputs, calendar, signal
        /// status, and location. Among the SignalLink steps, only the increment and decrement ones
        /// pass true as their third argument.
        /// </summary>
        private static IList<WizardStepPage> GetPages_Mzc001(Model.PredefinedFunctions.FnMzc001 vModel)
        {
            List<WizardStepPage> pages = new List<WizardStepPage>
            {
                new FENTATIA.UI.Wizards.AddFunction.Mzc001.SignalLinkEntryExit(vModel.DpoEntry, vModel.DpoExit, FENTATIA.Localization.Keys.Function.CarPark.Dpo.FunctionType, (string)UILabels.DpoEntrySignals.ToLocalizationKey(), (string)UILabels.DpoExitSignals.ToLocalizationKey(), false),
                new FENTATIA.UI.Wizards.SharedSteps.SignalLink(vModel.OverwriteInputs, UILabels.OverwriteInputsSignals.ToLocalizationKey(), false, false),
                new FENTATIA.UI.Wizards.SharedSteps.SignalLink(vModel.OverwriteAnalogueInputs, UILabels.OverwriteAnalogueInputsSignals.ToLocalizationKey(), false, false),
                new AddFunction.Mzc001.Step_Options(vModel.Options, FENTATIA.Localization.Keys.Wizards.CommonEntries.Options),
                new FENTATIA.UI.Wizards.SharedSteps.SignalLink(vModel.InputsIncrement, UILabels.InputsIncrement.ToLocalizationKey(), true, false),
                new FENTATIA.UI.Wizards.SharedSteps.SignalLink(vModel.InputsDecrement, UILabels.InputsDecrement.ToLocalizationKey(), true, false),
                new SharedSteps.CalendarV2(vModel.Scheduler, FENTATIA.Localization.Keys.Wizards.CommonEntries.Calendars, true, false),
                new FENTATIA.UI.Wizards.SharedSteps.FunctionSignalStatus(),
                new FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(vModel.RawFunction)
            };

            // Each call returns a fresh list, so the add and edit wizards get separate page
            // objects.
            return pages;
        }

        /// <summary>
        /// Adds a FastDisplay001 function using the same register, build, show, then
        /// Insert-or-cleanup sequence as the other add wizards.
        /// </summary>
        public static IFunction AddFunctionFastDisplay001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Because of wizard, we need to register invoker event handlers manually to support cross thread communication (wedos and mtm)
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);


            // Header for the FastDisplay001 add wizard.
            Wizard3 modelParemeters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxfastdisplay-80x80.png", false, true)
            {
                WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Function.CarPark.FastDisplay.FunctionType
            };

            // The view model is built from the parent location in Add modality.
            AddFunction.FastDisplay001.FnViewModel fnViewModel = new AddFunction.FastDisplay001.FnViewModel(parent, FENTATIA.Model.Common.Modalities.Add);

            _currentWizardController = new WizardController(modelParemeters, fnViewModel);

            #region Set steps

            // The pages come from GetPages_FastDisplay001.
            _currentWizardController.SetupPages(GetPages_FastDisplay001(fnViewModel.CurrentFunction));

            #endregion Set steps

            IFunction currentFunction = null;

            Mouse.OverrideCursor = null;

            #region Wizard Result

            // A null or false dialog result goes to the cleanup branch.
            if (_currentWizardController.ShowDialog() == true)
            {
                // The cast must match the FastDisplay001 view model type given to the controller.
                AddFunction.FastDisplay001.FnViewModel resultParameters = (AddFunction.FastDisplay001.FnViewModel)_currentWizardController.WzModel;

                // Inserts the confirmed raw function.
                currentFunction = CurrInstallation.Insert(resultParameters.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
            {
                // Releases the signals consumed by the unsaved FastDisplay001 function.
                Installation.DeleteFunctionConsumedSignals(fnViewModel.CurrentFunction.RawFunction);
            }

            #endregion

            // Unregisters after persisting or cleaning up.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return currentFunction;
        }

        /// <summary>
        /// Edits an existing FastDisplay001 function. A confirmed dialog calls Update, and a
        /// cancelled one makes no cleanup call.
        /// </summary>
        public static IFunction EditFunctionFastDisplay001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Because of wizard, we need to register invoker event handlers manually to support cross thread communication (wedos and mtm)
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // Edit header; false as the third argument, as in the other edit wizards.
            Wizard3 modelParemeters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxfastdisplay-80x80.png", false, false)
            {
                WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Function.CarPark.FastDisplay.FunctionType
            };

            // Edit modality wraps the function passed in.
            AddFunction.FastDisplay001.FnViewModel fnViewModel = new AddFunction.FastDisplay001.FnViewModel(function, FENTATIA.Model.Common.Modalities.Edit);

            _currentWizardController = new WizardController(modelParemeters, fnViewModel);

            #region Set steps

            // Uses the same page list as the add flow.
            _currentWizardController.SetupPages(GetPages_FastDisplay001(fnViewModel.CurrentFunction));

            #endregion Set steps

            IFunction currentFunction = null;

            Mouse.OverrideCursor = null;

            #region Wizard Result

            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.FastDisplay001.FnViewModel resultParameters = (AddFunction.FastDisplay001.FnViewModel)_currentWizardController.WzModel;

                // Update passes AdditionaInfo and two false flags.
                currentFunction = CurrInstallation.Update(resultParameters.CurrentFunction.RawFunction, resultParameters.AdditionaInfo, false, false) as IFunction;
            }

            #endregion

            // Unregisters after the update.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return currentFunction;
        }

        /// <summary>
        /// Builds four steps: a counter signal link, a display signal step using the two-int-range
        /// step type, signal status, and location.
        /// </summary>
        private static IList<WizardStepPage> GetPages_FastDisplay001(Model.PredefinedFunctions.FnFastDisplay001 vModel)
        {
            List<WizardStepPage> steps = new List<WizardStepPage>
            {
                new FENTATIA.UI.Wizards.SharedSteps.SignalLink(vModel.Counters, UILabels.CounterSignals.ToLocalizationKey(), false, false),
                new FENTATIA.UI.Wizards.SharedSteps.FunctionSignalsWithTwoIntRange(vModel.Displays, UILabels.DisplaySignals.ToLocalizationKey(), false),
                new SharedSteps.FunctionSignalStatus(),
                new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(vModel.RawFunction)
            };

            // Returns a new list on every call.
            return steps;
        }

        /// <summary>
        /// Adds an Indicator001 function using the same add sequence as the other car-park kinds.
        /// </summary>
        public static IFunction AddFunctionIndicator001(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Because of wizard, we need to register invoker event handlers manually to support cross thread communication (wedos and mtm)
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // Header for the Indicator001 add wizard.
            Wizard3 modelParemeters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxindicator-80x80.png", false, true)
            {
                WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Function.CarPark.Indicator.FunctionType
            };

            // The view model is built from the parent location in Add modality.
            AddFunction.Indicator001.FnViewModel fnViewModel = new AddFunction.Indicator001.FnViewModel(parent, FENTATIA.Model.Common.Modalities.Add);

            _currentWizardController = new WizardController(modelParemeters, fnViewModel);

            // The pages come from GetPages_Indicator001.
            _currentWizardController.SetupPages(GetPages_Indicator001(fnViewModel.CurrentFunction));

            IFunction currentFunction = null;

            Mouse.OverrideCursor = null;

            #region Wizard Result

            // Only an explicit true result inserts the function.
            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.Indicator001.FnViewModel resultParameters = (AddFunction.Indicator001.FnViewModel)_currentWizardController.WzModel;

                // Inserts the confirmed raw function, with null as the second argument.
                currentFunction = CurrInstallation.Insert(resultParameters.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
            {
                // Releases the signals consumed by the unsaved Indicator001 function.
                Installation.DeleteFunctionConsumedSignals(fnViewModel.CurrentFunction.RawFunction);
            }

            #endregion

            // Unregisters after Insert or the cleanup call.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return currentFunction;
        }

        /// <summary>
        /// Edits an existing Indicator001 function. A confirmed dialog calls Update, and a
        /// cancelled one makes no cleanup call.
        /// </summary>
        public static IFunction EditFunctionIndicator001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Because of wizard, we need to register invoker event handlers manually to support cross thread communication (wedos and mtm)
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // Edit header with false as the third argument.
            Wizard3 modelParemeters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxindicator-80x80.png", false, false)
            {
                WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Function.CarPark.Indicator.FunctionType
            };

            // Edit modality wraps the function passed in.
            AddFunction.Indicator001.FnViewModel fnViewModel = new AddFunction.Indicator001.FnViewModel(function, FENTATIA.Model.Common.Modalities.Edit);

            _currentWizardController = new WizardController(modelParemeters, fnViewModel);

            // Uses the same pages as the add flow.
            _currentWizardController.SetupPages(GetPages_Indicator001(fnViewModel.CurrentFunction));

            IFunction currentFunction = null;

            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                AddFunction.Indicator001.FnViewModel resultParameters = (AddFunction.Indicator001.FnViewModel)_currentWizardController.WzModel;

                // Update passes AdditionaInfo and two false flags; an "as" miss yields null.
                currentFunction = CurrInstallation.Update(resultParameters.CurrentFunction.RawFunction, resultParameters.AdditionaInfo, false, false) as IFunction;
            }

            // Unregisters after the update.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return currentFunction;
        }

        /// <summary>
        /// Builds four steps: a sensor signal link, an indicator signal link, signal status, and
        /// location.
        /// </summary>
        private static IList<WizardStepPage> GetPages_Indicator001(Model.PredefinedFunctions.FnIndicator001 vModel)
        {
            List<WizardStepPage> steps = new List<WizardStepPage>
            {
                new FENTATIA.UI.Wizards.SharedSteps.SignalLink(vModel.SensorSignals, UILabels.SensorSignals.ToLocalizationKey(), false, false),
                new FENTATIA.UI.Wizards.SharedSteps.SignalLink(vModel.IndicatorSignals, UILabels.IndicatorSignals.ToLocalizationKey(), false, false),
                new FENTATIA.UI.Wizards.SharedSteps.FunctionSignalStatus(),
                new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(vModel.RawFunction)
            };

            // Returns a new list on every call.
            return steps;
        }

        /// <summary>
        /// Adds an astronomical clock function. Unlike the car-park wizards, the model is built
        /// first, and ViewHelper creates and fills the view model and supplies the pages. A
        /// confirmed dialog copies the view model back into the model before calling Insert.
        /// </summary>
        public static IFunction AddFunctionAstronomicalClock(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Because of wizard, we need to register invoker event handlers manually to support cross thread communication (wedos and mtm)
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // The add header uses the AstronomicalClock icon and subtitle, with true as the third
            // argument like the other add wizards.
            Wizard3 modelParemeters = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/Function.AstronomicalClock.Actions.Add.80x80.png", false, true)
            {
                WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = FENTATIA.Localization.Keys.Function.AstronomicalClock.FunctionType
            };

            // Create FnViewModel
            var fxModel = new Model.PredefinedFunctions.FnAstronomicalClock(null);
            // The parent location is set on the raw function before GetNewViewModelForAdd runs, so
            // the view model is created from a model that already has its location.
            fxModel.RawFunction.CurrentLocation = parent;
            // The view model comes from ViewHelper rather than a constructor that takes a
            // modality.
            FENTATIA.UI.Wizards.Functions.AstronomicalClock.FnViewModel fnViewModel = FENTATIA.UI.Wizards.Functions.AstronomicalClock.ViewHelper.GetNewViewModelForAdd(fxModel);

            // Create WizardController
            _currentWizardController = new WizardController(modelParemeters, fnViewModel);
            // Gives the view model a reference back to its controller; it must be set after the
            // controller exists.
            fnViewModel.WizardController = _currentWizardController;

            // Set steps
            FENTATIA.UI.Wizards.Functions.AstronomicalClock.ViewHelper.UpdateViewModelFromModel(fnViewModel, fxModel);
            // The pages are built from the model object fxModel, not from the view model, after
            // UpdateViewModelFromModel has filled the view model.
            var steps = FENTATIA.UI.Wizards.Functions.AstronomicalClock.ViewHelper.GetWizardPages(fxModel);
            // The steps come from ViewHelper rather than a GetPages_ helper in this class.
            _currentWizardController.SetupPages(steps);

            IFunction currentFunction = null;

            // The wait cursor is cleared just before the modal dialog opens.
            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                // The cast assumes WzModel is still the AstronomicalClock view model.
                FENTATIA.UI.Wizards.Functions.AstronomicalClock.FnViewModel resultParameters = (FENTATIA.UI.Wizards.Functions.AstronomicalClock.FnViewModel)_currentWizardController.WzModel;
                // Copies the user's edits from the view model back into fxModel before anything is
                // inserted.
                FENTATIA.UI.Wizards.Functions.AstronomicalClock.ViewHelper.UpdateModelFromViewModel(fxModel, resultParameters);
                // Inserts the raw function reached through resultParameters.FxModel, with null as
                // the second argument.
                currentFunction = CurrInstallation.Insert(resultParameters.FxModel.RawFunction, null) as IFunction;
                // The view model's controller reference is cleared after a successful insert.
                fnViewModel.WizardController = null;
            }
            else
            {
                // Releases consumed signals through the view model's FxModel, since this flow has
                // no CurrentFunction.
                Installation.DeleteFunctionConsumedSignals(fnViewModel.FxModel.RawFunction);
            }

            // Unregisters after Insert or the cleanup call.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // Returns null unless the dialog returned true and the inserted object is an
            // IFunction.
            return currentFunction;
        }
    }
}
