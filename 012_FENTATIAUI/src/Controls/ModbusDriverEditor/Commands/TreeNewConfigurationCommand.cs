/*
 * Creates a new configuration from the tree-new panel view model. The command is enabled while
 * ConfigurationName is not null, empty or only whitespace. It is re-queried whenever
 * ConfigurationName changes and calls NewConfiguration when run.
 */
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelTreeNew;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class TreeNewConfigurationCommand : ICommand
    {
        private UcPanelTreeNewViewModel _vm;

        public TreeNewConfigurationCommand(UcPanelTreeNewViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ConfigurationName")
            {
                CanExecuteChanged?.Invoke(this, new EventArgs());
            }
        }

        public bool CanExecute(object parameter)
        {
            if (!String.IsNullOrWhiteSpace(_vm.ConfigurationName))
            {
                return true;
            }

            return false;
        }

        public void Execute(object parameter)
        {
            // The name is not passed; it stays in the view model, where CanExecute read it.
            _vm.NewConfiguration();
        }
    }
}
