using System;
using System.Windows.Input;

namespace FENTATIA.IDE.Commands
{
    /// <summary>
    /// Runs when the main window has loaded: the view model posts the last splash status.
    /// </summary>
    public class LoadedCommand : ICommand
    {
        private readonly MainWindowViewModel _vm;
        public LoadedCommand(MainWindowViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.LoadedCmdExecute();
        public event EventHandler CanExecuteChanged;
    }

    /// <summary>
    /// Runs when the main window has closed: the view model hands the close on to the main view.
    /// </summary>
    public class ExitCommand : ICommand
    {
        private readonly MainWindowViewModel _vm;
        public ExitCommand(MainWindowViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.BeforeExit();
        public event EventHandler CanExecuteChanged;
    }
}
