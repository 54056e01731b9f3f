/*
 * Forwards About panel button clicks to ToolAboutViewModel.ExecuteCommand with the parameter cast
 * to string. A null parameter arrives as null and is ignored there.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainView.ToolAbout
{
    public class PanelCommand : ICommand
    {
        private readonly ToolAboutViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public Boolean CanExecute(Object parameter) => true;

        public PanelCommand(ToolAboutViewModel fnViewModel) => _vm = fnViewModel;

        public void Execute(Object parameter) => _vm.ExecuteCommand((String)parameter);
    }
}
