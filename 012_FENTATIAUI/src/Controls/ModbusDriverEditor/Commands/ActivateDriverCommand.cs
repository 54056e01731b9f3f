/*
 * Enables and runs driver activation for the driver selected in the driver list view model. The
 * constructor subscribes to the view model's PropertyChanged. CanExecuteChanged is re-raised only
 * when a RowHasBeenUpdated notification arrives, so selecting a different row does not by itself
 * re-query the button. CanExecute allows activation only for an unlocked driver whose status is
 * Built, and Execute hands the work to the view model's ActivateDriverItem.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverList;
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class ActivateDriverCommand : ICommand
    {
        private UcDriverPanelListViewModel _vm;

        #region -- Constructors ------------------------------
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public ActivateDriverCommand(UcDriverPanelListViewModel vm)
        {
            _vm = vm;
            // Application.Current is null when no WPF Application object exists, for example in a
            // hosted or test process. In that case the dispatcher of the thread that constructs
            // the command is used instead.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }
        #endregion -- Constructors -----------------------------


        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RowHasBeenUpdated")
            {
                this.Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        public bool CanExecute(object parameter)
        {
            if (_vm.MeterDriverSelectedItem != null)
            {
                if (!_vm.MeterDriverSelectedItem.DriverLock)
                {
                    // Status check
                    if (_vm.MeterDriverSelectedItem.StatusCode == StatusCodeEnum.Built)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void Execute(object parameter)
        {
            _vm.ActivateDriverItem();
        }
    }
}
