using System;
using System.Windows;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.VarNameEditor
{
    /// <summary>
    /// Commando del pannello
    /// </summary>
    public class PanelCommand : ICommand
    {
        private readonly VarNameViewModel _vm;

        // Inizializzazione
        public PanelCommand(VarNameViewModel vm)
        {
            _vm = vm;
        }

        // CanExecute and Execute are ICommand methods you need to
        // implement to create your own custom command
        public bool CanExecute(object parameter)
        {
            // The command is always executable and never raises CanExecuteChanged, so the buttons
            // stay enabled.
            return true;
        }

        /// <summary>
        /// The command parameter is cast to string, so the XAML must pass a string such as "Open"
        /// or "Close"; anything else is ignored by PanelCmdExecute.
        /// </summary>
        public void Execute(object parameter)
        {
            // Call back into the main page view model for this command
            _vm.PanelCmdExecute((string)parameter);
        }

        public event EventHandler CanExecuteChanged;
    }
}
