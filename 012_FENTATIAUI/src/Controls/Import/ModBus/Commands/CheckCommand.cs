/*
 * Validates the mapped Modbus configuration against the model's import manager. Execute runs
 * synchronously. It sets IsWorking and clears every row's error flag. It then refreshes the mapped
 * data for each device row while reporting progress. Next it sends a ValidateModbus token built
 * from ListMappedModbusDevice to the ImportManager singleton. Registers reported in error are
 * flagged by matching ManagerId to InternalId, and the error or OK label is shown with a status
 * text. The command is enabled only with a view model, a non-empty list and no work running. It
 * requeries on list changes and on IsWorking changes.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model.Management.Import.ModBus.Devices;
using FENTATIA.Model.Management.Import.ModBus.Devices.Tokens;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.ModBus.Commands
{
    public class CheckCommand : ICommand
    {
        private readonly ImportManagerViewModel _importManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        public bool CanExecute(object parameter)
        {
            if (_importManagerViewModel == null) return false;
            if (!_importManagerViewModel.DeviceModbusRegisterViewModelList.Any()) return false;
            return _importManagerViewModel.IsWorking == false;
        }

        public CheckCommand(ImportManagerViewModel importManagerViewModel)
        {
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _importManagerViewModel = importManagerViewModel;
            _importManagerViewModel.DeviceModbusRegisterViewModelList.CollectionChanged += DeviceModbusRegisterViewModelList_CollectionChanged;
            _importManagerViewModel.PropertyChanged += _importManagerViewModel_PropertyChanged;
        }

        private void DeviceModbusRegisterViewModelList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs());
        }

        private void _importManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs());
                }, System.Windows.Threading.DispatcherPriority.Normal);

            }
        }

        public void Execute(object parameter)
        {

            // IsWorking brackets the run so that every command listening to it disables itself
            // until the end of Execute.
            _importManagerViewModel.IsWorking = true;
            var importManager = Model.Management.Import.ModBus.Devices.ImportManager.Instance;

            //Reset property
            foreach (var item in _importManagerViewModel.DeviceModbusRegisterViewModelList)
            {
                // Clears flags left by an earlier check. Because the HasError setter notifies the
                // parent device, the device's aggregated error also refreshes.
                item.HasError = false;
            }

            var row = 0;
            foreach (var item in _importManagerViewModel.DeviceModbusRegisterViewModelList.Where(modbusDeviceViewModel => modbusDeviceViewModel.IsDevice))
            {
                // Only device rows are counted in row, but the total is the whole list, registers
                // included. Example: 2 devices with 3 registers each report 0/8 and then 1/8; the
                // final call after the loop sets 8/8.
                _importManagerViewModel.UpdateProgressBarValues(row, _importManagerViewModel.DeviceModbusRegisterViewModelList.Count());
                _importManagerViewModel.UpdateMappedModbusDevice(item);
                row++;
            }

            // Invio dati al VALIDATE
            var validateModbusResponse = importManager.ProcessToken(TokenFactory.ValidateModbus(_importManagerViewModel.ListMappedModbusDevice)) as ValidateModbusResponse;

            // The as-cast yields null for a response of another type. A null response or an empty
            // error list is treated as success.
            if (validateModbusResponse != null && (validateModbusResponse.RegisterInError != null && validateModbusResponse.RegisterInError.Any()))
            {
                _importManagerViewModel.ImportStatus = validateModbusResponse.TxtError;
                foreach (var registerInerror in validateModbusResponse.RegisterInError)
                {
                    // SingleOrDefault throws if two rows share a ManagerId; an error with no
                    // matching row is skipped.
                    var registerViewModel = _importManagerViewModel.DeviceModbusRegisterViewModelList.SingleOrDefault(i => i.ManagerId == registerInerror.InternalId);
                    if (registerViewModel != null) registerViewModel.HasError = true;
                }

                _importManagerViewModel.LblOk = Visibility.Collapsed;
                _importManagerViewModel.LblError = Visibility.Visible;
            }
            else
            {
                _importManagerViewModel.LblOk = Visibility.Visible;
                _importManagerViewModel.LblError = Visibility.Collapsed;
                _importManagerViewModel.ImportStatus = _importManagerViewModel.Locals.LblOk;
            }

            _importManagerViewModel.TimerLabelCheck.Start();
            _importManagerViewModel.IsWorking = false;
            // Forces the progress bar to full, because the loop above never reaches the total.
            _importManagerViewModel.UpdateProgressBarValues(_importManagerViewModel.DeviceModbusRegisterViewModelList.Count(), _importManagerViewModel.DeviceModbusRegisterViewModelList.Count());
        }
    }
}
