/*
 * Reparents location rows by dragging them in the tree grid. The _dropDone flag is shared across
 * the start, drop and complete events. A drop onto a row moves the dragged rows under that row. A
 * drag that ends without a drop turns the dragged rows into roots instead.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.FunctionManagers.Location
{
    public partial class LocationUc : UserControl
    {
        private bool _dropDone;

        public LocationUc()
        {
            InitializeComponent();
        }
        public LocationViewModel ViewModel => DataContext as LocationViewModel;

        private void On_StartRecordDrag(object sender, DevExpress.Xpf.Core.StartRecordDragEventArgs e) 
        {
            _dropDone = false;
        }

        private void On_DragDropRecordEvent(object sender, DevExpress.Xpf.Core.DropRecordEventArgs e)
        {
            // The flag is set even if the target is not a LocationRow, so the completion handler
            // then leaves the rows unchanged.
            _dropDone = true;
            var rowObj = e.Data.GetData(typeof(RecordDragDropData));
            var drag = e.TargetRecord as LocationRow;
            if (drag != null)
            {
                var rows = ((RecordDragDropData)rowObj)?.Records;
                if (rows != null)
                    foreach (LocationRow row in rows)
                    {
                        // For example, dragging row 5 onto row 2 sets row 5's ParentId to 2.
                        if (row != null) row.ParentId = drag.Id;
                    }
            }
        }

        private void On_DragDropCompleteEvent(object sender, DevExpress.Xpf.Core.CompleteRecordDragDropEventArgs e)
        {
            if (!_dropDone)
            {
                var rows = e.Records;
                if (rows != null)
                    foreach (LocationRow row in rows)
                    {
                        // A row whose ParentId equals its own Id counts as top level, so dragging
                        // row 5 and releasing it with no drop sets ParentId to 5.
                        if (row != null) row.ParentId = row.Id;
                    }
            }
            // Reset here so that a later drag does not inherit this drop state.
            _dropDone = false;
            e.Handled = true;
        }
    }
}
