/*
 * WPF user control for the Widup push-button panel. GetViewModel returns its DataContext as the
 * panel view model, or null when the DataContext is of another type.
 */
using Dispatcher;
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.OptionModels.Modules.Widup;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    public partial class UcWidupPushButton : UserControl, IGlobalEditorPanel
    {
        public UcWidupPushButton()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private UcWidupPushButtonViewModel ViewModel => DataContext as UcWidupPushButtonViewModel;

        public event System.EventHandler<StateChangedEventArgs> StateChanged;
    }
}
