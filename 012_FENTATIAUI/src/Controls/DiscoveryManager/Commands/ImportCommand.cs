/*
 * Requests full details of the selected discovered device and opens the Modbus import view for it.
 * It enables itself by the same rules as the connect command: a selected, valid device and no
 * running discovery, re-checked when IsWorking or SelectedDevice changes. Execute builds an
 * InfoDevice from the device view model and sends a full-info token to the discovery manager
 * singleton. It copies the returned status onto the view model and closes the dialog only when
 * device details came back.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Discovery;
using FENTATIA.Model.Management.Discovery.Tokens.Response;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Extensions;
using ModelNames = FENTATIA.Model.WorkSpace.Device.ModelNames;

namespace FENTATIA.UI.Controls.DiscoveryManager.Commands
{
    public class ImportCommand : ICommand
    {
        private readonly DiscoveryManagerViewModel _discoveryManagerViewModel;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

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

        public ImportCommand(DiscoveryManagerViewModel discoveryManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _discoveryManagerViewModel = discoveryManagerViewModel;
            _discoveryManagerViewModel.PropertyChanged += _discoveryManagerViewModel_PropertyChanged;
        }

        #region Methods

        private void _discoveryManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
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
            ModelNames modelName;
            DeviceViewModel deviceViewModel = _discoveryManagerViewModel.SelectedDevice;
            // The parse result is ignored. When the model name text matches no ModelNames member,
            // modelName holds the enum's default value.
            Enum.TryParse(deviceViewModel.ModelName, out modelName);
            // IPAddress.Parse throws on a malformed address string, so the device's IpAddress text
            // must hold a valid address.
            InfoDevice infoDevice = new InfoDevice
            {
                IpAddress = IPAddress.Parse(deviceViewModel.IpAddress),
                ModelName = modelName,
                Name = deviceViewModel.Name,
                FilePath = deviceViewModel.FilePath,
                FileName = deviceViewModel.FileName
            };

            GetFullInfoDeviceResponse response = FENTATIA.Model.Management.Discovery.DiscoveryManager.Instance.ProcessToken(TokenFactory.GetFullInfoDevice(infoDevice)) as GetFullInfoDeviceResponse;
            // A missing response, or one of another type, leaves the view model untouched and the
            // dialog open.
            if (response == null)
            {
                return;
            }

            _discoveryManagerViewModel.DiscoveryStatus = response.Status;

            // With no device details, IsDone is set to false so the dialog stays open, and the
            // status written just above remains available for display.
            if (response.InfoDevice == null)
            {
                _discoveryManagerViewModel.IsDone = false;
                return;
            }

            // DialogResult and IsDone are set only after ShowImportModbus returns.
            ViewCommandHelper.ShowImportModbus(response.InfoDevice);
            _discoveryManagerViewModel.DialogResult = true;
            _discoveryManagerViewModel.IsDone = true;
        }

        #endregion
    }
}
