/*
 * Settings of a wireless module option family, held as properties that call OnPropertyChanged with
 * the property's name only when the stored value actually changes. DisableAnalogueVariables also
 * records the first value ever assigned in a nullable default field, which later assignments leave
 * as it is. Both constructors give the base the option family through the parameterless one, and
 * the second then attaches the owning element.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Options.WirelessModule
{
    [Serializable]
    public class ModSHDWEM16A230Option : OptionSwitchWireless
    {
        private bool _disableAnalogueVariables;
        /// <summary>
        /// Null until DisableAnalogueVariables is first assigned, then fixed at that value.
        /// </summary>
        private bool? _default_disableAnalogueVariables;
        private bool _enableKwhOnly;
        private bool _enableKwhVAW;
        private bool _enableKwhVAWWdmdPFVAVar;
        private int _fastAnalogueRefreshTime;

        /// <summary>
        /// Window trigger values start at zero and are compared exactly in their setters.
        /// </summary>
        private double _windowTriggerKwh = 0;
        private double _windowTriggerW = 0;
        private double _windowTriggerV = 0;
        private double _windowTriggerA = 0;


        public ModSHDWEM16A230Option()
            : base(OptionFamilies.Module_SHDWEM16A230_Wireless)
        { }

        /// <summary>
        /// Chains to the parameterless constructor so the family is set before Owner.
        /// </summary>
        public ModSHDWEM16A230Option(Interfaces.IElement owner)
            : this()
        {
            this.Owner = owner;
        }

        public bool DisableAnalogueVariables
        {
            get { return _disableAnalogueVariables; }
            set
            {
                // Recorded before the change check, so even a first assignment equal to the
                // current value fills the default; e.g. setting false on a new instance stores
                // false here but raises no notification.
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
                // Assigning the current value again does nothing, so listeners only hear real
                // changes.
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
                // Same rule: a notification only when the flag flips.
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

        public int FastAnalogueRefreshTime
        {
            get { return _fastAnalogueRefreshTime; }
            set
            {
                // No range check: any int, including zero or a negative value, is stored as given.
                if (_fastAnalogueRefreshTime != value)
                {
                    _fastAnalogueRefreshTime = value;
                    OnPropertyChanged("FastAnalogueRefreshTime");
                }
            }
        }

        public double WindowTriggerKwh
        {
            get { return _windowTriggerKwh; }
            set
            {
                // Exact double comparison: NaN never equals itself, so assigning NaN notifies
                // every time, while 0.0 and -0.0 count as the same value.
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
                // Example: a new instance set to 5 notifies once; setting 5 again is skipped.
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
    }
}
