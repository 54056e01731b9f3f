/*
 * Exposes FlyoutInstanceViewModel.PanelCmdExecute as a WPF ICommand that can always execute. The
 * parameter is cast to string, so null passes through while a non-string value throws
 * InvalidCastException.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FENTATIA.UI.MainPanel.Components;

namespace FENTATIA.UI.GatewayBacnet.Flayout.Instance
{
    public class PanelCommand : ICommand
    {
        private readonly FlyoutInstanceViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public PanelCommand(FlyoutInstanceViewModel vm)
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
