/*
 * Code-behind for the UwpM frequency panel. It builds the XAML layout and exposes the
 * UwpmViewModel from its DataContext through IGlobalEditorPanel.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.Lora
{
    /// <summary>
    /// Interaktionslogik für UwpmUc.xaml
    /// </summary>
    public partial class UwpmUc : UserControl, IGlobalEditorPanel
    {
        public UwpmUc()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel() => ViewModel;

        /// <summary>
        /// This is null when DataContext is not a UwpmViewModel.
        /// </summary>
        private UwpmViewModel ViewModel => DataContext as UwpmViewModel;

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
