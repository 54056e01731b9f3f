/*
 * Implements ICommand over the DetailSystemViewModel handed in at construction and kept in _vm.
 * CanExecute reports true for any parameter.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainPanel.DetailSystem.Commands
{
    public class PanelCommand : ICommand
    {


        private DetailSystemViewModel _vm;

        public event EventHandler CanExecuteChanged;


        public PanelCommand(DetailSystemViewModel viewModel)
        {
            _vm = viewModel;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            
        }
    }
}
