/*
 * A command that deletes a trend variable row. It is enabled while at least one variable exists,
 * and it re-queries whenever TrnVarCnt is reported as changed.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    class TrendVariableDeleteCommand : ICommand
    {
        PanelTrend.UcPanelTrendViewModel _vm;

        public TrendVariableDeleteCommand(PanelTrend.UcPanelTrendViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        void _viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TrnVarCnt")
            {
                if (CanExecuteChanged != null)
                {
                    CanExecuteChanged(this, new EventArgs());
                }
            }
        }


        public bool CanExecute(object parameter)
        {
            // Unlike the digital warn delete command, this allows the last variable to be removed:
            // a count of 1 still enables it.
            if (_vm.TrnVarCnt > 0)
            {
                return true;
            }
            return false;
        }

        public void Execute(object trendVarItem)
        {
            // There is no null check. A null parameter reaches the view model as null, and a
            // parameter of another type throws InvalidCastException.
            DeleteTrendVariable((PanelTrend.RowTrendVariableViewModel)trendVarItem);
        }

        private void DeleteTrendVariable(PanelTrend.RowTrendVariableViewModel trendVarItem)
        {
            _vm.DeleteTrendVariable(trendVarItem);
        }
    }
}
