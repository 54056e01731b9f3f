/*
 * Saves the Modbus import. It marks the view model as working, feeds each device row into the view
 * model's mapped-device list while updating progress, then sends that list to the model's import
 * manager as a generate-module token. An error reply marks the matching rows and shows the error
 * label. Any other reply shows the success label, fills the progress bar and sets IsDone. Both
 * outcomes start the label timer. Like the other commands, it is enabled only when the list has
 * rows and IsWorking is false.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Common;
using System.Windows.Controls;
using NLog;
using FENTATIA.Model.Management.Import.ModBus.Devices;
using FENTATIA.Model.Management.Import.ModBus.Devices.Tokens;
using FENTATIA.UI.Extensions;
using System.Linq;

namespace FENTATIA.UI.Controls.Import.ModBus.Commands
{
    public class SaveCommand : ICommand
    {
        private readonly ImportManagerViewModel _importManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_importManagerViewModel == null)
            {
                return false;
            }

            return _importManagerViewModel.DeviceModbusRegisterViewModelList.Any() && _importManagerViewModel.IsWorking == false; ;
        }

        public SaveCommand(ImportManagerViewModel importManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _importManagerViewModel = importManagerViewModel;
            // The subscriptions are made here and are not removed in this class, so the view model
            // keeps a reference to this command.
            _importManagerViewModel.DeviceModbusRegisterViewModelList.CollectionChanged += DeviceModbusRegisterViewModelList_CollectionChanged;
            _importManagerViewModel.PropertyChanged += _importManagerViewModel_PropertyChanged;
        }

        private void DeviceModbusRegisterViewModelList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.CanExecuteChanged != null)
            {
                this.CanExecuteChanged(this, new EventArgs());
            }
        }

        private void _importManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsWorking is acted on; other property names are ignored. The event is raised
            // through the captured dispatcher at Normal priority.
            if (e.PropertyName.Equals(nameof(_importManagerViewModel.IsWorking)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }

                }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Set first, so this command and the other commands gated on IsWorking report false
            // from CanExecute while the save runs.
            _importManagerViewModel.IsWorking = true;

            FENTATIA.Model.Management.Import.ModBus.Devices.ImportManager importManager = (FENTATIA.Model.Management.Import.ModBus.Devices.ImportManager.Instance);
            int i = 0;

            foreach (var device in _importManagerViewModel.DeviceModbusRegisterViewModelList.Where( modbusDeviceViewModel => modbusDeviceViewModel.IsDevice))
            {
                // Progress is reported before each device, measured against the count of the whole
                // list, which includes non-device rows. Example: three devices among ten rows
                // report 0/10, 1/10 and 2/10 here, and 10/10 only on success.
                _importManagerViewModel.UpdateProgressBarValues(i, _importManagerViewModel.DeviceModbusRegisterViewModelList.Count());
                _importManagerViewModel.UpdateMappedModbusDevice(device);
                i++;
            }

            // The as cast yields null when the reply is not a GenerateModuleResponse.
            var responseSetMapDevice = importManager.ProcessToken(TokenFactory.GenerateModule(_importManagerViewModel.ListMappedModbusDevice)) as FENTATIA.Model.Management.Import.ModBus.Devices.Tokens.Response.GenerateModuleResponse;

            // Only a non-null reply whose Errors text is non-empty takes the error path. A null
            // reply, or empty Errors, takes the success branch.
            if (responseSetMapDevice != null && string.IsNullOrEmpty(responseSetMapDevice.Errors) == false)
            {
                _importManagerViewModel.ImportStatus = responseSetMapDevice.Errors;

                foreach (var registerInerror in responseSetMapDevice.ListMappedModbusDeviceRegister)
                {
                    // Rows are matched on ManagerId against each failing register's InternalId. An
                    // id with no matching row is skipped, and SingleOrDefault throws if two rows
                    // share a ManagerId.
                    ModbusDeviceRegisterViewModel modbusDevice = _importManagerViewModel.DeviceModbusRegisterViewModelList.SingleOrDefault(x => x.ManagerId == registerInerror.InternalId);

                    if (modbusDevice != null)
                    {
                        modbusDevice.HasError = true;
                    }
                }

                // The error path resets IsWorking and returns before the final progress update, so
                // IsDone stays unchanged and progress keeps its last value from the loop.
                _importManagerViewModel.IsWorking = false;

                _importManagerViewModel.LblOk = Visibility.Collapsed;
                _importManagerViewModel.LblError = Visibility.Visible;
                _importManagerViewModel.TimerLabelCheck.Start();

                return;
            }
            else
            {
                _importManagerViewModel.LblError = Visibility.Collapsed;
                _importManagerViewModel.LblOk = Visibility.Visible;
                _importManagerViewModel.TimerLabelCheck.Start();
            }

            // On success progress is set to full, both values being the list count, and IsDone is
            // raised.
            _importManagerViewModel.IsWorking = false;
            _importManagerViewModel.UpdateProgressBarValues(_importManagerViewModel.DeviceModbusRegisterViewModelList.Count(), _importManagerViewModel.DeviceModbusRegisterViewModelList.Count());
            _importManagerViewModel.IsDone = true;
        }
    }
}
