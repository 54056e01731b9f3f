using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewSignals.Commands.ContextMenu
{
    /// <summary>
    /// Command to add selected elements to context.
    /// </summary>
    public class AddToContextCommand : ICommand
    {
        /// <summary>
        /// Enabled only with a selected row, no task in progress and live data off.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #region Variable

        /// <summary>
        /// The signal view model the command works on
        /// </summary>
        private readonly UcSignalViewModel _ucSignalViewModel;

        /// <summary>
        /// The Dispatcher to avoid cross thread exception call
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        /// <summary>
        /// The Dispatcher to avoid cross thread exception call
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #endregion

        #region Public methods

        /// <summary>
        /// Define if the action can be executed
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            if (_ucSignalViewModel == null)
                return false;

            return !CurrInstallation.IsTaskInProgress
                && !CurrInstallation.IsLiveDataEnabled
                && _ucSignalViewModel.SelectedItem != null;
        }

        #endregion

        #region Initialisation

        public AddToContextCommand(UcSignalViewModel ucSignalViewModel)
        {
            // Falls back to the current thread's dispatcher when Application.Current is null.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucSignalViewModel = ucSignalViewModel;
            // The view model keeps a reference to this command until DeregisterEvents removes the
            // handler.
            _ucSignalViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucSignalViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // CanExecute is re-evaluated only when the selection or live-data name changes. A task
            // starting or ending alone does not refresh it.
            if (e.PropertyName.Equals("SelectedItem") || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        #endregion

        #region Notify implementation

        /// <summary>
        /// Method to add selected elements to context.
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            try
            {
                // The command parameter is ignored; the selected row's id is used. Any exception
                // from ContextHelper is swallowed, so a failed add leaves no trace.
                if (_ucSignalViewModel.SelectedItem != null)
                    ContextHelper.GetInstance().AddToContext(_ucSignalViewModel.SelectedItem.Id, false);
            }
            catch (Exception)
            { }
        }
        private Installation CurrInstallation => Installation.GetInstance();

        #endregion
    }
}
