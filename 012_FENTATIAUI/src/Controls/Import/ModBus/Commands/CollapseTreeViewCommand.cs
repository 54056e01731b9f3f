/*
 * Collapses every device node in the Modbus import tree. The constructor subscribes to the view
 * model's row list and to its PropertyChanged event. CanExecuteChanged is raised whenever the list
 * changes or IsWorking changes, so bound controls query CanExecute again. The command is enabled
 * only while the list has rows and no work is in progress.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Common;
using System.Windows.Controls;
using NLog;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.ModBus.Commands
{
    public class CollapseTreeViewCommand : ICommand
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

            // Example: an empty list gives false, and so does a non-empty list while a save has
            // IsWorking set to true.
            return _importManagerViewModel.DeviceModbusRegisterViewModelList.Any() && _importManagerViewModel.IsWorking == false;
        }

        public CollapseTreeViewCommand(ImportManagerViewModel importManagerViewModel)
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

        /// <summary>
        /// Only IsWorking is acted on; other property names are ignored. This path raises the event
        /// through the captured dispatcher at Normal priority, while the collection path raises it
        /// on whatever thread changed the list.
        /// </summary>
        private void _importManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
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
            // Only rows flagged IsDevice are changed, and register rows keep their own expanded
            // state. With three devices and ten registers in the list, three nodes are collapsed.
            foreach (var deviceModbusRegister in _importManagerViewModel.DeviceModbusRegisterViewModelList.Where(deviceModbusRegister => deviceModbusRegister.IsDevice))
            {
                deviceModbusRegister.IsNodeExpanded = false;
            }
        }
    }
}
