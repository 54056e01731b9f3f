/*
 * Creates a new trend from the tree-new panel view model. The command is enabled while TrendName
 * is non-blank, is re-queried on every TrendName change, and calls NewTrend when run.
 */
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelTreeNew;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class TreeNewTrendCommand : ICommand
    {
        private UcPanelTreeNewViewModel _vm;

        public TreeNewTrendCommand(UcPanelTreeNewViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TrendName")
            {
                CanExecuteChanged?.Invoke(this, new EventArgs());
            }
        }

        public bool CanExecute(object parameter)
        {
            // A name made only of whitespace counts as blank, so " " keeps the button disabled.
            if (!String.IsNullOrWhiteSpace(_vm.TrendName))
            {
                return true;
            }

            return false;
        }
        public void Execute(object parameter)
        {
            _vm.NewTrend();
        }
    }
}
