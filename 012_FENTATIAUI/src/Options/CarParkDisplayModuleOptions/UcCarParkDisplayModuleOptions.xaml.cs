/*
 * Code-behind that only loads the car park display view's markup and exposes its DataContext as
 * the editable view model.
 */
using System.Windows.Controls;
using FENTATIA.UI.Interfaces;

namespace FENTATIA.UI.Options.CarParkDisplayModuleOptions
{
    /// <summary>
    /// Interaction logic for UcCarParkDisplayModuleOptions.xaml
    /// </summary>
    public partial class UcCarParkDisplayModuleOptions : UserControl, IEditableView
    {
        public UcCarParkDisplayModuleOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is null when DataContext holds anything other than a
        /// CarParkDisplayModuleOptionsViewModel.
        /// </summary>
        public IEditableViewModel ViewModel => DataContext as CarParkDisplayModuleOptionsViewModel;
    }
}
