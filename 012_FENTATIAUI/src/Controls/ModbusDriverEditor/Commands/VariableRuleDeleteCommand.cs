/*
 * A command that deletes the rule row passed as the parameter. It is enabled while at least one
 * rule exists, and it re-queries whenever RuleCnt is reported as changed.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class VariableRuleDeleteCommand : ICommand
    {
        PanelVariable.UcPanelVariableRulesViewModel _vm;

        public VariableRuleDeleteCommand(PanelVariable.UcPanelVariableRulesViewModel vm)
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


        public bool CanExecute(object RulesSourceItem)
        {
            // The last rule can be deleted, since a count of 1 still enables the command.
            if (_vm.RuleCnt > 0)
                return true;
            return false;
        }

        public void Execute(object RulesSourceItem)
        {
            // A null parameter does nothing. A non-null parameter of another type makes the cast
            // to RowRuleViewModel throw.
            if (RulesSourceItem != null)
            {
                DeleteVariableRule((PanelVariable.RowRuleViewModel)RulesSourceItem);
            }
        }

        private void DeleteVariableRule(PanelVariable.RowRuleViewModel rulesSourceItem)
        {
            _vm.DeleteVariableRule(rulesSourceItem);
        }
    }
}
