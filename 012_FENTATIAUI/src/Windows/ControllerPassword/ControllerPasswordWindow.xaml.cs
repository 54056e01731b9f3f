/*
 * Hosts the controller password control in a DevExpress window and binds to that control's view
 * model. It passes the window's Close to the view model, so the control can close its host.
 */
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Core;

using FENTATIA.UI.Controls.ControllerPassword;

namespace FENTATIA.UI.Windows.ControllerPassword
{
    #region Constructor
    /// <summary>
    /// Interaction logic for ControllerPasswordWindow.xaml
    /// </summary>
    public partial class ControllerPasswordWindow : DXWindow
    {
        public ControllerPasswordViewModel ViewModel
        {
            get { return this.DataContext as ControllerPasswordViewModel; }
        }

        public ControllerPasswordWindow()
        {
            this.InitializeComponent();
            this.DataContext = this.UcControllerPassword.ViewModel;
            // This comes after the DataContext assignment, since ViewModel is a cast of
            // DataContext.
            this.ViewModel.OnDelegateCloseParentWindow = new DelegateCloseParentWindow(this.Close);
        }
    }
    #endregion Constructor
}
