/*
 * Code-behind for the PIR alarm editor panel; GetViewModel returns its DataContext cast to
 * UcStdPirAlarmViewModel, or null when the cast fails.
 */
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcStdPirAlarm : UserControl, IGlobalEditorPanel
    {
        public UcStdPirAlarm()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel() => ViewModel;

        private UcStdPirAlarmViewModel ViewModel => base.DataContext as UcStdPirAlarmViewModel;

        public event System.EventHandler<StateChangedEventArgs> StateChanged;
    }
}
