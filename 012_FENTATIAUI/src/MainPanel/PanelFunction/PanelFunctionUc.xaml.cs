/*
 * Code-behind for the function tree list. It expands nodes by row kind and limits drag-and-drop so
 * that only function rows are dragged and dropped beside other function rows. It builds the
 * right-click menu for the row under the pointer and maps Ctrl+C and Ctrl+V to panel commands.
 * Every handler reaches the view model through DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

using FENTATIA.Model.WorkSpace;

using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Flyout;
using DevExpress.Xpf.Grid.TreeList;

namespace FENTATIA.UI.MainPanel.PanelFunction
{
	/// <summary>
	/// PanelFunctionUc.xaml 的互動邏輯
	/// </summary>
	public partial class PanelFunctionUc : UserControl
	{
		public PanelFunctionUc()
		{
			InitializeComponent();
		}

		private MainPanelViewModel Vm
		{
			// Null when DataContext is not a MainPanelViewModel; the handlers use it without a
			// null check, so DataContext must be set before they fire.
			get { return DataContext as MainPanelViewModel; }
		}

		/// <summary>
		/// 智慧展開功能項目
		/// </summary>
		private void OnSmartExpandEvent(object sender, RoutedEventArgs e)
		{
			var iterator = new TreeListNodeIterator(FunTreeListView.Nodes, true);

			while (iterator.MoveNext())
			{
				var row = iterator.Current.Content as ItemRow;
				if (row != null)
				{
					// Function rows end up expanded and all other ItemRow nodes collapsed; nodes
					// with other content keep their state.
					iterator.Current.IsExpanded = row.IsFunction;
				}
			}
		}
		private void On_StartRecordDrag(object sender, StartRecordDragEventArgs e)
		{
			// 開始拖曳前檢查所有被拖曳的資料列
			foreach (ItemRow selected in e.Records)
			{
				if (!selected.IsFunction)
				{
					// One non-function row in the selection cancels the whole drag.
					e.AllowDrag = false;
					e.Handled = true;

					return;
				}
			}
		}
		private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
		{
			// A drop is refused when there is no target row, when the target is not a function
			// row, or when it would go Inside a function row; dropping before or after a function
			// row keeps the default effect.
			var targetRow = e.TargetRecord as ItemRow;

			// 放置的目標項目只允許功能項目
			if (targetRow != null)
			{
				// 功能項目本身
				if (!targetRow.IsFunction)
				{
					e.Effects = DragDropEffects.None;
					return;
				}

				// 拖曳路線進入功能選項中
				if (e.DropPosition == DropPosition.Inside)
				{
					e.Effects = DragDropEffects.None;
					return;
				}
			}
			else
			{
				e.Effects = DragDropEffects.None;
			}
		}
		private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
		{
			var data = e.Data.GetData(typeof(RecordDragDropData));
			var target = (ItemRow)e.TargetRecord;

			// The dragged records are copied into a typed list, and the view model does the
			// reordering using the target and the drop position.
			IList<ItemRow> dragItems = new List<ItemRow>();
			foreach (ItemRow item in ((RecordDragDropData)data).Records)
			{
				dragItems.Add(item);
			}

			Vm.UpdateFunctionOrdinal(dragItems, target, e.DropPosition);
		}
		private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
		{
			e.Handled = true;
		}
		private void OnFilterClick(object sender, ItemClickEventArgs e)
		{
			var itemLink = e.Link;
			// Anchors the flyout to the clicked bar item, toggles it open or closed, then tells
			// the view model which flyout changed.
			FlyOutFilter.PlacementTarget = itemLink.LinkControl;
			Vm.FlyOutFilterFun.IsOpen = !Vm.FlyOutFilterFun.IsOpen;
			Vm.FlyOutChanged(Vm.FlyOutFilterFun);
		}
		private void FunTreeListView_MouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			var view = FunTreeListView;
			var hit = view.CalcHitInfo(e.GetPosition(view));
			// A missing hit or a handle of int.MinValue means no row was clicked, so the menu is
			// disabled.
			if (hit == null || hit.RowHandle == int.MinValue)
			{
				Vm.ContextMenuIsEnabled = false;
				return;
			}

			var node = view.GetNodeByRowHandle(hit.RowHandle);
			if (node?.Content is not ItemRow row)
			{
				Vm.ContextMenuIsEnabled = false;
				return;
			}

			// Selects the clicked row, rebuilds its copy and paste entries, then appends the extra
			// items; the menu is enabled only if it ends up non-empty.
			Vm.SelectedItemFun = row;
			Vm.CopyPaste.RefreshMenu(Vm.CopyPaste.FunctionMenu, row, "FunCopy", "FunPaste");
			Vm.AppendContextItems(Vm.CopyPaste.FunctionMenu, row);
			Vm.ContextMenuIsEnabled = Vm.CopyPaste.FunctionMenu.Count > 0;
		}
		private void FunTreeListControl_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if (!WorkSpace.Instance.CmdFeature0124) return;
			// Runs only when the workspace flag is on and Control is the only modifier held, so
			// Ctrl+Shift+C does not match. Shortcuts are also skipped while a text box has focus,
			// so text copy and paste still work there.
			if (System.Windows.Input.Keyboard.Modifiers != System.Windows.Input.ModifierKeys.Control) return;
			if (System.Windows.Input.Keyboard.FocusedElement is System.Windows.Controls.Primitives.TextBoxBase) return;

			if (e.Key == System.Windows.Input.Key.C)
			{
				Vm.ExecutePanelCommand("FunCopy");
				e.Handled = true;
			}
			else if (e.Key == System.Windows.Input.Key.V)
			{
				Vm.ExecutePanelCommand("FunPaste");
				e.Handled = true;
			}
		}
	}
}
