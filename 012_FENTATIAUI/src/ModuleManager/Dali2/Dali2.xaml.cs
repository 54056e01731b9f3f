/*
 * Code-behind for a user control that, whenever a tree-list node's check state changes, asks the
 * view model's GwCmdVm to recompute visibility.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Grid.TreeList;

namespace FENTATIA.UI.ModuleManager.Dali2;

public partial class Dali2Uc : UserControl
{
	private Dali2ViewModel Vm => base.DataContext as Dali2ViewModel;

	public Dali2Uc()
	{
		InitializeComponent();
	}

	private void OnNodeCheckStateChanged(object? sender, TreeListNodeEventArgs e)
	{
		Vm.GwCmdVm.UpdateVisibility();
	}
}
