/*
 * Hosts a repeater panel and exposes the view model in its DataContext through IGlobalEditorPanel.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    /// <summary>
    /// Logica di interazione per UcWidupRepeater.xaml
    /// </summary>
    public partial class UcWidupRepeater : UserControl, IGlobalEditorPanel
    {
        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Null when DataContext is unset or of another type, and GetViewModel then returns null.
        /// </summary>
        private UcWidupRepeaterViewModel ViewModel => DataContext as UcWidupRepeaterViewModel;

        public UcWidupRepeater()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }
     
    }
}
