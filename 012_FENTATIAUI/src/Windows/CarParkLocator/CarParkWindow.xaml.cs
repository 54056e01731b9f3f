/*
 * Window whose content comes entirely from its XAML and adds no logic.
 */
namespace FENTATIA.UI.Windows.CarParkLocator
{
    public partial class CarParkWindow
    {
        public CarParkWindow()
        {
            InitializeComponent();
        }
    }
}
