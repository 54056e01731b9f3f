/*
 * Starts the upgrade through the update view model and is disabled while IsUpgrading is true. The
 * constructor subscribes to the view model's PropertyChanged, and each IsUpgrading change raises
 * CanExecuteChanged through the dispatcher so that bound controls query CanExecute again.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.CheckUpdate.Commands
{
    public class ConfirmCommand : ICommand
    {
        #region Private properties

        private readonly CheckUpdateViewModel _viewModel;

        /// <summary>
        ///     Get the not null dispatcher.
        /// </summary>
        private System.Windows.Threading.Dispatcher Dispatcher { get; }

        #endregion Private properties

        #region Public events

        /// <summary>
        ///     The event raised when this instance is changed
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion Public events

        #region Constructor

        public ConfirmCommand(CheckUpdateViewModel viewModel)
        {
            // If no WPF Application exists, this falls back to the dispatcher of the constructing
            // thread.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _viewModel = viewModel;
            _viewModel.PropertyChanged += _viewModel_PropertyChanged;
        }

        #endregion Constructor

        #region Event handler

        private void _viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsUpgrading affects CanExecute, so notifications for other property names are
            // ignored.
            if (e.PropertyName.Equals(nameof(_viewModel.IsUpgrading)))
            {
                // The event is raised with this command as sender and empty arguments, so
                // listeners re-read CanExecute rather than inspect the change.
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); });
            }
        }

        #endregion Event handler

        #region Public methods

        /// <summary>
        /// CanExecute = false if IsUpgrading
        /// </summary>
        /// <param name="parameter"></param>
        public bool CanExecute(object parameter)
        {
            return !_viewModel.IsUpgrading;
        }

        /// <summary>
        ///     Confirm launch upgrade
        /// </summary>
        public void Execute(object parameter)
        {
            // Execute does not check IsUpgrading itself; the disabled state depends on the binding
            // honoring CanExecute after CanExecuteChanged.
            _viewModel.Upgrade();
        }

        #endregion Public methods
    }
}
