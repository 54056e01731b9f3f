using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainPanel.PanelProject.Commands
{
    /// <summary>
    /// Row visibility mode command
    /// </summary>
    public class SetRowVisibilityModeCommand : ICommand
    {
        private readonly MainPanelViewModel _vm;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Check if the command can be executed.
        /// </summary>
        /// <param name="parameter">The visibility mode as parameter</param>
        /// <returns></returns>
        public bool CanExecute(Object parameter)
        {
            return true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetRowVisibilityModeCommand"/> class.
        /// </summary>
        /// <param name="vm">The main panel view model</param>
        public SetRowVisibilityModeCommand(MainPanelViewModel vm)
        {
            _vm = vm;
        }

        /// <summary>
        /// Sets the row visibility mode via main ViewModel
        /// </summary>
        /// <param name="parameter">Represent a visibility mode as object</param>
        public void Execute(object parameter)
        {
            // The parameter must be a boxed int visibility mode. A null or any other type throws
            // on the unboxing.
            _vm.ManageRowVisibilityMode((int)parameter);
        }
    }
}
