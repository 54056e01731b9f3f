using FENTATIA.UI.Controls.VirtualCarPark;
using System.Windows;
using System.Windows.Controls;
using TimeZoneConverter;

namespace FENTATIA.UI.Windows.VirtualCarPark
{
    /// <summary>
    /// Interação lógica para VirtualCarParkWindow.xaml
    /// </summary>
    public partial class VirtualCarParkWindow
    {
        // Constructor
        public VirtualCarParkWindow()
        {
            // InitializeComponent must run first, because ucVirtualCarPark only exists once the
            // XAML is loaded; reading its ViewModel earlier would fail.
            InitializeComponent();

            // Defines DataContext
            DataContext = ucVirtualCarPark.ViewModel;
            // Save and Cancel end with IsDone, which closes the window.
            ucVirtualCarPark.ViewModel.PropertyChanged += (sender, e) => { if (e.PropertyName == nameof(ucVirtualCarPark.ViewModel.IsDone) && ucVirtualCarPark.ViewModel.IsDone) Close(); };
        }
    }
}
