/*
 * Code-behind for the Temdis X panel, exposing its DataContext as the panel view model through
 * IGlobalEditorPanel.
 */
using System;

namespace FENTATIA.UI.PanelEditors.Global.Module.Temdis
{
    public partial class UcTemdisX : IGlobalEditorPanel
    {
        public UcTemdisX()
        {
            InitializeComponent();
        }

        #region IGlobalEditorPanel

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        /// <summary>
        /// Null when DataContext is not a UcTemdisXViewModel.
        /// </summary>
        private UcTemdisXViewModel ViewModel => DataContext as UcTemdisXViewModel;

        #endregion

        public event EventHandler<Model.Common.StateChangedEventArgs> StateChanged;
    }
}
