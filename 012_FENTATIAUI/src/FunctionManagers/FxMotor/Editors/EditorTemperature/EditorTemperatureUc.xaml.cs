/*
 * Code-behind for a DevExpress grid editor that lets the user reorder temperature rows by drag and
 * drop. Dragging over a record always allows a Move, and dropping passes the target record to the
 * view model's MoveRows. Completion is then marked as handled.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorTemperature
{
    /// <summary>
    /// Logica di interazione per EditorTemperatureUc.xaml
    /// </summary>
    public partial class EditorTemperatureUc : UserControl
    {
        public EditorTemperatureUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when DataContext is not an EditorTemperatureViewModel, so the drop handler needs
        /// that view model to be set as the DataContext.
        /// </summary>
        private EditorTemperatureViewModel Vm => DataContext as EditorTemperatureViewModel;

        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            // The target record must be an EditorTemperatureViewModelRow, otherwise the cast
            // throws.
            Vm.MoveRows((EditorTemperatureViewModelRow)e.TargetRecord);
        }

        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            // Marking completion as handled skips the grid's default completion processing, so the
            // view model's swap is the only change to the rows.
            e.Handled = true;
        }
    }
}
