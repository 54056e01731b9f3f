/*
 * Command that is always executable and passes its parameter, cast to string, to
 * RtcViewModel.PanelCmdExecute; CanExecuteChanged is never raised.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.Rtc
{
    public class PanelCommand : ICommand
    {

        private readonly RtcViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public PanelCommand(RtcViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
