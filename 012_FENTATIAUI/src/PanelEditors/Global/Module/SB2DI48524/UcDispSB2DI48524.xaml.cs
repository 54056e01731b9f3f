/*
 * Code-behind of the UcDispSB2DI48524 panel, which hands its DataContext to editors through
 * IGlobalEditorPanel.
 */
using System;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.SB2DI48524
{
    public partial class UcDispSB2DI48524 : IGlobalEditorPanel
    {
        public UcDispSB2DI48524()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
            => ViewModel;

        /// <summary>
        /// The as-cast yields null when the DataContext is unset or of another type, so
        /// GetViewModel can return null.
        /// </summary>
        private UcDispSB2DI48524ViewModel ViewModel => DataContext as UcDispSB2DI48524ViewModel;

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
