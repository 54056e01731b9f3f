/*
 * Base class for view models that raises PropertyChanged on the dispatcher it captures when
 * constructed, and can be muted through IsPropertyChangedEnabled. Property setters go through
 * SetField, which compares old and new values with the default equality comparer, stores the new
 * one and then calls OnPropertyChanged. OnPropertyChanged hands the raise to the dispatcher
 * through InvokeIfRequired and checks the handler and the enable flag inside that delegate. The
 * lambda overloads turn () => Name into the string "Name" by reading the member of the expression
 * body.
 */
namespace FENTATIA.UI.Controls
{
    #region Using Directives

    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Threading;
    using FENTATIA.UI.Extensions;

    #endregion

    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        #region Attributes

        private bool _isPropertyChangedEnabled;
        private readonly Dispatcher _dispatcher;

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructor

        public BaseViewModel()
        {
            // Uses the application's dispatcher when an Application exists, otherwise the
            // constructing thread's own, so notifications raised from other threads are sent to
            // that one thread.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            // Going through the setter raises a notification for IsPropertyChangedEnabled, but no
            // handler can be attached yet during construction, so nothing fires.
            IsPropertyChangedEnabled = true;
        }

        #endregion

        #region Properties

        protected bool IsPropertyChangedEnabled
        {
            get => _isPropertyChangedEnabled;
            set
            {
                // Without this return, setting the same value would raise a redundant
                // notification.
                if (_isPropertyChangedEnabled == value)
                {
                    return;
                }

                _isPropertyChangedEnabled = value;
                // The flag is read when the delegate runs, so switching it to false suppresses its
                // own notification, while switching back to true announces it.
                OnPropertyChanged("IsPropertyChangedEnabled");
            }
        }

        #endregion

        #region Methods

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            _dispatcher.InvokeIfRequired(
                () =>
                {
                    // enable if PropertyChanged != null AND if IsPropertyChangedEnabled == true
                    if (PropertyChanged != null && IsPropertyChangedEnabled)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    }
                });
        }

        /// <summary>
        /// The form that names the property by a lambda, () => Name.
        /// </summary>
        protected void OnPropertyChanged<T>(System.Linq.Expressions.Expression<System.Func<T>> property)
        {
            // Throws InvalidCastException when the body is not a member access, e.g. () => Name +
            // "x".
            OnPropertyChanged(((System.Linq.Expressions.MemberExpression)property.Body).Member.Name);
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged for the calling property, only when it changes.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses Equals when the type overrides it, reference identity otherwise; null to null
            // counts as equal, so nothing is raised and false is returned.
            if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            // Raised only after the field is stored, so handlers reading the property see the new
            // value.
            OnPropertyChanged(propertyName);
            return true;
        }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null) => SetField(ref field, value, propertyName);

        /// <summary>
        /// The forms of SetField the module panels call: the property named by a lambda, () => Name,
        /// or by name for a class or a struct field.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, System.Linq.Expressions.Expression<System.Func<T>> property)
            => SetField(ref field, value, ((System.Linq.Expressions.MemberExpression)property.Body).Member.Name);

        protected bool SetClassField<T>(ref T field, T value, string propertyName) where T : class => SetField(ref field, value, propertyName);

        protected bool SetStructField<T>(ref T field, T value, string propertyName) where T : struct => SetField(ref field, value, propertyName);
        #endregion
    }
}
