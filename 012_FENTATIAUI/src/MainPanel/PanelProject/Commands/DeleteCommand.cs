using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainPanel.PanelProject.Commands
{
    /// <summary>
    /// Delete command
    /// </summary>
    public class DeleteCommand : ICommand
    {
        private readonly MainPanelViewModel _vm;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteCommand"/> class.
        /// </summary>
        /// <param name="vm">The main panel view model</param>
        public DeleteCommand(MainPanelViewModel vm)
        {
            _vm = vm;
        }

        /// <summary>
        /// Check if the command can be executed.
        /// </summary>
        /// <param name="parameter">The loc id as parameter</param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Performs deletion via main ViewModel
        /// </summary>
        /// <param name="parameter">Represent a Loc Id as object</param>
        public void Execute(object parameter)
        {
            // A null parameter does nothing. Any other value must be a boxed int, or the cast
            // throws.
            if (parameter != null)
            {
                _vm.DeleteSelectedRows(((int)parameter));
                // The wait cursor is cleared after the deletion has run.
                Mouse.OverrideCursor = null;
            }
        }
    }
}
