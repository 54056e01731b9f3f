using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewSignals.Commands.ContextMenu
{
    /// <summary>
    /// Command to clear the context.
    /// </summary>
    public class ResetContextCommand : ICommand
    {
        /// <summary>
        /// Needs no selection: it is enabled whenever no task is running and live data is off.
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

            return !CurrInstallation.IsTaskInProgress && !CurrInstallation.IsLiveDataEnabled;
        }

        #endregion

        #region Initialisation

        public ResetContextCommand(UcSignalViewModel ucSignalViewModel)
        {
            // Falls back to Dispatcher.CurrentDispatcher when no WPF Application exists.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            _ucSignalViewModel = ucSignalViewModel;
            // The view model holds this handler until DeregisterEvents detaches it.
            _ucSignalViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucSignalViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Selection changes still re-query CanExecute, although the result does not depend on
            // the selection.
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
        /// Method to clear the context.
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            try
            {
                // The selection and the parameter play no part; the whole context is reset.
                // Failures are swallowed.
                ContextHelper.GetInstance().ResetContext(true);

            }
            catch (Exception)
            { }
        }
        private Installation CurrInstallation => Installation.GetInstance();

        #endregion
    }
}
