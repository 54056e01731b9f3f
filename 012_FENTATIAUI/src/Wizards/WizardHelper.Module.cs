/*
 * Builds the add and edit wizards for modules, plus the edit wizard for the first serial Modbus
 * master port. Each method fills the shared controller with a Wizard3 and a page list, shows it as
 * a dialog and unregisters the invoker handlers afterwards. Adding starts with a module-choice
 * step and inserts the result. Editing skips that step and updates the existing module.
 */
using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Helpers;

namespace FENTATIA.UI.Wizards
{
    using Wizards = FENTATIA.Localization.Keys.Wizards;

    public static partial class WizardHelper
    {
        #region AddModuleRegion: Add / Edit Modules

        public static IModule AddModule(string partNumber, ILocation location, ElementFamilies infoTypeWizardStep)
        {
            // A null location falls back to the installation's root location, and the
            // choose-module step receives that resolved value.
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
            // The location step checks the module that the choose-module step builds when left.
            var locationStep = new SharedSteps.CurrentLocationV2.CurrentLocationWizardStep(model.Module);
            // The location step was built with the module present at this point. This handler
            // repoints its SignalProvider whenever the model raises a change for Module, so a
            // module chosen or rebuilt later is the one the step uses.
            model.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(model.Module)) locationStep.SignalProvider = model.Module; };
            IList<WizardStepPage> wzPages = new List<WizardStepPage>
            {
                new AddModule.Step10_ChooseModule(location),
                new AddModule.Step20_Inputs(),
                new AddModule.Step30_Outputs(),
                new AddModule.Step40_Diagnostics(),
                new AddModule.Step50_Options(),
                locationStep
            };

            _currentWizardController.SetupPages(wzPages);

            IModule ret = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() ?? false)
            {
                var mdl = _currentWizardController.WzModel as AddModule.AddModuleViewModel;
                // When multi-add was clicked, nothing is inserted here and ret stays null. The
                // only action is, for a simple Dupline module, releasing its default fast I/O on
                // the network the user requested.
                if (!mdl.IsMultiAddClicked)
                {
                    // Wireless part numbers copy the chosen wireless parent into the additional
                    // info handed to Insert; other modules pass that info unchanged.
                    if (mdl.Module.PartNumber.IsWirelessModule())
                    {
                        mdl.AdditionaInfo.WirelessParentId = mdl.WirelessParentId;
                    }

                    // The as-cast yields null if Insert returns something that is not an IModule.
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
            // The edit model wraps the existing module, and the location step is built with that
            // same instance, since no choose step can replace it.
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

                // The wireless check uses the part number of the module passed in. Update then
                // receives the model's Module together with its additional info.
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

            // Uses the master-generator view model and its name-and-mode step, which gets the
            // literal part number of this port, followed by the location step.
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
            if (_currentWizardController.ShowDialog() ?? false)
            {
                // The confirmed result is the view model's Module; this method calls neither
                // Insert nor Update.
                ret = ((AddModule.MasterGenerator.AddMasterGeneratorViewModel) _currentWizardController.WzModel).Module;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return ret;
        }
        #endregion AddModuleRegion
    }
}
