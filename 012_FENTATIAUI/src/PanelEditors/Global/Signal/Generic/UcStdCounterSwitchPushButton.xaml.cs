/*
 * Code-behind for the counter, switch and push-button editor panel; GetViewModel hands out the
 * DataContext cast to its view model, or null when the DataContext has another type.
 */
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcStdCounterSwitchPushButton : UserControl, IGlobalEditorPanel
    {
        public GlobalPanelBaseViewModel GetViewModel() => ViewModel;
        public UcStdCounterSwitchPushButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The as cast yields null when no DataContext is set or it has another type, and
        /// GetViewModel then returns null.
        /// </summary>
        private UcStdCounterSwitchPushButtonViewModel ViewModel => DataContext as UcStdCounterSwitchPushButtonViewModel;

        public event System.EventHandler<StateChangedEventArgs> StateChanged;
    }
}
