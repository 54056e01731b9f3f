using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainPanel
{
    /// <summary>
    /// Panel command
    /// </summary>
    public class PanelCommand : ICommand
    {
        private readonly MainPanelViewModel _vm;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelCommand"/> class.
        /// </summary>
        /// <param name="vm">The main panel view model</param>
        public PanelCommand(MainPanelViewModel vm)
        {
            _vm = vm;
        }

        /// <summary>
        /// Check if the command can be executed.
        /// </summary>
        /// <param name="parameter">The command name as parameter</param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // The command is always enabled, so CanExecuteChanged is never raised.
            return true;
        }

        /// <summary>
        /// Performs the panel command via main ViewModel
        /// </summary>
        /// <param name="parameter">Represent a command name as object</param>
        public void Execute(object parameter)
        {
            // The parameter must be a string command name. Any other non-null type throws on the
            // cast.
            _vm.ExecutePanelCommand((string)parameter);
        }
    }
}
