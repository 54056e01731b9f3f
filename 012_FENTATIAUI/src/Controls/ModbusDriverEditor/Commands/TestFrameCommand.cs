/*
 * Enables the frame test for the driver selected in the driver list view model and starts it
 * through TestDriverItem. As with activation, re-queries are triggered only by RowHasBeenUpdated
 * notifications and are passed through the captured dispatcher. CanExecute also pushes its result
 * into the view model through SetTabTestEnabling, so the test tab's enabled state follows the
 * button each time the command is queried.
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
    public class TestFrameCommand : ICommand
    {
        private UcDriverPanelListViewModel _vm;

        #region -- Constructors ------------------------------
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public TestFrameCommand(UcDriverPanelListViewModel vm)
        {
            _vm = vm;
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

        /// <summary>
        /// A test is allowed for an unlocked driver whose status is Built, AutoBuilt or Activated.
        /// For example, an Activated driver passes here although ActivateDriverCommand refuses it,
        /// while a locked Built driver gives false.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            bool retVal = false;
            if (_vm.MeterDriverSelectedItem != null)
            {
                if (!_vm.MeterDriverSelectedItem.DriverLock)
                {
                    var driverStatus = _vm.MeterDriverSelectedItem.StatusCode;
                    // Check status code
                    if (driverStatus == StatusCodeEnum.Built || driverStatus == StatusCodeEnum.AutoBuilt || driverStatus == StatusCodeEnum.Activated)
                    {
                        retVal = true;
                    }
                }
            }
            _vm.SetTabTestEnabling(retVal);
            return retVal;
        }

        public void Execute(object parameter)
        {
            _vm.TestDriverItem();
        }
    }
}
