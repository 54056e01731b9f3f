/*
 * Accepts the selected discovered device and closes the dialog with a positive result. CanExecute
 * needs a selected, valid device and no running discovery, and changes to IsWorking or
 * SelectedDevice re-raise CanExecuteChanged through the captured dispatcher. Execute may first
 * point the installation communication singleton at the device's IP address and open the
 * controller connection. It then sets DialogResult and IsDone.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Discovery;
using FENTATIA.Model.Management.Discovery.Tokens.Response;
using FENTATIA.UI.Extensions;
using ModelNames = FENTATIA.Model.WorkSpace.Device.ModelNames;

namespace FENTATIA.UI.Controls.DiscoveryManager.Commands
{
    public class ConnectCommand : ICommand
    {
        private readonly DiscoveryManagerViewModel _discoveryManagerViewModel;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Resolved through GetInstance on every access rather than kept in a field.
        /// </summary>
        private static InstallationCommunicationManager ComunicationManager => InstallationCommunicationManager.GetInstance();

        public bool CanExecute(object parameter)
        {
            if (_discoveryManagerViewModel == null)
            {
                return false;
            }

            if (_discoveryManagerViewModel.SelectedDevice == null)
            {
                return false;
            }

            if (_discoveryManagerViewModel.SelectedDevice.IsValid == false)
            {
                return false;
            }

            return !_discoveryManagerViewModel.IsWorking;
        }

        public ConnectCommand(DiscoveryManagerViewModel discoveryManagerViewModel)
        {
            // When no WPF Application exists, the dispatcher of the constructing thread is used
            // instead.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _discoveryManagerViewModel = discoveryManagerViewModel;
            _discoveryManagerViewModel.PropertyChanged += _discoveryManagerViewModel_PropertyChanged;
        }

        private void _discoveryManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // SelectedDevice is watched as well as IsWorking because both the device's presence
            // and its IsValid flag feed CanExecute.
            if (e.PropertyName.Equals(nameof(DiscoveryManagerViewModel.IsWorking))
            || e.PropertyName.Equals(nameof(DiscoveryManagerViewModel.SelectedDevice)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                });
            }
        }

        public void Execute(object parameter)
        {
            DeviceViewModel deviceViewModel = _discoveryManagerViewModel.SelectedDevice;

            // An invalid device skips the connection step but still closes the dialog with
            // DialogResult true.
            if (deviceViewModel.IsValid)
            {
                // The connection is opened only when no entry in ObsFamily is CONEXM2. If any
                // entry is, the dialog still closes with DialogResult true, but neither Setup nor
                // ConnectToController is called.
                if (!_discoveryManagerViewModel.ObsFamily.Any(p => p.ModName == ModelNames.CONEXM2))
                {
                    ComunicationManager.Setup(deviceViewModel.IpAddress);
                    ComunicationManager.ConnectToController(IO.CommunicationManager.IsLogWriterFileEnabled);
                }
            }

            _discoveryManagerViewModel.DialogResult = true;
            _discoveryManagerViewModel.IsDone = true;
        }
    }
}
