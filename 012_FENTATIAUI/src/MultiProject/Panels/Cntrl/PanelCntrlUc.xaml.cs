using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FENTATIA.UI.MultiProject.Panels.Cntrl
{
    /// <summary>
    /// User control Panel Controller
    /// </summary>
    public partial class PanelCntrlUc : UserControl
    {
        //=========================================================================================
        // #region COSTRUTTORI
        //-----------------------------------------------------------------------------------------
        /// <summary>
        /// DataContext di riferimento
        /// </summary>
        public PanelCntrlViewModel ViewModel => DataContext as PanelCntrlViewModel;

        /// <summary>
        /// Costruttore di default
        /// </summary>
        public PanelCntrlUc()
        {
            InitializeComponent();
        }
        // #endregion
        //=========================================================================================

        //=========================================================================================
        // #region EVENTI CONTROLLI UC
        //-----------------------------------------------------------------------------------------

        /// <summary>
        /// Inverte il collapse del layout di aggiunta Controller
        /// </summary>
        /// <param name="sender">Riferimento al mittente dell'evento</param>
        /// <param name="e">Parametri dell'evento</param>
        private void ControllerAdd_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // ViewModel is null when the DataContext is not a PanelCntrlViewModel, so this handler
            // relies on the panel always being bound to one.
            ViewModel.ControllerAddIsCollapsed = !ViewModel.ControllerAddIsCollapsed;
        }
        // #endregion
        //=========================================================================================
    }
}
