/*
 * Code-behind for the backup panel: it loads the XAML layout and exposes the view model set as the
 * DataContext of its main grid.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Core;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.DisasterRecovery;
using FENTATIA.Remote.TcpClients;
using FENTATIA.UI.Controls.DisasterRecovery.Common;
using FENTATIA.UI.Helpers;
using FENTATIA.IO;

namespace FENTATIA.UI.Controls.DisasterRecovery.PanelBackup
{
    /// <summary>
    /// Interaccin para UcPanelBackup.xaml
    /// </summary>
    public partial class UcPanelBackup : UserControl
    {
        public UcPanelBackup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null when GridMain has no DataContext or it is of another type.
        /// </summary>
        public UcPanelBackupViewModel ViewModel => GridMain.DataContext as UcPanelBackupViewModel;
    }
}
