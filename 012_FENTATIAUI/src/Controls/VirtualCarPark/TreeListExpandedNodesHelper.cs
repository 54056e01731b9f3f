using DevExpress.Data.TreeList;
using System.Windows.Interactivity;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.Controls.VirtualCarPark
{
    /// <summary>
    /// Mirrors the expanded state of tree nodes into RowViewModel.IsNodeExpanded, so the view model
    /// holds that state.
    /// </summary>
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

        private static void AssociatedObjectOnNodeChanged(object sender, DevExpress.Xpf.Grid.TreeList.TreeListNodeChangedEventArgs treeListNodeChangedEventArgs)
        {            
            // Rows whose content is not a RowViewModel are ignored.
            if (!(treeListNodeChangedEventArgs.Node.Content is RowViewModel item))
                return;
            switch (treeListNodeChangedEventArgs.ChangeType)
            {
                case NodeChangeType.Expand:
                    item.IsNodeExpanded = treeListNodeChangedEventArgs.Node.IsExpanded;
                    break;
                // A collapse is recorded in the stored flag as well, so the view model tracks
                // both states. This handler writes the flag on expand and on collapse.
                case NodeChangeType.Collapse:
                    item.IsNodeExpanded = treeListNodeChangedEventArgs.Node.IsExpanded;
                    break;
            }            
       }
    }    
}
