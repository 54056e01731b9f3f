/*
 * Code-behind for the unlock control: it exposes its DataContext as the typed view model, which is
 * null for any other type, and focuses the password box once built.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.UnLockController
{
    /// <summary>
    /// Interaction logic for UcUnLockController.xaml
    /// </summary>
    public partial class UcUnLockController : UserControl
    {
        public UcUnLockControllerViewModel ViewModel
        {
            get { return DataContext as UcUnLockControllerViewModel; }
        }

        public UcUnLockController()
        {
            InitializeComponent();
            txtPassword.Focus();
        }
    }
}
