// Stand-in for DevExpress.Xpf.Core (not served by any package registry): windows, tabs, buttons,
// splash screens, themes and drag-and-drop event data, with only the members the project uses.
// The controls derive from the WPF control that fits and are drawn by its template; a window shows a
// caption bar of buttons above its content; splash screens are plain windows shown on the
// application's dispatcher.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Mvvm;

namespace DevExpress.Xpf.Core
{
    public class DXWindow : Window
    {
        public enum ButtonParts
        {
            CB_Close, CloseButton, HelpButton, MaximizeButton, MinimizeButton, NormalizeButton, RestoreButton,
            PART_CloseButton, PART_FloatingModeButton, PART_FullScreenButton, PART_Maximize, PART_MaximizeButton,
            PART_Minimize, PART_MinimizeButton, PART_Restore, PART_RestoreButton,
        }

        public static readonly DependencyProperty ShowIconProperty = Dp.Reg<DXWindow, bool>(nameof(ShowIcon), true);
        public static readonly DependencyProperty ShowMaximizeButtonProperty = Dp.Reg<DXWindow, bool>(nameof(ShowMaximizeButton), true);
        public static readonly DependencyProperty ShowMinimizeButtonProperty = Dp.Reg<DXWindow, bool>(nameof(ShowMinimizeButton), true);
        public static readonly DependencyProperty TopmostEnabledProperty = Dp.Reg<DXWindow, bool>(nameof(TopmostEnabled), true);

        public bool ShowIcon { get => (bool)GetValue(ShowIconProperty); set => SetValue(ShowIconProperty, value); }
        public bool ShowMaximizeButton { get => (bool)GetValue(ShowMaximizeButtonProperty); set => SetValue(ShowMaximizeButtonProperty, value); }
        public bool ShowMinimizeButton { get => (bool)GetValue(ShowMinimizeButtonProperty); set => SetValue(ShowMinimizeButtonProperty, value); }
        public bool TopmostEnabled { get => (bool)GetValue(TopmostEnabledProperty); set => SetValue(TopmostEnabledProperty, value); }

        static DXWindow() => DefaultStyleKeyProperty.OverrideMetadata(typeof(DXWindow), new FrameworkPropertyMetadata(typeof(DXWindow)));

