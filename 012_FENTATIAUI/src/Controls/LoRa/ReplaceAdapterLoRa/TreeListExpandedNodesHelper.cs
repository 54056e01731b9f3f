/*
 * Keeps the expanded state of tree-list nodes in their RowViewModel. When a node is expanded or
 * collapsed, its state is copied into IsNodeExpanded. When a node's content changes, the stored
 * flag is pushed back onto the node, so expansion survives content updates.
 */
using System.Windows.Interactivity;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

using DevExpress.Data.TreeList;

namespace FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa
{
    public class TreeListExpandedNodesHelper : Behavior<TreeListView>
    {

        /// <summary>
        /// The handler is subscribed for as long as the behavior is attached and removed in
        /// OnDetaching; the handler is static and keeps no state of its own.
        /// </summary>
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


        private static void AssociatedObjectOnNodeChanged(object sender, TreeListNodeChangedEventArgs treeListNodeChangedEventArgs)
        {
            RowViewModel item = treeListNodeChangedEventArgs.Node.Content as RowViewModel;

            // Nodes whose content is not a RowViewModel are left untouched.
            if (item == null) return;

            // Any change type other than Expand, Collapse and Content is ignored.
            switch (treeListNodeChangedEventArgs.ChangeType)
            {
                case NodeChangeType.Expand:
                case NodeChangeType.Collapse:
                    {
                        item.IsNodeExpanded = treeListNodeChangedEventArgs.Node.IsExpanded;
                    }
                    break;
                case NodeChangeType.Content:
                    {
                        // The direction reverses here: the model wins, because the node's own
                        // IsExpanded may not match the content it now shows.
                        treeListNodeChangedEventArgs.Node.IsExpanded = item.IsNodeExpanded;
                    }
                    break;
            }
        }
    }
}
