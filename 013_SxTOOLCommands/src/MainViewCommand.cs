/*
 * Base for the main view commands. It keeps the view model and a dispatcher captured at
 * construction. Availability combines a null check, the installation's loading state and an
 * overridable MainViewProperty flag. When the view model reports a change to the property named by
 * MainViewPropertyName, it raises CanExecuteChanged on that dispatcher.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

namespace SxTOOL.Commands
{
    public abstract class MainViewCommand : CommandBase
    {
        private readonly MainViewViewModel _mainViewViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        protected MainViewViewModel MainViewViewModel => _mainViewViewModel;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        /// <summary>
        /// The defaults leave a command enabled and unnamed, so subclasses that do not override
        /// them are never re-checked through OnViewModelPropertyChanged.
        /// </summary>
        protected virtual bool MainViewProperty => true;

        protected virtual String MainViewPropertyName => String.Empty;

        public override Boolean CanExecute(Object parameter)
        {
            if (this._mainViewViewModel == null)
            {
                return false;
            }

            var installation = Installation.GetInstance();
            // While a configuration is loading, every command derived from this base reports that
            // it cannot run, whatever its own flag says.
            if (installation.IsLoadingConfiguration)
            {
                return false;
            }

            return MainViewProperty;
        }

        public MainViewCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
            // This uses the application's dispatcher when an Application exists, otherwise the
            // dispatcher of the constructing thread.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _mainViewViewModel = mainViewViewModel;
        }

        protected override void OnViewModelPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (String.IsNullOrEmpty(MainViewPropertyName))
            {
                return;
            }

            // Only an exact, case-sensitive match on the property name re-raises
            // CanExecuteChanged, marshalled through the stored dispatcher at Normal priority.
            if (e.PropertyName.Equals(MainViewPropertyName))
            {
                Dispatcher.InvokeIfRequired(() => { OnCanExecuteChanged(new EventArgs()); }, DispatcherPriority.Normal);
            }
        }
    }
}
