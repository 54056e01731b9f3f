// Stand-in for DevExpress.Xpf.Bars and DevExpress.Xpf.Ribbon (not served by any package registry):
// bar items, toolbars, the ribbon and its backstage, with only the members the project uses. The
// containers keep their items as logical children (so the items' bindings read the view's
// DataContext) and show them with plain WPF controls: ribbon pages as tabs, groups as boxes of
// buttons, sub-items as menus, the status bar's items in a row; clicks raise ItemClick and run the
// item's command.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Ribbon;

namespace DevExpress.Xpf.Bars
{
    public class ItemClickEventArgs : RoutedEventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLinkBase link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLinkBase Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>One place an item is shown; <see cref="LinkControl"/> is the control that shows it there.</summary>
    public class BarItemLinkBase : FrameworkContentElement
    {
        public FrameworkElement LinkControl { get; set; }
    }

    /// <summary>Shows the item named <see cref="BarItemName"/> (found in the view's name scope) where the link stands.</summary>
    public class BarItemLink : BarItemLinkBase
    {
        public static readonly DependencyProperty BarItemNameProperty = Dp.Reg<BarItemLink, string>(nameof(BarItemName));
        public string BarItemName { get => (string)GetValue(BarItemNameProperty); set => SetValue(BarItemNameProperty, value); }

        internal BarItem Item => string.IsNullOrEmpty(BarItemName) ? null : FindName(BarItemName) as BarItem;
    }

    /// <summary>The link of each item kind: each shows its item as that item shows itself.</summary>
    public class BarButtonItemLink : BarItemLink { }
    public class BarEditItemLink : BarItemLink { }
    public class BarStaticItemLink : BarItemLink { }
    public class BarSubItemLink : BarItemLink { }

    /// <summary>A command of a bar or ribbon: raises <see cref="ItemClick"/> and runs <see cref="Command"/> when clicked.</summary>
    public class BarItem : FrameworkContentElement
    {
        public static readonly DependencyProperty ContentProperty = Dp.Reg<BarItem, object>(nameof(Content));
        public static readonly DependencyProperty CommandProperty = Dp.Reg<BarItem, ICommand>(nameof(Command));
        public static readonly DependencyProperty CommandParameterProperty = Dp.Reg<BarItem, object>(nameof(CommandParameter));
        public static readonly DependencyProperty GlyphProperty = Dp.Reg<BarItem, ImageSource>(nameof(Glyph));

        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public static readonly DependencyProperty IsVisibleProperty = Dp.Reg<BarItem, bool>(nameof(IsVisible), true);
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public ImageSource Glyph { get => (ImageSource)GetValue(GlyphProperty); set => SetValue(GlyphProperty, value); }

        public event ItemClickEventHandler ItemClick;

