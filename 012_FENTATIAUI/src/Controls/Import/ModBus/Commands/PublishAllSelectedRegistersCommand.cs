/*
 * Marks every enabled register of the currently selected Modbus row as published, then refreshes
 * that row once. Enablement follows the same list and IsWorking rule as the tree commands.
 * CanExecuteChanged is raised when the list changes, and also when IsWorking changes, in that case
 * through the dispatcher captured in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Common;
using System.Linq;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.ModBus.Commands
{
    public class PublishAllSelectedRegistersCommand : ICommand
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

            // Same rule as the other tree commands: a non-empty list and no work in progress.
            // Execute does nothing when SelectedModbusDeviceRegisterViewModel is not set.
            return _importManagerViewModel.DeviceModbusRegisterViewModelList.Any() && _importManagerViewModel.IsWorking == false;
        }

        public PublishAllSelectedRegistersCommand(ImportManagerViewModel importManagerViewModel)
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
            // The command acts on the view model's selected row; the command parameter is not
            // read.
            var modbusDeviceRegisterSelected = _importManagerViewModel.SelectedModbusDeviceRegisterViewModel;
            if (modbusDeviceRegisterSelected == null)
            {
                return;
            }

            // Only the selected row's registers change, and other rows stay as they are. Example:
            // with four registers of which one is disabled, three become published and the
            // disabled one keeps its value.
            foreach (var register in modbusDeviceRegisterSelected.Registers)
            {
                if (register.IsRowEnabled)
                {
                    register.IsPublished = true;
                }
            }

            // A single refresh after the loop, so the selected row reflects all of its registers
            // at once.
            modbusDeviceRegisterSelected.RefreshIsPublished();
        }
    }
}
