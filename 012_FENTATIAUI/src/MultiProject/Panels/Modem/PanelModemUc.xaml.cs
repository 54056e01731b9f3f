/*
 * Code-behind for the modem panel. Each preview left-button press routed to
 * Modem_PreviewMouseLeftButtonDown flips ModemIsCollapsed on the PanelModemViewModel taken from
 * the DataContext, so successive presses toggle the collapsed state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static FENTATIA.ObjectModel.Settings.DataEnum;

namespace FENTATIA.UI.MultiProject.Panels.Modem
{
    /// <summary>
    /// Interaction logic for PanelModemUc.xaml
    /// </summary>
    public partial class PanelModemUc : UserControl
    {

        // ViewModel accessor
        public PanelModemViewModel ViewModel => DataContext as PanelModemViewModel;

        #region Constructor

        public PanelModemUc()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers : PreviewMouseLeftButtonDown

        private void Modem_PreviewMouseLeftButtonDown(
            object sender,
            MouseButtonEventArgs e)
        {
            // DataContext must be a PanelModemViewModel, or ViewModel is null here. The event is
            // not marked handled, so the press still reaches the control underneath.
            ViewModel.ModemIsCollapsed = !ViewModel.ModemIsCollapsed;
        }

        #endregion

    }
}
