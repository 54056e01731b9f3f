/*
 * Marks every enabled row of the Modbus import list as not published, then refreshes each row's
 * published state. The command is enabled only while the list has rows and IsWorking is false. It
 * raises CanExecuteChanged when the list changes, and also when IsWorking changes, in that case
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
    public class UnPublishAllDevicesCommand : ICommand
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

        public UnPublishAllDevicesCommand(ImportManagerViewModel importManagerViewModel)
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
            // First pass: only enabled rows are marked not published, and disabled rows keep their
            // current value.
            foreach (var device in _importManagerViewModel.DeviceModbusRegisterViewModelList)
            {
                if (device.IsRowEnabled)
                {
                    device.IsPublished = false;
                }
            }

            // The second pass runs only after every flag has been cleared, and it covers all rows
            // including disabled ones. So no row is refreshed while later rows still hold their
            // old value. Example: with five rows of which two are disabled, three become
            // unpublished and all five are refreshed.
            foreach (var device in _importManagerViewModel.DeviceModbusRegisterViewModelList)
            {
                device.RefreshIsPublished();
            }
        }
    }
}
