/*
 * Runs a two-step wizard, location selection then module selection, over a view model built from
 * the SCC import task, and reports only whether the user confirmed.
 */
using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.SccElementSelection;

namespace FENTATIA.UI.Wizards {
    public static partial class WizardHelper {

        public static bool GetSccUserSelectedElement(FENTATIA.Model.Tasks.ImportSccFile.Task sccTask) {
            bool isValidated = false;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Mouse.OverrideCursor = Cursors.Wait;
            // The instance named wzModel is the wizard, not the data model; the data model is
            // viewModel.
            Wizard3 wzModel = new FENTATIA.UI.Core.Wizards.Wizard3("pack://application:,,,/UWP.UI;component/Resources/smartwalllegacy-80x80.png", false, true);
            wzModel.WizardTitle = FENTATIA.Localization.Keys.Wizards.ImportOldConfig.WizardTitle;
            wzModel.WizardSubTitle = FENTATIA.Localization.Keys.Wizards.ImportOldConfig.WizardSubtitle;
            SccElementSelectionViewModel viewModel = new SccElementSelectionViewModel(sccTask);
            _currentWizardController = new WizardController(wzModel, viewModel);
            IList<WizardStepPage> wizardPages = new List<WizardStepPage>();
            wizardPages.Add(new Step20_LocationSelection(FENTATIA.UI.Common.UILabels.LocationSelection.ToLocalizationKey()));
            wizardPages.Add(new Step30_ModuleSelection(FENTATIA.UI.Common.UILabels.ModuleSelection.ToLocalizationKey()));
            _currentWizardController.SetupPages(wizardPages);
            Mouse.OverrideCursor = null;
            // Only an explicit true result sets isValidated; a null or false result leaves it
            // false. Nothing is read back from viewModel here.
            if(_currentWizardController.ShowDialog() == true) {
                isValidated = true;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            return isValidated;
        }
    }
}
