/*
 * A tree list of wireless routing view models whose drop handler stops some drops. A drop onto a
 * node whose part number is not routable is marked handled, and so is a drop onto a root node.
 */
using DevExpress.Xpf.Grid.DragDrop;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Wizards.AddModule.MasterGenerator;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for WirelessRoutingTreeView.xaml
    /// </summary>
    public partial class WirelessRoutingTreeView : UserControl
    {
        public WirelessRoutingTreeView()
        {
            InitializeComponent();

            // The collection starts out non-null, so bindings have a list to work with before any
            // caller replaces it.
            this.ObsRoutingViewModel = new ObservableCollection<MasterGeneratorWirelessRoutingViewModel>();
        }

        #region Properties
        public ObservableCollection<MasterGeneratorWirelessRoutingViewModel> ObsRoutingViewModel { get; set; }
        #endregion

        #region DragDrop event handlers

        private void TreeListDragDropManager_Drop(object sender, TreeListDropEventArgs e)
        {
            // A missing target means there is nothing to check, so the drop proceeds untouched.
            if (e is null || e.TargetNode is null) {
                return;
            }

            if (e.TargetNode.Content is MasterGeneratorWirelessRoutingViewModel target) {
                if (
                    !target.PartNumberEnum.IsWirelessModuleRoutable()
                    ) {
                    e.Handled = true;
                }
            }

            // This check runs even for a routable target, so any node without a parent refuses
            // drops.
            if (e.TargetNode.ParentNode == null) {
                e.Handled = true;
            }
        }

        #endregion
    }
}
