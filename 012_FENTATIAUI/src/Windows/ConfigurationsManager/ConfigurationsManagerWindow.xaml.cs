/*
 * Opens the configurations manager control in a window and decides, from the master project
 * settings, whether its M2M part is shown.
 */
using System.Windows;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.UI.Controls.ConfigurationsManager;

namespace FENTATIA.UI.Windows.ConfigurationsManager
{
    public partial class ConfigurationsManagerWindow
    {
        public ConfigurationsManagerWindow()
        {
            InitializeComponent();

            // Example: a Cpy24 controller that is also Web24 gives (true || x) && !true = false,
            // so M2M stays hidden.
            ucConfigurationsManager.ViewModel.M2MVisible = (ConfigurationSettingsModel.Instance.MasterProjectSettings.IsSbp2Cpy24Controller.Value || ConfigurationSettingsModel.Instance.MasterProjectSettings.IsSbp2NoCpyController.Value) && !ConfigurationSettingsModel.Instance.MasterProjectSettings.IsSbp2Web24Controller.Value;

            DataContext = ucConfigurationsManager.ViewModel;
        }
    }
}
