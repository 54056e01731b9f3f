/*
 * A rollback command for the driver list. It is enabled only while the selected driver's status is
 * Updated. It re-queries when the view model reports RowHasBeenUpdated, and routes that
 * notification through a dispatcher captured at construction.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class RollbackCommand : ICommand
    {
        PanelDriverList.UcDriverPanelListViewModel _vm;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public RollbackCommand(PanelDriverList.UcDriverPanelListViewModel vm)
        {
            _vm = vm;
            // Uses the application's dispatcher when there is an application, and otherwise the
            // dispatcher of the thread that creates the command.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }


        void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RowHasBeenUpdated")
            {
                // The CanExecuteChanged raise goes through the captured dispatcher at Normal
                // priority, since bound controls listen for it on that dispatcher's thread.
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, DispatcherPriority.Normal);
            }
        }

        public bool CanExecute(object parameter)
        {
            if ((_vm.MeterDriverSelectedItem != null) && (_vm.MeterDriverSelectedItem.StatusCode == ObjectModel.ModbusDriverEditor.Common.StatusCodeEnum.Updated))
            {
                return true;
            }
            return false;
        }

        public void Execute(object parameter)
        {
            // Execute does not recheck the selection or status, so it relies on the binding having
            // honoured CanExecute.
            _vm.RollbackDriverItem();
        }
    }
}
