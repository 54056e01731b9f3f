/*
 * Forwards a bound panel command's parameter string to GatewayBacnetViewModel.PanelCmdExecute; it
 * is always executable and never raises CanExecuteChanged.
 */
using System;
using System.Windows.Input;
using FENTATIA.UI.GatewayBacnet;


namespace FENTATIA.UI.GatewayBacnet.Commands
{
    public class PanelCommand : ICommand
    {
        #region ### new/init/load/save ###
        private GatewayBacnetViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public PanelCommand(GatewayBacnetViewModel vm)
        {
            _vm = vm;
        }
        #endregion

        #region ### ICommand ###
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            string cmd = "";
            // A null parameter becomes an empty string; any non-string parameter makes this cast
            // throw InvalidCastException.
            if (parameter != null) cmd = (string)parameter;
            _vm.PanelCmdExecute(cmd);
        }
        #endregion
    }
}
