/*
 * Holds the editable fields of one variable rule; every setter stores the new value and notifies
 * bindings only when it differs from the old one.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    /// <summary>
    /// One rule of a variable: one or two comparisons (operator and value) and the result value
    /// written when they hold, before or after scaling.
    /// </summary>
    public class RowRuleViewModel : BaseViewModel
    {
        private readonly UcPanelVariableRulesViewModel _vm;

        public RowRuleViewModel(UcPanelVariableRulesViewModel vm)
        {
            _vm = vm;
        }

        private VariableRuleEnum _operator1;
        public VariableRuleEnum Operator1
        {
            get => _operator1;
            set
            {
                if (_operator1 == value) return;
                _operator1 = value;
                OnPropertyChanged(nameof(Operator1));
            }
        }

        private VariableRuleEnum _operator2;
        public VariableRuleEnum Operator2
        {
            get => _operator2;
            set
            {
                if (_operator2 == value) return;
                _operator2 = value;
                OnPropertyChanged(nameof(Operator2));
            }
        }

        private decimal _value1;
        public decimal Value1
        {
            get => _value1;
            set
            {
                // Decimal equality compares values, not scale, so changing 1.0 to 1.00 keeps the
                // old stored value and raises no notification.
                if (_value1 == value) return;
                _value1 = value;
                OnPropertyChanged(nameof(Value1));
            }
        }

        private decimal? _value2;
        public decimal? Value2
        {
            get => _value2;
            set
            {
                // This is lifted equality on decimal?: null to null is no change, null to 0 is a
                // change, and 2.50 to 2.5 is no change.
                if (_value2 == value) return;
                _value2 = value;
                OnPropertyChanged(nameof(Value2));
            }
        }

        private decimal? _result;
        public decimal? Result
        {
            get => _result;
            set
            {
                // The same nullable rule as Value2 applies: clearing the result to null from any
                // number notifies, and clearing it again does not.
                if (_result == value) return;
                _result = value;
                OnPropertyChanged(nameof(Result));
            }
        }

        private bool _applyAfterScaling;
        public bool ApplyAfterScaling
        {
            get => _applyAfterScaling;
            set
            {
                // The flag only records the choice for this row; nothing here scales values or
                // applies the rule.
                if (_applyAfterScaling == value) return;
                _applyAfterScaling = value;
                OnPropertyChanged(nameof(ApplyAfterScaling));
            }
        }
    }
}
