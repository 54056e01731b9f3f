/*
 * Command behind the mail receiver add and delete buttons; it casts its command parameter to
 * string and passes it to ReceiverCmdExecute, and CanExecute always returns true.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.Components.MailReceiver
{
    public class MailReceiverCommand : ICommand
    {
        private readonly MailReceiverSelectorViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public MailReceiverCommand(MailReceiverSelectorViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A non-string parameter throws on the cast, while null passes through and is ignored
            // by ReceiverCmdExecute.
            _vm.ReceiverCmdExecute((string)parameter);
        }
    }
}
