/*
 * The code-behind for the database manager passes the tree's selected rows to the view model and
 * calls SetUsedRelationship when the second tab is selected.
 */
using DevExpress.Xpf.Grid.TreeList;
using System.Linq;
using System.Windows.Controls;
using FENTATIA.UI.Controls.DatabaseManager.RelationshipEditor;

namespace FENTATIA.UI.Controls.DatabaseManager
{
	/// <summary>
	/// Interaction logic for UcDatabaseManager.xaml
	/// </summary>
	public partial class UcDatabaseManager : UserControl
	{
		public UcDatabaseManager()
		{
			InitializeComponent();
		}

		private void TreeViewDatabase_SelectionChanged(object sender, DevExpress.Xpf.Grid.GridSelectionChangedEventArgs e)
		{
			if(ViewModel == null)
			{
				return;
			}

            // OfType drops nodes whose content is not a RowViewModel, so selecting three nodes of
            // which one holds other content yields a list of two; if GetSelectedNodes returns
            // null, SelectedRowsDb is set to null.
            ViewModel.SelectedRowsDb = TreeViewDatabase.GetSelectedNodes()?.Select(node => node.Content).OfType<RowViewModel>().ToList();
		}

        public UcDatabaseManagerViewModel ViewModel
        {
            get => DataContext as UcDatabaseManagerViewModel;
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tb = sender as TabControl;
            // SelectedIndex is zero-based, so 1 is the second tab; other tabs leave the view model
            // untouched.
            if(tb != null && tb.SelectedIndex == 1)
			{
                ViewModel.SetUsedRelationship();
			}
        }
    }
}
