/*
 * Forwards the bound parameter, cast to string, to the view model's ExecutePanelCommand; it is
 * always executable and CanExecuteChanged is never raised.
 */
using System;
using System.Windows.Input;
using System.Windows.Markup;

namespace FENTATIA.UI.MainView.FlyOut.Psw
{
    public class PanelCommand : ICommand
    {
        readonly PswViewModel _vm;
        public event EventHandler CanExecuteChanged;

        public PanelCommand(PswViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A parameter that is not a string throws InvalidCastException here; null is passed on
            // as null.
            _vm.ExecutePanelCommand((string)parameter);
        }
    }
}
