/*
 * Code-behind for the IDE panel: two preview mouse handlers flip the IdeIsCollapsed and
 * PrefixIsCollapsed flags on the view model taken from DataContext.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace FENTATIA.UI.MultiProject.Panels.Ide
{
    public partial class PanelIdeUc : UserControl
    {
        /// <summary>
        /// Read from DataContext on every access, so the handlers always act on the model currently
        /// bound.
        /// </summary>
        public PanelIdeViewModel ViewModel => DataContext as PanelIdeViewModel;
        public PanelIdeUc()
        {
            InitializeComponent();
        }

        private void IDE_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.IdeIsCollapsed = !ViewModel.IdeIsCollapsed;
        }

        private void Prefix_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.PrefixIsCollapsed = !ViewModel.PrefixIsCollapsed;
        }
    }
}
