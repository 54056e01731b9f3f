/*
 * Opens modal add and edit wizards for two temperature function types and applies the result to
 * the current installation. Each public method runs the same sequence. It shows a wait cursor,
 * registers dialog invoker handlers, builds a Wizard3 window and a mode-specific view model, wraps
 * both in the static _currentWizardController, loads its step pages, resets the cursor and shows
 * the dialog. On confirmation an add inserts the view model's raw function, while an edit updates
 * it together with extra info. A cancelled add deletes the signals the draft function consumed,
 * and a cancelled edit makes no call. Handlers are unregistered afterwards, and the method returns
 * the stored function or null.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Configurations;
using FENTATIA.Events;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Wizards.TemperatureZone001;
using FENTATIA.UI.Wizards.Events;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.UI.Wizards
{
    /// <summary>
    /// Class to organize and hold the wizards elements which you can open from the context menu at the TreeView
    /// </summary>
    public static partial class WizardHelper
    {
        /// <summary>
        /// Returns the function produced by the installation's Insert when the wizard is confirmed.
        /// It returns null when the wizard is cancelled, or when Insert's result is not an
        /// IFunction because of the as cast. parent is handed to the view model, which is built in
        /// Add mode.
        /// </summary>
        public static IFunction AddFunctionTemperatureZone001(ILocation parent)
        {
            // Mouse.OverrideCursor replaces the cursor across the whole WPF application, so the
            // wait cursor covers the setup work below until it is cleared just before the dialog
            // opens.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            // Registered here and unregistered just before returning, so the handlers on the
            // dialog invoker are active for the span of this wizard; keep the two calls paired
            // when changing the flow.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            //create a wizard
            Wizard3 wiz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulation-80x80.png", false, true)
            {
                WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = FENTATIA.Localization.Keys.Function.Temperature.Zone.FunctionType
            };

            //create a wizard model to hold and control data for it
            Wizards.AddFunction.TemperatureZone001.FnViewModel wzModel = new Wizards.AddFunction.TemperatureZone001.FnViewModel(parent, Modalities.Add);

            //and finaly add a controller which controls a single Winwizard with wpHolder to hold data
            _currentWizardController = new WizardController(wiz, wzModel);

            // The pages are built from the view model's CurrentFunction, so the step pages and the
            // later Insert or cleanup both work on the function held by this same view model.
            _currentWizardController.SetupPages(GetPages_TemperatureZone001(wzModel.CurrentFunction));

            // Stays null unless the dialog is confirmed.
            IFunction result = null;

            // Cleared before ShowDialog because ShowDialog blocks until the window closes; leaving
            // the override in place would show the wait cursor over the whole wizard.
            System.Windows.Input.Mouse.OverrideCursor = null;
            //start the wizard
            bool dialogSucceeded = _currentWizardController.ShowDialog().GetValueOrDefault(false);

            // ShowDialog yields a nullable bool, and GetValueOrDefault(false) makes a null result
            // count as a cancel, so only an explicit true commits the function.
            if (dialogSucceeded)
            {
                // The controller's model is cast back to the concrete view model type; if WzModel
                // held another type, this direct cast would throw InvalidCastException rather than
                // yield null.
                Wizards.AddFunction.TemperatureZone001.FnViewModel wzViewModel = (Wizards.AddFunction.TemperatureZone001.FnViewModel)_currentWizardController.WzModel;
                // Insert receives the raw function behind the wizard's working object, not the
                // wrapper the pages were bound to.
                result = CurrInstallation.Insert(wzViewModel.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                //we should clean any input, output, output in syncers and so on arter canceling
                Model.Installation.Installation.DeleteFunctionConsumedSignals(wzModel.CurrentFunction.RawFunction);
            }

            // Matches the registration at the start of the method and runs after both the commit
            // and the cancel branch.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return result;
        }

        /// <summary>
        /// Follows the same flow as the add method, but the view model is built from an existing
        /// function in Edit mode and the Wizard3's third constructor argument is false instead of
        /// true. On confirmation the installation's Update is called. On cancel no cleanup call is
        /// made. Returns null on cancel or when Update's result is not an IFunction.
        /// </summary>
        public static IFunction EditFunctionTemperatureZone001(IFunction function)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            //create a wizard (a 3 column wizard)
            Wizard3 wiz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtemperatureregulation-80x80.png", false, false)
            {
                WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = FENTATIA.Localization.Keys.Function.Temperature.Zone.FunctionType

            };

            //create a wizard hold to hold and control data for it
            Wizards.AddFunction.TemperatureZone001.FnViewModel wzModel = new Wizards.AddFunction.TemperatureZone001.FnViewModel(function, Modalities.Edit);

            //and finaly add a controller which controls a single Winwizard with wpHolder to hold data
            _currentWizardController = new WizardController(wiz, wzModel);

            // Uses the same page builder as the add path, so any change to
            // GetPages_TemperatureZone001 affects both adding and editing a zone.
            _currentWizardController.SetupPages(GetPages_TemperatureZone001(wzModel.CurrentFunction));

            IFunction result = null;

            System.Windows.Input.Mouse.OverrideCursor = null;
            //start the wizard
            bool dialogSucceeded = _currentWizardController.ShowDialog().GetValueOrDefault(false);

            // As in the add method, a null dialog result has already been turned into false, so
            // only an explicit confirmation reaches Update.
            if (dialogSucceeded)
            {
                Wizards.AddFunction.TemperatureZone001.FnViewModel wzViewModel = (Wizards.AddFunction.TemperatureZone001.FnViewModel)_currentWizardController.WzModel;

                // AdditionaInfo from the view model is passed alongside the raw function; the as
                // cast turns a non-IFunction return into null.
                result = CurrInstallation.Update(wzViewModel.CurrentFunction.RawFunction, wzViewModel.AdditionaInfo) as IFunction;
            }

            // Matches the registration at the start of this method.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return result;
        }

        /// <summary>
        /// Builds the ordered list of top-level wizard steps for a FnTemperatureZone001. List order
        /// is the order handed to SetupPages, and some pages carry child steps attached through
        /// AddChildStepPage instead of appearing in the list. Most pages take a heat and a cool
        /// property of vModel side by side. The trailing bool is false for the room temperature
        /// page, its two children, valve outputs and valve feedback. It is true for every later
        /// page that takes one, and the last two steps take none.
        /// </summary>
        private static IList<WizardStepPage> GetPages_TemperatureZone001(Model.PredefinedFunctions.FnTemperatureZone001 vModel)
        {
            //declare pages
            List<WizardStepPage> pages = new List<WizardStepPage>();

            //Inputs with child page
            RoomTemperature roomTemperaturePage;
            // The page is both added to the list and kept in a local, so its two child steps can
            // be attached to it next.
            pages.Add(roomTemperaturePage = new RoomTemperature(
                vModel.SharedTemperatureInputs,
                vModel.SharedTemdisInterface,
                FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.InputsPage.RoomTemperatureTab,
                FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries.TemdisTab,
                false)
             );
            // This child receives SharedSafeSettings, the same property later passed to the
            // SafeFunction page.
            roomTemperaturePage.AddChildStepPage(new TemperatureSystem(vModel.HeatTemperatureSystem,
                vModel.CoolTemperatureSystem, vModel.SharedSafeSettings,
                FENTATIA.UI.Common.UILabels.TemperatureSystem.Localize(),
                FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.InputsPage.ChildPages.SystemTemperature.PageTitle,
                false
                ));
            // This set point child and the later SetLimits page both receive
            // SharedPreSetThresholds.
            roomTemperaturePage.AddChildStepPage(new Step_TemperatureThreshold(vModel.SharedPreSetThresholds,
                FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.InputsPage.ChildPages.SetPoint.PageTitle, false));

            //Valve equipment
            pages.Add(new ValveSignals(vModel.HeatValveOutputs,
                vModel.CoolValveOutputs, FENTATIA.UI.Common.UILabels.ValveSignals.Localize(),
                FENTATIA.Localization.Keys.Wizards.CommonEntries.OutputSignals, false));

            //Valve Feedback
            pages.Add(new FeedbackSignals(vModel.HeatFeedbackSignals,
                vModel.CoolFeedbackSignals, (string)FENTATIA.Localization.Keys.Wizards.CommonEntries.FeedbackSignals,
                FENTATIA.Localization.Keys.Wizards.CommonEntries.FeedbackSignals, false));

            //external temperature with one child page
            ExternalTemperature auxPage;
            // Kept in auxPage so its settings child can be attached. The same ExternalTemperature
            // class is reused below for the outdoor temperature page with different inputs and no
            // child.
            pages.Add(auxPage = new ExternalTemperature(
                vModel.SharedAuxiliaryTemperatureSignal, vModel.SharedAuxiliaryTemperatureSignalTemdis,
                FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.AuxiliaryTempPage.AuxiliaryTempTab,
                FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries.TemdisTab,
                true)
             );
            // The child takes SharedAuxiliaryTemperatureSignal, the same property its parent page
            // receives.
            auxPage.AddChildStepPage(new TemperatureSystemSettings(vModel.SharedAuxiliaryTemperatureSignal,
                FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.AuxiliaryTempPage.ChildPages.Settings.PageTitle, true));

            //ext temp
            pages.Add(new ExternalTemperature(vModel.SharedExternalTemperature,
                vModel.SharedExternalTemperatureTemdis, FENTATIA.UI.Common.UILabels.OutdoorTemperature.ToLocalizationKey(),
                FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries.TemdisTab, true));


            //Set Limits
            pages.Add(new SetLimits(vModel.SharedPreSetThresholds, FENTATIA.UI.Common.UILabels.SetpointRanges.ToLocalizationKey(), true));

            //Safe settings
            pages.Add(new SafeFunction(vModel.SharedSafeSettings, FENTATIA.UI.Common.UILabels.SafeMode.ToLocalizationKey(), true));

            //Scheduler 2T 
            pages.Add(new FENTATIA.UI.Wizards.AddFunction.TemperatureZone001.TwoTabSchedulerV2(vModel.CalendarHeat,
                vModel.CalendarCool, FENTATIA.Localization.Keys.Function.Scheduler.FunctionType, FENTATIA.Localization.Keys.Function.Scheduler.FunctionType, true));

            //Fn Evt
            pages.Add(new FeedbackSignals(vModel.HeatFunctionEvtSet,
               vModel.CoolFunctionEvtSet,
               FENTATIA.UI.Common.UILabels.FunctionEvtSetStepName.Localize(),
               FENTATIA.Localization.Keys.Wizards.CommonEntries.FunctionInputs, true));

            //PID 
            pages.Add(new PIDParameters(vModel.HeatPidParameters, vModel.CoolPidParameters, FENTATIA.UI.Common.UILabels.PIDParameters.ToLocalizationKey(), true));

            //Output signals
            pages.Add(new FENTATIA.UI.Wizards.AddFunction.TemperatureZone001.AnalogueOutputSignals(vModel.HeatAnalogueOutput,
                vModel.CoolAnalogueOutput, FENTATIA.UI.Common.UILabels.AnalogueOutputSignals.ToLocalizationKey(), FENTATIA.UI.Common.UILabels.AnalogueOutputSignals.ToLocalizationKey(), true));

            //Override (Commands) Signals
            pages.Add(new FENTATIA.UI.Wizards.AddFunction.TemperatureZone001.HeatCoolCommand(
                vModel.HeatT1Command,
                vModel.HeatT2Command,
                vModel.HeatT3Command,
                vModel.HeatOffCommand,
                vModel.CoolT1Command,
                vModel.CoolT2Command,
                vModel.CoolT3Command,
                vModel.CoolOffCommand,
                FENTATIA.UI.Common.UILabels.HeatCommands.Localize(),
                FENTATIA.UI.Common.UILabels.HeatCoolCommands.ToLocalizationKey(), true));

            //Override (Commands) Feedback
            pages.Add(new FENTATIA.UI.Wizards.AddFunction.TemperatureZone001.HeatCoolFeedback(
                vModel.HeatT1Feedback,
                vModel.HeatT2Feedback,
                vModel.HeatT3Feedback,
                vModel.HeatOffFeedback,
                vModel.CoolT1Feedback,
                vModel.CoolT2Feedback,
                vModel.CoolT3Feedback,
                vModel.CoolOffFeedback,
                FENTATIA.UI.Common.UILabels.HeatCommands.Localize(),
                FENTATIA.UI.Common.UILabels.FeedbackSignalsForRegulatingSetpoint.ToLocalizationKey(), true));

            //Direct setpoints
            pages.Add(new FENTATIA.UI.Wizards.AddFunction.TemperatureZone001.HeatCoolDirectSetpoint(
                vModel.HeatDirectSetpointT1,
                vModel.HeatDirectSetpointT2,
                vModel.HeatDirectSetpointT3,
                vModel.CoolDirectSetpointT1,
                vModel.CoolDirectSetpointT2,
                vModel.CoolDirectSetpointT3,
                FENTATIA.UI.Common.UILabels.DirectSetpoints.Localize(),
                FENTATIA.UI.Common.UILabels.DirectSetpoints.ToLocalizationKey(), true));

            //stop automation with childs
            FENTATIA.UI.Wizards.SharedSteps.FunctionSignalsWithTwoIntRange stopAuto;
            // Unlike most pages here, the stop automation page takes a single vModel property. It
            // is kept in stopAuto so it can receive the force on and force off children.
            pages.Add(
                stopAuto = new FENTATIA.UI.Wizards.SharedSteps.FunctionSignalsWithTwoIntRange(
                vModel.StopAutomation, FENTATIA.UI.Common.UILabels.StopAutomation.ToLocalizationKey(), true));

            // FeedbackSignals is reused here for the force on and force off children, as it is for
            // valve feedback and function events above, each time with a heat and a cool property.
            stopAuto.AddChildStepPage(new FeedbackSignals(vModel.HeatOverrideOn, vModel.CoolOverrideOn,
                FENTATIA.UI.Common.UILabels.ForceOutputOn.Localize(),
                FENTATIA.UI.Common.UILabels.ForceOutputOn.ToLocalizationKey(), true));
            stopAuto.AddChildStepPage(new FeedbackSignals(vModel.HeatOverrideOff, vModel.CoolOverrideOff,
                FENTATIA.UI.Common.UILabels.ForceOutputOff.Localize(),
                FENTATIA.UI.Common.UILabels.ForceOutputOff.ToLocalizationKey(), true));

            //function signal status
            pages.Add(new Wizards.SharedSteps.FunctionSignalStatus());

            //current function location - final step to select where to store function
            pages.Add(new Wizards.SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(vModel.RawFunction));


            // A new list and new page instances are created on every call, so each wizard run gets
            // its own pages.
            return pages;
        }



        /// <summary>
        /// Runs the same add flow as AddFunctionTemperatureZone001, but with the cooling icon, the
        /// Cool subtitle and the TemperatureSystemCool001 view model. Its pages come from
        /// GetPages_TemperatureSystemCool001. On cancel, the signals consumed by the draft function
        /// are deleted.
        /// </summary>
        public static IFunction AddFunctionTemperatureSystemCool001(ILocation parent)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            //create a wizard
            Wizard3 wiz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-80x80.png", false, true)
            {
                WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = FENTATIA.Localization.Keys.Function.Temperature.Cool.FunctionType
            };

            //create a wizard model to hold and control data for it
            Wizards.AddFunction.TemperatureSystemCool001.FnViewModel wzModel = new Wizards.AddFunction.TemperatureSystemCool001.FnViewModel(parent, Modalities.Add);

            //and finaly add a controller which controls a single Winwizard with wpHolder to hold data
            _currentWizardController = new WizardController(wiz, wzModel);

            // The page builder receives this view model's CurrentFunction, the same object whose
            // raw function is inserted or cleaned up below.
            _currentWizardController.SetupPages(GetPages_TemperatureSystemCool001(wzModel.CurrentFunction));

            IFunction result = null;

            System.Windows.Input.Mouse.OverrideCursor = null;
            //start the wizard
            bool dialogSucceeded = _currentWizardController.ShowDialog().GetValueOrDefault(false);

            // Only an explicit true from ShowDialog commits; a false or null result leads to the
            // signal cleanup in the else branch.
            if (dialogSucceeded)
            {
                // The cast must target the TemperatureSystemCool001 view model created above, not
                // the zone one, or it throws.
                Wizards.AddFunction.TemperatureSystemCool001.FnViewModel wzViewModel = (Wizards.AddFunction.TemperatureSystemCool001.FnViewModel)_currentWizardController.WzModel;
                result = CurrInstallation.Insert(wzViewModel.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                //we should clean any input, output, output in syncers and so on arter canceling
                Model.Installation.Installation.DeleteFunctionConsumedSignals(wzModel.CurrentFunction.RawFunction);
            }

            // Matches the registration at the start of this method.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return result;
        }

        /// <summary>
        /// Edit counterpart for the cooling function. It follows the same steps as
        /// EditFunctionTemperatureZone001 with the cooling icon, subtitle and view model, and it
        /// makes no cleanup call when cancelled.
        /// </summary>
        public static IFunction EditFunctionTemperatureSystemCool001(IFunction function)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            //create a wizard (a 3 column wizard)
            Wizard3 wiz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtemperaturecooling-80x80.png", false, false)
            {
                WizardTitle = FENTATIA.Localization.Keys.Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = FENTATIA.Localization.Keys.Function.Temperature.Cool.FunctionType
            };

            //create a wizard hold to hold and control data for it
            Wizards.AddFunction.TemperatureSystemCool001.FnViewModel wzModel = new Wizards.AddFunction.TemperatureSystemCool001.FnViewModel(function, Modalities.Edit);

            //and finaly add a controller which controls a single Winwizard with wpHolder to hold data
            _currentWizardController = new WizardController(wiz, wzModel);

            // Shared with the add path, so page changes for the cooling function affect both
            // adding and editing.
            _currentWizardController.SetupPages(GetPages_TemperatureSystemCool001(wzModel.CurrentFunction));

            IFunction result = null;

            System.Windows.Input.Mouse.OverrideCursor = null;
            //start the wizard
            bool dialogSucceeded = _currentWizardController.ShowDialog().GetValueOrDefault(false);

            if (dialogSucceeded)
            {
                // Cast back to the TemperatureSystemCool001 view model that was handed to the
                // controller above.
                Wizards.AddFunction.TemperatureSystemCool001.FnViewModel wzViewModel = (Wizards.AddFunction.TemperatureSystemCool001.FnViewModel)_currentWizardController.WzModel;

                // As in the zone edit, AdditionaInfo goes with the raw function, and a
                // non-IFunction result becomes null.
                result = CurrInstallation.Update(wzViewModel.CurrentFunction.RawFunction, wzViewModel.AdditionaInfo) as IFunction;
            }

            // Matches the registration at the start of this method.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return result;
        }


    }
}
