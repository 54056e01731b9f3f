/*
 * Code-behind for a panel whose two header clicks flip collapse flags on the PanelAppViewModel
 * found in DataContext.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace FENTATIA.UI.MultiProject.Panels.App
{
    public partial class PanelAppUc : UserControl
    {
        public PanelAppViewModel ViewModel
        {
            // Null when DataContext is not a PanelAppViewModel; both handlers rely on it being
            // set.
            get { return DataContext as PanelAppViewModel; }
        }

        public PanelAppUc()
        {
            InitializeComponent();
        }

        private void AppSettings_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.AppSettingsIsCollapsed = !ViewModel.AppSettingsIsCollapsed;
        }
        private void CO2_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.Co2IsCollapsed = !ViewModel.Co2IsCollapsed;
        }
    }
}
