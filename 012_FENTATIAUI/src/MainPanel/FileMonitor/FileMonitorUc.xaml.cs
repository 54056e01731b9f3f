using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.FileMonitor
{
    /// <summary>
    /// Logica di interazione per FileMonitorUc.xaml
    /// </summary>
    public partial class FileMonitorUc : UserControl
    {
        /// <summary>
        /// The code-behind only loads the XAML.
        /// </summary>
        public FileMonitorUc()
        {
            InitializeComponent();
        }
    }
}