        /// <summary>The caption bar of the template (Themes/Generic.xaml) holds a button named for each
        /// of <see cref="ButtonParts"/>: the close buttons close the window, the others set its state.</summary>
        public DXWindow()
        {
            CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, (s, e) => Close()));
            CommandBindings.Add(new CommandBinding(SystemCommands.MinimizeWindowCommand, (s, e) => WindowState = WindowState.Minimized));
            CommandBindings.Add(new CommandBinding(SystemCommands.MaximizeWindowCommand, (s, e) => WindowState = WindowState.Maximized));
            CommandBindings.Add(new CommandBinding(SystemCommands.RestoreWindowCommand, (s, e) => WindowState = WindowState.Normal));
        }
    }

    public class DXTabControl : TabControl
    {
    }

    public class DXTabItem : TabItem
    {
    }

    /// <summary>Shows its child; a loading panel is not drawn.</summary>
    public class LoadingDecorator : Decorator
    {
        public static readonly DependencyProperty IsSplashScreenShownProperty = Dp.Reg<LoadingDecorator, bool?>(nameof(IsSplashScreenShown));
        public bool? IsSplashScreenShown { get => (bool?)GetValue(IsSplashScreenShownProperty); set => SetValue(IsSplashScreenShownProperty, value); }
    }

    public enum ButtonKind { Simple, Repeat, Toggle }

    public class SimpleButton : ToggleButton
    {
        public static readonly DependencyProperty ButtonKindProperty = Dp.Reg<SimpleButton, ButtonKind>(nameof(ButtonKind));
        public ButtonKind ButtonKind { get => (ButtonKind)GetValue(ButtonKindProperty); set => SetValue(ButtonKindProperty, value); }

        protected override void OnClick()
        {
            if (ButtonKind == ButtonKind.Toggle) base.OnClick();
            else { RaiseEvent(new RoutedEventArgs(ClickEvent, this)); if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter); }
        }
    }

    public class SplashScreenWindow : Window
    {
    }

    public enum InputBlockMode { None, Owner, Window, WindowContent }

    /// <summary>Holds the splash screen's view and view model and shows the view as a window, on the
    /// application's dispatcher whatever thread asks.</summary>
    public class SplashScreenManager
    {
        static SplashScreenManager startup;
        static bool watchingLoads;
        readonly Func<Window> createView;
        Window window;

        SplashScreenManager(Func<Window> createView, DXSplashScreenViewModel viewModel)
        {
            this.createView = createView;
            ViewModel = viewModel ?? new DXSplashScreenViewModel();
        }

        public DXSplashScreenViewModel ViewModel { get; }

        public static SplashScreenManager Create(Func<Window> createView, DXSplashScreenViewModel viewModel = null)
            => new SplashScreenManager(createView, viewModel);

        /// <summary>A small window with the status text over an indeterminate bar.</summary>
        public static SplashScreenManager CreateWaitIndicator(DXSplashScreenViewModel viewModel = null, bool topmost = false)
            => new SplashScreenManager(() =>
            {
                var status = new TextBlock { Margin = new Thickness(8) };
                status.SetBinding(TextBlock.TextProperty, nameof(DXSplashScreenViewModel.Status));
                var panel = new StackPanel { Children = { status, new ProgressBar { IsIndeterminate = true, Height = 12, Margin = new Thickness(8) } } };
                return new SplashScreenWindow { Topmost = topmost, SizeToContent = SizeToContent.WidthAndHeight, WindowStyle = WindowStyle.ToolWindow, ShowInTaskbar = false, Content = panel };
            }, viewModel);

        /// <summary>The application's dispatcher; before the application exists, the starting thread's.</summary>
        static Dispatcher UiDispatcher => Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;

        public void Show(Window owner = null, WindowStartupLocation startupLocation = WindowStartupLocation.CenterScreen, bool trackOwnerPosition = true, InputBlockMode inputBlock = InputBlockMode.None)
        {
            if (!UiDispatcher.CheckAccess())
            {
                UiDispatcher.Invoke(() => Show(owner, startupLocation, trackOwnerPosition, inputBlock));
                return;
            }
            if (window != null) return;
            window = createView();
            window.DataContext = ViewModel;
            window.WindowStartupLocation = owner == null && startupLocation == WindowStartupLocation.CenterOwner ? WindowStartupLocation.CenterScreen : startupLocation;
            if (owner != null) window.Owner = owner;
            var shown = window;
            shown.Closed += (s, e) => { if (window == shown) window = null; };
            window.Show();
        }

        /// <summary>Shows the splash screen before the application's main window exists; with
        /// <paramref name="autoClose"/>, closes it when the main window has loaded.</summary>
        public void ShowOnStartup(bool autoClose = true)
        {
            Show();
            if (!autoClose) return;
            if (!watchingLoads) EventManager.RegisterClassHandler(typeof(Window), FrameworkElement.LoadedEvent, new RoutedEventHandler(OnWindowLoaded));
            watchingLoads = true;
            startup = this;
        }

        static void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            var splash = startup;
            if (splash == null || sender == splash.window || sender != (Application.Current?.MainWindow ?? sender)) return;
            startup = null;
            splash.Close();
        }

        public void Close()
        {
            if (!UiDispatcher.CheckAccess())
            {
                UiDispatcher.Invoke(Close);
                return;
            }
            var shown = window;
            window = null;
            shown?.Close();
        }
    }

    public class Theme
    {
        static readonly List<Theme> themes = new List<Theme>();

        public Theme(string name) { Name = name; }

        public string Name { get; }
        public string AssemblyName { get; set; }
        public static IReadOnlyList<Theme> Themes => themes;

        public static void RegisterTheme(Theme theme)
        {
            themes.RemoveAll(t => t.Name == theme.Name);
            themes.Add(theme);
        }
    }

    /// <summary>Keeps the name of the application's theme; the stand-in has no theme resources to apply.</summary>
    public static class ApplicationThemeHelper
    {
        public static string ApplicationThemeName { get; set; }
        public static void UpdateApplicationThemeName() { }
    }

    public static class DefaultStyleKeyHelper
    {
        public static void SetDefaultStyleKey(FrameworkElement element, object key)
            => element.SetValue(KeyAccess.Key, key);

        sealed class KeyAccess : FrameworkElement
        {
            public static DependencyProperty Key => DefaultStyleKeyProperty;
        }
    }

    public static class DXMessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
            => MessageBox.Show(messageBoxText, caption, button, icon);
    }

    public class DragRecordEventArgsBase : RoutedEventArgs
    {
        public IDataObject Data { get; set; }
        public DragDropEffects Effects { get; set; }
        public object TargetRecord { get; set; }
        public int TargetRowHandle { get; set; }
    }

    public class StartRecordDragEventArgs : DragRecordEventArgsBase
    {
        public object[] Records { get; set; }
        public bool AllowDrag { get; set; }
    }

    public class DragRecordOverEventArgs : DragRecordEventArgsBase
    {
        public DropPosition DropPosition { get; set; }
    }

    public class DropRecordEventArgs : DragRecordEventArgsBase
    {
        public DropPosition DropPosition { get; set; }
    }

    public class CompleteRecordDragDropEventArgs : RoutedEventArgs
    {
        public object[] Records { get; set; }
        public DragDropEffects Effects { get; set; }
    }

    public enum DropPosition { Before, After, Inside, Append }

    /// <summary>
    /// The dragged records, as the drag data of a grid or tree list carries them.
    /// </summary>
    public class RecordDragDropData
    {
        public object[] Records { get; set; }
    }

    public delegate void DragRecordOverEventHandler(object sender, DragRecordOverEventArgs e);
    public delegate void DropRecordEventHandler(object sender, DropRecordEventArgs e);
    public delegate void StartRecordDragEventHandler(object sender, StartRecordDragEventArgs e);
    public delegate void CompleteRecordDragDropEventHandler(object sender, CompleteRecordDragDropEventArgs e);
}

