/*
 * Code-behind for the Sentilo panel. Each preview left-button press routed to
 * Sentilo_PreviewMouseLeftButtonDown flips SentiloIsCollapsed on the PanelSentiloViewModel taken
 * from the DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FENTATIA.UI.MultiProject.Panels.Sentilo
{
    /// <summary>
    /// Interaction logic for PanelSentiloUc.xaml
    /// </summary>
    public partial class PanelSentiloUc : UserControl
    {

        // ViewModel accessor
        public PanelSentiloViewModel ViewModel => DataContext as PanelSentiloViewModel;

        #region Constructor

        public PanelSentiloUc()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers : PreviewMouseLeftButtonDown

        private void Sentilo_PreviewMouseLeftButtonDown(
            object sender,
            MouseButtonEventArgs e)
        {
            // DataContext must be a PanelSentiloViewModel, or ViewModel is null. The event is left
            // unhandled, so the press still reaches the target control.
            ViewModel.SentiloIsCollapsed = !ViewModel.SentiloIsCollapsed;
        }

        #endregion

    }
}
