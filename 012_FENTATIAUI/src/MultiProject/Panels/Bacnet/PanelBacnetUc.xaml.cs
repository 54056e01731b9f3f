using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FENTATIA.UI.MultiProject.Panels.Bacnet
{
    /// <summary>
    /// User control Panel Bacnet
    /// </summary>
    public partial class PanelBacnetUc : UserControl
    {
        //=========================================================================================
        // #region COSTRUTTORI
        //-----------------------------------------------------------------------------------------
        /// <summary>
        /// DataContext di riferimento
        /// </summary>
        public PanelBacnetViewModel ViewModel => DataContext as PanelBacnetViewModel;

        /// <summary>
        /// Costruttore di default
        /// </summary>
        public PanelBacnetUc()
        {
            InitializeComponent();
        }
        // #endregion
        //=========================================================================================

        //=========================================================================================
        // #region EVENTI CONTROLLI UC
        //-----------------------------------------------------------------------------------------

        /// <summary>
        /// Inverte il collapse del layout Istanze
        /// </summary>
        /// <param name="sender">Riferimento al mittente dell'evento</param>
        /// <param name="e">Parametri dell'evento</param>
        private void LayoutGroup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // ViewModel is null when the DataContext is not a PanelBacnetViewModel, so both
            // handlers rely on that binding being in place.
            ViewModel.IstanceIsCollapsed = !ViewModel.IstanceIsCollapsed;
        }

        /// <summary>
        /// Inverte il collapse del layout Bacnet
        /// </summary>
        /// <param name="sender">Riferimento al mittente dell'evento</param>
        /// <param name="e">Parametri dell'evento</param>
        private void Bacnet_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The Preview event fires while tunnelling, before child controls can mark it handled,
            // so a press anywhere on the header toggles the section.
            ViewModel.BacnetIsCollapsed = !ViewModel.BacnetIsCollapsed;
        }
        // #endregion
        //=========================================================================================
    }
}
