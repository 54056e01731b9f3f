// Stand-in for DevExpress.Xpf.LayoutControl, DevExpress.Xpf.Docking and DevExpress.Xpf.PropertyGrid
// (not served by any package registry): layout and docking containers, with only the members the
// project uses. A layout group stacks its children, under its header in a group box (with a
// collapse toggle when collapsible) or bare; a layout item puts its label beside its content; the
// docking manager shows its panels side by side in equal shares, a tabbed group as tabs.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;

namespace DevExpress.Xpf.LayoutControl
{
    public enum LayoutGroupView { Group, GroupBox, Tabs }

    /// <summary>Stacks its children as <see cref="Orientation"/> says; its template (Themes/Generic.xaml) follows <see cref="View"/>.</summary>
    public class LayoutGroup : HeaderedItemsControl
    {
        public static readonly DependencyProperty IsCollapsedProperty = DependencyProperty.Register(nameof(IsCollapsed), typeof(bool), typeof(LayoutGroup),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty IsCollapsibleProperty = Dp.Reg<LayoutGroup, bool>(nameof(IsCollapsible));
        public static readonly DependencyProperty ViewProperty = Dp.Reg<LayoutGroup, LayoutGroupView>(nameof(View));
        public static readonly DependencyProperty OrientationProperty = Dp.Reg<LayoutGroup, Orientation>(nameof(Orientation), Orientation.Horizontal,
            (d, e) => ((LayoutGroup)d).ItemsPanel = Stack((Orientation)e.NewValue));

        static LayoutGroup() => DefaultStyleKeyProperty.OverrideMetadata(typeof(LayoutGroup), new FrameworkPropertyMetadata(typeof(LayoutGroup)));

        public LayoutGroup() { ItemsPanel = Stack(Orientation); }

        public bool IsCollapsed { get => (bool)GetValue(IsCollapsedProperty); set => SetValue(IsCollapsedProperty, value); }
        public bool IsCollapsible { get => (bool)GetValue(IsCollapsibleProperty); set => SetValue(IsCollapsibleProperty, value); }
        public LayoutGroupView View { get => (LayoutGroupView)GetValue(ViewProperty); set => SetValue(ViewProperty, value); }
        public Orientation Orientation { get => (Orientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }

        static ItemsPanelTemplate Stack(Orientation orientation)
        {
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, orientation);
            return new ItemsPanelTemplate(panel);
        }
    }

    public class LayoutControl : LayoutGroup { }

    /// <summary>Its label, then its content.</summary>
    public class LayoutItem : ContentControl
    {
        public static readonly DependencyProperty LabelProperty = Dp.Reg<LayoutItem, object>(nameof(Label));
        public object Label { get => GetValue(LabelProperty); set => SetValue(LabelProperty, value); }

        static LayoutItem() => DefaultStyleKeyProperty.OverrideMetadata(typeof(LayoutItem), new FrameworkPropertyMetadata(typeof(LayoutItem)));
    }
}

namespace DevExpress.Xpf.Docking
{
    /// <summary>Shows <see cref="LayoutRoot"/>: the panels of a group side by side (or one above another) in equal
    /// shares, a tabbed group's panels as tabs, each panel as its caption over its content.</summary>
    [ContentProperty(nameof(LayoutRoot))]
    public class DockLayoutManager : ContentControl
    {
        public static readonly DependencyProperty LayoutRootProperty = Dp.Reg<DockLayoutManager, LayoutGroup>(nameof(LayoutRoot), null, (d, e) =>
        {
            var manager = (DockLayoutManager)d;
            if (e.OldValue != null) manager.RemoveLogicalChild(e.OldValue);
            if (e.NewValue != null) manager.AddLogicalChild(e.NewValue);
            if (manager.IsInitialized) manager.ShowLayout();
        });
        public LayoutGroup LayoutRoot { get => (LayoutGroup)GetValue(LayoutRootProperty); set => SetValue(LayoutRootProperty, value); }

        public DockLayoutManager() { Focusable = false; }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, new[] { LayoutRoot });

        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
            ShowLayout();
        }

        void ShowLayout() => Content = DockItemsControl.Show(LayoutRoot);

        /// <summary>Writes the panels' captions, in order, as the layout.</summary>
        public void SaveLayoutToStream(System.IO.Stream stream)
        {
            // DevExpress saves the layout as XML that restoring reads back. This stub writes only
            // caption lines instead: one per item, groups included, in a depth-first walk from
            // LayoutRoot, and a null caption gives an empty line.
            var writer = new System.IO.StreamWriter(stream);
            foreach (var item in Walk(LayoutRoot)) writer.WriteLine(item.Caption);
            writer.Flush();
        }

        /// <summary>Reads a layout written by <see cref="SaveLayoutToStream"/>; the stand-in's panels do not move.</summary>
        public void RestoreLayoutFromStream(System.IO.Stream stream) => new System.IO.StreamReader(stream).ReadToEnd();

