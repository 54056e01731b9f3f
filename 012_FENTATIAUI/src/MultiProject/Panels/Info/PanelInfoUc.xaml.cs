/*
 * Code-behind for the project info panel: a preview left click flips ProjectInfoIsCollapsed on the
 * PanelInfoViewModel taken from DataContext.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace FENTATIA.UI.MultiProject.Panels.Info
{
    public partial class PanelInfoUc : UserControl
    {
        /// <summary>
        /// Resolved on each access, so it follows whatever view model the binding currently
        /// supplies.
        /// </summary>
        public PanelInfoViewModel ViewModel => DataContext as PanelInfoViewModel;
        
        public PanelInfoUc()
        {
            InitializeComponent();
        }

        private void ProjectInfo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.ProjectInfoIsCollapsed = !ViewModel.ProjectInfoIsCollapsed;
        }
    }
}
