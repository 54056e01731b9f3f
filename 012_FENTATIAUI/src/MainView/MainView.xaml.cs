/*
 * Code-behind for the main view: toolbar clicks anchor two flyouts to the clicked link, a row
 * picked in the controller table becomes the view model's selected profile, and the controller
 * flyout fits its width to the Name column on opening and clears its search on closing.
 */
using DevExpress.Xpf.Grid;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace FENTATIA.UI.MainView
{
	/// <summary>   Form for view main view.   /// </summary>
	public partial class MainViewUc
	{
		public MainViewUc()
		{
			InitializeComponent();
		}

		private MainViewViewModel Vm => DataContext as MainViewViewModel;

		/// <summary>   Button controller command text click.   /// </summary>
		private void OnButtonCtrlCmdClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
		{
			FlyOutPsw.PlacementTarget = (e.Link).LinkControl;
		}

		private void OnOpenControllerToConnect(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
		{
			ControllerFlyout.PlacementTarget = (e.Link).LinkControl;
		}

		private void OnSelectController(object sender, MouseButtonEventArgs e)
		{
			var tableView = sender as TableView;

			// Acts only when the sender is a TableView whose focused row is a ControllerRow.
			if (tableView?.Grid.GetRow(tableView.FocusedRowHandle) is ControllerRow row)
			{
				Vm.ProfileSelected    = row;
				Vm.ShowPanelController = false;
			}
		}

		private void ControllerFlyout_Opened(object sender, EventArgs e)
		{
			IpTable?.BestFitColumns();

			// Search panel
			if (MainGridControl?.Columns["Name"] is GridColumn column)
			{
				if (ControllerFlyout is not null)
				{
					// The flyout is at least 115 wide, e.g. a Name column of 90 gives 115.
					ControllerFlyout.Width = Math.Max(column.Width.Value, 115);
				}

				if (IpTable?.SearchControl is not null)
				{
					// The search box is ten narrower than the column but not under 100, e.g. 200
					// gives 190.
					IpTable.SearchControl.Width = Math.Max(column.Width.Value - 10, 100);
					IpTable.SearchControl.Margin = new(5);
				}
			}
		}

		private void ControllerFlyout_Closing(object sender, CancelEventArgs e)
		{
			if (IpTable?.SearchControl is not null)
			{
				// Clearing the text keeps a search from carrying over to the next opening.
				IpTable.SearchControl.SearchText = null;
			}
		}
	}
}
