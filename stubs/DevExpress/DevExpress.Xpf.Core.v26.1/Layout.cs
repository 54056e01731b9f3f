// Stand-in for DevExpress.Xpf.LayoutControl, DevExpress.Xpf.Docking and DevExpress.Xpf.PropertyGrid
// (not served by any package registry): layout and docking containers that arrange their children
// as plain WPF panels, with only the members the project uses.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevExpress.Xpf.LayoutControl
{
    public enum LayoutGroupView { Group, GroupBox, Tabs }

    public class LayoutGroup : StackPanel
    {
        public static readonly DependencyProperty HeaderProperty = Dp.Reg<LayoutGroup, object>(nameof(Header));
        public static readonly DependencyProperty HeaderTemplateProperty = Dp.Reg<LayoutGroup, DataTemplate>(nameof(HeaderTemplate));
        public static readonly DependencyProperty IsCollapsedProperty = Dp.Reg<LayoutGroup, bool>(nameof(IsCollapsed));
        public static readonly DependencyProperty IsCollapsibleProperty = Dp.Reg<LayoutGroup, bool>(nameof(IsCollapsible));
        public static readonly DependencyProperty ViewProperty = Dp.Reg<LayoutGroup, LayoutGroupView>(nameof(View));

        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public DataTemplate HeaderTemplate { get => (DataTemplate)GetValue(HeaderTemplateProperty); set => SetValue(HeaderTemplateProperty, value); }
        public bool IsCollapsed { get => (bool)GetValue(IsCollapsedProperty); set => SetValue(IsCollapsedProperty, value); }
        public bool IsCollapsible { get => (bool)GetValue(IsCollapsibleProperty); set => SetValue(IsCollapsibleProperty, value); }
        public LayoutGroupView View { get => (LayoutGroupView)GetValue(ViewProperty); set => SetValue(ViewProperty, value); }
    }

    public class LayoutControl : LayoutGroup { }

    public class LayoutItem : ContentControl
    {
        public static readonly DependencyProperty LabelProperty = Dp.Reg<LayoutItem, object>(nameof(Label));
        public object Label { get => GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
    }
}

namespace DevExpress.Xpf.Docking
{
    [ContentProperty(nameof(LayoutRoot))]
    public class DockLayoutManager : Control
    {
        public static readonly DependencyProperty LayoutRootProperty = Dp.Reg<DockLayoutManager, LayoutGroup>(nameof(LayoutRoot));
        public LayoutGroup LayoutRoot { get => (LayoutGroup)GetValue(LayoutRootProperty); set => SetValue(LayoutRootProperty, value); }

        /// <summary>Writes the panels' captions, in order, as the layout.</summary>
        public void SaveLayoutToStream(System.IO.Stream stream)
        {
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
        public ObservableCollection<BaseLayoutItem> Items { get; } = new ObservableCollection<BaseLayoutItem>();
    }

    public class TabbedGroup : LayoutGroup { }

    [ContentProperty(nameof(Content))]
    public class LayoutPanel : BaseLayoutItem
    {
        public static readonly DependencyProperty ContentProperty = Dp.Reg<LayoutPanel, object>(nameof(Content));
        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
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

    public class PropertyGridControl : Control
    {
        public static readonly DependencyProperty SelectedObjectProperty = Dp.Reg<PropertyGridControl, object>(nameof(SelectedObject));
        public object SelectedObject { get => GetValue(SelectedObjectProperty); set => SetValue(SelectedObjectProperty, value); }
    }
}
