using System.Windows;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.Common.GridView
{
    /// <summary>
    /// The table view of the DALI-2 flyout grids: a TableView whose CurrentItem can be bound two
    /// ways. It follows the focused row, and setting it moves the grid's current item.
    /// </summary>
    public class LcTableView : TableView
    {
        public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register(nameof(CurrentItem), typeof(object), typeof(LcTableView),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((LcTableView)d).OnCurrentItemChanged(e.NewValue)));

        public LcTableView()
        {
            FocusedRowHandleChanged += (s, e) => CurrentItem = DataControl?.GetRow(FocusedRowHandle);
        }

        public object CurrentItem
        {
            get => GetValue(CurrentItemProperty);
            set => SetValue(CurrentItemProperty, value);
        }

        private void OnCurrentItemChanged(object item)
        {
            if (DataControl != null)
                DataControl.CurrentItem = item;
        }
    }
}