        void RaiseItemClick(BarItemLinkBase link) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));

        /// <summary>The control that shows the item in a bar, a ribbon group or the status bar: a button.</summary>
        internal virtual FrameworkElement CreateLinkControl(BarItemLinkBase link)
            => Clickable(new Button { Content = Caption() }, ButtonBase.CommandProperty, ButtonBase.CommandParameterProperty, ButtonBase.ClickEvent, link);

        /// <summary>The entry that shows the item in a sub-menu.</summary>
        internal virtual MenuItem CreateMenuItem(BarItemLinkBase link)
        {
            var item = new MenuItem { Icon = Glyphs() };
            item.SetBinding(HeaderedItemsControl.HeaderProperty, Bind(nameof(Content)));
            return Clickable(item, MenuItem.CommandProperty, MenuItem.CommandParameterProperty, MenuItem.ClickEvent, link);
        }

        internal Binding Bind(string path, BindingMode mode = BindingMode.OneWay) => new Binding(path) { Source = this, Mode = mode };

        Image Glyphs()
        {
            var image = new Image { MaxHeight = 32 };
            image.SetBinding(Image.SourceProperty, Bind(nameof(Glyph)));
            return image;
        }

        /// <summary>The glyph beside the content (shown through <paramref name="template"/> when there is one).</summary>
        internal FrameworkElement Caption(DependencyProperty template = null)
        {
            var content = new ContentPresenter { VerticalAlignment = VerticalAlignment.Center };
            content.SetBinding(ContentPresenter.ContentProperty, Bind(nameof(Content)));
            if (template != null) content.SetBinding(ContentPresenter.ContentTemplateProperty, Bind(template.Name));
            return new StackPanel { Orientation = Orientation.Horizontal, Children = { Glyphs(), content } };
        }

        /// <summary>Shows, enables and tips <paramref name="control"/> as the item says.</summary>
        internal T Common<T>(T control) where T : FrameworkElement
        {
            control.SetBinding(UIElement.VisibilityProperty, new Binding(nameof(IsVisible)) { Source = this, Converter = new BooleanToVisibilityConverter() });
            control.SetBinding(UIElement.IsEnabledProperty, Bind(nameof(IsEnabled)));
            control.SetBinding(FrameworkElement.ToolTipProperty, Bind(nameof(ToolTip)));
            control.Margin = new Thickness(2);
            return control;
        }

        /// <summary>Runs the item's command from <paramref name="control"/>, whose click raises ItemClick with its link.</summary>
        internal T Clickable<T>(T control, DependencyProperty command, DependencyProperty parameter, RoutedEvent click, BarItemLinkBase link) where T : FrameworkElement
        {
            control.SetBinding(command, Bind(nameof(Command)));
            control.SetBinding(parameter, Bind(nameof(CommandParameter)));
            var shown = link ?? new BarItemLinkBase();
            shown.LinkControl = control;
            control.AddHandler(click, new RoutedEventHandler((s, e) => { if (e.OriginalSource == control) RaiseItemClick(shown); }));
            return Common(control);
        }
    }

    public class BarButtonItem : BarItem { }
    /// <summary>
    /// A plain button in this stub, with no drop-down part, unlike DevExpress, where a split button
    /// item pairs its button with an arrow that opens a popup.
    /// </summary>
    public class BarSplitButtonItem : BarButtonItem { }

    public class BarCheckItem : BarItem
    {
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(nameof(IsChecked), typeof(bool?), typeof(BarCheckItem),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public bool? IsChecked { get => (bool?)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }

        internal override FrameworkElement CreateLinkControl(BarItemLinkBase link)
        {
            var toggle = new ToggleButton { Content = Caption() };
            toggle.SetBinding(ToggleButton.IsCheckedProperty, Bind(nameof(IsChecked), BindingMode.TwoWay));
            return Clickable(toggle, ButtonBase.CommandProperty, ButtonBase.CommandParameterProperty, ButtonBase.ClickEvent, link);
        }

        internal override MenuItem CreateMenuItem(BarItemLinkBase link)
        {
            var item = base.CreateMenuItem(link);
            item.IsCheckable = true;
            item.SetBinding(MenuItem.IsCheckedProperty, Bind(nameof(IsChecked), BindingMode.TwoWay));
            return item;
        }
    }

    /// <summary>Text or a glyph shown in a bar; not clickable.</summary>
    public class BarStaticItem : BarItem
    {
        public static readonly DependencyProperty ContentTemplateProperty = Dp.Reg<BarStaticItem, DataTemplate>(nameof(ContentTemplate));
        public DataTemplate ContentTemplate { get => (DataTemplate)GetValue(ContentTemplateProperty); set => SetValue(ContentTemplateProperty, value); }

        internal override FrameworkElement CreateLinkControl(BarItemLinkBase link)
        {
            var caption = Common(Caption(ContentTemplateProperty));
            if (link != null) link.LinkControl = caption;
            return caption;
        }
    }

    /// <summary>An editor in a bar: a check box with check-edit settings or a boolean value, else a text box, on <see cref="EditValue"/>.</summary>
    public class BarEditItem : BarItem
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(nameof(EditValue), typeof(object), typeof(BarEditItem),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty EditSettingsProperty = Dp.Reg<BarEditItem, BaseEditSettings>(nameof(EditSettings));

        public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }
        public BaseEditSettings EditSettings { get => (BaseEditSettings)GetValue(EditSettingsProperty); set => SetValue(EditSettingsProperty, value); }

        internal override FrameworkElement CreateLinkControl(BarItemLinkBase link)
        {
            FrameworkElement editor;
            // Only a check box or a text box here, and every settings type but CheckEditSettings
            // gives the text box; in DevExpress the editor follows the EditSettings type, so combo
            // box or spin edit settings give a combo box or spin editor.
            if (EditSettings is CheckEditSettings || EditValue is bool)
            {
                editor = new CheckBox { Content = Caption() };
                editor.SetBinding(ToggleButton.IsCheckedProperty, Bind(nameof(EditValue), BindingMode.TwoWay));
            }
            else
            {
                var text = new TextBox { MinWidth = 80 };
                text.SetBinding(TextBox.TextProperty, Bind(nameof(EditValue), BindingMode.TwoWay));
                editor = new DockPanel { Children = { Caption(), text } };
            }
            if (link != null) link.LinkControl = editor;
            return Common(editor);
        }

        internal override MenuItem CreateMenuItem(BarItemLinkBase link) => Common(new MenuItem { Header = CreateLinkControl(link), StaysOpenOnClick = true });
    }

    /// <summary>A drop-down of items: shown as a menu.</summary>
    [ContentProperty(nameof(Items))]
    public class BarSubItem : BarItem
    {
        public BarSubItem() { Items = new LogicalCollection<object>(AddLogicalChild, RemoveLogicalChild); }

        public ObservableCollection<object> Items { get; }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, Items);

        internal override FrameworkElement CreateLinkControl(BarItemLinkBase link)
        {
            var menu = new Menu { Background = Brushes.Transparent };
            menu.Items.Add(CreateMenuItem(link));
            return menu;
        }

        internal override MenuItem CreateMenuItem(BarItemLinkBase link)
        {
            var item = new MenuItem();
            item.SetBinding(HeaderedItemsControl.HeaderProperty, Bind(nameof(Content)));
            foreach (var child in Items) item.Items.Add(BarLinksControl.MenuItemFor(child));
            if (link != null) link.LinkControl = item;
            return Common(item);
        }
    }

    /// <summary>Holds the bar items of the content it wraps; the links in the ribbon show them.</summary>
    public class BarManager : ContentControl
    {
        public BarManager()
        {
            Focusable = false;
            Items = new LogicalCollection<BarItem>(AddLogicalChild, RemoveLogicalChild);
        }

        public ObservableCollection<BarItem> Items { get; }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, Items);
    }

    /// <summary>A toolbar: its items in a row.</summary>
    [ContentProperty(nameof(Items))]
    public class ToolBarControl : ContentControl
    {
        /// <summary>
        /// Stored but never read in this stub, so no customization menu or drag widget is shown,
        /// whereas in DevExpress these properties turn them on and off.
        /// </summary>
        public static readonly DependencyProperty AllowCustomizationMenuProperty = Dp.Reg<ToolBarControl, bool>(nameof(AllowCustomizationMenu), true);
        public static readonly DependencyProperty ShowDragWidgetProperty = Dp.Reg<ToolBarControl, bool>(nameof(ShowDragWidget), true);

        public ToolBarControl()
        {
            Focusable = false;
            Items = new LogicalCollection<object>(AddLogicalChild, RemoveLogicalChild);
            Content = new BarLinksControl(Items);
        }

        public bool AllowCustomizationMenu { get => (bool)GetValue(AllowCustomizationMenuProperty); set => SetValue(AllowCustomizationMenuProperty, value); }
        public bool ShowDragWidget { get => (bool)GetValue(ShowDragWidgetProperty); set => SetValue(ShowDragWidgetProperty, value); }
        public ObservableCollection<object> Items { get; }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, Items);
    }

    /// <summary>Shows bar items, links and ribbon groups in a row (or a column), each as the WPF control
    /// that does its job; elements among them are shown as they are.</summary>
    internal sealed class BarLinksControl : ItemsControl
    {
        public BarLinksControl(IEnumerable items, Orientation orientation = Orientation.Horizontal)
        {
            var panel = new FrameworkElementFactory(typeof(WrapPanel));
            panel.SetValue(WrapPanel.OrientationProperty, orientation);
            ItemsPanel = new ItemsPanelTemplate(panel);
            Focusable = false;
            ItemsSource = items;
        }

        protected override bool IsItemItsOwnContainerOverride(object item) => item is UIElement;
        protected override DependencyObject GetContainerForItemOverride() => new ContentPresenter();

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (element != item && element is ContentPresenter presenter) presenter.Content = ControlFor(item);
        }

        static object ControlFor(object item) => item switch
        {
            BarItemLink link => link.Item?.CreateLinkControl(link),
            BarItem bar => bar.CreateLinkControl(null),
            RibbonPageGroup group => group.CreateControl(),
            _ => item,
        };

        internal static MenuItem MenuItemFor(object item) => item switch
        {
            BarItemLink link => link.Item?.CreateMenuItem(link) ?? new MenuItem { Header = link.BarItemName, IsEnabled = false },
            BarItem bar => bar.CreateMenuItem(null),
            _ => new MenuItem { Header = item },
        };
    }
}

