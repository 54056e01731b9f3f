// Stand-in for DevExpress.Xpf.Bars and DevExpress.Xpf.Ribbon (not served by any package registry):
// bar items, toolbars, the ribbon and its backstage, with only the members the project uses. Items
// keep their content and raise ItemClick; nothing is drawn.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Bars
{
    public class ItemClickEventArgs : RoutedEventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLinkBase link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLinkBase Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemLinkBase : FrameworkContentElement
    {
        public FrameworkElement LinkControl { get; set; }
    }

    public class BarButtonItemLink : BarItemLinkBase
    {
        public static readonly DependencyProperty BarItemNameProperty = Dp.Reg<BarButtonItemLink, string>(nameof(BarItemName));
        public string BarItemName { get => (string)GetValue(BarItemNameProperty); set => SetValue(BarItemNameProperty, value); }
    }

    /// <summary>A command of a bar or ribbon: raises <see cref="ItemClick"/> and runs <see cref="Command"/> when clicked.</summary>
    public class BarItem : FrameworkContentElement
    {
        public static readonly DependencyProperty ContentProperty = Dp.Reg<BarItem, object>(nameof(Content));
        public static readonly DependencyProperty CommandProperty = Dp.Reg<BarItem, ICommand>(nameof(Command));
        public static readonly DependencyProperty CommandParameterProperty = Dp.Reg<BarItem, object>(nameof(CommandParameter));

        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public static readonly DependencyProperty IsVisibleProperty = Dp.Reg<BarItem, bool>(nameof(IsVisible), true);
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        public event ItemClickEventHandler ItemClick;

        public void PerformClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, null));
            if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
        }
    }

    public class BarButtonItem : BarItem { }
    public class BarSplitButtonItem : BarButtonItem { }

    public class BarCheckItem : BarItem
    {
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(nameof(IsChecked), typeof(bool?), typeof(BarCheckItem),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public bool? IsChecked { get => (bool?)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
    }

    public class BarStaticItem : BarItem
    {
        public static readonly DependencyProperty ContentTemplateProperty = Dp.Reg<BarStaticItem, DataTemplate>(nameof(ContentTemplate));
        public DataTemplate ContentTemplate { get => (DataTemplate)GetValue(ContentTemplateProperty); set => SetValue(ContentTemplateProperty, value); }
    }

    public class BarEditItem : BarItem
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(nameof(EditValue), typeof(object), typeof(BarEditItem),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty EditSettingsProperty = Dp.Reg<BarEditItem, BaseEditSettings>(nameof(EditSettings));

        public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }
        public BaseEditSettings EditSettings { get => (BaseEditSettings)GetValue(EditSettingsProperty); set => SetValue(EditSettingsProperty, value); }
    }

    [ContentProperty(nameof(Items))]
    public class BarSubItem : BarItem
    {
        public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();
    }

    /// <summary>Holds the bar items of the content it wraps.</summary>
    public class BarManager : ContentControl
    {
        public ObservableCollection<BarItem> Items { get; } = new ObservableCollection<BarItem>();
    }

    [ContentProperty(nameof(Items))]
    public class ToolBarControl : Control
    {
        public static readonly DependencyProperty AllowCustomizationMenuProperty = Dp.Reg<ToolBarControl, bool>(nameof(AllowCustomizationMenu), true);
        public static readonly DependencyProperty ShowDragWidgetProperty = Dp.Reg<ToolBarControl, bool>(nameof(ShowDragWidget), true);

        public bool AllowCustomizationMenu { get => (bool)GetValue(AllowCustomizationMenuProperty); set => SetValue(AllowCustomizationMenuProperty, value); }
        public bool ShowDragWidget { get => (bool)GetValue(ShowDragWidgetProperty); set => SetValue(ShowDragWidgetProperty, value); }
        public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();
    }
}

namespace DevExpress.Xpf.Ribbon
{
    using DevExpress.Xpf.Bars;

    public class DXRibbonWindow : DXWindow { }

    [ContentProperty(nameof(Categories))]
    public class RibbonControl : Control
    {
        public static readonly DependencyProperty ApplicationMenuProperty = Dp.Reg<RibbonControl, object>(nameof(ApplicationMenu));
        public object ApplicationMenu { get => GetValue(ApplicationMenuProperty); set => SetValue(ApplicationMenuProperty, value); }
        public ObservableCollection<object> PageHeaderItems { get; } = new ObservableCollection<object>();
        public ObservableCollection<RibbonDefaultPageCategory> Categories { get; } = new ObservableCollection<RibbonDefaultPageCategory>();
    }

    [ContentProperty(nameof(Pages))]
    public class RibbonDefaultPageCategory : FrameworkContentElement
    {
        public ObservableCollection<RibbonPage> Pages { get; } = new ObservableCollection<RibbonPage>();
    }

    [ContentProperty(nameof(Groups))]
    public class RibbonPage : FrameworkContentElement
    {
        public static readonly DependencyProperty CaptionProperty = Dp.Reg<RibbonPage, object>(nameof(Caption));
        public object Caption { get => GetValue(CaptionProperty); set => SetValue(CaptionProperty, value); }
        public ObservableCollection<RibbonPageGroup> Groups { get; } = new ObservableCollection<RibbonPageGroup>();
    }

    [ContentProperty(nameof(Items))]
    public class RibbonPageGroup : FrameworkContentElement
    {
        public static readonly DependencyProperty CaptionProperty = Dp.Reg<RibbonPageGroup, string>(nameof(Caption));
        public string Caption { get => (string)GetValue(CaptionProperty); set => SetValue(CaptionProperty, value); }
        public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();
    }

    [ContentProperty(nameof(Items))]
    public class BarButtonGroup : BarItem
    {
        public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();
    }

    public class RibbonGalleryBarItem : BarItem { }

    [ContentProperty(nameof(Items))]
    public class ApplicationMenu : Control
    {
        public static readonly DependencyProperty BottomPaneProperty = Dp.Reg<ApplicationMenu, object>(nameof(BottomPane));
        public static readonly DependencyProperty RightPaneProperty = Dp.Reg<ApplicationMenu, object>(nameof(RightPane));

        public object BottomPane { get => GetValue(BottomPaneProperty); set => SetValue(BottomPaneProperty, value); }
        public object RightPane { get => GetValue(RightPaneProperty); set => SetValue(RightPaneProperty, value); }
        public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();
    }

    [ContentProperty(nameof(Items))]
    public class BackstageViewControl : Control
    {
        public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();
    }

    public class BackstageTabItem : ContentControl { }

    public class BackstageButtonItem : ContentControl
    {
        public static readonly DependencyProperty CommandProperty = Dp.Reg<BackstageButtonItem, ICommand>(nameof(Command));
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public static readonly DependencyProperty CommandParameterProperty = Dp.Reg<BackstageButtonItem, object>(nameof(CommandParameter));
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
    }

    public class RibbonStatusBarControl : Control
    {
        public ObservableCollection<object> LeftItems { get; } = new ObservableCollection<object>();
        public ObservableCollection<object> RightItems { get; } = new ObservableCollection<object>();
    }
}
