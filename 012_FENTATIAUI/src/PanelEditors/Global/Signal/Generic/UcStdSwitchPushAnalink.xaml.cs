/*
 * Code-behind for a user-control panel that hands its data context to the editor framework as a
 * global panel view model.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    /// <summary>
    /// Logica di interazione per UcStdSwitchPushAnalink.xaml
    /// </summary>
    public partial class UcStdSwitchPushAnalink : UserControl, IGlobalEditorPanel
    {
        public UcStdSwitchPushAnalink()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private UcStdSwitchPushAnalinkViewModel ViewModel
        {
            // The 'as' cast yields null when DataContext is unset or of another type, and
            // GetViewModel then returns null.
            get { return DataContext as UcStdSwitchPushAnalinkViewModel; }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