namespace DevExpress.Xpf.Ribbon
{
    using DevExpress.Xpf.Bars;

    public class DXRibbonWindow : DXWindow { }

    /// <summary>The ribbon: the application menu ("File") and the pages of its categories as tabs, the
    /// page header items above them.</summary>
    [ContentProperty(nameof(Categories))]
    public class RibbonControl : ContentControl
    {
        public static readonly DependencyProperty ApplicationMenuProperty = Dp.Reg<RibbonControl, object>(nameof(ApplicationMenu), null,
            (d, e) => ((RibbonControl)d).OnApplicationMenuChanged(e.NewValue));
        public object ApplicationMenu { get => GetValue(ApplicationMenuProperty); set => SetValue(ApplicationMenuProperty, value); }
        public ObservableCollection<object> PageHeaderItems { get; }
        public ObservableCollection<RibbonDefaultPageCategory> Categories { get; }

        readonly TabControl tabs = new TabControl();
        readonly TabItem menuTab = new TabItem { Header = "File" };

        public RibbonControl()
        {
            Focusable = false;
            PageHeaderItems = new LogicalCollection<object>(AddLogicalChild, RemoveLogicalChild);
            Categories = new LogicalCollection<RibbonDefaultPageCategory>(c =>
            {
                AddLogicalChild(c);
                ((RibbonDefaultPageCategory)c).Pages.CollectionChanged += (s, e) => SyncPages();
                SyncPages();
            }, c => { RemoveLogicalChild(c); SyncPages(); });
            var header = new BarLinksControl(PageHeaderItems) { HorizontalAlignment = HorizontalAlignment.Right };
            DockPanel.SetDock(header, Dock.Top);
            Content = new DockPanel { Children = { header, tabs } };
        }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, Categories, PageHeaderItems);

