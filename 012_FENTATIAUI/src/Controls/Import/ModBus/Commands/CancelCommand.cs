/*
 * Command that only sets IsDone on the import view model. It is enabled while IsWorking is false.
 * It requeries when IsWorking changes, raised through the dispatcher, and whenever the register
 * list changes, raised directly on the thread that raised the collection event.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.ModBus.Commands{
    public class CancelCommand : ICommand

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
            // There is no null check because the constructor already dereferences the view model
            // to subscribe to its events.
            return _importManagerViewModel.IsWorking == false;
        }

        public CancelCommand(ImportManagerViewModel importManagerViewModel)
        {
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _importManagerViewModel = importManagerViewModel;
            _importManagerViewModel.DeviceModbusRegisterViewModelList.CollectionChanged += DeviceModbusRegisterViewModelList_CollectionChanged;
            _importManagerViewModel.PropertyChanged += _importManagerViewModel_PropertyChanged;
        }

        /// <summary>
        /// Raised without the dispatcher, so handlers run on whichever thread changed the
        /// collection.
        /// </summary>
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
            // Execute only flags the view model as done; it changes nothing else.
            _importManagerViewModel.IsDone = true;
        }
    }
}
