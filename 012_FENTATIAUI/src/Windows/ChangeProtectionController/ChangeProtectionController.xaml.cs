/*
 * Shows the same protection-controller control inside its own window. The embedded control's view
 * model becomes the data context and gets a back-reference to this window. The IWindow methods map
 * straight onto ShowDialog, Hide and Close.
 */
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Core;

using FENTATIA.UI.Controls.ChangeProtectionController;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Windows.ChangeProtectionController
{
    #region Constructor
    /// <summary>
    /// Interaction logic for ChangeProtectionController.xaml
    /// </summary>
    public partial class ChangeProtectionController : DXWindow,IWindow
    {
        #region Constructor
        public ChangeProtectionController()
        {
            this.InitializeComponent();
            this.DataContext = this.UcChangeProtectionController.ViewModel;
            // Order matters here: ViewModel is a cast of DataContext, so setting ParentWindow
            // before the assignment above would dereference null.
            this.ViewModel.ParentWindow = this;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// 取得資料來源
        /// </summary>
        public ChangeProtectionControllerViewModel ViewModel
        {
            // This yields null if DataContext holds anything other than this view model type.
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