        void OnApplicationMenuChanged(object menu)
        {
            menuTab.Content = menu;
            if (menu is BackstageViewControl backstage)
            {
                tabs.SelectionChanged += (s, e) => { if (ReferenceEquals(e.OriginalSource, tabs)) backstage.IsOpen = tabs.SelectedItem == menuTab; };
                backstage.IsOpenChanged += (s, e) =>
                {
                    if (backstage.IsOpen) tabs.SelectedItem = menuTab;
                    else if (tabs.SelectedItem == menuTab) tabs.SelectedItem = tabs.Items.OfType<TabItem>().FirstOrDefault(t => t.Tag is RibbonPage);
                };
            }
            if (menu == null) tabs.Items.Remove(menuTab);
            else if (!tabs.Items.Contains(menuTab)) tabs.Items.Insert(0, menuTab);
        }

        /// <summary>One tab per page, in order, after the application menu's; the first page is selected.</summary>
        void SyncPages()
        {
            var selected = tabs.SelectedItem as TabItem;
            foreach (var old in tabs.Items.OfType<TabItem>().Where(t => t.Tag is RibbonPage).ToList()) tabs.Items.Remove(old);
            foreach (var page in Categories.SelectMany(c => c.Pages))
            {
                var tab = new TabItem { Tag = page, Content = new BarLinksControl(page.Groups) };
                tab.SetBinding(HeaderedContentControl.HeaderProperty, new Binding(nameof(RibbonPage.Caption)) { Source = page });
                tabs.Items.Add(tab);
                if (ReferenceEquals(selected?.Tag, page)) selected = tab;
            }
            tabs.SelectedItem = tabs.Items.Contains(selected) ? selected : tabs.Items.OfType<TabItem>().FirstOrDefault(t => t.Tag is RibbonPage);
        }
    }

    [ContentProperty(nameof(Pages))]
    public class RibbonDefaultPageCategory : FrameworkContentElement
    {
        public RibbonDefaultPageCategory() { Pages = new LogicalCollection<RibbonPage>(AddLogicalChild, RemoveLogicalChild); }

        public ObservableCollection<RibbonPage> Pages { get; }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, Pages);
    }

    /// <summary>A ribbon tab: its groups side by side.</summary>
    [ContentProperty(nameof(Groups))]
    public class RibbonPage : FrameworkContentElement
    {
        public static readonly DependencyProperty CaptionProperty = Dp.Reg<RibbonPage, object>(nameof(Caption));

        public RibbonPage() { Groups = new LogicalCollection<RibbonPageGroup>(AddLogicalChild, RemoveLogicalChild); }

        public object Caption { get => GetValue(CaptionProperty); set => SetValue(CaptionProperty, value); }
        public ObservableCollection<RibbonPageGroup> Groups { get; }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, Groups);
    }

    /// <summary>A box of bar items (or links to them) under its caption.</summary>
    [ContentProperty(nameof(Items))]
    public class RibbonPageGroup : FrameworkContentElement
    {
        public static readonly DependencyProperty CaptionProperty = Dp.Reg<RibbonPageGroup, string>(nameof(Caption));

        public RibbonPageGroup() { Items = new LogicalCollection<object>(AddLogicalChild, RemoveLogicalChild); }

        public string Caption { get => (string)GetValue(CaptionProperty); set => SetValue(CaptionProperty, value); }
        public ObservableCollection<object> Items { get; }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, Items);

        internal FrameworkElement CreateControl()
        {
            var box = new GroupBox { Content = new BarLinksControl(Items), Margin = new Thickness(2) };
            box.SetBinding(HeaderedContentControl.HeaderProperty, new Binding(nameof(Caption)) { Source = this });
            return box;
        }
    }

    /// <summary>Bar items side by side.</summary>
    [ContentProperty(nameof(Items))]
    public class BarButtonGroup : BarItem
    {
        public BarButtonGroup() { Items = new LogicalCollection<object>(AddLogicalChild, RemoveLogicalChild); }

        public ObservableCollection<object> Items { get; }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, Items);

        internal override FrameworkElement CreateLinkControl(BarItemLinkBase link) => Common(new BarLinksControl(Items));
    }

    /// <summary>
    /// Shown as a plain button through BarItem's default in this stub, unlike DevExpress, which
    /// shows a gallery of items in the ribbon.
    /// </summary>
    public class RibbonGalleryBarItem : BarItem { }

    /// <summary>The application menu: its items in a column, the right pane beside them, the bottom pane below.</summary>
    [ContentProperty(nameof(Items))]
    public class ApplicationMenu : ContentControl
    {
        public static readonly DependencyProperty BottomPaneProperty = Dp.Reg<ApplicationMenu, object>(nameof(BottomPane), null, OnPaneChanged);
        public static readonly DependencyProperty RightPaneProperty = Dp.Reg<ApplicationMenu, object>(nameof(RightPane), null, OnPaneChanged);

        public ApplicationMenu()
        {
            Focusable = false;
            Items = new LogicalCollection<object>(AddLogicalChild, RemoveLogicalChild);
            var bottom = new ContentPresenter();
            bottom.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(BottomPane)) { Source = this });
            DockPanel.SetDock(bottom, Dock.Bottom);
            var right = new ContentPresenter();
            right.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(RightPane)) { Source = this });
            DockPanel.SetDock(right, Dock.Right);
            Content = new DockPanel { Children = { bottom, right, new BarLinksControl(Items, Orientation.Vertical) } };
        }

        public object BottomPane { get => GetValue(BottomPaneProperty); set => SetValue(BottomPaneProperty, value); }
        public object RightPane { get => GetValue(RightPaneProperty); set => SetValue(RightPaneProperty, value); }
        public ObservableCollection<object> Items { get; }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, Items, new[] { BottomPane, RightPane });

        static void OnPaneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var menu = (ApplicationMenu)d;
            if (e.OldValue != null) menu.RemoveLogicalChild(e.OldValue);
            if (e.NewValue != null) menu.AddLogicalChild(e.NewValue);
        }
    }

    /// <summary>The backstage: its tab items as tabs, its button items as buttons in the same strip.</summary>
    [ContentProperty(nameof(Items))]
    /// <summary>The backstage: its tabs and buttons; open while the ribbon's "File" tab is selected.</summary>
    public class BackstageViewControl : TabControl
    {
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(BackstageViewControl),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((BackstageViewControl)d).IsOpenChanged?.Invoke(d, EventArgs.Empty)));
        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
        /// <summary>The index among the tabs only, the buttons not counted.</summary>
        public static readonly DependencyProperty SelectedTabIndexProperty = DependencyProperty.Register(nameof(SelectedTabIndex), typeof(int), typeof(BackstageViewControl),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((BackstageViewControl)d).SelectTab((int)e.NewValue)));
        public int SelectedTabIndex { get => (int)GetValue(SelectedTabIndexProperty); set => SetValue(SelectedTabIndexProperty, value); }
        internal event EventHandler IsOpenChanged;

        void SelectTab(int index) { var tab = Items.OfType<TabItem>().ElementAtOrDefault(index); if (tab != null) SelectedItem = tab; }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem is TabItem tab) SelectedTabIndex = Items.OfType<TabItem>().ToList().IndexOf(tab);
        }

        protected override bool IsItemItsOwnContainerOverride(object item) => item is UIElement;
    }

    public class BackstageTabItem : TabItem { }

    public class BackstageButtonItem : Button { }

    /// <summary>The status bar: the left items in a row, the right items at its right end.</summary>
    public class RibbonStatusBarControl : ContentControl
    {
        public RibbonStatusBarControl()
        {
            Focusable = false;
            LeftItems = new LogicalCollection<object>(AddLogicalChild, RemoveLogicalChild);
            RightItems = new LogicalCollection<object>(AddLogicalChild, RemoveLogicalChild);
            var right = new BarLinksControl(RightItems);
            DockPanel.SetDock(right, Dock.Right);
            Content = new DockPanel { Children = { right, new BarLinksControl(LeftItems) } };
        }

        public ObservableCollection<object> LeftItems { get; }
        public ObservableCollection<object> RightItems { get; }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, LeftItems, RightItems);
    }
}
