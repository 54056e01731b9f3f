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
        /// Pages appear in list order. The outdoor temperature override and the stop-automation
        /// page each carry child steps added before being appended, so those children follow their
        /// parent. Function status and current location are always the last two steps.
        /// </summary>
        private static IList<WizardStepPage> GetPages_TemperatureSystemCool001(FnTemperatureSystemCool001 vModel)
        {
            var wizardPages = new List<WizardStepPage>
            {
                new AddFunction.TemperatureSystemCool001.OnOffControl(vModel.ActivatedDeactivated, vModel.Temperature, UILabels.ActivatedDeactivatedSignals.ToLocalizationKey(), false, false),
                new FunctionSignalsWithTwoIntRange(vModel.CoolOutput, UILabels.CoolOutput.ToLocalizationKey(), false),
                new SignalLink(vModel.Feedback, Wizards.CommonEntries.FeedbackSignals, false, false),
            };

            // The outdoor override link and its temperature actions child both bind to the same
            // Temperature model that the on/off control page uses.
            var overridePageLink = new SignalLink(vModel.Temperature, UILabels.OutdoorTemperatureOverride.ToLocalizationKey(), true, false);
            overridePageLink.AddChildStepPage(new AddFunction.TemperatureSystemCool001.Step_TemperatureActions(vModel.Temperature, UILabels.OutdoorTempSettings.ToLocalizationKey(), true));
            wizardPages.Add(overridePageLink);

            wizardPages.AddRange(new List<WizardStepPage>
            {
                new CalendarV2(vModel.Scheduler, Wizards.CommonEntries.Calendars, true, false),
                new SignalLink(vModel.FunctionStateSetNumber, Wizards.CommonEntries.FunctionInputs, true, false),
            });

            var fnCommonLink = new FunctionSignalsWithTwoIntRange(vModel.StopAutomation, UILabels.StopAutomation.ToLocalizationKey(), true);
            fnCommonLink.AddChildStepPage(new OverrideOn(vModel.OverrideOn, UILabels.OutputOn.ToLocalizationKey(), true));
            fnCommonLink.AddChildStepPage(new OverrideOff(vModel.OverrideOff, UILabels.OutputOff.ToLocalizationKey(), true));
            wizardPages.Add(fnCommonLink);

            wizardPages.AddRange(new List<WizardStepPage>
            {
                new FunctionSignalStatus(),
                new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(vModel.RawFunction)
            });

            return wizardPages;
        }

        #endregion

        #region Add / Edit Functions TemperatureSystemHeat002

        public static IFunction AddFunctionTemperatureSystemHeat002(ILocation parent)
        {
            // The wait cursor covers model and page construction. It is cleared before ShowDialog
            // so the modal dialog shows the normal cursor. Note that any exception thrown before
            // that point leaves the override set.
            Mouse.OverrideCursor = Cursors.Wait;

            // Invoker handlers are registered before the wizard is built and unregistered after
            // the dialog closes. Every path through these methods pairs the two calls, so a new
            // early return must also unregister.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            var wiz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/fxtemperatureheating-80x80.png",
                false, true)
            {
                WizardTitle = Wizards.Function.AddFunction.WizardTitle,
                WizardSubTitle = Function.Temperature.Heat.FunctionType
            };

            var fnModel = new AddFunction.TemperatureSystemHeat002.FnViewModel(parent, Modalities.Add);

            // The controller is kept in a shared static field, so only one wizard flow at a time
            // can use it. Reentering these helpers while a dialog is open would replace it.
            _currentWizardController = new WizardController(wiz, fnModel);
            _currentWizardController.SetupPages(GetPages_TemperatureSystemHeat002(fnModel.CurrentFunction));
            IFunction ret = null;

            Mouse.OverrideCursor = null;
            // ShowDialog returns a nullable bool, and "?? false" treats a null result the same as
            // Cancel. The function is inserted only on an explicit true.
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var model = _currentWizardController.WzModel as AddFunction.TemperatureSystemHeat002.FnViewModel;
                ret =
                    CurrInstallation.Insert(((Model.PredefinedFunctions.FnBase)model.CurrentFunction).RawFunction) as IFunction;
            }
            else
            {
                // On cancel, any signals the new function consumed while the wizard ran are
                // released. Without this, an abandoned add would leave those signals marked as
                // used even though no function was stored.
                Installation.DeleteFunctionConsumedSignals(fnModel.CurrentFunction.RawFunction);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return ret;
        }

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

            var fnModel = new AddFunction.TemperatureSystemHeat002.FnViewModel(function, Modalities.Edit);
            _currentWizardController = new WizardController(wiz, fnModel);
            _currentWizardController.SetupPages(GetPages_TemperatureSystemHeat002(fnModel.CurrentFunction));

            IFunction ret = null;

            Mouse.OverrideCursor = null;
            // The edit path has no cancel branch, so signals are not released there. On cancel the
            // existing function stays as it was and null is returned.
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var model = _currentWizardController.WzModel as AddFunction.TemperatureSystemHeat002.FnViewModel;
                // Edit passes the view model's additional info along with the raw function,
                // whereas add inserts only the raw function.
                ret =
                    CurrInstallation.Update(((Model.PredefinedFunctions.FnBase)model.CurrentFunction).RawFunction, model.AdditionaInfo) as
                    IFunction;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return ret;
        }

        /// <summary>
        /// This has the same layout as the cool variant. The differences are that the on/off
        /// control also receives ActivatedDeactivated a second time, and the override children use
        /// the force-output labels.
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

        #region AddLocationRegion: Add / Edit Location

        public static ILocation AddLocation(ILocation parent)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Mouse.OverrideCursor = Cursors.Wait;

            var locationModel = new AddLocation.AddLocationViewModel(parent, Modalities.Add);
            var wiz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/loc-80x80.png", false, true)
            {
                WizardTitle = Wizards.Location.AddLocation.WizardTitle,
                WizardSubTitle = BaseKey.Empty
            };
            _currentWizardController = new WizardController(wiz, locationModel);
            IList<WizardStepPage> wzPages = new List<WizardStepPage> {new AddLocation.Step1_Name()};
            _currentWizardController.SetupPages(wzPages);

            ILocation ret = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                ret = ((AddLocation.AddLocationViewModel) _currentWizardController.WzModel).CurrentLocation;

                // The new location is linked under its parent before it is inserted into the
                // installation. The same order is used for the companion location below.
                parent.AddLeafLocation(ret);
                CurrInstallation.Insert(ret);

                // A building location gets a companion location from InsertLocationLine. The
                // companion is attached under the building and inserted right after it, so the
                // building must already be inserted when that happens.
                if (ret.Family == ElementFamilies.Location__Building)
                {
                    var buiLocation = ret;
                    var avhLocation = CurrInstallation.InsertLocationLine(buiLocation);
                    buiLocation.AddLeafLocation(avhLocation);
                    CurrInstallation.Insert(avhLocation);
                }
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return ret;
        }

        private static ILocation EditLocation(ILocation iLocation)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Mouse.OverrideCursor = Cursors.Wait;

            var locationModel = new AddLocation.AddLocationViewModel(iLocation, Modalities.Edit);
            // In edit mode, the header image comes from the location itself rather than the fixed
            // location icon used when adding.
            var wiz = new Wizard3(ImageLoaderHelper.GetImageFileInfo(iLocation, true), false, false)
            {
                WizardTitle = Wizards.Location.EditLocation.WizardTitle,
                WizardSubTitle = BaseKey.Empty
            };
            _currentWizardController = new WizardController(wiz, locationModel);
            IList<WizardStepPage> wzPages = new List<WizardStepPage> {new AddLocation.Step1_Name()};
            _currentWizardController.SetupPages(wzPages);

            ILocation ret = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                ret = ((AddLocation.AddLocationViewModel) _currentWizardController.WzModel).CurrentLocation;
                CurrInstallation.Update(ret);
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return ret;
        }

        #endregion AddLocationRegion

        #region AddModuleRegion: Add / Edit Modules

        public static IModule AddModule(string partNumber, ILocation location, ElementFamilies infoTypeWizardStep)
        {
            // A null location falls back to the installation root, so the choose-module step and
            // the view model always receive a location.
            if (location == null)
            {
                location = CurrInstallation.RootLocation;
            }

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Mouse.OverrideCursor = Cursors.Wait;

            var wiz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/module.png", true, true)
            {
                WizardTitle = Wizards.Module.AddModule.WizardTitle,
                WizardSubTitle = Wizards.Module.ModuleTypes.GenericModule
            };

            var model = new AddModule.AddModuleViewModel(partNumber, location, Modalities.Add);
            _currentWizardController = new WizardController(wiz, model);
            // The add flow starts with choosing the module. Edit reuses the same step pages
            // without that step, so the model's module is fixed when editing.
            IList<WizardStepPage> wzPages = new List<WizardStepPage>
            {
                new AddModule.Step10_ChooseModule(location),
                new AddModule.Step20_Inputs(),
                new AddModule.Step30_Outputs(),
                new AddModule.Step40_Diagnostics(),
                new AddModule.Step50_Options(),
                new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(model.Module)
            };

            _currentWizardController.SetupPages(wzPages);

            IModule ret = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var mdl = _currentWizardController.WzModel as AddModule.AddModuleViewModel;
                // A plain add inserts the single configured module. In the multi-add case nothing
                // is inserted here and the method returns null. For a simple Dupline module, the
                // default fast I/O reserved on its requested network is released.
                if (!mdl.IsMultiAddClicked)
                {
                    // Only wireless part numbers carry a wireless parent id. It is copied into the
                    // additional info just before Insert so the stored module keeps its parent
                    // link.
                    if (mdl.Module.PartNumber.IsWirelessModule())
                    {
                        mdl.AdditionaInfo.WirelessParentId = mdl.WirelessParentId;
                    }

                    ret = CurrInstallation.Insert(mdl.Module, mdl.AdditionaInfo) as IModule;
                }
                else
                {
                    if (mdl.Module is IModuleSimpleDupline)
                    {
                        var currModule = mdl.Module as IModuleSimpleDupline;
                        currModule.ReleaseDefaultFastIO(currModule.UserRequestedNetwork);
                    }
                }
                    
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return ret;
        }

        public static IModule EditModule(IModule moduleToEdit)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            var modelEdit = new AddModule.AddModuleViewModel(moduleToEdit, Modalities.Edit);

            var imagePath =
                DescriptiveInformationHelper.GetModuleImagePathByPartNumber(moduleToEdit.PartNumber);
            var wiz = new Wizard3(imagePath, true, false)
            {
                WizardTitle = Wizards.Module.EditModule.WizardTitle,
                WizardSubTitle = Wizards.Module.ModuleTypes.GenericModule
            };

            _currentWizardController = new WizardController(wiz, modelEdit);
            IList<WizardStepPage> wzPages = new List<WizardStepPage>
            {
                new AddModule.Step20_Inputs(),
                new AddModule.Step30_Outputs(),
                new AddModule.Step40_Diagnostics(),
                new AddModule.Step50_Options(),
                new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(moduleToEdit)
            };
            _currentWizardController.SetupPages(wzPages);

            IModule ret = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var model = _currentWizardController.WzModel as AddModule.AddModuleViewModel;

                // The wireless check uses the original module's part number, because the edit flow
                // has no choose-module step that could change it.
                if (moduleToEdit.PartNumber.IsWirelessModule())
                {
                    model.AdditionaInfo.WirelessParentId = model.WirelessParentId;
                }

                ret = CurrInstallation.Update(model.Module, model.AdditionaInfo) as IModule;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return ret;
        }

        private static IModule EditModuleModbusRTUCom1Master(IModuleSubMasterBase iModuleSubMaster)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var modelEdit = new AddModule.MasterGenerator.AddMasterGeneratorViewModel(iModuleSubMaster, Modalities.Edit);

            const string imgPath = "pack://application:,,,/UWP.UI;component/Resources/module.png";
            var wiz = new Wizard3(imgPath, true, false)
            {
                WizardTitle = Wizards.Module.EditModule.WizardTitle,
                WizardSubTitle = Wizards.Module.ModuleTypes.Modbus.Serial.Master.Port1
            };

            _currentWizardController = new WizardController(wiz, modelEdit);
            IList<WizardStepPage> wzPages = new List<WizardStepPage>
            {
                new AddModule.MasterGenerator.Step1_NameAndMode("RS485COM1MASTER"),
                new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(iModuleSubMaster)
            };
            _currentWizardController.SetupPages(wzPages);

            IModule ret = null;

            Mouse.OverrideCursor = null;
            // The master port edit returns the module from the view model but never calls
            // CurrInstallation.Update here. Callers get null on cancel.
            if (_currentWizardController.ShowDialog() ?? false)
            {
                ret = ((AddModule.MasterGenerator.AddMasterGeneratorViewModel) _currentWizardController.WzModel).Module;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return ret;
        }
        #endregion AddModuleRegion
    }
}
