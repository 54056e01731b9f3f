/*
 * Runs the modal add and edit wizards for two light function types, one using
 * AddFunction.LightCommand001 and one using AddFunction.Light004, from a static partial helper.
 * Each entry point shows a wait cursor, registers the dialog invoker handlers, builds a Wizard3
 * with an image, title and subtitle, and creates a view model in Add or Edit modality. It stores a
 * new WizardController in the shared static _currentWizardController, loads the step pages built
 * from the view model's current function, restores the cursor and shows the dialog. On acceptance,
 * add wizards insert the raw function into CurrInstallation and edit wizards update it. On
 * cancellation, add wizards remove the signals consumed by the draft function, and every entry
 * point unregisters the handlers before returning.
 */
using NLog;
using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.SharedSteps;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;

namespace FENTATIA.UI.Wizards
{
    /// <summary>
    /// Clase de métodos con las "Wizards" para añadir/editar FUNCIONES..
    /// </summary>
    public static partial class WizardHelper
    {
        public static IFunction AddGroupLightCommand001(ILocation parent)
        {
            // The wait cursor spans view model and page construction, which can take time, and is
            // cleared before ShowDialog so the user does not interact with the wizard under a busy
            // cursor.
            Mouse.OverrideCursor = Cursors.Wait;

            // This registration is paired with the UnregisterInvokerHandlers call near the end;
            // both the accept and cancel branches reach that call.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            const string WIZARD_IMAGE_RESOURCE = "pack://application:,,,/UWP.UI;component/Resources/fxlightgroup-80x80.png";

            // The add wizards pass true as the third Wizard3 argument, and the matching edit
            // wizards pass false.
            var wizard = new Wizard3(WIZARD_IMAGE_RESOURCE, false, true);
            wizard.WizardTitle = Localization.Keys.Wizards.Function.AddFunction.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Function.Light.Group.FunctionType;

            var vModel = new AddFunction.LightCommand001.FnViewModel(parent, Modalities.Add);
            // _currentWizardController is a static field shared by the whole partial class, so
            // every wizard call replaces it, and the reads after ShowDialog see the controller
            // created here.
            _currentWizardController = new WizardController(wizard, vModel);

            _currentWizardController.SetupPages(GetPages_GroupLightCommand001(vModel.CurrentFunction));
            IFunction newFunction = null;

            Mouse.OverrideCursor = null;
            // ShowDialog returns a nullable bool, and comparing with true sends both false and
            // null to the cancel branch.
            if (_currentWizardController.ShowDialog() == true)
            {
                // WzModel is cast back with as to the view model type passed to the controller, so
                // a different type would yield null here.
                var wizardModel = _currentWizardController.WzModel as AddFunction.LightCommand001.FnViewModel;

                // The result of Insert is cast with as, so a non-IFunction result returns null
                // just as a cancelled wizard does.
                newFunction = CurrInstallation.Insert(wizardModel.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // The draft function is never inserted on cancel, so the signals it consumed while
                // the wizard was open are removed here.
                Installation.DeleteFunctionConsumedSignals(vModel.CurrentFunction.RawFunction);            
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return newFunction;
        }

        public static IFunction EditGroupLightCommand001(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            const string WIZARD_IMAGE_RESOURCE = "pack://application:,,,/UWP.UI;component/Resources/fxlightgroup-80x80.png";

            var wizard = new Wizard3(WIZARD_IMAGE_RESOURCE, false, false);
            wizard.WizardTitle = Localization.Keys.Wizards.Function.EditFunction.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Function.Light.Group.FunctionType;

            var vModel = new AddFunction.LightCommand001.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(wizard, vModel);

            // Edit uses the same page builder as add, and the view model's Edit modality is what
            // tells them apart.
            _currentWizardController.SetupPages(GetPages_GroupLightCommand001(vModel.CurrentFunction));
            IFunction newFunction = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var wizardModel = _currentWizardController.WzModel as AddFunction.LightCommand001.FnViewModel;

                // Edit passes the view model's AdditionaInfo to Update along with the raw
                // function, and unlike add there is no cleanup on cancel.
                newFunction = CurrInstallation.Update(wizardModel.CurrentFunction.RawFunction, wizardModel.AdditionaInfo) as IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return newFunction;
        }

        /// <summary>
        /// Pages appear in the order of the pages.Add calls, and pages passed to AddChildStepPage
        /// nest under the page they are added to rather than appearing at top level. Several parent
        /// and child pages share one view model object, so edits on either page change the same
        /// data.
        /// </summary>
        private static IList<WizardStepPage> GetPages_Light004(FnLight004 vModel)
        {
            List<WizardStepPage> pages = new List<WizardStepPage>();

            WizardStepPage page;
            // SignalLinkDimmer takes seven signal and scenery slots, and null leaves a slot
            // unused. For S1 the first four slots and the scenery info are set, while the full on
            // and off slots are null.
            page = new SignalLinkDimmer(vModel.InputsS1OnOffUpDown, vModel.InputsS1OnUpDown, vModel.InputsS1OnUp, vModel.InputsS1OffDown, null, null, vModel.InputsS1InfoScenery, "S1", UILabels.OnOffDimSignalsS1.ToLocalizationKey(), 2, false, false);
            pages.Add(page);

            // The dimmer options page is a child of the controlled output page, so it is reached
            // through that step.
            page = new AddFunction.Light004.Step_DimmerSignals(vModel.Outputs, Localization.Keys.Wizards.CommonEntries.ControlledOutput) { };
            page.AddChildStepPage(new AddFunction.Light004.Step_DimmerOptions(vModel.DimmerOptions));
            pages.Add(page);

            pages.Add(new SignalLink(vModel.Feedback, Localization.Keys.Wizards.CommonEntries.FeedbackSignals));

            page = new Override(vModel.SceneryInfo, UILabels.SceneSelection.ToLocalizationKey(), true);

            page.AddChildStepPage(new SignalLinkDimmer(null, null, null, null, vModel.Inputs100P, null, vModel.Inputs100InfoScenery, "100", UILabels.FullOnCommand.ToLocalizationKey(), 2, false, false));
            // This scene selection Override page is the one added to the list, and it carries the
            // full on, S2 to S5 and OFF command pages as children.
            page = new Override(vModel.SceneryInfo, UILabels.SceneSelection.ToLocalizationKey(), true);

            page.AddChildStepPage(new SignalLinkDimmer(null, null, null, null, vModel.Inputs100P, null, vModel.Inputs100InfoScenery, "100", UILabels.FullOnCommand.ToLocalizationKey(), 2, false, false));
            // S2 fills three input slots, S3 to S5 fill only the second slot, and OFF fills only
            // the sixth slot, so each scene exposes a different set of inputs.
            page.AddChildStepPage(new SignalLinkDimmer(null, vModel.InputsS2OnUpDown, vModel.InputsS2OnUp, vModel.InputsS2OnDown, null, null, vModel.InputsS2InfoScenery, "S2", UILabels.Scene2S2.ToLocalizationKey(), 2, false, false));
            page.AddChildStepPage(new SignalLinkDimmer(null, vModel.InputsS3OnUpDown, null, null, null, null, vModel.InputsS3InfoScenery, "S3", UILabels.Scene3S3.ToLocalizationKey(), 2, false, false));
            page.AddChildStepPage(new SignalLinkDimmer(null, vModel.InputsS4OnUpDown, null, null, null, null, vModel.InputsS4InfoScenery, "S4", UILabels.Scene4S4.ToLocalizationKey(), 2, false, false));
            page.AddChildStepPage(new SignalLinkDimmer(null, vModel.InputsS5OnUpDown, null, null, null, null, vModel.InputsS5InfoScenery, "S5", UILabels.Scene5S5.ToLocalizationKey(), 2, false, false));
            page.AddChildStepPage(new SignalLinkDimmer(null, null, null, null, null, vModel.InputsOff, vModel.InputsOffInfoScenery, "OFF", UILabels.Scene0Off.ToLocalizationKey(), 2, false, false));

            pages.Add(page);

            pages.Add(new SignalLink(vModel.RelePowerSupply, UILabels.RelePowerSupply.ToLocalizationKey(), true));

            // The lux sensor page and its settings child both receive vModel.Luxmeter, so range
            // and settings edits land on one object.
            page = new FunctionSignalsWithOffsetLuxRange(vModel.Luxmeter, UILabels.LuxSensor.ToLocalizationKey(), true);
            page.AddChildStepPage(new AddFunction.Light004.Step_LuxmeterSettings(vModel.Luxmeter, UILabels.LuxsensorSettings.ToLocalizationKey()));
            pages.Add(page);

            pages.Add(new AddFunction.Light004.Step_Motion(vModel.MotionDetection, UILabels.MotionDetectors.ToLocalizationKey()));
            pages.Add(new AddFunction.Light004.Step_EnergySaveWithActions(vModel.EnergySaveTimeoutWithEvents, UILabels.EnergySaveTimer.ToLocalizationKey()));

            // Sequence A has a root page for start and stop signals and a child page for options,
            // both bound to vModel.SequenceA, and sequence B below repeats the same pattern.
            var rootStepSeqA = new SignalLink(vModel.SequenceA, UILabels.SequenceAStartStop.ToLocalizationKey(), true);
            var stepSeqA = new AddFunction.Light004.Step_SequenceDimmer(vModel.SequenceA, UILabels.SequenceAOptions.ToLocalizationKey(), true);
            rootStepSeqA.AddChildStepPage(stepSeqA);
            pages.Add(rootStepSeqA);

            var rootStepSeqB = new SignalLink(vModel.SequenceB, UILabels.SequenceBStartStop.ToLocalizationKey(), true);
            var stepSeqB = new AddFunction.Light004.Step_SequenceDimmer(vModel.SequenceB, UILabels.SequenceBOptions.ToLocalizationKey(), true);
            rootStepSeqB.AddChildStepPage(stepSeqB);
            pages.Add(rootStepSeqB);

            pages.Add(new AddFunction.Light004.Step_GlassSwitchInterface(vModel.GlassSwitchInterface, UILabels.GlassSwitchInterface.ToLocalizationKey(), true));
            pages.Add(new Wizards.SharedSteps.CalendarV2(vModel.Scheduler, Localization.Keys.Wizards.CommonEntries.Calendars, true));

            pages.Add(new SignalLink(vModel.FunctionSetPercentageEventLink, Localization.Keys.Wizards.CommonEntries.FunctionInputs, true));
            pages.Add(new AddFunction.Light004.Step_CorridorLight(vModel.CorridorLight, UILabels.CorridorLight.ToLocalizationKey(), true));
            pages.Add(new FunctionSignalsWithTwoIntRange(vModel.RecoverySignal, UILabels.RecoverySignal.ToLocalizationKey(), true));

            // The stop automation page parents the forced full on and forced full off pages.
            page = new FunctionSignalsWithTwoIntRange(vModel.StopAutomation, UILabels.StopAutomation.ToLocalizationKey(), true);
            page.AddChildStepPage(new OverrideOn(vModel.OverrideOn, UILabels.ForceOutputFullOn.ToLocalizationKey(), true));
            page.AddChildStepPage(new OverrideOff(vModel.OverrideOff, UILabels.ForceOutputFullOff.ToLocalizationKey(), true));
            pages.Add(page);

            // The signal status page is built with no view model argument.
            pages.Add(new FunctionSignalStatus());

            // The location step is last and receives the raw function rather than a view model
            // part.
            pages.Add(new CurrentLocationWizardStep(vModel.RawFunction));

            return pages;
        }

        /// <summary>
        /// Comienza la "Wizard" para añadir una función "Light004" a una ubicación.
        /// </summary>
        /// <param name="parent">Ubicación donde se añadirá la función.</param>
        /// <returns>La función añadida en caso de completarse el proceso con éxito, null en caso de no ser así.</returns>
        public static IFunction AddFunctionLight004(ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var vModel = new AddFunction.Light004.FnViewModel(parent, Modalities.Add);
            // Title and subtitle are set through an object initializer; the add wizard passes true
            // as the third Wizard3 argument.
            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxdimmerwithautomation.png", false, true) { WizardTitle = Localization.Keys.Wizards.Function.AddFunction.WizardTitle, WizardSubTitle = Localization.Keys.Function.Light.Dimmable.FunctionType }, vModel);

            _currentWizardController.SetupPages(GetPages_Light004(vModel.CurrentFunction));
            IFunction newFunction = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var wizardModel = _currentWizardController.WzModel as AddFunction.Light004.FnViewModel;

                // Only an accepted wizard inserts the function, and the as cast yields null for a
                // non-IFunction result.
                newFunction = CurrInstallation.Insert(wizardModel.CurrentFunction.RawFunction) as IFunction;
            }
            else
            {
                // Cancelling the add wizard removes the signals consumed by the draft function,
                // since that function is never inserted.
                Installation.DeleteFunctionConsumedSignals(vModel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return newFunction;
        }

        /// <summary>
        /// Comienza la "Wizard" para editar una función "Light004" de una ubicación.
        /// </summary>
        /// <param name="function">Función a editar.</param>
        /// <returns>La función editada en caso de completarse el proceso con éxito (la misma de entrada), null en caso de no ser así.</returns>
        public static IFunction EditFunctionLight004(IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var vModel = new AddFunction.Light004.FnViewModel(function, Modalities.Edit);
            // The edit wizard passes false as the third Wizard3 argument and uses the edit title.
            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxdimmerwithautomation.png", false, false) { WizardTitle = Localization.Keys.Wizards.Function.EditFunction.WizardTitle, WizardSubTitle = Localization.Keys.Function.Light.Dimmable.FunctionType }, vModel);

            _currentWizardController.SetupPages(GetPages_Light004(vModel.CurrentFunction));
            IFunction newFunction = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var wizardModel = _currentWizardController.WzModel as AddFunction.Light004.FnViewModel;

                // Update receives AdditionaInfo from the view model, and a cancelled edit skips
                // cleanup and returns null.
                newFunction = CurrInstallation.Update(wizardModel.CurrentFunction.RawFunction, wizardModel.AdditionaInfo) as IFunction;
            }

            // Handlers are unregistered whether the edit was accepted or cancelled.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return newFunction;
        }
    }
}
