/*
 * Mirrors each tree node's expanded state into the row's view model, so the model's IsNodeExpanded
 * follows what the user does in the DevExpress TreeListView. Attaching subscribes to the view's
 * NodeChanged event and detaching unsubscribes. Only Expand and Collapse changes on nodes whose
 * content is a ModbusDeviceRegisterViewModel are handled; all other changes and content types are
 * ignored.
 */
using System.Windows.Interactivity;
using DevExpress.Data.TreeList;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace FENTATIA.UI.Controls.Import.ModBus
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

        private static void AssociatedObjectOnNodeChanged(object sender, TreeListNodeChangedEventArgs treeListNodeChangedEventArgs)
        {
            // The "as" cast gives null for any other content type, and the early return skips
            // those nodes.
            var model = treeListNodeChangedEventArgs.Node.Content as ModbusDeviceRegisterViewModel;
            if (model == null)
                return;
            switch (treeListNodeChangedEventArgs.ChangeType)
            {
                case NodeChangeType.Expand:
                    // Node.IsExpanded is read after the change, so it is true here and false in
                    // the Collapse case.
                    model.IsNodeExpanded = treeListNodeChangedEventArgs.Node.IsExpanded;
                    break;
                case NodeChangeType.Collapse:
                    // On collapse, the node's state is copied into the model.
                    model.IsNodeExpanded = treeListNodeChangedEventArgs.Node.IsExpanded;
                    break;
            }
        }
    }
}
