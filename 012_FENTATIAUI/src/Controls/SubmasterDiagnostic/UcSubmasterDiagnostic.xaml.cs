using System.Windows.Controls;

namespace FENTATIA.UI.Controls.SubmasterDiagnostic
{
    /// <summary>
    /// The sub-master diagnostic view of the diagnostic manager window: the installation's
    /// sub-masters. Stand-in: no model request for a sub-master diagnostic exists, so the view
    /// lists the sub-masters and its request cycle reads them again from the installation.
    /// </summary>
    public partial class UcSubmasterDiagnostic : UserControl
    {
        public UcSubmasterDiagnosticViewModel ViewModel { get { return DataContext as UcSubmasterDiagnosticViewModel; } }

        public UcSubmasterDiagnostic()
        {
            // DataContext is set in XAML, so ViewModel is non-null only after InitializeComponent.
            InitializeComponent();
        }
    }
}
