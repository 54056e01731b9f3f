/*
 * Code-behind for the emergency link grid. Dragging over a record always shows a move effect, a
 * drop asks the view model to move steps to the target row, and a completed drag is marked
 * handled.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages.LinkEmergency
{
	/// <summary>
	/// Interaction logic for LinkPageEmergency.xaml
	/// </summary>
	public partial class LinkPageEmergency : UserControl
	{
		public LinkPageEmergency()
		{
			InitializeComponent();
		}

		protected LinkPageViewModel Vm
		{
			get { return DataContext as LinkPageViewModel; }
		}

		private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
		{
			e.Effects = System.Windows.DragDropEffects.Move;
		}

		private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
		{
			// The cast throws if the target record is not a LinkPageViewModelRowBase.
			Vm.MoveSteps((LinkPageViewModelRowBase)e.TargetRecord);
		}

		private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
		{
			e.Handled = true;
		}
	}
}
