// Stand-in for DevExpress.Xpf.Grid.DragDrop (not served by any package registry): drag-and-drop
// behaviors for the grid and the tree list, with only the members the project uses. They keep the
// dragged rows; no drag is started by the stand-in itself, so StartDrag and Drop are never raised.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;

namespace DevExpress.Xpf.Grid.DragDrop
{
    /// <summary>
    /// Gives each grid or tree-list drop argument its manager's DraggingRows as DraggedRows, so a
    /// drop reads whatever that list holds. This stub fills the list only when code assigns it,
    /// while DevExpress fills it with the dragged rows when a drag starts.
    /// </summary>
    public abstract class DragDropManagerBase : Behavior<FrameworkElement>
    {
        /// <summary>The rows being dragged, a List&lt;object&gt; that StartDrag handlers may change.</summary>
        public IList DraggingRows { get; set; } = new List<object>();
    }

    public class GridDragDropManager : DragDropManagerBase
    {
        public event EventHandler<GridStartDragEventArgs> StartDrag;
        public event EventHandler<GridDropEventArgs> Drop;

        protected virtual TableDragIndicatorPosition GetDragIndicatorPositionForRowElement(FrameworkElement rowElement)
            => rowElement == null ? TableDragIndicatorPosition.NoIndicator : TableDragIndicatorPosition.DataArea;
    }

    public class TreeListDragDropManager : DragDropManagerBase
    {
        public event EventHandler<TreeListStartDragEventArgs> StartDrag;
        public event EventHandler<TreeListDropEventArgs> Drop;
    }

    public class GridStartDragEventArgs : EventArgs
    {
        public GridStartDragEventArgs(GridDragDropManager manager) { Manager = manager; }
        public GridDragDropManager Manager { get; }
        public bool AllowDrag { get; set; } = true;
        public bool Handled { get; set; }
    }

    public class GridDropEventArgs : EventArgs
    {
        public GridDropEventArgs(GridDragDropManager manager, int targetRowHandle, DropTargetType dropTargetType)
        {
            Manager = manager; TargetRowHandle = targetRowHandle; DropTargetType = dropTargetType;
        }

        public GridDragDropManager Manager { get; }
        public int TargetRowHandle { get; }
        public DropTargetType DropTargetType { get; }
        public IList DraggedRows => Manager.DraggingRows;
        public bool Handled { get; set; }
    }

    public class TreeListStartDragEventArgs : EventArgs
    {
        public TreeListStartDragEventArgs(TreeListDragDropManager manager) { Manager = manager; }
        public TreeListDragDropManager Manager { get; }
        public bool AllowDrag { get; set; } = true;
        public bool Handled { get; set; }
    }

    public class TreeListDropEventArgs : EventArgs
    {
        public TreeListDropEventArgs(TreeListDragDropManager manager, TreeListNode targetNode, DropTargetType dropTargetType)
        {
            Manager = manager; TargetNode = targetNode; DropTargetType = dropTargetType;
        }

        public TreeListDragDropManager Manager { get; }
        public TreeListNode TargetNode { get; }
        public DropTargetType DropTargetType { get; }
        public IList DraggedRows => Manager.DraggingRows;
        public bool Handled { get; set; }
    }
}
