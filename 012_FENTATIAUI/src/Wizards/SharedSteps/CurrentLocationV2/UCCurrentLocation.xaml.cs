using System.Linq;
using FENTATIA.Model.Extensions;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2
{
    /// <summary>
    /// Interaction logic for UCCurrentLocation.xaml
    /// </summary>
    public partial class UcCurrentLocation : UserControl
    {
        #region Init

        public UcCurrentLocation()
        {
            this.InitializeComponent();
        }

        #endregion Init

        #region PROPERTIES
        /// <summary>
        /// Gets the CS current location page view model.
        /// </summary>
        /// <value>
        /// The CS current location page view model.
        /// </value>
        public CurrentLocationViewModel ViewModel
        {
            get { return this.GridMain.DataContext as CurrentLocationViewModel; }
        }

        #endregion PROPERTIES

        /// <summary>
        /// Ancestors are expanded before the node is focused, so the target row is visible. Only
        /// the subtree under the first top-level node gets expanded.
        /// </summary>
        public void SelectNode(int nodeIdToSelect)
        {
            if (this.TreeViewLocationsView.Nodes.Count > 0)
            {
                ExpandNodes(this.TreeViewLocationsView.Nodes[0]);
            }

            // Returns null if no row has this Id. In that case focus is cleared, and the
            // view-model selection keeps its old value.
            var nodeToSelect = this.TreeViewLocationsView.GetNodeByCellValue("Id", nodeIdToSelect);
            this.TreeViewLocations.UnselectAll(); // only works if multiple selection is enabled for the grid list
            this.ViewModel.SetLocation(nodeIdToSelect);
            this.TreeViewLocations.View.FocusedNode = nodeToSelect;
            this.TreeViewLocations.Focus();
        }

        /// <summary>
        /// Recurses depth-first. Each visited node opens its parent, so every node that has
        /// children ends up expanded.
        /// </summary>
        static void ExpandNodes(TreeListNode rootNode)
        {
            var i = 0;
            while (i < rootNode.Nodes.Count)
            {
                ExpandNodes(rootNode.Nodes[i++]);
            }

            if (rootNode.ParentNode != null)
                rootNode.ParentNode.IsExpanded = true;
        }
    }
}
