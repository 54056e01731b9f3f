/*
 * Option for a wireless module family mixing int, bool and double settings. Each setter stores the
 * new value and raises OnPropertyChanged with the property's name only when it differs from the
 * current one. StartAddressForFastOutput and DisableAnalogueVariables also keep their first
 * assigned value in nullable default fields that later assignments never overwrite. The owner
 * constructor runs the parameterless one, which hands the family to the base, before setting
 * Owner.
 */
using System;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Options.WirelessModule
{
    [Serializable]
    public class ModSHJREOption : OptionSwitchWireless
    {
        private int _startAddressForFastOutput;
        /// <summary>
        /// Stays null until StartAddressForFastOutput is first assigned; from then on it holds that
        /// first value.
        /// </summary>
        private int? _default_startAddressForFastOutput;

        #region Property
        private bool _disableAnalogueVariables;
        /// <summary>
        /// Same first-value capture, for DisableAnalogueVariables.
        /// </summary>
        private bool? _default_disableAnalogueVariables;
        private bool _enableKwhOnly;
        private bool _enableKwhVAW;
        private bool _enableKwhVAWWdmdPFVAVar;
        /// <summary>
        /// The window trigger fields start at zero and are compared exactly.
        /// </summary>
        private double _windowTriggerKwh = 0;
        private double _windowTriggerW = 0;
        private double _windowTriggerV = 0;
        private double _windowTriggerA = 0;
        private int _fastAnalogueRefreshTime;
        private int _txRadioPower;
        #endregion

        #region Constructors
        public ModSHJREOption()
            : base(OptionFamilies.Module__SHJRE_option)
        {
        }

        /// <summary>
        /// The base gets the family from the chained constructor before Owner is set here.
        /// </summary>
        public ModSHJREOption(Interfaces.IElement owner)
            : this()
        {
            this.Owner = owner;
        }

        #endregion

        #region Public properties
        public int StartAddressForFastOutput
        {
            get { return _startAddressForFastOutput; }
            set
            {
                // Filled before the change test: on a new instance, setting 0 stores 0 as the
                // default but notifies nothing, because the field already holds 0.
                if (_default_startAddressForFastOutput == null) { _default_startAddressForFastOutput = value; }
                if (_startAddressForFastOutput != value)
                {
                    _startAddressForFastOutput = value;
                    OnPropertyChanged("StartAddressForFastOutput");
                }
            }
        }

        public bool DisableAnalogueVariables
        {
            get { return _disableAnalogueVariables; }
            set
            {
                // Whatever is assigned first is kept, even a value equal to the current one.
                if (_default_disableAnalogueVariables == null) { _default_disableAnalogueVariables = value; }
                if (_disableAnalogueVariables != value)
                {
                    _disableAnalogueVariables = value;
                    OnPropertyChanged("DisableAnalogueVariables");
                }
            }
        }

        public bool EnableKwhOnly
        {
            get { return _enableKwhOnly; }
            set
            {
                // Equal values are skipped, so only real changes reach listeners.
                if (_enableKwhOnly != value)
                {
                    _enableKwhOnly = value;
                    OnPropertyChanged("EnableKwhOnly");
                }
            }
        }

        public bool EnableKwhVAW
        {
            get { return _enableKwhVAW; }
            set
            {
                if (_enableKwhVAW != value)
                {
                    _enableKwhVAW = value;
                    OnPropertyChanged("EnableKwhVAW");
                }
            }
        }

        public bool EnableKwhVAWWdmdPFVAVar
        {
            get { return _enableKwhVAWWdmdPFVAVar; }
            set
            {
                if (_enableKwhVAWWdmdPFVAVar != value)
                {
                    _enableKwhVAWWdmdPFVAVar = value;
                    OnPropertyChanged("EnableKwhVAWWdmdPFVAVar");
                }
            }
        }

        public double WindowTriggerKwh
        {
            get { return _windowTriggerKwh; }
            set
            {
                // Exact double comparison: assigning NaN notifies every time because NaN never
                // equals itself, and 0.0 and -0.0 count as equal.
                if (_windowTriggerKwh != value)
                {
                    _windowTriggerKwh = value;
                    OnPropertyChanged("WindowTriggerKwh");
                }
            }
        }

        public double WindowTriggerW
        {
            get { return _windowTriggerW; }
            set
            {
                // Example: 0 to 3.0 notifies; 3.0 again does not.
                if (_windowTriggerW != value)
                {
                    _windowTriggerW = value;
                    OnPropertyChanged("WindowTriggerW");
                }
            }
        }

        public double WindowTriggerV
        {
            get { return _windowTriggerV; }
            set
            {
                if (_windowTriggerV != value)
                {
                    _windowTriggerV = value;
                    OnPropertyChanged("WindowTriggerV");
                }
            }
        }

        public double WindowTriggerA
        {
            get { return _windowTriggerA; }
            set
            {
                if (_windowTriggerA != value)
                {
                    _windowTriggerA = value;
                    OnPropertyChanged("WindowTriggerA");
                }
            }
        }

        public int FastAnalogueRefreshTime
        {
            get { return _fastAnalogueRefreshTime; }
            set
            {
                // The refresh value is stored without a range check.
                if (_fastAnalogueRefreshTime != value)
                {
                    _fastAnalogueRefreshTime = value;
                    OnPropertyChanged("FastAnalogueRefreshTime");
                }
            }
        }

        public int TxRadioPower
        {
            get { return _txRadioPower; }
            set
            {
                // Any int is kept as given; TxRadioPower has no range check.
                if (_txRadioPower != value)
                {
                    _txRadioPower = value;
                    OnPropertyChanged("TxRadioPower");
                }
            }
        }
        #endregion
    }
}
