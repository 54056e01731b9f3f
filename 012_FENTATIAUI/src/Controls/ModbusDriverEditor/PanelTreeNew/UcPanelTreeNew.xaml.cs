/*
 * Builds the tree panel control, then collapses its four new-item boxes through the view model
 * found on grdMain.
 */
using System.Windows;
using System.Windows.Controls;


namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelTreeNew
{
    /// <summary>
    /// Logica di interazione per UcPanelTreeNew.xaml
    /// </summary>
    public partial class UcPanelTreeNew : UserControl
    {
        public UcPanelTreeNew()
        {
            InitializeComponent();

            // Runs after InitializeComponent, which creates grdMain; needs its DataContext to be a
            // UcPanelTreeNewViewModel, else ViewModel is null.
            ViewModel.BoxNewConfigurationVisibility = Visibility.Collapsed;
            ViewModel.BoxNewGroupVisibility = Visibility.Collapsed; 
            ViewModel.BoxNewTrendVisibility = Visibility.Collapsed;
            ViewModel.BoxNewVariableVisibility = Visibility.Collapsed;
        }


        public UcPanelTreeNewViewModel ViewModel => grdMain.DataContext as UcPanelTreeNewViewModel;
    }
}
