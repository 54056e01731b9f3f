/*
 * Builds the template project settings wizard, with the set of pages chosen by the current tool
 * type and debug mode. On confirm it stores the view model back into the template settings and
 * announces the change. The page list is assembled once, before the dialog opens, so the tool type
 * at that moment decides which protocol, BACnet, car-park and server pages appear.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Configurations;
using FENTATIA.Events;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Wizards.Events;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.UI.Wizards
{
    public static partial class WizardHelper
    {
        /// <summary>
        /// Setup the wizard to set the protocol and other communication parameters for the current template project
        /// </summary>
        public static void GetTemplateProjectSettings(ApplicationData appData = null)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            //create a wizard (a 3 column wizard)
            Wizard3 wiz = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/systemsetupgreen-80x80.png", false, false);
            wiz.WizardTitle = FENTATIA.Localization.Keys.Wizards.SystemSettings.WizardTitle;
            wiz.WizardSubTitle = FENTATIA.Localization.Keys.Wizards.SystemSettings.WizardSubtitle;

            //create a wizard hold to hold and control data for it
            Wizards.TemplateProjectSettings.TemplateProjectSettingsViewModel wzModel = new Wizards.TemplateProjectSettings.TemplateProjectSettingsViewModel();

            //and finaly add a controller which controls a single Winwizard with wpHolder to hold data
            _currentWizardController = new WizardController(wiz, wzModel);

            //create an IList of pages to see
            IList<WizardStepPage> pages = new List<WizardStepPage>();


            //add steps in order
            pages.Add(new Wizards.TemplateProjectSettings.Step20_InstallerInformation());

            // Pages are appended in this order, which does not follow the numbers in the step
            // names: Step50 comes before Step60, and Step30 comes after both.
            pages.Add(new Wizards.TemplateProjectSettings.Step50_ComunicationSettings());


            // BACnet setup is added only for Classic, ClassicAe and Master tools.
            if (
                   CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Classic
                   || CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.ClassicAe
                   || CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Master
               )
            {
                pages.Add(new Wizards.TemplateProjectSettings.Step60_BACnetSetup());
            }

            pages.Add(new Wizards.TemplateProjectSettings.Step30_OtherSettings());
            pages.Add(new Wizards.TemplateProjectSettings.Step40_ModulesTags());
            pages.Add(new Wizards.TemplateProjectSettings.Step70_DefineLocation());
            pages.Add(new Wizards.TemplateProjectSettings.Step90_MailSmsSetup());

            // ClassicAe and Master tools also get the server and car-park pages, with Step110
            // added before Step100.
            if (
                CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.ClassicAe
                || CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Master
                )
            {
                pages.Add(new Wizards.TemplateProjectSettings.Step110_CpyServerSettings());
                pages.Add(new Wizards.TemplateProjectSettings.Step100_CarParkSettings());
            }

            // The Sofia protocol step goes to Tiny, Classic, ClassicAe and Master tools, so a Cpy
            // tool without debug mode gets neither this page nor the Sentilo page.
            if (
                    CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Tiny
                    ||
                    CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Classic
                    ||
                    CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.ClassicAe
                    ||
                    CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Master
               )
            {
                pages.Add(new Wizards.TemplateProjectSettings.Step110_SofiaProtocol());
            }

            // Sentilo is added for every tool type except Cpy, and for Cpy as well in debug mode.
            // For example, Tiny without debug gives Step20, 50, 30, 40, 70, 90, Sofia, Sentilo and
            // HttpPort, which is nine pages; Cpy without debug gives seven.
            if (
                CurrInstallation.IsDebugMode
                ||
                (
                    CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.Cpy
                )
                )
            {
                pages.Add(new Wizards.TemplateProjectSettings.Step120_SentiloProtocol());
            }


            // The HTTP port page is always the last one.
            pages.Add(new Wizards.TemplateProjectSettings.Step130_HttpPort());


            _currentWizardController.SetupPages(pages);

            System.Windows.Input.Mouse.OverrideCursor = null;
            //start the wizard
            bool result = _currentWizardController.ShowDialog().GetValueOrDefault(false);

            // A null or false result skips both storing and publishing.
            if (result)
            {
                ((Wizards.TemplateProjectSettings.TemplateProjectSettingsViewModel)_currentWizardController.WzModel).StoreToTemplateSettings();
                // Publishing comes after StoreToTemplateSettings, so subscribers to
                // WizardSettingsChanged are notified only after the store has returned.
                EventSrv.Publish(new WizardSettingsChanged());
            }

            // Runs on confirm and cancel alike, disposing the controller after its model has been
            // read.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
        }
    }
}
