/*
 * Opens modal configuration wizards for editing a LoRa master generator module and for adding or
 * editing database, standard light and smart light functions, and routes a function edit to its
 * wizard by part number. Each add or edit routine follows one sequence: set a wait cursor,
 * register the dialog invoker handlers, build a Wizard3 with an icon and localized titles, create
 * a view model and a WizardController kept in the shared _currentWizardController field, install
 * the step pages, clear the cursor and show the dialog. When the dialog is accepted the function
 * or module is inserted into or updated in CurrInstallation, and the handlers are unregistered on
 * both outcomes. The result is null whenever the dialog is not accepted, and add routines also
 * call DeleteFunctionConsumedSignals on the unsaved raw function when cancelled.
 */
using DevExpress.Xpf.Grid;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.SharedSteps;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;
using WizardKeys = FENTATIA.Localization.Keys.Wizards;

namespace FENTATIA.UI.Wizards
{
    public static partial class WizardHelper
    {
        #region Module Edit

        /// <summary>
        /// Edits an existing LoRa master generator in three steps: name and mode, diagnostics, then
        /// current location. It returns the module produced by CurrInstallation.Update cast to
        /// IModuleSubMasterBase, or null when the dialog is cancelled or when Update returns an
        /// object that is not of that type.
        /// </summary>
        private static Model.Interfaces.IElement EditModuleSubMasterGeneratorLoRaNorthAmerica(Model.Interfaces.IModuleSubMasterLoRa iModuleSubMaster)
        {
            // The wait cursor stays on while the wizard, view model and pages are built, and it is
            // cleared only just before ShowDialog, so the user sees a busy state during
            // construction but not while the dialog is open.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            // Registration is paired with UnregisterInvokerHandlers below, which runs after the
            // dialog closes whatever the user chose.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // The title and subtitle come from the master generator edit keys, not from the
            // generic function keys used by the function wizards further down.
            Wizard3 wzDetails = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, false) { WizardTitle = WizardKeys.MasterGenerator.EditMasterGenerator.WizardTitle, WizardSubTitle = WizardKeys.MasterGenerator.EditMasterGenerator.WizardSubtitle };

            // The controller is stored in the static _currentWizardController field, so the wizard
            // opened most recently replaces whatever controller was stored there before. The view
            // model wraps the module in Edit modality.
            _currentWizardController = new WizardController(wzDetails,
                new AddModule.MasterGenerator.AddMasterGeneratorViewModel(iModuleSubMaster,  Model.Common.Modalities.Edit));
            IList<WizardStepPage> wzPages = new List<WizardStepPage>();

            // The literal identifier is handed to the name-and-mode step unchanged, and nothing
            // else in this method reads it.
            wzPages.Add(new AddModule.MasterGenerator.Step1_NameAndMode("UWPMM1UL2X"));
            wzPages.Add(new AddModule.MasterGenerator.Step3_Diagnostics());
            // The location step receives the module itself, so it works on the element being
            // edited rather than on a fresh one.
            wzPages.Add(new CurrentLocationWizardStep(iModuleSubMaster));


            _currentWizardController.SetupPages(wzPages);

            // This stays null unless the dialog is accepted, which makes null the cancel result.
            Model.Interfaces.IModuleSubMasterBase NewZoneControl = null;
            System.Windows.Input.Mouse.OverrideCursor = null;

            // Only an explicit true result counts as acceptance; any other result skips the
            // update.
            if (_currentWizardController.ShowDialog() == true)
            {
                // The edited values are read back from the controller's WzModel, not from the view
                // model instance created above.
                var vModel = _currentWizardController.WzModel as AddModule.MasterGenerator.AddMasterGeneratorViewModel;

                // AdditionaInfo from the view model is passed to Update along with the module, and
                // the returned element becomes the result.
                NewZoneControl =
                    CurrInstallation.Update(vModel.Module, vModel.AdditionaInfo) as Model.Interfaces.IModuleSubMasterBase;

            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return NewZoneControl;
        }
        #endregion

