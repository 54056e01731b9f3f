using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.CheckUpdate.Commands
{
    /// <summary>
    ///     This command postpones the update and closes the parent window
    /// </summary>
    public class CancelCommand : ICommand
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

        public CancelCommand(CheckUpdateViewModel viewModel)
        {
            // Falls back to the current thread's dispatcher when no WPF Application exists, so
            // Dispatcher is never null.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _viewModel = viewModel;
            _viewModel.PropertyChanged += _viewModel_PropertyChanged;
        }

        #endregion Constructor

        #region Event handler

        /// <summary>
        /// Only IsUpgrading affects CanExecute, so other property changes do not make the button
        /// re-query its state.
        /// </summary>
        private void _viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_viewModel.IsUpgrading)))
            {
                // CanExecuteChanged is raised through the dispatcher, so the button re-queries on
                // the UI thread.
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); });
            }
        }

        #endregion Event handler

        #region Public methods

        /// <summary>
        /// Canexecute = false if IsUpgrading
        /// </summary>
        /// <param name="parameter"></param>
        public bool CanExecute(object parameter)
        {
            // Postponing is blocked while an upgrade is running.
            return !_viewModel.IsUpgrading;
        }

        /// <summary>
        ///     Remind the update later and close the parent window
        /// </summary>
        public void Execute(object parameter)
        {
            _viewModel.CheckUpdateHelper.RemindCheck();
            _viewModel.OnCloseParentWindow();
        }

        #endregion Public methods
    }
}
