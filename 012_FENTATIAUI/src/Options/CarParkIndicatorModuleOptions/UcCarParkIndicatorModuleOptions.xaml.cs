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
            // ViewModel returns null unless the DataContext is a
            // CarParkIndicatorModuleOptionsViewModel. Callers must handle a null view model.
            InitializeComponent();
        }

        /// <inheritdoc />
        public IEditableViewModel ViewModel => DataContext as CarParkIndicatorModuleOptionsViewModel;
    }
}
