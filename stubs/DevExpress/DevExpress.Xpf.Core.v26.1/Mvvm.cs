// Stand-in for DevExpress.Mvvm (not served by any package registry): view-model base, commands,
// splash screen view model, behaviors and EventToCommand, doing their real work with only the
// members the project uses.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace DevExpress.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value)) return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }

    /// <summary>
    /// In this stub the class carries only the design-mode flag. The DevExpress ViewModelBase also
    /// offers services, a parameter and a parent view model.
    /// </summary>
    public abstract class ViewModelBase : BindableBase
    {
        /// <summary>True inside a designer: WPF's designer flag on a plain DependencyObject.</summary>
        public static bool IsInDesignMode => DesignerProperties.GetIsInDesignMode(new DependencyObject());
    }

    public class DXSplashScreenViewModel : BindableBase
    {
        double progress;
        bool isIndeterminate;
        string status, title, subtitle;
        Uri logo;

        public double Progress { get => progress; set => SetProperty(ref progress, value); }
        public bool IsIndeterminate { get => isIndeterminate; set => SetProperty(ref isIndeterminate, value); }
        public string Status { get => status; set => SetProperty(ref status, value); }
        public string Title { get => title; set => SetProperty(ref title, value); }
        public string Subtitle { get => subtitle; set => SetProperty(ref subtitle, value); }
        public Uri Logo { get => logo; set => SetProperty(ref logo, value); }
    }

    public class DelegateCommand<T> : ICommand
    {
        readonly Action<T> execute;
        readonly Func<T, bool> canExecute;

        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(T parameter) => canExecute == null || canExecute(parameter);
        public void Execute(T parameter) { if (CanExecute(parameter)) execute(parameter); }
        bool ICommand.CanExecute(object parameter) => CanExecute(Convert(parameter));
        void ICommand.Execute(object parameter) => Execute(Convert(parameter));

        static T Convert(object parameter)
        {
            if (parameter == null) return default;
            if (parameter is T t) return t;
            return (T)System.Convert.ChangeType(parameter, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }
    }
}

namespace DevExpress.Mvvm.UI
{
    public interface IEventArgsConverter
    {
        object Convert(object sender, object args);
    }

    /// <summary>Runs <see cref="Command"/> when the associated object raises the event named <see cref="EventName"/>.</summary>
    public class EventToCommand : Interactivity.Behavior<DependencyObject>
    {
        public static readonly DependencyProperty EventNameProperty = Dp.Reg<EventToCommand, string>(nameof(EventName));
        public static readonly DependencyProperty CommandProperty = Dp.Reg<EventToCommand, ICommand>(nameof(Command));
        public static readonly DependencyProperty PassEventArgsToCommandProperty = Dp.Reg<EventToCommand, bool>(nameof(PassEventArgsToCommand));
        public static readonly DependencyProperty EventArgsConverterProperty = Dp.Reg<EventToCommand, IEventArgsConverter>(nameof(EventArgsConverter));

        public string EventName { get => (string)GetValue(EventNameProperty); set => SetValue(EventNameProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public bool PassEventArgsToCommand { get => (bool)GetValue(PassEventArgsToCommandProperty); set => SetValue(PassEventArgsToCommandProperty, value); }
        public IEventArgsConverter EventArgsConverter { get => (IEventArgsConverter)GetValue(EventArgsConverterProperty); set => SetValue(EventArgsConverterProperty, value); }

        EventInfo eventInfo;
        Delegate handler;

        protected override void OnAttached()
        {
            base.OnAttached();
            // EventName defaults to null in this stub, so without it no event is hooked. The
            // DevExpress EventToCommand listens to Loaded by default.
            eventInfo = EventName == null ? null : AssociatedObject.GetType().GetEvent(EventName);
            if (eventInfo == null) return;
            var invoke = GetType().GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);
            var parameters = eventInfo.EventHandlerType.GetMethod("Invoke").GetParameters();
            var sender = System.Linq.Expressions.Expression.Parameter(parameters[0].ParameterType);
            var args = System.Linq.Expressions.Expression.Parameter(parameters[1].ParameterType);
            var call = System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Constant(this), invoke,
                System.Linq.Expressions.Expression.Convert(sender, typeof(object)), System.Linq.Expressions.Expression.Convert(args, typeof(object)));
            handler = System.Linq.Expressions.Expression.Lambda(eventInfo.EventHandlerType, call, sender, args).Compile();
            eventInfo.AddEventHandler(AssociatedObject, handler);
        }

        protected override void OnDetaching()
        {
            if (eventInfo != null) eventInfo.RemoveEventHandler(AssociatedObject, handler);
            eventInfo = null;
            base.OnDetaching();
        }

        void OnEvent(object sender, object args)
        {
            object parameter = EventArgsConverter != null ? EventArgsConverter.Convert(sender, args) : PassEventArgsToCommand ? args : null;
            if (Command != null && Command.CanExecute(parameter)) Command.Execute(parameter);
        }
    }

    public class BooleanToVisibilityConverter : System.Windows.Markup.MarkupExtension, IValueConverter
    {
        public bool Inverse { get; set; }
        public bool HiddenInsteadOfCollapsed { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider) => this;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => (value is bool b && b) != Inverse ? Visibility.Visible : HiddenInsteadOfCollapsed ? Visibility.Hidden : Visibility.Collapsed;

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => (value is Visibility v && v == Visibility.Visible) != Inverse;
    }

    /// <summary>The behaviors attached to an element; each is attached when added and detached when removed.</summary>
    public static class Interaction
    {
        public static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "BehaviorsInternal", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

        public static BehaviorCollection GetBehaviors(DependencyObject d)
        {
            var behaviors = (BehaviorCollection)d.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(d);
                d.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }

    /// <summary>A freezable collection: set on the element, it takes the element as its inheritance context and
    /// hands it on to each behavior, so the behaviors' bindings read the element's DataContext.</summary>
    public class BehaviorCollection : FreezableCollection<Interactivity.Behavior>
    {
        readonly DependencyObject owner;
        readonly System.Collections.Generic.List<Interactivity.Behavior> attached = new System.Collections.Generic.List<Interactivity.Behavior>();

        internal BehaviorCollection(DependencyObject owner)
        {
            this.owner = owner;
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var b in attached.FindAll(b => !Contains(b))) { b.Detach(); attached.Remove(b); }
            foreach (var b in this) if (!attached.Contains(b)) { b.Attach(owner); attached.Add(b); }
        }

        protected override Freezable CreateInstanceCore() => new BehaviorCollection(owner);
    }
}

namespace DevExpress.Mvvm.UI.Interactivity
{
    public abstract class Behavior : Freezable
    {
        readonly Type associatedType;

        protected Behavior(Type associatedType) { this.associatedType = associatedType; }

        protected DependencyObject AssociatedObjectBase { get; private set; }

        public void Attach(DependencyObject obj)
        {
            if (obj == AssociatedObjectBase) return;
            if (AssociatedObjectBase != null) throw new InvalidOperationException("The behavior is attached already.");
            if (obj != null && !associatedType.IsInstanceOfType(obj))
                throw new InvalidOperationException($"The behavior cannot be attached to {obj.GetType().Name}.");
            AssociatedObjectBase = obj;
            if (obj != null) OnAttached();
        }

        public void Detach()
        {
            if (AssociatedObjectBase != null) OnDetaching();
            AssociatedObjectBase = null;
        }

        protected virtual void OnAttached() { }
        protected virtual void OnDetaching() { }
        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T)) { }
        protected T AssociatedObject => (T)AssociatedObjectBase;
    }
}
