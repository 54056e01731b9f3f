/*
 * DevExpress window for the backup logs; its view model comes from the DataContext set by the
 * markup, and BindViewModel hands that instance to the parent BackupViewModel.
 */
namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup.Logs
{
    using DevExpress.Xpf.Core;

    using DevExpress.Xpf.Grid;

    public partial class LogsUc : DXWindow
    {
        public LogsUc()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Null when the DataContext is not a LogsViewModel, in which case BindViewModel assigns
        /// null to the parent.
        /// </summary>
        public LogsViewModel ViewModel => this.DataContext as LogsViewModel;

        public void BindViewModel(BackupViewModel parentViewModel)
        {
            parentViewModel.LogsViewModel = this.ViewModel;
        }
    }
}
