/*
 * Opens the element edit wizard for the installation element whose id is passed as the command
 * parameter. It is enabled while live data is off and no task is in progress, and it re-raises
 * CanExecuteChanged through the dispatcher when the signal view model reports a selection or
 * live-data change. Execute uses only the parameter, never the view model's selection.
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
    public class EditLocationCommand : ICommand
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

            // Selection plays no part here, even though a SelectedItem change still makes the UI
            // re-query this method.
            return !CurrInstallation.IsLiveDataEnabled && !CurrInstallation.IsTaskInProgress;
        }

        #endregion

        #region Initialisation

        public EditLocationCommand(UcSignalViewModel ucSignalViewModel)
        {
            // Without a running WPF Application, the constructing thread's dispatcher is used.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucSignalViewModel = ucSignalViewModel;
            // The subscription lasts until DeregisterEvents removes it.
            _ucSignalViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucSignalViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two property names trigger a re-query; other view model changes are
            // ignored.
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
            // A null parameter opens nothing.
            if (parameter == null)
                return;

            try
            {
                // Convert.ToInt32 accepts a boxed number or a numeric string, so 42 and "42" both
                // look up id 42; a non-numeric string throws FormatException, which the catch
                // below ignores.
                var zone = CurrInstallation[Convert.ToInt32(parameter)];
                // An id with no element in the installation opens no wizard.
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
        /// Each access returns the current installation singleton.
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();

    }
}
