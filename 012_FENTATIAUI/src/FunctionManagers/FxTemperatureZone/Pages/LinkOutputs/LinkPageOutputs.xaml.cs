/*
 * Turns a DevExpress grid drag-and-drop of output link rows into a reorder on the view model.
 * Dragging over any record always offers a move. Dropping passes the target record to the view
 * model's MoveSteps. The completion event is only flagged as handled.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Pages.LinkOutputs;

public partial class LinkPageOutputs : UserControl
{
    public LinkPageOutputs()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Resolves to null when the DataContext is anything other than the outputs LinkPageViewModel,
    /// so the drop handler needs that view model bound.
    /// </summary>
    private LinkPageViewModel Vm => DataContext as LinkPageViewModel;

    private void On_DragRecordOver(object sender, DragRecordOverEventArgs e) =>
        e.Effects = DragDropEffects.Move;

    private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e) =>
        Vm.MoveSteps((LinkPageViewModelRowBase)e.TargetRecord);

    private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e) => e.Handled = true;
}
