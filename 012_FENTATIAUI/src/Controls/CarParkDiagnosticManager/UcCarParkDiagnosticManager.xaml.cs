using System.Windows.Controls;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    /// <summary>
    /// The car-park diagnostic manager's view: the sensors of the installation by location, the
    /// requests to them and the Smart-Dupline log.
    /// </summary>
    public partial class UcCarParkDiagnosticManager : UserControl
    {
        public UcCarParkDiagnosticManagerViewModel ViewModel { get { return DataContext as UcCarParkDiagnosticManagerViewModel; } }

        public UcCarParkDiagnosticManager()
        {
            // DataContext is set in XAML, so ViewModel is non-null only after InitializeComponent.
            InitializeComponent();
        }

        /// <summary>
        /// Called when the window closes; the view holds no handler of the view model's.
        /// </summary>
        internal void ReleaseEventHandle()
        {
        }
    }
}