        #region Function AddEdit
        /// <summary>
        /// Routes an edit to the wizard that matches the function's PartNumber. The match is exact
        /// and case sensitive, so a label must agree with the stored part number character for
        /// character, for example "FN_LightGroupCommand001" with a single underscore. The routine a
        /// label reaches does not always carry the same suffix: "FN__SCHEDULER002" goes to
        /// EditFunctionScheduler001 and "FN__Rollerblind002" goes to
        /// EditFunctionRollerblindNoTilt002. An unknown or null PartNumber reaches the default
        /// branch, opens no wizard and returns null. iFunction itself must not be null, because
        /// PartNumber is read from it.
        /// </summary>
        private static Model.Interfaces.IFunction EditFunction(Model.Interfaces.IFunction iFunction)
        {
            Model.Interfaces.IFunction retFunction = null;
            switch (iFunction.PartNumber)
            {
                case "FN__LGT002":
                    retFunction = EditFunctionLight002(iFunction);
                    break;
                case "FN__LGT004":
                    retFunction = EditFunctionLight004(iFunction);
                    break;
                case "FN__LGT014":
                    retFunction = EditFunctionLight014(iFunction);
                    break;
                case "FN__LGT005":
                    retFunction = EditFunctionLight005(iFunction);
                    break;
                case "FN__SmartLight":
                    retFunction = EditFunctionSmartLight(iFunction);
                    break;
                case "FN_LightGroupCommand001":
                    retFunction = EditGroupLightCommand001(iFunction);
                    break;
                case "FN__TempSysCool001":
                    retFunction = EditFunctionTemperatureSystemCool001(iFunction);
                    break;
                case "FN__CarHeating001":
                    retFunction = EditFunctionCarHeating001(iFunction);
                    break;
                case "FN__Rollerblind001":
                    retFunction = EditFunctionRollerblind001(iFunction);
                    break;
                case "FN__Rollerblind002":
                    retFunction = EditFunctionRollerblindNoTilt002(iFunction);
                    break;
                case "FN__WindowControl001":
                    retFunction = EditFunctionWindowControl001(iFunction);
                    break;
                case "FN__Rollerblind010":
                    retFunction = EditFunctionRollerblind010(iFunction);
                    break;
                case "FN__WindowControl010":
                    retFunction = EditFunctionWindowControl010(iFunction);
                    break;
                case "FN__Sequence001":
                    retFunction = EditFunctionSequence001(iFunction);
                    break;
                case "FN__DimmerSequence001":
                    retFunction = EditFunctionDimmerSequence001(iFunction);
                    break;
                case "FN__IntruderMain001":
                    retFunction = EditFunctionIntruderMain001(iFunction);
                    break;
                case "FN__IntruderSec002":
                    retFunction = EditFunctionIntruderSecondary002(iFunction);
                    break;
                case "FN__SIREN001":
                    retFunction = EditFunctionIntruderSiren001(iFunction);
                    break;
                case "FN__WaterAlarm001":
                    retFunction = EditFunctionWaterAlarm001(iFunction);
                    break;
                case "FN__SmokeAlarm001":
                    retFunction = EditFunctionSmokeAlarm001(iFunction);
                    break;
                case "FN__AnalogComparator001":
                    retFunction = EditFunctionAnalogComparator001(iFunction);
                    break;
                case "FN__Multigate001":
                    retFunction = EditFunctionMultigate001(iFunction);
                    break;
                case "FN__FnSms001":
                    retFunction = EditFunctionSms001(iFunction);
                    break;
                case "FN_Mail001":
                    retFunction = EditFunctionMail001(iFunction);
                    break;
                case "FN__Timer001":
                    retFunction = EditFunctionTimer001(iFunction);
                    break;
                case "FN__Timer002":
                    retFunction = EditFunctionTimer002(iFunction);
                    break;
                case "FN__Timer003":
                    retFunction = EditFunctionTimer003(iFunction);
                    break;
                case "FN__Playback001":
                    retFunction = EditFunctionPlayback001(iFunction);
                    break;
                case "FN__TempZone001":
                    retFunction = EditFunctionTemperatureZone001(iFunction);
                    break;
                case "FN__TempSysHeat002":
                    retFunction = EditFunctionTemperatureSystemHeat002(iFunction);
                    break;
                case "FN__SCHEDULER002":
                    retFunction = EditFunctionScheduler001(iFunction);
                    break;
                case "FN__Counter001":
                    retFunction = EditFunctionCounter001(iFunction);
                    break;
                case "FN__DigitalThermostat010":
                    retFunction = EditFunctionDigitalThermostat010(iFunction);
                    break;
                case "FN__Database001":
                    retFunction = EditFunctionDatabase001(iFunction);
                    break;
                case "FN__MathAnalogue001":
                    retFunction = EditFunctionMathAnalogue001(iFunction);
                    break;
                case "FN__AnaloguePid001":
                    retFunction = EditFunctionAnaloguePid001(iFunction);
                    break;
                case "FN__ModbusOutputBridge001":
                    retFunction = EditFunctionModbusOutputBridge001(iFunction);
                    break;
                case "FN__ModbusTcpOutputBridge001":
                    retFunction = EditFunctionModbusTcpOutputBridge001(iFunction);
                    break;
                case "FN__AnalogueOutput001":
                    retFunction = EditFunctionAnalogueOutput001(iFunction);
                    break;
                case "FN__TwinAnalogueOutput001":
                    retFunction = EditFunctionTwinAnalogueOutput001(iFunction);
                    break;
                case "FN__TwinDigitalOutput001":
                    retFunction = EditFunctionTwinDigitalOutput001(iFunction);
                    break;
                case "FN__TwinDigitalOutputGroup001":
                    retFunction = EditFunctionTwinDigitalOutputGroup001(iFunction);
                    break;
                case "FN__TwinAnalogueOutputGroup001":
                    retFunction = EditFunctionTwinAnalogueOutputGroup001(iFunction);
                    break;
                case "FN__HourCounting001":
                    retFunction = EditFunctionHourCounting001(iFunction);
                    break;
                case "FN__RemoteModbusVariable001":
                    retFunction = EditFunctionRemoteModbusVariable001(iFunction);
                    break;
                case "FN__TemperatureRegulation010":
                    retFunction = EditTemperatureRegulation010(iFunction);
                    break;
                case "FN__Dpo001":
                    retFunction = EditFunctionDpo001(iFunction);
                    break;
                case "FN__Mzc001":
                    retFunction = EditFunctionMzc001(iFunction);
                    break;
                case "FN__FastDisplay001":
                    retFunction = EditFunctionFastDisplay001(iFunction);
                    break;
                case "FN__FnIndicator001":
                    retFunction = EditFunctionIndicator001(iFunction);
                    break;
                case "FN__AstronomicalClock":
                    retFunction = EditFunctionAstronomicalClock(iFunction);
                    break;
                case "FN__Switch":
                    retFunction = EditFunctionSwitch(iFunction);
                    break;
                case "FN__Program":
                    retFunction = EditFunctionProgram(iFunction);
                    break;
                case "FN__SystemFunction001":
                    retFunction = EditFunctionSystemFunction001(iFunction);
                    break;
                default:
                    break;
            }
            // The result is null for unmatched part numbers and for any wizard the user cancelled,
            // so callers cannot tell these two cases apart from the return value alone.
            return retFunction;
        }
        #region Database
        /// <summary>
        /// Builds the five database steps in display order: three signal link pages for data
        /// history, data event and analogue variables, an options step, and a location step. The
        /// parameter is the typed function model, not a view model. Unlike the light page lists,
        /// the location step here is created without the raw function.
        /// </summary>
        private static IList<WizardStepPage> GetPages_Database001(Model.PredefinedFunctions.FnDatabase001 vModel)
        {
            return new List<WizardStepPage>() {
                    new SignalLink(vModel.DataHistory,UILabels.DataHistory.ToLocalizationKey()),
                    new SignalLink(vModel.DataEvent,UILabels.DataEvent.ToLocalizationKey()),
                    new SignalLink(vModel.AnalogueVariables,UILabels.AnalogueVariables.ToLocalizationKey()),
                    new AddFunction.Database001.Step_10(WizardKeys.CommonEntries.Options),
                    new CurrentLocationWizardStep()
                };
        }

