/*
 * Hosts the temperature push button settings panel as a WPF user control. GetViewModel returns its
 * DataContext when that is a UcWidupTemperaturePushButtonViewModel, and null otherwise.
 */
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{

    public partial class UcWidupTemperaturePushButton : UserControl, IGlobalEditorPanel
    {
        public event System.EventHandler<StateChangedEventArgs> StateChanged;

        public UcWidupTemperaturePushButton()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private UcWidupTemperaturePushButtonViewModel ViewModel
        {
            get { return DataContext as UcWidupTemperaturePushButtonViewModel; }
        }
    }
}
