/*
 * Code-behind for the group panel: clicking the add-groups bar item anchors the add-groups flyout
 * to the clicked item's control and toggles the flyout's open state on the view model.
 */
using DevExpress.Xpf.Bars;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Groups
{
    public partial class GroupUc : UserControl
    {
        public GroupUc()
        {
            InitializeComponent();
        }
        private GroupViewModel Vm => DataContext as GroupViewModel;

        private void OnAddGroupsClick(object sender, ItemClickEventArgs e)
        {
            FlyOutAddGroups.PlacementTarget = e.Link.LinkControl;
            Vm.FlyOutAddGroupsVm.IsOpen = !Vm.FlyOutAddGroupsVm.IsOpen;
        }
    }
}
