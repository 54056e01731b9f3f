/*
 * Keeps a combo box selection and a spin value in step with one integer parameter that encodes a
 * dimmer energy-save action. The reserved parameter values -1, 0, SEQU_A_VAL and SEQU_B_VAL each
 * select a fixed combo entry and disable the spin. Any other value selects
 * NewAndOldEnergySaveTimer and appears as the spin value. UpdateComboAndSpin carries parameter
 * changes into the combo and spin, and ComboOrSpinChanged carries user edits back into the
 * parameter. Two flags stop each direction from feeding back into the other, and ReleaseParameter
 * detaches this object from the parameter's PropertyChanged event.
 */
using System.Windows;
using System.ComponentModel;
using DevExpress.Xpf.Editors;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light004
{
    public class DimmerEnergySaveActionValue : INotifyPropertyChanged
    {
        /// <summary>
        /// Parameter codes for the EnergySaveTimer and EnergySaveTimerAlwaysOff choices.
        /// ComboOrSpinChanged writes them and UpdateComboAndSpin matches them, so both methods must
        /// change together.
        /// </summary>
        private const int SEQU_A_VAL = 30001;
        private const int SEQU_B_VAL = 30002;

        private FnLight004SignalStateLabelGenerator _lblGenerator;
        private int _comboCurrentValue;
        private IParameterRangeValued<int> _currentParameter;
        /// <summary>
        /// Set just before this object writes the parameter, so the CurrentValue notification
        /// echoing that write is skipped once. It starts false, so the first CurrentValue
        /// notification after construction is applied.
        /// </summary>
        private bool _updateValueParameterByComboOrSpin = false;
        /// <summary>
        /// True only while UpdateComboAndSpin is setting the combo and spin. While it is set, those
        /// setters don't call ComboOrSpinChanged, so the value is not written straight back to the
        /// parameter.
        /// </summary>
        private bool _isParameterUpdateByParameter = false;
        private bool _isSpinEnabled;
        private int _spinCurrentValue;
        private string _spinValueLabel;

        public event PropertyChangedEventHandler PropertyChanged;

        internal virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Reads the parameter's current value into the combo and spin, then listens for later
        /// changes. The subscription lets the parameter keep this object reachable until
        /// ReleaseParameter removes it.
        /// </summary>
        public DimmerEnergySaveActionValue(IParameterRangeValued<int> parameterToBind)
        {
            _currentParameter = parameterToBind;
            _lblGenerator = new FnLight004SignalStateLabelGenerator();

            UpdateComboAndSpin(_currentParameter.CurrentValue);

            _currentParameter.PropertyChanged += _currentParameter_PropertyChanged;
        }

        public IParameterRangeValued<int> CurrentParameter { get { return _currentParameter; } }

        /// <summary>
        /// A new value notifies the view and, unless UpdateComboAndSpin is making the change,
        /// writes the matching code to the parameter. Setting the same value again does nothing.
        /// </summary>
        public int ComboCurrentValue
        {
            get { return _comboCurrentValue; }
            set
            {
                if(_comboCurrentValue != value)
                {
                    _comboCurrentValue = value;
                    OnPropertyChanged("ComboCurrentValue");
                    
                    if(!_isParameterUpdateByParameter)
                        ComboOrSpinChanged();
                }
            }
        }

        /// <summary>
        /// Used as the parameter value only when the combo is on NewAndOldEnergySaveTimer; in that
        /// case ComboOrSpinChanged copies it to the parameter.
        /// </summary>
        public int SpinCurrentValue
        {
            get { return _spinCurrentValue; }
            set
            {
                if (_spinCurrentValue != value)
                {
                    _spinCurrentValue = value;
                    OnPropertyChanged("SpinCurrentValue");

                    if (!_isParameterUpdateByParameter)
                        ComboOrSpinChanged();
                }
            }
        }

        public bool IsSpinEnabled
        {
            get { return _isSpinEnabled; }
            set
            {
                if(_isSpinEnabled != value)
                {
                    _isSpinEnabled = value;
                    OnPropertyChanged("IsSpinEnabled");
                }
            }
        }

        public string SpinValueLabel
        {
            get { return _spinValueLabel;}
            set
            {
                if(_spinValueLabel != value)
                {
                    _spinValueLabel = value;
                    OnPropertyChanged("SpinValueLabel");
                }
            }
        }

        
        /// <summary>
        /// Unsubscribes and drops the parameter, and calling it a second time does nothing.
        /// Afterwards CurrentParameter returns null.
        /// </summary>
        public void ReleaseParameter()
        {
            if(_currentParameter != null)
            {
                _currentParameter.PropertyChanged -= _currentParameter_PropertyChanged;
                _currentParameter = null;
            }
        }

        #region Privates
        /// <summary>
        /// Only CurrentValue changes are handled. A notification that echoes this object's own
        /// write is skipped once; any other one rebuilds the combo and spin from the new value.
        /// </summary>
        private void _currentParameter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A live-signal sender always clears the echo flag, so a value that comes from the
            // device is not mistaken for an echo and skipped.
            if(sender is FENTATIA.IO.LiveSignals.LiveSignalInfo)
                _updateValueParameterByComboOrSpin = false;

            if (e.PropertyName == "CurrentValue")
            {
                if (_updateValueParameterByComboOrSpin)
                {
                    _updateValueParameterByComboOrSpin = false;
                    return;
                }

                // A parameter sender supplies its own new value, while the live-signal branch
                // below reads the bound parameter instead.
                if(sender is IParameterRangeValued<int>)
                {
                    var p = sender as IParameterRangeValued<int>;
                    UpdateComboAndSpin(p.CurrentValue);
                }
                else if (sender is FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_PirLuxFunction)
                { 
                    // il parametro di ritorno della status e quello di update inviati dalla UI hanno lo stesso nome, quindi cade qui
                    UpdateComboAndSpin(_currentParameter.CurrentValue);
                }
            }
        }
        
        /// <summary>
        /// Turns the combo choice into a parameter code. For example, EnergySaveTimer writes 30001
        /// and disables the spin. NewAndOldEnergySaveTimer enables the spin, writes the spin value
        /// (say 120) and builds the label from it. The echo flag is set before any write so the
        /// notification that follows is ignored.
        /// </summary>
        private void ComboOrSpinChanged()
        {
            _updateValueParameterByComboOrSpin = true;

            EnergySaveTimerDimmerActions actNeworOldEEnergySaveTimer_RT_Control = (EnergySaveTimerDimmerActions)this.ComboCurrentValue;

            if (actNeworOldEEnergySaveTimer_RT_Control == EnergySaveTimerDimmerActions.NewRealTimeControlOff)
            {
                CurrentParameter.CurrentValue = -1;
                SpinValueLabel = string.Empty;
                this.IsSpinEnabled = false;
                return;
            }
            else if (actNeworOldEEnergySaveTimer_RT_Control == EnergySaveTimerDimmerActions.NewRealTimeControlOn)
            {
                CurrentParameter.CurrentValue = 0;
                SpinValueLabel = string.Empty;
                this.IsSpinEnabled = false;
                return;
            }
            else if (actNeworOldEEnergySaveTimer_RT_Control == EnergySaveTimerDimmerActions.EnergySaveTimer)
            {
                CurrentParameter.CurrentValue = SEQU_A_VAL;
                SpinValueLabel = string.Empty;
                this.IsSpinEnabled = false;
                return;
            }
            else if (actNeworOldEEnergySaveTimer_RT_Control == EnergySaveTimerDimmerActions.EnergySaveTimerAlwaysOff)
            {
                CurrentParameter.CurrentValue = SEQU_B_VAL;
                SpinValueLabel = string.Empty;
                this.IsSpinEnabled = false;
                return;
            }
            else if (actNeworOldEEnergySaveTimer_RT_Control == EnergySaveTimerDimmerActions.NewAndOldEnergySaveTimer)
            {
                this.IsSpinEnabled = true;
                CurrentParameter.CurrentValue = SpinCurrentValue;
                SpinValueLabel = _lblGenerator.GetEventLabel(this.SpinCurrentValue);
            }
        }

        /// <summary>
        /// Maps a parameter value to combo and spin: -1 and 0 select entries -1 and 0, 30001
        /// selects 1 and 30002 selects 2. Any other value, such as 120, selects
        /// NewAndOldEnergySaveTimer and sets the spin to 120. For the reserved codes the spin value
        /// is left as it was.
        /// </summary>
        private void UpdateComboAndSpin(int valueToApply)
        {
            _isParameterUpdateByParameter = true;

            if (valueToApply == -1)
            {
                ComboCurrentValue = -1;
                this.IsSpinEnabled = false;
            }
            else if (valueToApply == 0)
            {
                ComboCurrentValue = 0;
                this.IsSpinEnabled = false;
            }
            else if (valueToApply == SEQU_A_VAL)
            {
                ComboCurrentValue = 1;
                this.IsSpinEnabled = false;
            }
            else if (valueToApply == SEQU_B_VAL)
            {
                ComboCurrentValue = 2;
                this.IsSpinEnabled = false;
            }
            else //if all are false
            {
                ComboCurrentValue = (int)EnergySaveTimerDimmerActions.NewAndOldEnergySaveTimer;
                IsSpinEnabled = true;
                this.SpinCurrentValue = valueToApply;
            }
            // Cleared at the end so that later user edits reach the parameter again.
            _isParameterUpdateByParameter = false;
        }
        #endregion
    }
}
