using System.Windows.Controls;

namespace FENTATIA.UI.Controls.DisasterRecovery.PanelLogs
{
    /// <summary>
    /// Interaction logic for UcPanelLogs.xaml
    /// </summary>
    public partial class UcPanelLogs : UserControl
    {
        public UcPanelLogs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null if GridMain's DataContext is not a UcPanelLogsViewModel.
        /// </summary>
        public UcPanelLogsViewModel ViewModel => GridMain.DataContext as UcPanelLogsViewModel;
    }
}
