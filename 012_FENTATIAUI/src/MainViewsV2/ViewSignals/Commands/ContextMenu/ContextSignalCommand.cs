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
    /// Command to reset context then add selected signals to context.
    /// </summary>
    public class ContextSignalCommand : ICommand
    {
        /// <summary>
        /// Enabled only while a row is selected, no task runs and live data is off.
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

        public ContextSignalCommand(UcSignalViewModel ucSignalViewModel)
        {
            // With no WPF Application, the constructing thread's dispatcher is used.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucSignalViewModel = ucSignalViewModel;
            // The handler keeps this command referenced by the view model until DeregisterEvents
            // is called.
            _ucSignalViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucSignalViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only selection and live-data changes re-query CanExecute. IsTaskInProgress changes
            // raise nothing here.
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
        /// Method to reset context of panel then add selected signals to context.
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // Uses the selected row and ignores the parameter. There is no catch here, so an
            // exception from CreateContextBy reaches the caller, unlike the other context
            // commands.
            if (_ucSignalViewModel.SelectedItem != null)
                ContextHelper.GetInstance().CreateContextBy(_ucSignalViewModel.SelectedItem.Id, false);
        }
        private Installation CurrInstallation => Installation.GetInstance();

        #endregion
    }
}
