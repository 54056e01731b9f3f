using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainPanel.PanelProject.Commands
{
    /// <summary>
    /// Edit command
    /// </summary>
    public class EditCommand : ICommand
    {
        private readonly MainPanelViewModel _vm;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Check if the command can be executed.
        /// </summary>
        /// <param name="parameter">The loc id as parameter</param>
        /// <returns></returns>
        public bool CanExecute(Object parameter)
        {
            return true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EditCommand"/> class.
        /// </summary>
        /// <param name="vm">The main panel view model</param>
        public EditCommand(MainPanelViewModel vm)
        {
            _vm = vm;
        }

        /// <summary>
        /// Performs edit via main ViewModel
        /// </summary>
        /// <param name="parameter">Represent a Loc Id as object</param>
        public void Execute(object parameter)
        {
            // The parameter must be a boxed int location id. A null or any other type throws on
            // the unboxing.
            _vm.EditCmdExecute((int)parameter);
        }
    }
}
