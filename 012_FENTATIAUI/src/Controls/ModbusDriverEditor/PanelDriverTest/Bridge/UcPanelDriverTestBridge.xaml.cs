/*
 * Code-behind for the bridge test panel that pushes PasswordBoxEdit.Password into the view model
 * through OnPasswordChanged on each edit. ViewModel is grdMain's DataContext and is null when that
 * context has another type.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Editors;

// ReSharper disable IdentifierTypo

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest.Bridge
{
    public partial class UcPanelDriverTestBridge : UserControl
    {
        public UcPanelDriverTestBridge()
        {
            InitializeComponent();
        }

        public UcPanelDriverTestBridgeViewModel ViewModel => grdMain.DataContext as UcPanelDriverTestBridgeViewModel;

        private void BaseEdit_OnEditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (sender is PasswordBoxEdit passwordBoxEdit) ViewModel.OnPasswordChanged(passwordBoxEdit.Password);
        }
    }
}
