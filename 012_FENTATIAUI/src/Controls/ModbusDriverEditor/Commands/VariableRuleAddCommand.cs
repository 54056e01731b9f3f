/*
 * A command that adds a rule to the variable's rule list. It is enabled while fewer than 100 rules
 * exist, and it re-queries whenever RuleCnt is reported as changed.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class VariableRuleAddCommand : ICommand
    {
        PanelVariable.UcPanelVariableRulesViewModel _vm;

        public VariableRuleAddCommand(PanelVariable.UcPanelVariableRulesViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        void _viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RuleCnt")
            {
                if (CanExecuteChanged != null)
                {
                    CanExecuteChanged(this, new EventArgs());
                }
            }
        }

        public bool CanExecute(object parameter)
        {
            // A count of 99 allows one more rule. At 100 the command turns off until a rule is
            // removed and RuleCnt is raised again.
            if (_vm.RuleCnt < 100)
                return true;
            return false;
        }

        public void Execute(object parameter)
        {
            AddNewVariableRule();
        }

        private void AddNewVariableRule()
        {
            _vm.AddNewVariableRule();
        }
    }
}
