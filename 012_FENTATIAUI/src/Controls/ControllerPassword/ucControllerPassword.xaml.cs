/*
 * Code-behind for the controller password control. It only loads its XAML and exposes its
 * DataContext as a ControllerPasswordViewModel, or null when the DataContext is of another type.
 */
using System.Windows.Controls;
using FENTATIA.Events;

namespace FENTATIA.UI.Controls.ControllerPassword
{
    /// <summary>
    /// Interaction logic for ucControllerPassword.xaml
    /// </summary>
    public partial class UcControllerPassword : UserControl
    {
        public ControllerPasswordViewModel ViewModel => DataContext as ControllerPasswordViewModel;

        public UcControllerPassword()
        {
            InitializeComponent();
        }
    }
}
