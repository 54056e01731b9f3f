using System.Windows.Controls;
using FENTATIA.UI.Interfaces;

namespace FENTATIA.UI.Options.CarParkIndicatorModuleOptions
{
    /// <summary>
    /// Interaction logic for UcCarParkIndicatorModuleOptions.xaml
    /// </summary>
    public partial class UcCarParkIndicatorModuleOptions : UserControl, IEditableView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UcCarParkIndicatorModuleOptions"/> class.
        /// </summary>
        public UcCarParkIndicatorModuleOptions()
        {
            // The XAML sets a CarParkIndicatorModuleOptionsViewModel as DataContext, so ViewModel
            // is ready for Bind as soon as this returns.
            InitializeComponent();
        }

        /// <inheritdoc />
        public IEditableViewModel ViewModel => DataContext as CarParkIndicatorModuleOptionsViewModel;
    }
}
