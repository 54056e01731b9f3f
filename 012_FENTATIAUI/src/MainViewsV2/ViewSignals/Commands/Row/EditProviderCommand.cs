/*
 * Opens the element edit wizard for the installation element whose id comes in as the command
 * parameter. The command is available only while live data is off and no task is running. It
 * listens to the signal view model's PropertyChanged and re-raises CanExecuteChanged through the
 * dispatcher when the selection or live-data flag changes. The view model's selected row is not
 * used when executing.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewSignals.Commands.Row
{
    public class EditProviderCommand : ICommand
    {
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

            // The result depends only on installation state; the view model is checked just for
            // being non-null.
            return !CurrInstallation.IsLiveDataEnabled && !CurrInstallation.IsTaskInProgress;
        }

        #endregion

        #region Initialisation

        public EditProviderCommand(UcSignalViewModel ucSignalViewModel)
        {
            // Falls back to the current thread's dispatcher when no WPF Application exists.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucSignalViewModel = ucSignalViewModel;
            // Keeps the view model subscribed to this command until DeregisterEvents runs.
            _ucSignalViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucSignalViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change under any other property name does not make the UI re-query CanExecute.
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
        /// Open the edit wizard for the element with the given id
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // Without a parameter there is no id to look up.
            if (parameter == null)
                return;

            try
            {
                // The parameter is converted with Convert.ToInt32: for example 7 or "7" both give
                // id 7, while "abc" throws and the exception is swallowed below.
                var zone = CurrInstallation[Convert.ToInt32(parameter)];
                // A missing element leaves the wizard closed.
                if (zone != null)
                {
                    WizardHelper.EditElement(zone);
                }
            }
            catch (Exception)
            { }
        }

        #endregion
        /// <summary>
        /// The singleton is read anew on every use.
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();

    }
}
