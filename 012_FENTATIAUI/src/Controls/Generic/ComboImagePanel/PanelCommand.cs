using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.Generic.ComboImagePanel
{
    /// <summary>
    /// Command that passes its string parameter to the view model. It is always executable, so
    /// CanExecuteChanged is never raised.
    /// </summary>
    public class PanelCommand : ICommand
    {
        readonly ComboImagePanelViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public PanelCommand(ComboImagePanelViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            //logic to determine if the action should be performed
            return true;
        }

        public void Execute(object parameter)
        {
            //logic to execute when command is called
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
