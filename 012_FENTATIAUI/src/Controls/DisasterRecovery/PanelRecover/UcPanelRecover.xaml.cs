/*
 * Code-behind for the recovery panel, which exposes its grid's view model, plus the row type for
 * listed backup files.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using System;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.DisasterRecovery;
using FENTATIA.Remote.TcpClients;
using FENTATIA.UI.Controls.DisasterRecovery.Common;
using FENTATIA.UI.Helpers;
using FENTATIA.IO;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.Controls.DisasterRecovery.PanelRecover
{
    /// <summary>
    /// Interaccin para UcPanelRecover.xaml
    /// </summary>
    public partial class UcPanelRecover : UserControl
    {
        public UcPanelRecover()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when GridMain's DataContext is absent or is not a UcPanelRecoverViewModel.
        /// </summary>
        public UcPanelRecoverViewModel ViewModel => GridMain.DataContext as UcPanelRecoverViewModel;
    }

    public class RowRecoverViewModel
    {
        public string OriginalPath { get; set; }

        public string FileName { get; set; }
        
        public DateTime BackupDateTime { get; set; }

        /// <summary>
        /// The size is kept only as formatted text from ByteSizeSuffixHelper, and the raw byte
        /// count is not stored; the private setter means only SetBackupSize writes it.
        /// </summary>
        public string BackupSize { get; private set; }

        public void SetBackupSize(ulong filesize)
        {
            BackupSize = ByteSizeSuffixHelper.SizeSuffix(filesize, 1);
        }
    }
}