        static System.Collections.Generic.IEnumerable<BaseLayoutItem> Walk(BaseLayoutItem item)
        {
            if (item == null) yield break;
            yield return item;
            if (item is LayoutGroup g) foreach (var child in g.Items) foreach (var i in Walk(child)) yield return i;
        }
    }

    public class BaseLayoutItem : FrameworkContentElement
    {
        public static readonly DependencyProperty CaptionProperty = Dp.Reg<BaseLayoutItem, object>(nameof(Caption));
        public object Caption { get => GetValue(CaptionProperty); set => SetValue(CaptionProperty, value); }
        public static readonly DependencyProperty VisibilityProperty = Dp.Reg<BaseLayoutItem, Visibility>(nameof(Visibility), Visibility.Visible);
        public Visibility Visibility { get => (Visibility)GetValue(VisibilityProperty); set => SetValue(VisibilityProperty, value); }
    }

    [ContentProperty(nameof(Items))]
    public class LayoutGroup : BaseLayoutItem
    {
        public static readonly DependencyProperty OrientationProperty = Dp.Reg<LayoutGroup, Orientation>(nameof(Orientation));
        public Orientation Orientation { get => (Orientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }

        public LayoutGroup() { Items = new LogicalCollection<BaseLayoutItem>(AddLogicalChild, RemoveLogicalChild); }

        public ObservableCollection<BaseLayoutItem> Items { get; }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, Items);
    }

    public class TabbedGroup : LayoutGroup { }

    [ContentProperty(nameof(Content))]
    public class LayoutPanel : BaseLayoutItem
    {
        public static readonly DependencyProperty ContentProperty = Dp.Reg<LayoutPanel, object>(nameof(Content), null, (d, e) =>
        {
            var panel = (LayoutPanel)d;
            if (e.OldValue != null) panel.RemoveLogicalChild(e.OldValue);
            if (e.NewValue != null) panel.AddLogicalChild(e.NewValue);
        });
        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, new[] { Content });
    }

    /// <summary>Shows a docking group's items in equal shares, each hidden while its Visibility says so.</summary>
    internal sealed class DockItemsControl : ItemsControl
    {
        DockItemsControl(LayoutGroup group)
        {
            var panel = new FrameworkElementFactory(typeof(UniformGrid));
            panel.SetValue(group.Orientation == Orientation.Horizontal ? UniformGrid.RowsProperty : UniformGrid.ColumnsProperty, 1);
            ItemsPanel = new ItemsPanelTemplate(panel);
            ItemsSource = group.Items;
        }

        protected override bool IsItemItsOwnContainerOverride(object item) => false;
        protected override DependencyObject GetContainerForItemOverride() => new ContentPresenter();

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var presenter = (ContentPresenter)element;
            presenter.Content = Show(item as BaseLayoutItem);
            presenter.SetBinding(VisibilityProperty, new Binding(nameof(BaseLayoutItem.Visibility)) { Source = item });
        }

        internal static FrameworkElement Show(BaseLayoutItem item)
        {
            switch (item)
            {
                case TabbedGroup tabbed:
                    var tabs = new TabControl();
                    foreach (var child in tabbed.Items)
                    {
                        var tab = new TabItem { Content = Show(child) };
                        tab.SetBinding(HeaderedContentControl.HeaderProperty, new Binding(nameof(BaseLayoutItem.Caption)) { Source = child });
                        tab.SetBinding(VisibilityProperty, new Binding(nameof(BaseLayoutItem.Visibility)) { Source = child });
                        tabs.Items.Add(tab);
                    }
                    return tabs;
                case LayoutGroup group:
                    return new DockItemsControl(group);
                case LayoutPanel panel:
                    var content = new ContentPresenter();
                    content.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(LayoutPanel.Content)) { Source = panel });
                    var box = new GroupBox { Content = content };
                    box.SetBinding(HeaderedContentControl.HeaderProperty, new Binding(nameof(BaseLayoutItem.Caption)) { Source = panel });
                    return box;
                default:
                    return null;
            }
        }
    }
}

namespace DevExpress.Xpf.PropertyGrid
{
    public enum RowControlVisualStates { Normal, Selected, SelectedFocused }

    public class RowControlBase : Control
    {
        public static readonly DependencyProperty StateProperty = Dp.Reg<RowControlBase, RowControlVisualStates>(nameof(State));
        public RowControlVisualStates State { get => (RowControlVisualStates)GetValue(StateProperty); set => SetValue(StateProperty, value); }
    }

    /// <summary>A property grid row; the stand-in renders nothing, so its render tree is an empty root.</summary>
    public class RowControl : RowControlBase, DevExpress.Xpf.Core.Native.IChrome
    {
        public DevExpress.Xpf.Core.Native.FrameworkRenderElementContext Root { get; } = new DevExpress.Xpf.Core.Native.FrameworkRenderElementContext();
    }

    /// <summary>
    /// This stub gives the grid no template and no rows, so nothing of SelectedObject is shown; the
    /// DevExpress property grid lists the selected object's properties.
    /// </summary>
    public class PropertyGridControl : Control
    {
        public static readonly DependencyProperty SelectedObjectProperty = Dp.Reg<PropertyGridControl, object>(nameof(SelectedObject));
        public object SelectedObject { get => GetValue(SelectedObjectProperty); set => SetValue(SelectedObjectProperty, value); }
    }
}
