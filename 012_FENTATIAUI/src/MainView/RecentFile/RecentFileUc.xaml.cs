/*
 * Code-behind for the recent-file list. A double-click on a tree-list row calls LoadConfig, which
 * requires DataContext to be a RecentFileViewModel.
 */
using System;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.MainView.RecentFile
{
    public partial class RecentFileUc : UserControl
    {
        public RecentFileUc()
        {
            InitializeComponent();
        }

        private RecentFileViewModel Vm => DataContext as RecentFileViewModel;

        private void LocTreeListView_RowDoubleClick(Object sender, RowDoubleClickEventArgs e)
        {
            Vm.LoadConfig();
        }
    }
}
