/*
 * Opens modal dialogs that create or edit mail, analog comparator and three timer functions, and
 * passes each confirmed result to the current installation. Every public method follows the same
 * sequence: it shows a wait cursor and registers dialog invoker handlers. It then builds a Wizard3
 * view with an icon and localized title keys, pairs it with a type-specific view model in a
 * WizardController kept in the shared _currentWizardController field, and attaches pages from a
 * GetPages_ builder before clearing the cursor and blocking on ShowDialog. A confirmed Add inserts
 * the view model's raw function, a cancelled Add deletes the signals that function consumed, a
 * confirmed Edit updates it, and a cancelled Edit returns null without calling the installation.
 * The page builders hand each step the parts of the function model it edits, and pages appear in
 * the order they are added.
 */
using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;

namespace FENTATIA.UI.Wizards // Permet de rassembler les diffĂ©rents places qui font des wizards
{
    /// <summary>
    /// Aide Ă la crĂ©ation dâune fonction
    /// </summary>
    public static partial class WizardHelper
    {
        #region Fonctions statiques

        /// <summary>
        /// Ajoute la fonction Mail001
        /// </summary>
        /// <param name="parent">Parent de la fonction</param>
        /// <returns>La fonction insĂ©rĂ©e</returns>
        public static IFunction AddFunctionMail001(ILocation parent)
        {
            // Mouse.OverrideCursor applies to the whole WPF application until it is set back to
            // null, so the wait cursor covers view, view model and page construction below.
            Mouse.OverrideCursor = Cursors.Wait;
            // Paired with the UnregisterInvokerHandlers call just before the return, which is
            // reached on both the confirm and cancel branches.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // The pack URI loads the icon from the UWP.UI assembly resources; the last constructor
            // flag is true in every Add method here and false in every Edit method.
            var wzView = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mail-80x80.png", false, true);
            wzView.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            wzView.WizardSubTitle = FENTATIA.Localization.Keys.Function.Mail.FunctionType;
            // Built from the parent location in Add mode; its CurrentFunction is the object the
            // pages edit and, after confirmation, the raw function that gets inserted.
            var wzViewModel = new FENTATIA.UI.Wizards.AddFunction.Mail001.FnViewModel(parent, Modalities.Add);
            // Overwrites the shared static controller field, so only the most recent wizard is
            // reachable through it, and the cast after ShowDialog reads the view model back from
            // this field.
            _currentWizardController = new WizardController(wzView, wzViewModel);
            // The builder receives the same CurrentFunction the view model holds, so whatever the
            // pages change lands on the object inserted below.
            _currentWizardController.SetupPages(GetPages_Mail001(wzViewModel.CurrentFunction));
            // Stays null unless the dialog is confirmed, which is how callers tell a cancelled Add
            // from a successful one.
            IFunction returnedFunction = null;
            // Cleared before ShowDialog so the user sees the normal cursor while the modal dialog
            // is open.
            Mouse.OverrideCursor = null;
            // ShowDialog blocks until the dialog closes and returns a nullable bool;
            // GetValueOrDefault maps null to false, so only an explicit true inserts, and every
            // other result takes the else branch that deletes the consumed signals of the
            // abandoned function.
            if (_currentWizardController.ShowDialog().GetValueOrDefault())
            {
                // The cast succeeds because WzModel is the Mail001 view model passed to the
                // controller above; a different view model there would throw InvalidCastException
                // here.
                var viewModel = (AddFunction.Mail001.FnViewModel)_currentWizardController.WzModel;
                // The as conversion yields null when Insert returns something that is not an
                // IFunction, so a non-null return is not guaranteed even after confirmation; the
                // second argument is passed as null.
                returnedFunction =
                    CurrInstallation.Insert(viewModel.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
                Installation.DeleteFunctionConsumedSignals(wzViewModel.CurrentFunction.RawFunction);
            // Runs after both branches, so handlers registered at the start never outlive this
            // call when the dialog closes normally.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return returnedFunction;
        }
        
        /// <summary>
        /// Permet d'Ă©diter la fonction Mail001
        /// </summary>
        /// <param name="function">Fonction dâorigine</param>
        /// <returns>Si la fonction a Ă©tĂ© validĂ©e, la fonction modifiĂ©e, sinon null</returns>
        public static IFunction EditFunctionMail001(IFunction function)
        {
            // Same cursor handling as the Add path: wait cursor during setup, reset right before
            // the dialog opens.
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // Same icon as AddFunctionMail001, with the last flag false as in every Edit method.
            var wzView = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mail-80x80.png", false, false);
            // Only the title key differs from the Add path; the subtitle key still names the mail
            // function type.
            wzView.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wzView.WizardSubTitle = FENTATIA.Localization.Keys.Function.Mail.FunctionType;
            // Wraps the existing function in Edit mode instead of creating one under a parent, so
            // the pages start from its current settings held by this view model.
            var wzViewModel = new FENTATIA.UI.Wizards.AddFunction.Mail001.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(wzView, wzViewModel);
            // Reuses the Mail001 page list, so Add and Edit show the same steps in the same order.
            _currentWizardController.SetupPages(GetPages_Mail001(wzViewModel.CurrentFunction));
            // Returned as null when the dialog is cancelled, matching the documented return value.
            IFunction returnedFunction = null;
            Mouse.OverrideCursor = null;
            // A false or null result skips the update; no signal cleanup runs on this path, unlike
            // the Add path.
            if (_currentWizardController.ShowDialog().GetValueOrDefault())
            {
                // Reads the view model back through the shared controller field set a few lines
                // above.
                var viewModel = (AddFunction.Mail001.FnViewModel)_currentWizardController.WzModel;
                // Update gets the raw function, the view model's AdditionaInfo and two false
                // flags, and the as conversion gives null if its result is not an IFunction.
                returnedFunction =
                    CurrInstallation.Update(viewModel.CurrentFunction.RawFunction, viewModel.AdditionaInfo, false, false) as IFunction;
            }
            // Unregisters the handlers on both outcomes so a later wizard starts from the same
            // registration state.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return returnedFunction;
        }

        /// <summary>
        /// Retourne la liste des pages pour la fonction AnalogComparator001
        /// </summary>
        /// <param name="vModel">LâAPI a assigner</param>
        private static IList<WizardStepPage> GetPages_AnalogComparator001(Model.PredefinedFunctions.FnAnalogComparator001 vModel)
        {
            // Pages are shown in insertion order: input signals, two comparator configuration
            // steps, controlled outputs, signal status, then location.
            var pages = new List<WizardStepPage>();
            // The two false flags are passed through unchanged to the input-signal step, which
            // edits vModel.InputsSignals.
            pages.Add(new AddFunction.AnalogComparator001.InputSignals(vModel.InputsSignals, FENTATIA.Localization.Keys.Wizards.CommonEntries.InputSignals, false, false));

            // Step_10 receives both the comparator mode and the first reference, with its label
            // taken from UILabels through ToLocalizationKey.
            pages.Add(new AddFunction.AnalogComparator001.Step_10(vModel.ComparatorMode, vModel.Reference,
                      UILabels.AnalogueComparatorConf.ToLocalizationKey()));
            // Reference is shared with Step_10, so a value set in either step is what the other
            // one sees, together with Reference2 edited here.
            pages.Add(new AddFunction.AnalogComparator001.Step_20(vModel.Reference, vModel.Reference2));

            // The output step also receives ComparatorMode, so the mode chosen earlier is
            // available when the outputs are configured.
            pages.Add(new SharedSteps.FunctionSignalsWithRollerIntRange(vModel.Outputs, vModel.ComparatorMode, FENTATIA.Localization.Keys.Wizards.CommonEntries.ControlledOutputs, false));

            // The status step takes no model argument.
            pages.Add(new SharedSteps.FunctionSignalStatus());
            // The location step is bound to the raw function, which is the object later inserted
            // or updated.
            pages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return pages;
        }

        /// <summary>
        /// Ajoute la fonction AnalogComparator001
        /// </summary>
        /// <param name="parent">Parent de la fonction</param>
        /// <returns>La fonction insĂ©rĂ©e</returns>
        public static IFunction AddFunctionAnalogComparator001(ILocation parent)
        {
            // Cursor, handler registration and controller setup follow the same order as the mail
            // wizard; only the icon, subtitle key, view model type and page builder differ.
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // The comparator icon with the last flag true, as in each Add method.
            var wzView = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxcomparator-80x80.png", false, true);
            wzView.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            wzView.WizardSubTitle = FENTATIA.Localization.Keys.Function.AnalogComparator.FunctionType;
            // Created in Add mode under the given parent location.
            var wzViewModel = new FENTATIA.UI.Wizards.AddFunction.AnalogComparator001.FnViewModel(parent, Modalities.Add);
            _currentWizardController = new WizardController(wzView, wzViewModel);
            // GetPages_AnalogComparator001 reads InputsSignals, ComparatorMode, Reference,
            // Reference2 and Outputs from this CurrentFunction.
            _currentWizardController.SetupPages(GetPages_AnalogComparator001(wzViewModel.CurrentFunction));
            IFunction returnedFunction = null;
            Mouse.OverrideCursor = null;
            // On cancel the else branch removes the signals the unsaved comparator consumed, the
            // same as the other Add methods.
            if (_currentWizardController.ShowDialog().GetValueOrDefault())
            {
                // The cast type must match the view model created above.
                var viewModel = (AddFunction.AnalogComparator001.FnViewModel)_currentWizardController.WzModel;
                // Inserted without a second argument, so placement depends on the raw function
                // itself, which the location step edits.
                returnedFunction =
                    CurrInstallation.Insert(viewModel.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
                Installation.DeleteFunctionConsumedSignals(wzViewModel.CurrentFunction.RawFunction);
            // Always reached after the if/else, keeping registration paired.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return returnedFunction;
        }

        /// <summary>
        /// Permet d'Ă©diter la fonction AnalogComparator001
        /// </summary>
        /// <param name="function">Fonction dâorigine</param>
        /// <returns>Si la fonction a Ă©tĂ© validĂ©e, la fonction modifiĂ©e, sinon null</returns>
        public static IFunction EditFunctionAnalogComparator001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // Same comparator icon, with the last flag false for editing.
            var wzView = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxcomparator-80x80.png", false, false);
            wzView.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wzView.WizardSubTitle = FENTATIA.Localization.Keys.Function.AnalogComparator.FunctionType;
            // Edit mode around the existing function; the same page builder as the Add path is
            // used.
            var wzViewModel = new FENTATIA.UI.Wizards.AddFunction.AnalogComparator001.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(wzView, wzViewModel);
            _currentWizardController.SetupPages(GetPages_AnalogComparator001(wzViewModel.CurrentFunction));
            IFunction returnedFunction = null;
            Mouse.OverrideCursor = null;
            // Cancelling returns null and leaves the installation untouched by this method.
            if (_currentWizardController.ShowDialog().GetValueOrDefault())
            {
                var viewModel = (AddFunction.AnalogComparator001.FnViewModel)_currentWizardController.WzModel;
                returnedFunction =
                    CurrInstallation.Update(viewModel.CurrentFunction.RawFunction, viewModel.AdditionaInfo, false, false) as IFunction;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return returnedFunction;
        }

        /// <summary>
        /// Ajoute la fonction Timer001
        /// </summary>
        /// <param name="parent">Parent de la fonction</param>
        /// <returns>La fonction insĂ©rĂ©e</returns>
        public static IFunction AddFunctionTimer001(ILocation parent)
        {
            // Timer001 follows the shared sequence; its pages come from GetPages_Timer001 below.
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // Uses the first timer icon, with the last flag true for adding.
            var wzView = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtimer1-80x80.png", false, true);
            wzView.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            // The subtitle key comes from the Timer.Delay group.
            wzView.WizardSubTitle = FENTATIA.Localization.Keys.Function.Timer.Delay.FunctionType;
            var wzViewModel = new FENTATIA.UI.Wizards.AddFunction.Timer001.FnViewModel(parent, Modalities.Add);
            _currentWizardController = new WizardController(wzView, wzViewModel);
            // The page builder receives the FnTimer001 model held by the view model, so page edits
            // reach the function that is inserted.
            _currentWizardController.SetupPages(GetPages_Timer001(wzViewModel.CurrentFunction));
            IFunction returnedFunction = null;
            Mouse.OverrideCursor = null;
            // Cancelling deletes the consumed signals of the new timer through the else branch.
            if (_currentWizardController.ShowDialog().GetValueOrDefault())
            {
                var viewModel = (AddFunction.Timer001.FnViewModel)_currentWizardController.WzModel;
                // Insert's result passes through as, so the return can be null even when
                // confirmed.
                returnedFunction =
                    CurrInstallation.Insert(viewModel.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
                Installation.DeleteFunctionConsumedSignals(wzViewModel.CurrentFunction.RawFunction);
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return returnedFunction;
        }

        /// <summary>
        /// Permet d'Ă©diter la fonction Timer001
        /// </summary>
        /// <param name="function">Fonction dâorigine</param>
        /// <returns>Si la fonction a Ă©tĂ© validĂ©e, la fonction modifiĂ©e, sinon null</returns>
        public static IFunction EditFunctionTimer001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // Same first timer icon as AddFunctionTimer001, with the last flag false.
            var wzView = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtimer1-80x80.png", false, false);
            wzView.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wzView.WizardSubTitle = FENTATIA.Localization.Keys.Function.Timer.Delay.FunctionType;
            // Edit mode on the given function, reusing the Add page list.
            var wzViewModel = new FENTATIA.UI.Wizards.AddFunction.Timer001.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(wzView, wzViewModel);
            _currentWizardController.SetupPages(GetPages_Timer001(wzViewModel.CurrentFunction));
            IFunction returnedFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog().GetValueOrDefault())
            {
                var viewModel = (AddFunction.Timer001.FnViewModel)_currentWizardController.WzModel;
                // Update receives AdditionaInfo and the two false flags, as in the other Edit
                // methods.
                returnedFunction =
                    CurrInstallation.Update(viewModel.CurrentFunction.RawFunction, viewModel.AdditionaInfo, false, false) as IFunction;
            }
            // Unregistered before returning on both outcomes.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return returnedFunction;
        }

        /// <summary>
        /// Retourne la liste des pages pour la fonction Timer001
        /// </summary>
        /// <param name="vModel">LâAPI a assigner</param>
        private static IList<WizardStepPage> GetPages_Timer001(Model.PredefinedFunctions.FnTimer001 vModel)
        {
            // Timer configuration comes first here, unlike the comparator, whose list opens with
            // input signals.
            var pages = new List<WizardStepPage>();

            // Step_20 edits both Settings and OnOffTimeouts, with its label from
            // UILabels.TimerConfiguration.
            pages.Add(new AddFunction.Timer001.Step_20(vModel.Settings, vModel.OnOffTimeouts,
                      UILabels.TimerConfiguration.ToLocalizationKey()));
            // Links vModel.Inputs; the label comes from the DelayTimer signal commands keys.
            pages.Add(new SharedSteps.SignalLink(vModel.Inputs, FENTATIA.Localization.Keys.Wizards.Function.DelayTimer.Pages
                .SignalCommandsPage.Input, false, false));
            // Stops gets its own link page, labelled with the Reset key from the same key group.
            pages.Add(new SharedSteps.SignalLink(vModel.Stops, FENTATIA.Localization.Keys.Wizards.Function.DelayTimer.Pages
                .SignalCommandsPage.Reset, false, false));
            // Outputs uses the common ControlledOutput key rather than a timer-specific one.
            pages.Add(new SharedSteps.SignalLink(vModel.Outputs, FENTATIA.Localization.Keys.Wizards.CommonEntries.ControlledOutput, false, false));
            // Status and location close the list, as in every page builder in this file.
            pages.Add(new SharedSteps.FunctionSignalStatus());
            pages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            // Six pages are returned: configuration, three signal links, status and location.
            return pages;
        }


        /// <summary>
        /// Ajoute la fonction Timer002
        /// </summary>
        /// <param name="parent">Parent de la fonction</param>
        /// <returns>La fonction insĂ©rĂ©e</returns>
        public static IFunction AddFunctionTimer002(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // The second timer icon, with the last flag true.
            var wzView = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtimer2-80x80.png", false, true);
            wzView.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            // Subtitle key comes from the Timer.Recycling group.
            wzView.WizardSubTitle = FENTATIA.Localization.Keys.Function.Timer.Recycling.FunctionType;
            var wzViewModel = new FENTATIA.UI.Wizards.AddFunction.Timer002.FnViewModel(parent, Modalities.Add);
            _currentWizardController = new WizardController(wzView, wzViewModel);
            // GetPages_Timer002 binds Start, Stop, StartStop and Outputs of this model to separate
            // pages.
            _currentWizardController.SetupPages(GetPages_Timer002(wzViewModel.CurrentFunction));
            IFunction returnedFunction = null;
            Mouse.OverrideCursor = null;
            // As in the other Add methods, anything but an explicit true discards the new
            // function's consumed signals.
            if (_currentWizardController.ShowDialog().GetValueOrDefault())
            {
                var viewModel = (AddFunction.Timer002.FnViewModel)_currentWizardController.WzModel;
                // A null return here means either a cancelled dialog or an Insert result that is
                // not an IFunction.
                returnedFunction =
                    CurrInstallation.Insert(viewModel.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
                Installation.DeleteFunctionConsumedSignals(wzViewModel.CurrentFunction.RawFunction);
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return returnedFunction;
        }

        /// <summary>
        /// Permet d'Ă©diter la fonction Timer002
        /// </summary>
        /// <param name="function">Fonction dâorigine</param>
        /// <returns>Si la fonction a Ă©tĂ© validĂ©e, la fonction modifiĂ©e, sinon null</returns>
        public static IFunction EditFunctionTimer002(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // Same second timer icon, with the last flag false for editing.
            var wzView = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtimer2-80x80.png", false, false);
            wzView.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wzView.WizardSubTitle = FENTATIA.Localization.Keys.Function.Timer.Recycling.FunctionType;
            // Edit mode on the existing Timer002 function.
            var wzViewModel = new FENTATIA.UI.Wizards.AddFunction.Timer002.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(wzView, wzViewModel);
            _currentWizardController.SetupPages(GetPages_Timer002(wzViewModel.CurrentFunction));
            IFunction returnedFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog().GetValueOrDefault())
            {
                var viewModel = (AddFunction.Timer002.FnViewModel)_currentWizardController.WzModel;
                // Update with AdditionaInfo and two false flags, converted with as.
                returnedFunction =
                    CurrInstallation.Update(viewModel.CurrentFunction.RawFunction, viewModel.AdditionaInfo, false, false) as IFunction;
            }
            // Handlers are unregistered before returning on both outcomes.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return returnedFunction;
        }

        /// <summary>
        /// Retourne la liste des pages pour la fonction Timer002
        /// </summary>
        /// <param name="vModel">LâAPI a assigner</param>
        private static IList<WizardStepPage> GetPages_Timer002(Model.PredefinedFunctions.FnTimer002 vModel)
        {
            // Seven pages: configuration, three command links, output link, status and location.
            var pages = new List<WizardStepPage>();

            // Same configuration step shape as Timer001, but the Timer002 Step_20 type, editing
            // Settings and OnOffTimeouts.
            pages.Add(new AddFunction.Timer002.Step_20(vModel.Settings, vModel.OnOffTimeouts,
                      UILabels.TimerConfiguration.ToLocalizationKey()));
            // The Start link uses the StartStop1 label key from the DelayTimer signal commands
            // group.
            pages.Add(new SharedSteps.SignalLink(vModel.Start, FENTATIA.Localization.Keys.Wizards.Function.DelayTimer.Pages
                .SignalCommandsPage.StartStop1, false, false));
            // Stop is labelled with StartStop2 from the same group.
            pages.Add(new SharedSteps.SignalLink(vModel.Stop, FENTATIA.Localization.Keys.Wizards.Function.DelayTimer.Pages
                .SignalCommandsPage.StartStop2, false, false));
            // StartStop is a third, separate signal link, labelled StartStop3.
            pages.Add(new SharedSteps.SignalLink(vModel.StartStop, FENTATIA.Localization.Keys.Wizards.Function.DelayTimer.Pages
                .SignalCommandsPage.StartStop3, false, false));
            // Controlled output link, with the same common key as Timer001.
            pages.Add(new SharedSteps.SignalLink(vModel.Outputs, FENTATIA.Localization.Keys.Wizards.CommonEntries.ControlledOutput, false, false));
            pages.Add(new SharedSteps.FunctionSignalStatus());
            pages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            // Returned in insertion order, which is the order the wizard steps through.
            return pages;
        }

        /// <summary>
        /// Ajoute la fonction Timer003
        /// </summary>
        /// <param name="parent">Parent de la fonction</param>
        /// <returns>La fonction insĂ©rĂ©e</returns>
        public static IFunction AddFunctionTimer003(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // The third timer icon, with the last flag true.
            var wzView = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtimer3-80x80.png", false, true);
            wzView.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            // Subtitle key from the Timer.Interval group.
            wzView.WizardSubTitle = FENTATIA.Localization.Keys.Function.Timer.Interval.FunctionType;
            var wzViewModel = new FENTATIA.UI.Wizards.AddFunction.Timer003.FnViewModel(parent, Modalities.Add);
            _currentWizardController = new WizardController(wzView, wzViewModel);
            // Pages come from GetPages_Timer003, built from this view model's CurrentFunction.
            _currentWizardController.SetupPages(GetPages_Timer003(wzViewModel.CurrentFunction));
            IFunction returnedFunction = null;
            Mouse.OverrideCursor = null;
            // Cancel leads to consumed-signal deletion through the else branch.
            if (_currentWizardController.ShowDialog().GetValueOrDefault())
            {
                var viewModel = (AddFunction.Timer003.FnViewModel)_currentWizardController.WzModel;
                // Insert with a null second argument, result converted with as.
                returnedFunction =
                    CurrInstallation.Insert(viewModel.CurrentFunction.RawFunction, null) as IFunction;
            }
            else
                Installation.DeleteFunctionConsumedSignals(wzViewModel.CurrentFunction.RawFunction);
            // Paired unregistration, reached after both branches.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return returnedFunction;
        }

        /// <summary>
        /// Permet d'Ă©diter la fonction Timer003
        /// </summary>
        /// <param name="function">Fonction dâorigine</param>
        /// <returns>Si la fonction a Ă©tĂ© validĂ©e, la fonction modifiĂ©e, sinon null</returns>
        public static IFunction EditFunctionTimer003(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // Same third timer icon as the Add path, with the last flag false.
            var wzView = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtimer3-80x80.png", false, false);
            wzView.WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wzView.WizardSubTitle = FENTATIA.Localization.Keys.Function.Timer.Interval.FunctionType;
            // Edit mode on the given Timer003 function.
            var wzViewModel = new FENTATIA.UI.Wizards.AddFunction.Timer003.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(wzView, wzViewModel);
            _currentWizardController.SetupPages(GetPages_Timer003(wzViewModel.CurrentFunction));
            IFunction returnedFunction = null;
            Mouse.OverrideCursor = null;
            // Only an explicit true result leads to the update; otherwise null is returned.
            if (_currentWizardController.ShowDialog().GetValueOrDefault())
            {
                var viewModel = (AddFunction.Timer003.FnViewModel)_currentWizardController.WzModel;
                // Same Update call shape as every other Edit method in this file.
                returnedFunction =
                    CurrInstallation.Update(viewModel.CurrentFunction.RawFunction, viewModel.AdditionaInfo, false, false) as IFunction;
            }
            // Unregisters the handlers registered at the start of this call.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return returnedFunction;
        }

        #endregion
    }
}
