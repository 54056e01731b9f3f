/*
 * Code-behind for a panel that, through IGlobalEditorPanel, hands out its DataContext as the panel
 * view model.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    public partial class UcWidupInput : IGlobalEditorPanel
    {
        public UcWidupInput()
        {
            InitializeComponent();
        }
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        /// <summary>
        /// Null when DataContext is unset or of another type, and GetViewModel then returns null
        /// too.
        /// </summary>
        private UcWidupInputViewModel ViewModel => DataContext as UcWidupInputViewModel;

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
