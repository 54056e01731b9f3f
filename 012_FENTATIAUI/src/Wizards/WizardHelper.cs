/*
 * Opens modal wizards that add sub-master generator modules, edit an existing simple Dupline
 * sub-master, or add a Modbus RTU master on port 1, and then write the confirmed result into the
 * current installation. Each method follows the same sequence: in most add methods, first check
 * that the network family still has a free network; then register the dialog invoker handlers and
 * show a wait cursor while a WizardController is built from a Wizard3 frame and an
 * AddMasterGeneratorViewModel. Step pages are then attached, the cursor is cleared and the dialog
 * is shown. Only when the dialog returns true are the view model's Module and AdditionaInfo passed
 * to CurrInstallation.Insert or Update. The handlers are then unregistered and the result, or
 * null, is returned. The shared _currentWizardController field is replaced by each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.AddModule.MasterGenerator;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;
using Keys = FENTATIA.Localization.Keys;
using Installation = FENTATIA.Model.Installation.Installation;
using System.Runtime.CompilerServices;

namespace FENTATIA.UI.Wizards
{
    public static partial class WizardHelper
    {
        /// <summary>
        /// Adds a sub-master generator for the model code string passed to both the view model and
        /// the first step. Returns the inserted module, or null when the user cancels or when
        /// Insert returns something that is not an IModuleSubMaster.
        /// </summary>
        public static IModuleSubMaster AddModuleSubMasterGenerator(ILocation parent)
        {
            // Handlers are registered before the controller is built and paired with the
            // unregister call before return, so they stay attached while this wizard is set up and
            // shown.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // The wait cursor covers building the controller and the step pages. It is cleared
            // before ShowDialog, because OverrideCursor applies application-wide and would
            // otherwise remain in force over the modal dialog.
            Mouse.OverrideCursor = Cursors.Wait;
            // The controller pairs the visual frame with the view model. The view model is created
            // in Add mode under the given parent location, and its code string must match the one
            // given to Step1_NameAndMode below.
            _currentWizardController = new WizardController(
                    new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, true)
                    {
                        WizardTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardTitle,
                        WizardSubTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardSubtitle,
                    },
                    new AddMasterGeneratorViewModel("SH2MCG24", parent, Modalities.Add)
                );

            // Pages are shown in list order: name and mode, then diagnostics, then location.
            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step1_NameAndMode("SH2MCG24"));
            pages.Add(new Step3_Diagnostics());
            // The location step gets the Module held by the view model just handed to the
            // controller, so the as cast finds the right type here. The step and the later Insert
            // therefore work on the same module object.
            pages.Add(new CurrentLocationWizardStep((_currentWizardController.WzModel as AddMasterGeneratorViewModel).Module));

            _currentWizardController.SetupPages(pages);

            // Stays null if the dialog is cancelled, so callers must handle a null return.
            IModuleSubMaster aModuleMaster = null;
            Mouse.OverrideCursor = null;
            // ShowDialog returns a nullable bool, and the ?? false treats a null result like a
            // cancel. Only an explicit true leads to an insert.
            if (_currentWizardController.ShowDialog() ?? false)
            {
                AddMasterGeneratorViewModel Wzmodel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;
                // Insert receives the module and the extra data the wizard collected. The as cast
                // yields null rather than throwing if the inserted result is not an
                // IModuleSubMaster.
                aModuleMaster = CurrInstallation.Insert(Wzmodel.Module, Wzmodel.AdditionaInfo) as IModuleSubMaster;

            }

            // Reached on both the confirmed and the cancelled path, so the handlers registered at
            // the start are released either way.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return aModuleMaster;
        }

        /// <summary>
        /// Same flow as AddModuleSubMasterGenerator, with no availability check. Only the model
        /// code string differs, and it is passed identically to the view model and the first step.
        /// </summary>
        public static IModuleSubMaster AddModuleSubMasterGeneratorCarPark(ILocation parent)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Mouse.OverrideCursor = Cursors.Wait;
            _currentWizardController = new WizardController(
                    new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, true)
                    {
                        WizardTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardTitle,
                        WizardSubTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardSubtitle,
                    },
                    new AddMasterGeneratorViewModel("SBP2MCG324", parent, Modalities.Add)
                );

            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step1_NameAndMode("SBP2MCG324"));
            pages.Add(new Step3_Diagnostics());
            pages.Add(new CurrentLocationWizardStep((_currentWizardController.WzModel as AddMasterGeneratorViewModel).Module));

            _currentWizardController.SetupPages(pages);

            IModuleSubMaster aModuleMaster = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                AddMasterGeneratorViewModel Wzmodel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;
                aModuleMaster = CurrInstallation.Insert(Wzmodel.Module, Wzmodel.AdditionaInfo) as IModuleSubMaster;

            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return aModuleMaster;
        }

        /// <summary>
        /// Edits an existing sub-master. The view model is built from the existing module in Edit
        /// mode rather than from a code and a parent, and on confirm the module is written back
        /// with Update instead of Insert. Being private, it is reached only from other WizardHelper
        /// code.
        /// </summary>
        private static IModuleSubMasterBase EditSubMasterSimpleDupline(IModuleSubMasterBase iModuleSubMaster)
        {
            // The cursor is set before the handlers are registered here, the reverse of the add
            // methods. Both still happen before the controller is built.
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            _currentWizardController = new WizardController
            (
                new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, false)
                {
                    WizardTitle = Keys.Wizards.MasterGenerator.EditMasterGenerator.WizardTitle,
                    WizardSubTitle = Keys.Wizards.MasterGenerator.EditMasterGenerator.WizardSubtitle,
                },
                new AddMasterGeneratorViewModel(iModuleSubMaster, Modalities.Edit)
            );

            IList<WizardStepPage> pages = new List<WizardStepPage>();
            // The first step gets a fixed code string, the same one
            // AddModuleSubMasterGeneratorSimpleDupline uses, rather than one read from the module
            // being edited.
            pages.Add(new Step1_NameAndMode("SH2DUG24"));
            pages.Add(new Step3_Diagnostics());
            // The location step is given the module passed in by the caller, not the view model's
            // Module as in the add methods.
            pages.Add(new CurrentLocationWizardStep(iModuleSubMaster));

            _currentWizardController.SetupPages(pages);

            IModuleSubMasterBase aModuleMasterBase = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                AddMasterGeneratorViewModel Wzmodel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;
                // Update is called with both flags false. The result is cast to
                // IModuleSubMasterBase, so it is null on cancel or when the cast fails.
                aModuleMasterBase = CurrInstallation.Update(Wzmodel.Module, Wzmodel.AdditionaInfo, false, false) as IModuleSubMasterBase;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return (aModuleMasterBase);
        }

        public static IModuleSubMaster AddModuleSubMasterGeneratorSimpleDupline(ILocation parent)
        {
            // Checks the pool of free networks first. If the SimpleDupline family has none, an
            // info message is shown and null is returned before any handlers are registered, so
            // nothing needs unregistering on that path.
            if (CurrInstallation.NetRepos.GetAllAvailableNetworkEnum(NetworkFamilies.SimpleDupline).Count <= 0)
            {
                ConfigurationModel.Dialog.ShowDialogInfo(Keys.Configuration.UserMessages.Infos.NoMoreAvailableSubmasters, DialogChoices.Ok);
                return null;
            }
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Mouse.OverrideCursor = Cursors.Wait;
            _currentWizardController = new WizardController(
                    new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, true)
                    {
                        WizardTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardTitle,
                        WizardSubTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardSubtitle,
                    },
                    new AddMasterGeneratorViewModel("SH2DUG24", parent, Modalities.Add)
                );

            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step1_NameAndMode("SH2DUG24"));
            pages.Add(new Step3_Diagnostics());
            pages.Add(new CurrentLocationWizardStep((_currentWizardController.WzModel as AddMasterGeneratorViewModel).Module));

            _currentWizardController.SetupPages(pages);

            IModuleSubMaster aModuleMaster = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                AddMasterGeneratorViewModel Wzmodel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;
                aModuleMaster = CurrInstallation.Insert(Wzmodel.Module, Wzmodel.AdditionaInfo) as IModuleSubMaster;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return (aModuleMaster);
        }

        /// <summary>
        /// Wireless variant. It checks the WiDupline family for free networks and replaces the
        /// diagnostics step with a routing tree step.
        /// </summary>
        public static IModuleSubMaster AddModuleSubMasterGeneratorWirelessV2(ILocation parent)
        {
            if (CurrInstallation.NetRepos.GetAllAvailableNetworkEnum(NetworkFamilies.WiDupline).Count <= 0)
            {
                ConfigurationModel.Dialog.ShowDialogInfo(Keys.Configuration.UserMessages.Infos.NoMoreAvailableSubmasters, DialogChoices.Ok);
                return null;
            }
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Mouse.OverrideCursor = Cursors.Wait;
            _currentWizardController = new WizardController(
                    new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, true)
                    {
                        WizardTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardTitle,
                        WizardSubTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardSubtitle,
                    },
                    new AddMasterGeneratorViewModel("SH2WBU230N", parent, Modalities.Add)
                );

            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step1_NameAndMode("SH2WBU230N"));
            // The routing tree step takes the same model code as the first step and the view
            // model. All three strings must stay in step if the code changes.
            pages.Add(new Step2_RoutingTree("SH2WBU230N"));
            pages.Add(new CurrentLocationWizardStep((_currentWizardController.WzModel as AddMasterGeneratorViewModel).Module));

            _currentWizardController.SetupPages(pages);

            IModuleSubMaster aModuleMaster = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                AddMasterGeneratorViewModel Wzmodel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;
                aModuleMaster = CurrInstallation.Insert(Wzmodel.Module, Wzmodel.AdditionaInfo) as IModuleSubMaster;

            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return (aModuleMaster);
        }

        /// <summary>
        /// Same as AddModuleSubMasterGeneratorWirelessV2 except for the model code string. Both
        /// rely on the same WiDupline availability check.
        /// </summary>
        public static IModuleSubMaster AddModuleSubMasterGeneratorWireless(ILocation parent)
        {
            if (CurrInstallation.NetRepos.GetAllAvailableNetworkEnum(NetworkFamilies.WiDupline).Count <= 0)
            {
                ConfigurationModel.Dialog.ShowDialogInfo(Keys.Configuration.UserMessages.Infos.NoMoreAvailableSubmasters, DialogChoices.Ok);
                return null;
            }
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Mouse.OverrideCursor = Cursors.Wait;
            _currentWizardController = new WizardController(
                    new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, true)
                    {
                        WizardTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardTitle,
                        WizardSubTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardSubtitle,
                    },
                    new AddMasterGeneratorViewModel("SH2WBU230", parent, Modalities.Add)
                );

            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step1_NameAndMode("SH2WBU230"));
            pages.Add(new Step2_RoutingTree("SH2WBU230"));
            pages.Add(new CurrentLocationWizardStep((_currentWizardController.WzModel as AddMasterGeneratorViewModel).Module));

            _currentWizardController.SetupPages(pages);

            IModuleSubMaster aModuleMaster = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                AddMasterGeneratorViewModel Wzmodel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;
                aModuleMaster = CurrInstallation.Insert(Wzmodel.Module, Wzmodel.AdditionaInfo) as IModuleSubMaster;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return (aModuleMaster);
        }

        /// <summary>
        /// LoRa variant. It checks the LoRa family for free networks and returns
        /// IModuleSubMasterLoRa, so the as cast after Insert yields null if the inserted module
        /// does not implement that interface.
        /// </summary>
        public static IModuleSubMasterLoRa AddModuleSubMasterGeneratorLoRa(ILocation parent)
        {
            if (CurrInstallation.NetRepos.GetAllAvailableNetworkEnum(NetworkFamilies.LoRa).Count <= 0)
            {
                ConfigurationModel.Dialog.ShowDialogInfo(Keys.Configuration.UserMessages.Infos.NoMoreAvailableSubmasters, DialogChoices.Ok);
                return null;
            }
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Mouse.OverrideCursor = Cursors.Wait;
            _currentWizardController = new WizardController(
                    new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, true)
                    {
                        WizardTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardTitle,
                        WizardSubTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardSubtitle,
                    },
                    new AddMasterGeneratorViewModel("UWPMM1UL1X", parent, Modalities.Add)
                );

            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step1_NameAndMode("UWPMM1UL1X"));
            // LoRa adds use the diagnostics step, like the wired sub-masters, rather than the
            // routing tree step of the wireless ones.
            pages.Add(new Step3_Diagnostics());
            pages.Add(new CurrentLocationWizardStep((_currentWizardController.WzModel as AddMasterGeneratorViewModel).Module));

            _currentWizardController.SetupPages(pages);

            IModuleSubMasterLoRa aModuleMaster = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                AddMasterGeneratorViewModel Wzmodel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;
                aModuleMaster = CurrInstallation.Insert(Wzmodel.Module, Wzmodel.AdditionaInfo) as IModuleSubMasterLoRa;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return aModuleMaster;
        }

        /// <summary>
        /// Same as AddModuleSubMasterGeneratorLoRa apart from the model code string. Both depend on
        /// the same LoRa availability check before any wizard is built.
        /// </summary>
        public static IModuleSubMasterLoRa AddModuleSubMasterGeneratorLoRaNorthAmerica(ILocation parent)
        {
            if (CurrInstallation.NetRepos.GetAllAvailableNetworkEnum(NetworkFamilies.LoRa).Count <= 0)
            {
                ConfigurationModel.Dialog.ShowDialogInfo(Keys.Configuration.UserMessages.Infos.NoMoreAvailableSubmasters, DialogChoices.Ok);
                return null;
            }
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Mouse.OverrideCursor = Cursors.Wait;
            _currentWizardController = new WizardController(
                    new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, true)
                    {
                        WizardTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardTitle,
                        WizardSubTitle = Keys.Wizards.MasterGenerator.AddMasterGenerator.WizardSubtitle,
                    },
                    new AddMasterGeneratorViewModel("UWPMM1UL2X", parent, Modalities.Add)
                );

            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step1_NameAndMode("UWPMM1UL2X"));
            pages.Add(new Step3_Diagnostics());
            pages.Add(new CurrentLocationWizardStep((_currentWizardController.WzModel as AddMasterGeneratorViewModel).Module));

            _currentWizardController.SetupPages(pages);

            IModuleSubMasterLoRa aModuleMaster = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                AddMasterGeneratorViewModel Wzmodel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;
                aModuleMaster = CurrInstallation.Insert(Wzmodel.Module, Wzmodel.AdditionaInfo) as IModuleSubMasterLoRa;
            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return aModuleMaster;
        }
        #region AddModuleModbusRTUCom1Master
        /// <summary>
        /// Adds a serial Modbus RTU master for port 1. Unlike the generator methods, it uses its
        /// own image and its own title and subtitle keys, and it checks no network availability
        /// beforehand.
        /// </summary>
        public static IModuleSubMaster AddModuleModbusRTUCom1Master(ILocation parent)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Mouse.OverrideCursor = Cursors.Wait;
            _currentWizardController = new WizardController(
                    new Wizard3("pack://application:,,,/UWP.UI;component/Resources/RS485-80x80.png", true, true)
                    {
                        WizardTitle = Keys.Wizards.Module.AddModule.WizardTitle,
                        WizardSubTitle = Keys.Wizards.Module.ModuleTypes.Modbus.Serial.Master.Port1,
                    },
                    new AddMasterGeneratorViewModel("RS485COM1MASTER", parent, Modalities.Add)
                );

            // Only two steps here, name and mode then location; there is neither a diagnostics
            // step nor a routing tree step.
            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step1_NameAndMode("RS485COM1MASTER"));
            pages.Add(new CurrentLocationWizardStep((_currentWizardController.WzModel as AddMasterGeneratorViewModel).Module));

            _currentWizardController.SetupPages(pages);

            IModuleSubMaster aModuleMaster = null;
            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                AddMasterGeneratorViewModel Wzmodel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;
                // Set after the dialog closes and just before Insert, so these values override
                // whatever the wizard left in AdditionaInfo. For example, if the wizard had stored
                // another family or network, Insert still receives ModbusRTU and COM_1.
                Wzmodel.AdditionaInfo.NetFamilyToManage = NetworkFamilies.ModbusRTU;
                Wzmodel.AdditionaInfo.RequestedNetwork = "COM_1";
                aModuleMaster = CurrInstallation.Insert(Wzmodel.Module, Wzmodel.AdditionaInfo) as IModuleSubMaster;
            }

            // Handlers are released on both paths before the module, or null on cancel or failed
            // cast, is returned.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return (aModuleMaster);
        }
        #endregion
    }
}
