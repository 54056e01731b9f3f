/*
 * Code-behind for the password-change user control; ViewModel returns the DataContext as
 * ChangeProtectionControllerViewModel, or null when it is unset or another type.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.ChangeProtectionController
{
    public partial class UcChangeProtectionController : UserControl
    {
        public ChangeProtectionControllerViewModel ViewModel => DataContext as ChangeProtectionControllerViewModel;

        public UcChangeProtectionController()
        {
            InitializeComponent();
        }
    }
}
