/*
 * Wraps the protection-controller editing control in a DevExpress window and uses the control's
 * view model as the data context. That view model receives this window as its parent. Show, hide
 * and close are exposed through IWindow, so callers can drive the window without knowing its
 * concrete type.
 */
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Core;

using FENTATIA.UI.Controls.ChangeProtectionController;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Windows.ChangeDefaultProtectionController
{
    #region Constructor
    /// <summary>
    /// Interaction logic for ChangeDefaultProtectionController.xaml
    /// </summary>
    public partial class ChangeDefaultProtectionController : DXWindow,IWindow
    {
        #region Constructor
        public ChangeDefaultProtectionController()
        {
            this.InitializeComponent();
            this.DataContext = this.UcChangeProtectionController.ViewModel;
            // This runs after the data context is set, because ViewModel casts DataContext and
            // would be null earlier.
            this.ViewModel.ParentWindow = this;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// 取得資料來源
        /// </summary>
        public ChangeProtectionControllerViewModel ViewModel
        {
            get { return this.DataContext as ChangeProtectionControllerViewModel; }
        }
        #endregion Properties

        #region IWindow
        public void DoShowDialog()
        {
            this.ShowDialog();
        }

        public void DoHide()
        {
            this.Hide();
        }

        public void DoClose()
        {
            this.Close();
        }
        #endregion IWindow
    }
    #endregion Constructor
}
