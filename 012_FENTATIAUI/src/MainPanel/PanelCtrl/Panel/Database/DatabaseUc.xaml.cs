/*
 * Code-behind for the database panel control: it loads its XAML, and its three mouse handlers
 * toggle the collapse flags of the main, reset and info groups on the Database view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Database
{
    /// <summary>
    /// Logica di interazione per DatabaseUc.xaml
    /// </summary>
    public partial class DatabaseUc : UserControl
    {

        #region Properties

        #region Commands
        public CtrlViewModel ViewModel
        {
            get
            {
                // The handlers below use this without a null check, so they expect DataContext to
                // be a CtrlViewModel whose Database is set.
                return this.DataContext as CtrlViewModel;
            }
        }
        #endregion

        #endregion


        #region Member functions

        public DatabaseUc()
        {
            this.InitializeComponent();
        }

        private void LayoutGroup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Each click flips the flag, and the DatabaseViewModel setter raises PropertyChanged
            // so the bound group collapses or expands.
            ViewModel.Database.DatabaseIsCollapsed = !ViewModel.Database.DatabaseIsCollapsed;
        }

        private void LayoutGroup_MouseLeftButtonDown1(object sender, MouseButtonEventArgs e)
        {
            ViewModel.Database.DatabaseResetIsCollapsed = !ViewModel.Database.DatabaseResetIsCollapsed;
        }

        private void LayoutGroup_MouseLeftButtonDown2(object sender, MouseButtonEventArgs e)
        {
            ViewModel.Database.DatabaseInfoIsCollapsed = !ViewModel.Database.DatabaseInfoIsCollapsed;
        }
        #endregion
    }
}
