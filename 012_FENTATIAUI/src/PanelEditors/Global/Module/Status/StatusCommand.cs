/*
 * WPF command that casts its parameter to string and forwards it to the owning status view model's
 * PanelCmdExecute, executable whenever that view model is non-null.
 */
using System.Windows.Input;
using System;
namespace FENTATIA.UI.PanelEditors.Global.Module.Status
{
    public class StatusCommand: ICommand
    {
        private readonly StatusBaseViewModel _vm;

        public StatusCommand(StatusBaseViewModel vm)
        {
            _vm = vm;
        }
#pragma warning disable CS0067
        /// <summary>
        /// Never raised, so bindings are never told to requery CanExecute.
        /// </summary>
        public event EventHandler CanExecuteChanged;
#pragma warning restore CS0067

        public bool CanExecute(object parameter)
        {
            return _vm!=null;
        }

        public void Execute(object parameter)
        {
            _vm.PanelCmdExecute((string) parameter);
        }
    }
}
