/*
 * Attaches to a DevExpress TreeListView and copies each node's expanded state into its
 * InstrumentViewModel whenever the node is expanded or collapsed, keeping IsNodeExpanded in step
 * with the grid. The handler is subscribed on attach and removed on detach.
 */
using System.Windows.Interactivity;
using DevExpress.Data.TreeList;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace FENTATIA.UI.Controls.Import.LoRa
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

        static void AssociatedObjectOnNodeChanged(object sender, TreeListNodeChangedEventArgs e)
        {
            // Rows whose content is not an InstrumentViewModel are ignored, and so are change
            // types other than expand and collapse.
            var vm = e.Node.Content as InstrumentViewModel;
            if (vm == null)
            {
                return;
            }

            switch(e.ChangeType)
            {
                case NodeChangeType.Expand:
                    vm.IsNodeExpanded = e.Node.IsExpanded;
                    break;
                case NodeChangeType.Collapse:
                    // On collapse, the view model takes the state the grid node holds.
                    vm.IsNodeExpanded = e.Node.IsExpanded;
                    break;
            }
        }
    }
}
