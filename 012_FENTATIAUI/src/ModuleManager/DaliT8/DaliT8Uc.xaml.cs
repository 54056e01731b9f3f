/*
 * Code-behind for a grid of project rows that lets users drag records and drop them onto other
 * rows. The start handler lets a drag begin only from a row whose field is valid and unlocked. The
 * drag-over and drop handlers refuse targets whose field is locked, and the drop handler passes
 * the target row to the view model's MoveControlGear, which does the actual move.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.ModuleManager.DaliT8
{
    /// <summary>
    /// Description résumée pour DaliT8Uc.
    /// </summary>
    public partial class DaliT8Uc : UserControl
    {
        #region Constructor

        /// <summary>
        /// Constructeur.
        /// </summary>
        public DaliT8Uc()
        {
            InitializeComponent();
        }

        #endregion
        
        #region Proprity

        /// <summary>
        /// Null when the DataContext is not a DaliT8ViewModel.
        /// </summary>
        private DaliT8ViewModel ViewModel => DataContext as DaliT8ViewModel;

        #endregion
        
        #region Event dragNdrop

        private void OnStartRecordDrag(object sender, StartRecordDragEventArgs e)
        {
            // When no row is current, nothing is changed and the grid keeps its default drag
            // behaviour.
            var grid = LocTreeListControl;
            if (grid.CurrentItem != null)
            {
                var rowControl = (ProjectRow) grid.CurrentItem;
                // A drag goes ahead only when the row has a field, that field passes ValidSa and
                // it is not locked; every other case falls through and cancels the drag.
                if (rowControl != null && rowControl.Field != null && rowControl.Field.ValidSa() && !rowControl.Field.Lock) return;
                
                e.AllowDrag = false;
                e.Handled = true;
            }
        }

        private void OnDragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            // A null target, or a target without a field, is treated as an allowed drop.
            var targetRow = (ProjectRow) e.TargetRecord;
            if (targetRow != null && targetRow.Field != null && targetRow.Field.Lock)
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            e.Effects = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll;
        }

        private void OnDragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            var targetRow = (ProjectRow) e.TargetRecord;
            if (targetRow != null && targetRow.Field != null && targetRow.Field.Lock)
            {
                return;
            }

            // targetRow can be null here, because only locked targets are filtered out above.
            ViewModel.MoveControlGear(targetRow);
        }

        private void OnDragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            // The move is done by the view model in the drop handler, so the completion is marked
            // handled to end its processing here.
            e.Handled = true;
        }

        #endregion
    }
}
