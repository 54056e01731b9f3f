/*
 * Per-row command that asks the manager view model to refresh the Ethernet addresses of the
 * current configuration. It is enabled only while the installation's communication manager is
 * connected and this row's ConfigurationIndex equals the Index of the current sub-project.
 * CanExecuteChanged is raised only when the manager reports a SelectedConfiguration change, so a
 * change in connection state alone is not pushed out by this class.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ConfigurationsManager.Commands.Configuration
{
    public class UpdateEthAddressesCommand : ICommand
    {
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        private ConfigurationsManagerViewModel _configurationsManagerViewModel;
        private ConfigurationViewModel _configurationViewModel;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        public UpdateEthAddressesCommand(ConfigurationsManagerViewModel configurationsManagerViewModel,
                                         ConfigurationViewModel configurationViewModel)
        {
            // Uses the application dispatcher when an Application exists, and otherwise the
            // dispatcher of the constructing thread.
            _dispatcher = System.Windows.Application.Current != null
                ? System.Windows.Application.Current.Dispatcher
                : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _configurationsManagerViewModel = configurationsManagerViewModel;
            _configurationViewModel = configurationViewModel;

            // The subscription gives the manager view model a reference to this command for as
            // long as the handler stays attached.
            _configurationsManagerViewModel.PropertyChanged += _configurationsManagerViewModel_PropertyChanged;
        }

        private void _configurationsManagerViewModel_PropertyChanged(object sender,
                                                                     System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedConfiguration"))
            {
                // The re-query is passed to the InvokeIfRequired extension of the captured
                // dispatcher at Normal priority.
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }


        #region Implementation of ICommand

        public bool CanExecute(object parameter)
        {
            // Without a live connection every row is disabled, whatever its index.
            if (!_configurationsManagerViewModel.CurrInstallation.CommunicationManager.IsConnected)
            {
                return false;
            }

            // Compares the Index of the current sub-project with this row's ConfigurationIndex. Any
            // other row stays disabled.
            if (ConfigurationsManagerViewModel.ConfigurationSettingsModel.CurrentSubProjectSettings.Index.Value !=
                _configurationViewModel.ConfigurationIndex)
            {
                return false;
            }

            return true;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The parameter is ignored and CanExecute is not checked again here; the work is done by
        /// UpdateCurrentConfigurationEthAddresses.
        /// </summary>
        public void Execute(object parameter)
        {
            _configurationsManagerViewModel.UpdateCurrentConfigurationEthAddresses();
        }

        #endregion
    }
}