namespace DevExpress.Xpf.Core.Native
{
    /// <summary>A control drawn from a tree of render contexts.</summary>
    public interface IChrome
    {
        FrameworkRenderElementContext Root { get; }
    }

    public class FrameworkRenderElementContext
    {
        public string Name { get; set; }
        public List<FrameworkRenderElementContext> Children { get; } = new List<FrameworkRenderElementContext>();
    }

    public class RenderBorderContext : FrameworkRenderElementContext
    {
        public System.Windows.Media.Brush Background { get; set; }
        public System.Windows.Media.Brush Foreground { get; set; }
    }

    public static class RenderTreeExtensions
    {
        public static IEnumerable<FrameworkRenderElementContext> RenderDescendants(this FrameworkRenderElementContext context)
        {
            foreach (var child in context.Children)
            {
                yield return child;
                foreach (var d in child.RenderDescendants()) yield return d;
            }
        }
    }

    public static class LayoutHelper
    {
        /// <summary>The first element of the visual tree under <paramref name="root"/> named <paramref name="name"/>.</summary>
        public static FrameworkElement FindElementByName(FrameworkElement root, string name)
            => FindElement(root, e => e is FrameworkElement f && f.Name == name);

        /// <summary>The first element of the visual tree under <paramref name="root"/>, itself included, that fits.
        /// A template not applied yet is applied first, so its parts are found before the first layout too.</summary>
        public static FrameworkElement FindElement(FrameworkElement root, Predicate<FrameworkElement> predicate)
        {
            if (root == null) return null;
            if (predicate(root)) return root;
            root.ApplyTemplate();
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(root); i++)
            {
                var found = FindElement(System.Windows.Media.VisualTreeHelper.GetChild(root, i) as FrameworkElement, predicate);
                if (found != null) return found;
            }
            return null;
        }
    }
}
