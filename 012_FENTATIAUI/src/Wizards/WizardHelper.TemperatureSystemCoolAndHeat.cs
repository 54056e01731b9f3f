/*
 * Builds the ordered wizard pages for a cooling function and a heating function, and runs the add
 * and edit dialogs for the heating one. Each add or edit method sets a wait cursor, registers the
 * dialog invoker handlers and creates a Wizard3 window and a view model. It hands both to the
 * shared WizardController kept in _currentWizardController, fills the controller with pages from
 * the matching GetPages method, then clears the cursor and shows the dialog modally. A confirmed
 * dialog writes the raw function into CurrInstallation through Insert or Update, and the handlers
 * are unregistered before the method returns. Both page builders produce the same sequence, with
 * child pages nested under the outdoor temperature page and the stop-automation page.
 */
using System.Collections.Generic;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Extensions;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Installation;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.IO;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using DevExpress.Xpf.Grid;
using FENTATIA.UI.Wizards.AddFunction.TemperatureSystemCool001;
using FENTATIA.UI.Wizards.AddFunction.TemperatureSystemHeat002;
using FENTATIA.UI.Wizards.SharedSteps;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Wizards
{
    using Wizards = FENTATIA.Localization.Keys.Wizards;

    public static partial class WizardHelper
    {
        #region TemperatureSystemCool001

        /// <summary>
        /// Pages appear in list order: on/off control, cool output, feedback, outdoor temperature
        /// override, calendar, function inputs, stop automation, status, then location. The first
        /// three pages pass false as their trailing flags, where the later ones pass true.
        /// </summary>
        private static IList<WizardStepPage> GetPages_TemperatureSystemCool001(FnTemperatureSystemCool001 vModel)
        {
            var wizardPages = new List<WizardStepPage>
            {
                new AddFunction.TemperatureSystemCool001.OnOffControl(vModel.ActivatedDeactivated, vModel.Temperature, UILabels.ActivatedDeactivatedSignals.ToLocalizationKey(), false, false),
                new FunctionSignalsWithTwoIntRange(vModel.CoolOutput, UILabels.CoolOutput.ToLocalizationKey(), false),
                new SignalLink(vModel.Feedback, Wizards.CommonEntries.FeedbackSignals, false, false),
            };

            // The override page is built on its own so its settings step can be attached as a
            // child before it joins the list; vModel.Temperature also feeds the on/off control
            // above.
            var overridePageLink = new SignalLink(vModel.Temperature, UILabels.OutdoorTemperatureOverride.ToLocalizationKey(), true, false);
            overridePageLink.AddChildStepPage(new AddFunction.TemperatureSystemCool001.Step_TemperatureActions(vModel.Temperature, UILabels.OutdoorTempSettings.ToLocalizationKey(), true));
            wizardPages.Add(overridePageLink);

            wizardPages.AddRange(new List<WizardStepPage>
            {
                new CalendarV2(vModel.Scheduler, Wizards.CommonEntries.Calendars, true, false),
                new SignalLink(vModel.FunctionStateSetNumber, Wizards.CommonEntries.FunctionInputs, true, false),
            });

            // The stop automation page carries the override on and override off steps as children,
            // added in that order.
            var fnCommonLink = new FunctionSignalsWithTwoIntRange(vModel.StopAutomation, UILabels.StopAutomation.ToLocalizationKey(), true);
            fnCommonLink.AddChildStepPage(new OverrideOn(vModel.OverrideOn, UILabels.OutputOn.ToLocalizationKey(), true));
            fnCommonLink.AddChildStepPage(new OverrideOff(vModel.OverrideOff, UILabels.OutputOff.ToLocalizationKey(), true));
            wizardPages.Add(fnCommonLink);

            // Status and location close the list; the location step is given the raw function
            // rather than the view model.
            wizardPages.AddRange(new List<WizardStepPage>
            {
                new FunctionSignalStatus(),
                new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(vModel.RawFunction)
            });

            return wizardPages;
        }

        #endregion

        #region Add / Edit Functions TemperatureSystemHeat002

        /// <summary>
        /// Returns the function inserted under parent, or null when ShowDialog yields false or
        /// null.
        /// </summary>
        public static IFunction AddFunctionTemperatureSystemHeat002(ILocation parent)
        {
            // The wait cursor covers building the wizard, view model and pages, and is cleared
            // just before the modal dialog opens.
            Mouse.OverrideCursor = Cursors.Wait;

            // Paired with the UnregisterInvokerHandlers call at the end, which both dialog
            // outcomes reach.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // The third constructor argument is true here and false in the edit method.
            var wiz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-80x80.png",
                false, true)
            {
                WizardTitle = Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Function.Temperature.Heat.FunctionType
            };

            var fnModel = new AddFunction.TemperatureSystemHeat002.FnViewModel(parent, Modalities.Add);

            // Each call replaces the controller held in the shared static field.
            _currentWizardController = new WizardController(wiz, fnModel);
            _currentWizardController.SetupPages(GetPages_TemperatureSystemHeat002(fnModel.CurrentFunction));
            IFunction ret = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var model = _currentWizardController.WzModel as AddFunction.TemperatureSystemHeat002.FnViewModel;
                // The result of Insert is cast with as, so ret stays null if it is not an
                // IFunction.
                ret =
                    CurrInstallation.Insert(model.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // On cancel, the signals consumed by the unsaved function are deleted from the
                // installation, so the abandoned function keeps none of them.
                Installation.DeleteFunctionConsumedSignals(fnModel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return ret;
        }

        /// <summary>
        /// Returns the updated function, or null on cancel; unlike the add path, cancelling here
        /// deletes no consumed signals.
        /// </summary>
        public static IFunction EditFunctionTemperatureSystemHeat002(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wiz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-80x80.png",
                false, false)
            {
                WizardTitle = Wizards.Function.EditFunction.WizardTitle,
                WizardSubTitle = Function.Temperature.Heat.FunctionType
            };

            // The view model wraps the existing function in Edit mode instead of creating one
            // under a parent location.
            var fnModel = new AddFunction.TemperatureSystemHeat002.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(wiz, fnModel);
            _currentWizardController.SetupPages(GetPages_TemperatureSystemHeat002(fnModel.CurrentFunction));

            IFunction ret = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var model = _currentWizardController.WzModel as AddFunction.TemperatureSystemHeat002.FnViewModel;
                // Update also receives the view model's AdditionaInfo along with the raw function.
                ret =
                    CurrInstallation.Update(model.CurrentFunction.RawFunction, model.AdditionaInfo) as
                    IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return ret;
        }

        /// <summary>
        /// Same page order as the cooling builder. The differences are that OnOffControl receives
        /// ActivatedDeactivated twice, heat output replaces cool output, and the override children
        /// use the ForceOutputOn and ForceOutputOff labels.
        /// </summary>
        private static IList<WizardStepPage> GetPages_TemperatureSystemHeat002(FnTemperatureSystemHeat002 vModel)
        {
            var wizardPages = new List<WizardStepPage>
            {
                new AddFunction.TemperatureSystemHeat002.OnOffControl(vModel.ActivatedDeactivated, vModel.Temperature, vModel.ActivatedDeactivated,
                    UILabels.ActivatedDeactivatedSignals.ToLocalizationKey(), false, false),
                new FunctionSignalsWithTwoIntRange(vModel.HeatOutput, UILabels.HeatOutput.ToLocalizationKey(), false),
                new SignalLink(vModel.Feedback, Wizards.CommonEntries.FeedbackSignals, false, false),
            };

            // The override link gets the heating version of the temperature actions step as its
            // child before being added.
            var overridePageLink = new SignalLink(vModel.Temperature, UILabels.OutdoorTemperatureOverride.ToLocalizationKey(), true, false);
            overridePageLink.AddChildStepPage(new AddFunction.TemperatureSystemHeat002.Step_TemperatureActions(vModel.Temperature, UILabels.OutdoorTempSettings.ToLocalizationKey(), true));
            wizardPages.Add(overridePageLink);

            wizardPages.AddRange(new List<WizardStepPage>
            {
                
                new CalendarV2(vModel.Scheduler, Wizards.CommonEntries.Calendars, true, false),
                new SignalLink(vModel.FunctionStateSetNumber, Wizards.CommonEntries.FunctionInputs, true, false),
            });

            var fnCommonLink = new FunctionSignalsWithTwoIntRange(vModel.StopAutomation, UILabels.StopAutomation.ToLocalizationKey(), true);
            fnCommonLink.AddChildStepPage(new OverrideOn(vModel.OverrideOn, UILabels.ForceOutputOn.ToLocalizationKey(), true));
            fnCommonLink.AddChildStepPage(new OverrideOff(vModel.OverrideOff, UILabels.ForceOutputOff.ToLocalizationKey(), true));
            wizardPages.Add(fnCommonLink);

            wizardPages.AddRange(new List<WizardStepPage>
            {
                new FunctionSignalStatus(),
                new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(vModel.RawFunction)
            });

            return wizardPages;
        }

        #endregion
    }
}
