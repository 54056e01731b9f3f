/*
 * A behavior attached to a TreeListView that keeps each RowViewModel's IsNodeExpanded flag in step
 * with the expanded state of its tree node. It subscribes to NodeChanged when attached and
 * unsubscribes when detached.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using System.Windows.Interactivity;

namespace FENTATIA.UI.Controls.DatabaseManager
{
	public class TreeListExpandedNodesHelper : Behavior<TreeListView>
	{
		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.NodeChanged += AssociatedObjectOnNodeChanged;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			AssociatedObject.NodeChanged -= AssociatedObjectOnNodeChanged;
		}

		/// <summary>
		/// Nodes whose content is not a RowViewModel, and change types other than Expand and
		/// Collapse, are ignored. For the two handled cases the flag is copied from
		/// Node.IsExpanded.
		/// </summary>
		private static void AssociatedObjectOnNodeChanged(object sender
		  , TreeListNodeChangedEventArgs treeListNodeChangedEventArgs)
		{
			if ((treeListNodeChangedEventArgs.Node.Content is RowViewModel) == false)
			{
				return;
			}

			var container = treeListNodeChangedEventArgs.Node.Content as RowViewModel;
			if (container == null)
			{
				return;
			}

			switch (treeListNodeChangedEventArgs.ChangeType)
			{
				case DevExpress.Data.TreeList.NodeChangeType.Expand:
					container.IsNodeExpanded = treeListNodeChangedEventArgs.Node.IsExpanded;
					break;
				case DevExpress.Data.TreeList.NodeChangeType.Collapse:
					// A collapse is recorded in the stored flag, just as an expand event is.
					container.IsNodeExpanded = treeListNodeChangedEventArgs.Node.IsExpanded;
					break;
			}
		}
	}

}
