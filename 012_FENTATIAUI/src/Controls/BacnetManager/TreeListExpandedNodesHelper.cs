/*
 * Keeps each BacnetObjectViewModel's IsNodeExpanded in step with the expand state of its row in a
 * DevExpress TreeListView. The behavior subscribes to NodeChanged when it is attached and
 * unsubscribes when it is detached. On an expand or collapse, it copies the node's IsExpanded
 * value into that row's view model.
 */
using System.Windows.Interactivity;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace FENTATIA.UI.Controls.BacnetManager
{
    public class TreeListExpandedNodesHelper : Behavior<TreeListView>
    {
        #region overrides

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.NodeChanged += AssociatedObjectOnNodeChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Unsubscribing releases the handler from the view, so a detached behavior no longer
            // updates view models.
            AssociatedObject.NodeChanged -= AssociatedObjectOnNodeChanged;
        }

        #endregion

        #region methods

        /// <summary>
        /// Refresh the object item IsExpanded property when the node is changed
        /// </summary>
        private static void AssociatedObjectOnNodeChanged(object sender, TreeListNodeChangedEventArgs treeListNodeChangedEventArgs)
        {
            // Nodes whose content is not a BacnetObjectViewModel are ignored.
            if (!(treeListNodeChangedEventArgs.Node.Content is BacnetObjectViewModel objViewModel))
                return;

            // Any other change type leaves IsNodeExpanded untouched.
            switch (treeListNodeChangedEventArgs.ChangeType)
            {
                case DevExpress.Data.TreeList.NodeChangeType.Expand:
                    // Copies the node's actual state instead of assuming true.
                    objViewModel.IsNodeExpanded = treeListNodeChangedEventArgs.Node.IsExpanded;
                    break;
                case DevExpress.Data.TreeList.NodeChangeType.Collapse:
                    // A collapse records the node's expansion state in the view model.
                    objViewModel.IsNodeExpanded = treeListNodeChangedEventArgs.Node.IsExpanded;
                    break;
            }
        }

        #endregion
    }
}
