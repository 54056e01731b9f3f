/*
 * Handles drag-and-drop of records in a DevExpress grid by rewriting the ParLocId of each dragged
 * ProjectItem. Starting a drag clears _dropDone. A drop onto a target record sets the flag and
 * gives every dragged item the target's RowId. On completion, a drag that ended without a drop
 * sets each item's ParLocId to its own RowId.
 */
namespace FENTATIA.UI.ModuleManager.ProjectItems.PanelLocation
{
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Grid;

    public partial class LocationUc
    {
        public LocationUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by the three handlers and true only between a drop and the completion of the same
        /// drag.
        /// </summary>
        private bool _dropDone = false;

        private void On_StartRecordDrag(object sender, StartRecordDragEventArgs e)
        {
            _dropDone = false;
        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            _dropDone = true;
            var p1 = e.Data.GetData(typeof(RecordDragDropData));
            var testModel = (ProjectItem)e.TargetRecord;

            if (testModel == null || p1 == null)
            {
                return;
            }

            foreach (ProjectItem item in ((RecordDragDropData)p1).Records)
            {
                if (item != null)
                {
                    item.ParLocId = testModel.RowId;
                }
            }
        }

        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            if (_dropDone == false)
            {
                foreach (ProjectItem item in e.Records)
                {
                    if (item != null)
                    {
                        item.ParLocId = item.RowId;
                    }
                }
            }
            _dropDone = false;
            // Marked handled so the grid does no further default processing of the completed drag.
            e.Handled = true;
        }
    }
}
