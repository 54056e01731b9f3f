/*
 * Option for a wireless module family combining int, bool and double settings, each a property
 * whose setter stores a new value and calls OnPropertyChanged with the property name only when the
 * value differs from the stored one. StartAddressForFastOutput and DisableAnalogueVariables also
 * capture their first assigned value in nullable default fields that later assignments leave
 * unchanged. The constructors pass the family to the base and, in the owner case, then set Owner.
 */
using System;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Options.WirelessModule
{
    [Serializable]
    public class ModSHJEMOption : OptionSwitchWireless
    {
        private int _startAddressForFastOutput;
        /// <summary>
        /// Null until StartAddressForFastOutput is first set; then fixed at that first value,
        /// whatever follows.
        /// </summary>
        private int? _default_startAddressForFastOutput;

        #region Property
        private bool _disableAnalogueVariables;
        /// <summary>
        /// The same first-value capture for DisableAnalogueVariables.
        /// </summary>
        private bool? _default_disableAnalogueVariables;
        private bool _enableKwhOnly;
        private bool _enableKwhVAW;
        private bool _enableKwhVAWWdmdPFVAVar;
        /// <summary>
        /// Window trigger fields start at zero and are compared exactly.
        /// </summary>
        private double _windowTriggerKwh = 0;
        private double _windowTriggerW = 0;
        private double _windowTriggerV = 0;
        private double _windowTriggerA = 0;
        private int _fastAnalogueRefreshTime;
        private int _txRadioPower;
        #endregion

        #region Constructors
        public ModSHJEMOption()
            : base(OptionFamilies.Module__SHJEM_option)
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the base receives the family before Owner is
        /// set.
        /// </summary>
        public ModSHJEMOption(Interfaces.IElement owner)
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
                // Captured ahead of the equality test: on a new instance, setting 0 fills the
                // default with 0 yet raises no notification, since the field already holds 0.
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
                // The first value assigned wins here, even when it equals the current one.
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
                // No notification when the value is unchanged, so listeners react only to real
                // edits.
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
                // Exact double comparison: NaN always notifies since it never equals itself, and
                // -0.0 is treated as equal to 0.0.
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
                // Example: moving from 0 to 2.5 notifies once; assigning 2.5 again is skipped.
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
                // No range check is applied to the refresh value.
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
                // Any int is stored as given; there is no range check on TxRadioPower.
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
