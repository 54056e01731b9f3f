/*
 * Holds one rule row: two integer operator codes, a required Value1, an optional Value2 and
 * Result, and an ApplyAfterScaling flag. Each property raises PropertyChanged only when its value
 * actually changes. Equality is by value over these six fields, and the rule editor's list
 * comparison and Remove rely on it. Two separate rows with the same values therefore count as the
 * same rule.
 */
using System.ComponentModel;
using FENTATIA.Extensions;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.RuleEditor
{
    public class RuleRow : BaseViewModel
    {
        #region Constructor
        /// <summary>
        /// Defaults are operators 0, Value1 0, Value2 and Result null, and ApplyAfterScaling false.
        /// </summary>
        public RuleRow() : this(0, 0, 0, null, null, false)
        {
        }
        public RuleRow(int op1, int op2, decimal val1, decimal? val2, decimal? res, bool afterScal)
        {
            this.Operator1 = op1;
            this.Operator2 = op2;
            this.Value1 = val1;
            this.Value2 = val2;
            this.Result = res;
            this.ApplyAfterScaling = afterScal;
        }

        /// <summary>
        /// Compares the six values only, and returns false for null or any object that is not a
        /// RuleRow. A nullable value equals another only when both are null or both hold the same
        /// number, so null and 0 differ. Decimal comparison ignores trailing zeros, so 1.0 equals
        /// 1.00.
        /// </summary>
        public override bool Equals(object obj)
        {
            var right = obj as RuleRow;
            if (right == null)
                return false;

            if (this.Operator1 == right.Operator1 &&
                this.Operator2 == right.Operator2 &&
                this.Value1 == right.Value1 &&
                this.Value2 == right.Value2 &&
                this.Result == right.Result &&
                this.ApplyAfterScaling == right.ApplyAfterScaling)
                return true;

            return false;
        }

        #endregion

        #region Data Fields

        private int _operator1;
        private int _operator2;
        private decimal _value1;
        private decimal? _value2;
        private decimal? _result;
        private bool _afterScale;
        /// <summary>
        /// Set to true only by OnViewModelPropertyChanged. HashChanged reports it, and GetHashCode
        /// mixes it in.
        /// </summary>
        private bool _hashChanged = false;

        #endregion

        #region Public Members

        public int Operator1
        {
            get
            {
                return (this._operator1);
            }
            set
            {
                if (_operator1 == value)
                    return;
                _operator1 = value;

                OnPropertyChanged("Operator1");

            }
        }

        public int Operator2
        {
            get
            {
                return (this._operator2);
            }
            set
            {
                if (_operator2 == value)
                    return;
                _operator2 = value;

                OnPropertyChanged("Operator2");

            }
        }

        public decimal Value1
        {
            get
            {
                return (this._value1);
            }
            set
            {
                // Decimal equality treats 1.0 and 1.00 as the same value. Changing only the scale
                // therefore raises no notification and keeps the old scale.
                if (Equals(_value1, value))
                    return;

                _value1 = value;
                OnPropertyChanged("Value1");

            }
        }

        public decimal? Value2
        {
            get
            {
                return _value2;
            }
            set
            {
                // Null and a number are unequal, so clearing Value2 raises a notification.
                if (Equals(_value2, value))
                    return;

                _value2 = value;
                OnPropertyChanged("Value2");

            }
        }
        public decimal? Result
        {
            get
            {
                return _result;
            }
            set
            {
                if (Equals(_result, value))
                    return;

                _result = value;
                OnPropertyChanged("Result");

            }
        }

        public bool ApplyAfterScaling
        {
            get
            {
                return _afterScale;
            }
            set
            {
                if (_afterScale == value)
                    return;
                _afterScale = value;
                OnPropertyChanged("ApplyAfterScaling");

            }
        }
        /// <summary>
        /// Only reads the flag; calling it does not reset the flag.
        /// </summary>
        public bool HashChanged()
        {
            return _hashChanged;
        }
        #endregion

        #region Public Methods

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _hashChanged = true;
        }
        /// <summary>
        /// Combines the six values, the base class's IsPropertyChangedEnabled and _hashChanged. The
        /// unchecked block lets the multiplications wrap on overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 935114829;
                hashCode = hashCode * -1521134295 + IsPropertyChangedEnabled.GetHashCode();
                hashCode = hashCode * -1521134295 + Operator1.GetHashCode();
                hashCode = hashCode * -1521134295 + Operator2.GetHashCode();
                hashCode = hashCode * -1521134295 + Value1.GetHashCode();
                hashCode = hashCode * -1521134295 + Value2.GetHashCode();
                hashCode = hashCode * -1521134295 + Result.GetHashCode();
                hashCode = hashCode * -1521134295 + ApplyAfterScaling.GetHashCode();
                hashCode = hashCode * -1521134295 + _hashChanged.GetHashCode();
                return hashCode;
            }
        }
        #endregion
    }
}
