/*
 * Code-behind that flips one of three collapsed flags on the view model's Backup object each time
 * its matching group receives a left mouse click.
 */
using DevExpress.Xpf.Bars;
using System.Windows;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup
{
    public partial class BackupUc
    {
        /// <summary>
        /// Cast on every access, so it is null whenever DataContext is unset or not a
        /// CtrlViewModel.
        /// </summary>
        public CtrlViewModel ViewModel => DataContext as CtrlViewModel;
        public BackupUc()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Each click inverts the flag, so repeated clicks alternate between collapsed and
        /// expanded.
        /// </summary>
        private void LayoutGroup_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ViewModel.Backup.BackupPeriodicIsCollapsed = !ViewModel.Backup.BackupPeriodicIsCollapsed;
        }
        private void LayoutGroup_MouseLeftButtonDown_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ViewModel.Backup.BackupCreateIsCollapsed = !ViewModel.Backup.BackupCreateIsCollapsed;
        }
        private void LayoutGroup_MouseLeftButtonDown_2(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ViewModel.Backup.BackupRestoreIsCollapsed = !ViewModel.Backup.BackupRestoreIsCollapsed;
        }
    }
}
