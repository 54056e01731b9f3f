// Stand-in for DevExpress.Xpf.Grid.DragDrop (not served by any package registry): drag-and-drop
// behaviors for the grid and the tree list, with only the members the project uses. They keep the
// dragged rows and raise StartDrag and Drop; no drag is started by the stand-in itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;

namespace DevExpress.Xpf.Grid.DragDrop
{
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

        /// <summary>Starts a drag of <paramref name="rows"/>; false when a StartDrag handler refuses it.</summary>
        public bool RaiseStartDrag(IEnumerable rows)
        {
            DraggingRows = new List<object>();
            foreach (var r in rows) DraggingRows.Add(r);
            var e = new GridStartDragEventArgs(this);
            StartDrag?.Invoke(this, e);
            return e.AllowDrag;
        }

        public void RaiseDrop(int targetRowHandle, DropTargetType dropTargetType)
            => Drop?.Invoke(this, new GridDropEventArgs(this, targetRowHandle, dropTargetType));
    }

    public class TreeListDragDropManager : DragDropManagerBase
    {
        public event EventHandler<TreeListStartDragEventArgs> StartDrag;
        public event EventHandler<TreeListDropEventArgs> Drop;

        public bool RaiseStartDrag(IEnumerable rows)
        {
            DraggingRows = new List<object>();
            foreach (var r in rows) DraggingRows.Add(r);
            var e = new TreeListStartDragEventArgs(this);
            StartDrag?.Invoke(this, e);
            return e.AllowDrag;
        }

        public void RaiseDrop(TreeListNode targetNode, DropTargetType dropTargetType)
            => Drop?.Invoke(this, new TreeListDropEventArgs(this, targetNode, dropTargetType));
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
