using System;
using System.Windows;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.TagSelector
{
    /// <summary>
    /// Commando del pannello
    /// </summary>
    public class PanelCommand : ICommand
    {
        private readonly TagSelectorViewModel _vm;

        // Inizializzazione
        public PanelCommand(TagSelectorViewModel vm)
        {
            _vm = vm;
        }

        // CanExecute and Execute are ICommand methods you need to
        // implement to create your own custom command
        public bool CanExecute(object parameter)
        {
            // The command is always executable and never raises CanExecuteChanged.
            return true;
        }

        /// <summary>
        /// The parameter has to be a string command name for the cast to succeed.
        /// </summary>
        public void Execute(object parameter)
        {
            // Call back into the main page view model for this command
            _vm.PanelCmdExecute((string)parameter);
        }

        public event EventHandler CanExecuteChanged;
    }
}
