/*
 * Routes button commands from the driver editor panel to DriverEditorViewModel.PanelCmdExecute,
 * passing the command parameter as a string; the public constants name the parameters the view
 * model tells apart.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.DriverEditor
{
    public class PanelCommand : ICommand
    {
        private readonly DriverEditorViewModel _vm;

        // The command parameters the editor view model tells apart.
        public const string ToggleSearchPanelLocation = nameof(ToggleSearchPanelLocation);
        public const string Save = nameof(Save);
        public const string Build = nameof(Build);
        public const string Activate = nameof(Activate);
        public const string Edit = nameof(Edit);
        public const string Delete = nameof(Delete);

        public event EventHandler CanExecuteChanged;

        public PanelCommand(DriverEditorViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            // Always executable, and CanExecuteChanged is never raised, so bound controls are not
            // disabled through this command.
            return true;
        }

        public void Execute(object parameter)
        {
            _vm.PanelCmdExecute((string) parameter);
        }
    }
}
