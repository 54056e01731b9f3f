/*
 * Code-behind for the relay panel, which exposes the view model held in its DataContext through
 * IGlobalEditorPanel.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    /// <summary>
    /// UcWidupRelay.xaml 的互動邏輯
    /// </summary>
    public partial class UcWidupRelay : UserControl, IGlobalEditorPanel
    {
        public UcWidupRelay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when the DataContext is unset or holds another type, and GetViewModel then returns
        /// null.
        /// </summary>
        private UcWidupRelayViewModel ViewModel => this.DataContext as UcWidupRelayViewModel;

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return this.ViewModel;
        }

        public event EventHandler<FENTATIA.Model.Common.StateChangedEventArgs> StateChanged;
    }
}
