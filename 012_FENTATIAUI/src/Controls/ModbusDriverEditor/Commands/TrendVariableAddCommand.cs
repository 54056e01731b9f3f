/*
 * A command that adds a trend variable. It is enabled while the trend holds fewer than 15
 * variables, and it re-queries whenever TrnVarCnt is reported as changed.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    class TrendVariableAddCommand : ICommand
    {
        PanelTrend.UcPanelTrendViewModel _vm;

        public TrendVariableAddCommand(PanelTrend.UcPanelTrendViewModel vm)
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
            // A count of 14 still allows one more add. Once the view model reports 15, the command
            // turns off.
            if (_vm.TrnVarCnt < 15)
            {
                return true;
            }
            return false;
        }

        public void Execute(object trendVarItem)
        {
            // The parameter is ignored; the view model decides what the new variable contains.
            AddNewTrendVariable();
        }

        private void AddNewTrendVariable()
        {
            _vm.AddNewTrendVariable();
        }
    }
}
