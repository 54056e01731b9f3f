using System;
using System.Windows.Input;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.MainPanel.PanelProject.Commands
{
    /// <summary>
    /// Show help for a given context
    /// </summary>
    public class HelpCommand : ICommand
    {
        private readonly MainPanelViewModel _vm;
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Always true, help can be shown regardless of context.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public HelpCommand(MainPanelViewModel vm)
        {
            _vm = vm;
        }

        /// <summary>
        /// Opens the help.
        /// </summary>
        /// <param name="parameter">an object that contains contextual path</param>
        public void Execute(object parameter)
        {
            // The help is opened directly, and the view model is not used.
            WebHelper.OpenHelper((string)parameter);
        }
    }
}
