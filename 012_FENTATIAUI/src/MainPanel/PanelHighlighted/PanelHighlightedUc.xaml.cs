/*
 * Code-behind for a panel that shows a DevExpress tree list (TreeListViewHig) and a command flyout
 * (FlyOutCmd). The smart-expand handler walks the tree's nodes and sets each node's expanded state
 * from its ItemRow. The command handler anchors the flyout on the clicked bar item and then
 * toggles the open state held in the view model. Vm is read from DataContext on every use, so it
 * is null whenever the DataContext is not a MainPanelViewModel.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using FENTATIA.UI.Controls;
using FENTATIA.Model;
using FENTATIA.UI.MainPanel.PanelIcon;
using FENTATIA.UI.MainPanel.PanelIcon.Component.FlagIcon;
using FENTATIA.UI.MainPanel.PanelIcon.Component.FlagIcon4;
using FENTATIA.UI.MainPanel.PanelIcon.Component.FlagSig;
using UserControl = System.Windows.Controls.UserControl;

namespace FENTATIA.UI.MainPanel.PanelHighlighted
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class PanelHighlightedUc : UserControl
    {
        public PanelHighlightedUc()
        {
            this.InitializeComponent();
        }

        private MainPanelViewModel Vm => this.DataContext as MainPanelViewModel;

        private void OnSmartExpandEvent(object sender, System.Windows.RoutedEventArgs e)
        {
            var node = this.TreeListViewHig.Nodes;
            // The iterator is created over the root node collection and is advanced with MoveNext
            // until it runs out.
            var iterator = new TreeListNodeIterator(node, true);
            while (iterator.MoveNext())
            {
                var row = iterator.Current.Content as ItemRow;
                // Nodes whose content is not an ItemRow keep their current expanded state.
                if (row != null)
                {
                    // A node is expanded if its row is a location, a function, or is bound to an
                    // INet module. Any other ItemRow node is collapsed.
                    var expand = row.IsLocation;
                    expand |= row.IsFunction;
                    expand |= row.BoundModule is FENTATIA.Model.Core.Modules.Net.INet;
                    iterator.Current.IsExpanded = expand;
                }
            }

        }

        private void OnCmdClick(object sender, ItemClickEventArgs e)
        {
            // The placement target is set before the toggle, so an opening flyout appears next to
            // the item that was clicked.
            FlyOutCmd.PlacementTarget = e.Link.LinkControl;
            Vm.FlyOutCmdHigh.IsOpen = !Vm.FlyOutCmdHigh.IsOpen;
            // FlyOutChanged is told which flyout changed, after its new IsOpen value is already
            // set.
            Vm.FlyOutChanged(Vm.FlyOutCmdHigh);
        }
    }
}