        /// <summary>
        /// Creates a database function under the given parent location. The view model is built in
        /// Add modality from the parent. When the dialog is accepted, the raw function is inserted
        /// into CurrInstallation and the inserted object is returned as IFunction. When it is
        /// cancelled, the signals consumed by the unsaved raw function are deleted and null is
        /// returned.
        /// </summary>
        public static Model.Interfaces.IFunction AddFunctionDatabase001(Model.Interfaces.ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wzDetails = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/database-80x80.png");
            wzDetails.WizardTitle = WizardKeys.Function.AddFunction.WizardTitle;
            // The subtitle is the database function type key, while the title is the generic
            // add-function key that the other add wizards share.
            wzDetails.WizardSubTitle = Function.Database.FunctionType;

            var vModel = new AddFunction.Database001.FnViewModel(parent, Model.Common.Modalities.Add);

            _currentWizardController = new WizardController(wzDetails, vModel);
            // The pages are built from vModel.CurrentFunction, so the signal link pages are bound
            // to the same function object that is inserted on acceptance.
            _currentWizardController.SetupPages(GetPages_Database001(vModel.CurrentFunction));

            Model.Interfaces.IFunction newFunction = null;
            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                // The accepted path reads the view model back from the controller, while the
                // cancel path uses the local vModel.
                var vmodel = _currentWizardController.WzModel as AddFunction.Database001.FnViewModel;
                // Insert receives the raw function, and its result is cast with as, so a return
                // value of another type gives null.
                newFunction = CurrInstallation.Insert(vmodel.CurrentFunction.RawFunction) as Model.Interfaces.IFunction;
            }
            else
            {
                // Cleanup goes through the static Installation type rather than the
                // CurrInstallation instance, and it runs only on cancel, because on acceptance the
                // consumed signals belong to the inserted function.
                Model.Installation.Installation.DeleteFunctionConsumedSignals(vModel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return newFunction;
        }
        /// <summary>
        /// Edits an existing database function using the same pages as the add wizard, with the
        /// view model in Edit modality. On acceptance it calls Update with the raw function and the
        /// view model's AdditionaInfo and returns the result. On cancel it returns null and
        /// performs no signal cleanup, unlike the add path.
        /// </summary>
        public static Model.Interfaces.IFunction EditFunctionDatabase001(Model.Interfaces.IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 wzDetails = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/database-80x80.png");
            wzDetails.WizardTitle = WizardKeys.Function.EditFunction.WizardTitle;
            wzDetails.WizardSubTitle = Function.Database.FunctionType;

            var vModel = new AddFunction.Database001.FnViewModel(function, Model.Common.Modalities.Edit);

            _currentWizardController = new WizardController(wzDetails, vModel);
            _currentWizardController.SetupPages(GetPages_Database001(vModel.CurrentFunction));

            Model.Interfaces.IFunction NewFunction = null;
            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                var vmodel = _currentWizardController.WzModel as AddFunction.Database001.FnViewModel;

                NewFunction = CurrInstallation.Update(vmodel.CurrentFunction.RawFunction, vmodel.AdditionaInfo) as Model.Interfaces.IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return NewFunction;
        }
        #endregion
        #region Light002
        /// <summary>
        /// Builds the standard light steps in display order: on/off inputs, controlled outputs,
        /// feedback, a lux sensor page with a settings child page, motion detection, the energy
        /// save delay, calendars, function inputs, corridor light, a stop automation page with
        /// force-on and force-off child pages, signal status, and location. Two of these entries
        /// are parent pages that carry child steps.
        /// </summary>
        private static IList<WizardStepPage> GetPages_Light002(Model.PredefinedFunctions.FnLight002 vModel)
        {
            var ret = new List<WizardStepPage>() {
                    new SignalLink(vModel.Inputs,UILabels.OnOffSignals.ToLocalizationKey()),
                    new SignalLink(vModel.Outputs,WizardKeys.CommonEntries.ControlledOutputs),
                    new SignalLink(vModel.Feedback,WizardKeys.CommonEntries.FeedbackSignals),
                    };

            // Child pages are attached to the lux sensor page before it is added to the list, so
            // it enters the wizard with its settings child already in place.
            WizardStepPage i = new FunctionSignalsWithOffsetLuxRange(vModel.Luxmeter, UILabels.LuxSensor.ToLocalizationKey(), true);
            i.AddChildStepPage(new AddFunction.Light002.Step_LuxmeterSettings(vModel.Luxmeter, UILabels.LuxsensorSettings.ToLocalizationKey()));
            ret.Add(i);
            ret.Add(new AddFunction.Light002.Step_Motion(vModel.MotionDetection, UILabels.MotionDetectors.ToLocalizationKey()));
            ret.Add(new DelayTime(vModel.EnergySaveTimeout, UILabels.EnergySaveTimer.ToLocalizationKey(), true));

            ret.Add(new CalendarV2(vModel.Scheduler, WizardKeys.CommonEntries.Calendars, true, false));
            ret.Add(new SignalLink(vModel.FunctionStateSetNumber, WizardKeys.CommonEntries.FunctionInputs, true));
            ret.Add(new SignalLink(vModel.CorridorLight, UILabels.CorridorLight.ToLocalizationKey(), true));

            // Reassigning i does not affect the lux page, which is already stored in ret. The stop
            // automation page then takes the two override child pages.
            i = new FunctionSignalsWithTwoIntRange(vModel.StopAutomation, UILabels.StopAutomation.ToLocalizationKey(), true);
            i.AddChildStepPage(new OverrideOn(vModel.OverrideOn, UILabels.ForceOutputOn.ToLocalizationKey(), true));
            i.AddChildStepPage(new OverrideOff(vModel.OverrideOff, UILabels.ForceOutputOff.ToLocalizationKey(), true));

            ret.Add(i);
            ret.Add(new FunctionSignalStatus());
            // The location step is bound to the raw function itself, whereas the database list
            // builds its location step without one.
            ret.Add(new CurrentLocationWizardStep(vModel.RawFunction));
            return ret;
        }

        /// <summary>
        /// Creates a standard light function under the parent location, in the same way as the
        /// database add wizard but with the light icon, the light subtitle and the Light002 page
        /// list. On acceptance the raw function is inserted and returned. On cancel its consumed
        /// signals are deleted and null is returned.
        /// </summary>
        public static Model.Interfaces.IFunction AddFunctionLight002(Model.Interfaces.ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 wzDetails = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxlightitem.png");
            wzDetails.WizardTitle = WizardKeys.Function.AddFunction.WizardTitle;
            wzDetails.WizardSubTitle = Function.Light.Standard.FunctionType;

            var vModel = new AddFunction.Light002.FnViewModel(parent, Model.Common.Modalities.Add);

            _currentWizardController = new WizardController(wzDetails, vModel);
            _currentWizardController.SetupPages(GetPages_Light002(vModel.CurrentFunction));

            Model.Interfaces.IFunction newFunction = null;
            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                var vmodel = _currentWizardController.WzModel as AddFunction.Light002.FnViewModel;
                newFunction = CurrInstallation.Insert(vmodel.CurrentFunction.RawFunction) as Model.Interfaces.IFunction;
            }
            else
            {
                Model.Installation.Installation.DeleteFunctionConsumedSignals(vModel.CurrentFunction.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return newFunction;
        }
        /// <summary>
        /// Edits a standard light function in Edit modality using the same page list as the add
        /// wizard. On acceptance it updates the raw function with the view model's AdditionaInfo
        /// and returns the updated function. On cancel it returns null without any cleanup.
        /// </summary>
        public static Model.Interfaces.IFunction EditFunctionLight002(Model.Interfaces.IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 wzDetails = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxlightitem.png");
            wzDetails.WizardTitle = WizardKeys.Function.EditFunction.WizardTitle;
            wzDetails.WizardSubTitle = Function.Light.Standard.FunctionType;

            var vModel = new AddFunction.Light002.FnViewModel(function, Model.Common.Modalities.Edit);

            _currentWizardController = new WizardController(wzDetails, vModel);
            _currentWizardController.SetupPages(GetPages_Light002(vModel.CurrentFunction));

            Model.Interfaces.IFunction NewFunction = null;
            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                var vmodel = _currentWizardController.WzModel as AddFunction.Light002.FnViewModel;
                NewFunction = CurrInstallation.Update(vmodel.CurrentFunction.RawFunction, vmodel.AdditionaInfo) as Model.Interfaces.IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return NewFunction;
        }
        #endregion
        #region SmartLight
        /// <summary>
        /// Creates a smart light function. Unlike the other wizards, the typed model is built
        /// first, and the ViewHelper produces the view model, copies model values into it and
        /// builds the pages from the model. The view model also holds a link back to the
        /// controller. On acceptance the edits are copied from the view model back into the model,
        /// the smart light info is refreshed, and the raw function is inserted.
        /// </summary>
        public static Model.Interfaces.IFunction AddFunctionSmartLight(Model.Interfaces.ILocation parent)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Wizard3 wzDetails = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxlightdali-80x80.png",false);
            wzDetails.WizardTitle = WizardKeys.Function.AddFunction.WizardTitle;
            wzDetails.WizardSubTitle = Function.Light.Dali.FunctionType;

            var sLight = new Model.PredefinedFunctions.FnSmartLight(null);
            // The location is set on the raw function before the view model is created from it, so
            // the wizard starts with the parent as the function's current location.
            sLight.RawFunction.CurrentLocation = parent;
            var raw = sLight.RawFunction;

            var viewModel = FENTATIA.UI.Wizards.Functions.SmartLight.ViewHelper.GetNewViewModelForAdd(sLight);
            _currentWizardController = new WizardController(wzDetails, viewModel);
            // The back link is set before UpdateViewModelFromModel and UpdateStepVisibility run,
            // so these calls happen with the view model already linked to the controller.
            viewModel.WizardController = _currentWizardController;
            FENTATIA.UI.Wizards.Functions.SmartLight.ViewHelper.UpdateViewModelFromModel(viewModel, sLight);
            var pages = FENTATIA.UI.Wizards.Functions.SmartLight.ViewHelper.GetWizardPages(sLight);
            _currentWizardController.SetupPages(pages);
            // Step visibility is applied from the selected work mode once the pages are installed
            // on the controller.
            viewModel.UpdateStepVisibility(viewModel.GlobalSelectedWorkMode);
            Model.Interfaces.IFunction newFunction = null;
            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                var vmodel = _currentWizardController.WzModel as FENTATIA.UI.Wizards.Functions.SmartLight.FnViewModel;
                // The edited values are copied back into sLight before UpdateSmartLightInfo runs,
                // so the refresh sees the user's choices and not the initial model.
                FENTATIA.UI.Wizards.Functions.SmartLight.ViewHelper.UpdateModelFromViewModel(sLight, vmodel);
                sLight.UpdateSmartLightInfo();
                newFunction = CurrInstallation.Insert(vmodel.FxModel.RawFunction) as Model.Interfaces.IFunction;
                // The view model's link to the controller is cleared only on acceptance. On the
                // cancel path the link stays set.
                viewModel.WizardController = null;
            }
            else
            {
                // Cleanup targets the view model's FxModel raw function, the same member whose raw
                // function the accepted path inserts.
                Model.Installation.Installation.DeleteFunctionConsumedSignals(viewModel.FxModel.RawFunction);
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return newFunction;
        }

        /// <summary>
        /// Edits a smart light function using the same model and view model round trip as the add
        /// wizard, with the view model built for edit. On acceptance it updates the function and
        /// passes a new ActivityAdditionalInfo with AllowNotify set to true, rather than
        /// AdditionaInfo taken from a view model as the other edit wizards do. On cancel it returns
        /// null.
        /// </summary>
        public static Model.Interfaces.IFunction EditFunctionSmartLight(Model.Interfaces.IFunction function)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Wizard3 wzDetails = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxlightdali-80x80.png",false,false);
            wzDetails.WizardTitle = WizardKeys.Function.EditFunction.WizardTitle;
            wzDetails.WizardSubTitle = Function.Light.Dali.FunctionType;

            // The generic function is converted to its typed FnSmartLight form. The next line
            // copies the incoming function's CurrentLocation onto the typed model's raw function,
            // so the wizard shows the current location of the function being edited.
            var fSLight = FENTATIA.Model.Helpers.PredefinedFunctionHelper.GetAsPredefinedTypedFunction<Model.PredefinedFunctions.FnSmartLight>(function);
            fSLight.RawFunction.CurrentLocation = function.CurrentLocation;
            var viewModel = FENTATIA.UI.Wizards.Functions.SmartLight.ViewHelper.GetNewViewModelForEdit(fSLight);
            _currentWizardController = new WizardController(wzDetails, viewModel);
            viewModel.WizardController = _currentWizardController;
            FENTATIA.UI.Wizards.Functions.SmartLight.ViewHelper.UpdateViewModelFromModel(viewModel, fSLight);
            var pages = FENTATIA.UI.Wizards.Functions.SmartLight.ViewHelper.GetWizardPages(fSLight);
            _currentWizardController.SetupPages(pages);
            viewModel.UpdateStepVisibility(viewModel.GlobalSelectedWorkMode);
            Model.Interfaces.IFunction NewFunction = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var fnViewModel = _currentWizardController.WzModel as FENTATIA.UI.Wizards.Functions.SmartLight.FnViewModel;
                FENTATIA.UI.Wizards.Functions.SmartLight.ViewHelper.UpdateModelFromViewModel(fSLight, fnViewModel);
                fSLight.UpdateSmartLightInfo();
                var additionalInfo = new Model.Installation.ActivityAdditionalInfo() { AllowNotify = true };
                NewFunction = CurrInstallation.Update(fnViewModel.FxModel.RawFunction, additionalInfo) as Model.Interfaces.IFunction;
                // As in the add wizard, the controller link is released only when the edit is
                // accepted.
                viewModel.WizardController = null;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return NewFunction;
        }
        #endregion
        #region Light - Group Commands
        /// <summary>
        /// Builds the four group light command steps in display order: the group command signal,
        /// the list of light functions it drives, signal status, and location. The location step is
        /// bound to the raw function. Both content pages receive false as their trailing flag.
        /// </summary>
        private static IList<WizardStepPage> GetPages_GroupLightCommand001(Model.PredefinedFunctions.FnGroupLightCommand001 vModel)
        {
            return new List<WizardStepPage>() {
                    new SignalLink(vModel.GroupCommand, UILabels.GroupCommand.ToLocalizationKey(),false),
                    new AddFunction.LightCommand001.LightFunctionList(vModel.LightFunctionList, UILabels.LightFunctionList.ToLocalizationKey(),false),
                    new FunctionSignalStatus(),
                    new CurrentLocationWizardStep(vModel.RawFunction)
                };
        }
        #endregion

        #endregion
    }
}
