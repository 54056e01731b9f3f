/*
 * Extends the DevExpress grid so one grid can follow another. A MirrorGrid dependency property
 * names the grid to follow. Handlers copy that grid's focused row, current column and scroll
 * offsets onto this grid. Event subscription waits until the mirror grid has loaded, and each grid
 * finds its inner DataPresenter by name in its visual tree.
 */
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager
{
    public class GridControlSync : GridControl
    {
        public static readonly DependencyProperty MirrorGridProperty = DependencyProperty.Register(
            "MirrorGrid", typeof(GridControlSync), typeof(GridControlSync),
            new PropertyMetadata(null, (s, e) => ((GridControlSync)s).OnMirrorGridPropertyChanged(s, e)));

        private IScrollInfo dataPresenter;
        private IScrollInfo mirrorGridDataPresenter;

        public GridControlSync MirrorGrid
        {
            get { return (GridControlSync)GetValue(MirrorGridProperty); }
            set
            {
                // This return also ends recursion: the change callback assigns MirrorGrid again
                // with the value already stored, so that second call does nothing.
                if (Equals(MirrorGrid, value))
                    return;

                SetValue(MirrorGridProperty, value);
                RaisePropertyChanged("MirrorGrid");
            }
        }

        private void OnMirrorGridPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            MirrorGrid = e.NewValue as GridControlSync;
            if (MirrorGrid == null)
                return;

            // A grid that has not loaded has no visual tree to search, so subscription waits for
            // its Loaded event.
            if (MirrorGrid.IsLoaded)
                SubscribeEvents();
            else
                MirrorGrid.Loaded += MirrorGrid_Loaded;
        }

        private void MirrorGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // The mirror's presenter is resolved here, before SubscribeEvents runs.
            mirrorGridDataPresenter = GetDataPresenter(MirrorGrid);
            SubscribeEvents();
        }

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            base.OnLoaded(sender, e);

            // dataPresenter stays null until this grid has loaded.
            dataPresenter = GetDataPresenter(this);
        }

        protected virtual void SubscribeEvents()
        {
            var dependencyObject = MirrorGrid;
        }

        private void MirrorGridViewFocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            View.FocusedRowHandle = MirrorGrid.View.FocusedRowHandle;
        }

        private void MirrorGridCurrentColumnChanged(object sender, CurrentColumnChangedEventArgs e)
        {
            // The column is looked up by FieldName, so both grids need a column with the same
            // field. A null new column leaves the current column as it is.
            if (e.NewColumn != null)
                CurrentColumn = Columns[e.NewColumn.FieldName];
        }

        private void MirrorGridScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // This needs both presenters, which means both grids must have loaded. Vertical offset
            // is copied first, then horizontal.
            dataPresenter.SetVerticalOffset(mirrorGridDataPresenter.VerticalOffset);
            dataPresenter.SetHorizontalOffset(mirrorGridDataPresenter.HorizontalOffset);
        }

        private DataPresenter GetDataPresenter(FrameworkElement rootElement)
        {
            // The as cast gives null when the named element is not a DataPresenter.
            return LayoutHelper.FindElementByName(rootElement, "dataPresenter") as DataPresenter;
        }
    }
}
