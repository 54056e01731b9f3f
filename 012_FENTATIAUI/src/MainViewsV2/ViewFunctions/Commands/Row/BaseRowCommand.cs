using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Row
{
    /// <summary>
    /// Class BaseRowCommand.
    /// This class is the base class for all RowCommands implemented
    /// </summary>
    /// <typeparam name="T">The class of the RowfunctionViewModel</typeparam>
    /// <seealso cref="System.Windows.Input.ICommand" />
    public abstract class BaseRowCommand<T> : ICommand where T : RowFunctionBaseViewModel
    {
        #region [region] Fields

        /// <summary>
        /// The row base view model
        /// </summary>
        protected T _rowBaseViewModel;

        /// <summary>
        /// The uc function view model
        /// </summary>
        protected UcFunctionViewModel _ucFunctionViewModel;

        #endregion [endregion]

        #region [region] Events

        /// <summary>
        /// Occurs when changes occur that affect whether the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion [endregion]

        #region [region] CTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseRowCommand{T}" /> class.
        /// </summary>
        /// <param name="ucFunctionViewModel">The uc function view model.</param>
        /// <param name="rowFunctionViewModel">The row function view model.</param>
        public BaseRowCommand(UcFunctionViewModel ucFunctionViewModel, T rowFunctionViewModel)
        {
            // Both references stay set until Dismiss clears them; CanExecute reports false only
            // after that.
            _rowBaseViewModel = rowFunctionViewModel;
            _ucFunctionViewModel = ucFunctionViewModel;
            // ucFunctionViewModel must not be null. The subscription keeps this command reachable
            // from the function view model until Dismiss removes it.
            _ucFunctionViewModel.PropertyChanged += OnFunctionViewModelPropertyChanged;
        }

        #endregion [region]

        #region [region] Methods

        #region [region] public

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>true if this command can be executed; otherwise, false.</returns>
        public bool CanExecute(object parameter) => _rowBaseViewModel != null;

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        public abstract void Execute(object parameter);

        #endregion [endregion] public
        #region [region] Helpers

        /// <summary>
        /// Handles the <see cref="E:FunctionViewModelPropertyChanged" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnFunctionViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of IsLiveDataEnabled re-queries the command. Nothing is raised when no
            // application is running or nobody listens.
            if (e.PropertyName.Equals(nameof(UcFunctionViewModel.IsLiveDataEnabled)) && Application.Current != null && CanExecuteChanged != null)
            {
                // Raised through the application dispatcher because the WPF command sources
                // listening to it update UI elements.
                Application.Current.Dispatcher.InvokeIfRequired(() => { CanExecuteChanged(this, new EventArgs()); }, DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Gets the curr installation.
        /// </summary>
        protected Model.Installation.Installation CurrInstallation => Model.Installation.Installation.GetInstance();

        /// <summary>
        /// Clears the viewmodel from the rowCommand
        /// </summary>
        public virtual void Dismiss()
        {
            // The handler must be removed before the field is cleared, since the field is the only
            // way to reach the event. A second call finds the field null and throws
            // NullReferenceException.
            _ucFunctionViewModel.PropertyChanged -= OnFunctionViewModelPropertyChanged;
            this._ucFunctionViewModel = null;
            this._rowBaseViewModel = null;
        }

        #endregion [endregion] Helpers
        #endregion [endregion]
    }
}
