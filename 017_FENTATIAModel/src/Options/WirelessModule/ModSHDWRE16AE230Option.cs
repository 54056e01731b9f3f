/*
 * Wireless module option whose settings are change-notifying properties: each setter stores the
 * value and calls OnPropertyChanged with the property name only when it differs from the stored
 * one. DisableAnalogueVariables and StartAddressForFastOutput also capture the first value
 * assigned to them in nullable default fields that later assignments leave unchanged. The owner
 * constructor first runs the parameterless one, which passes this option's family to the base.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Options.WirelessModule
{
    [Serializable]
    public class ModSHDWRE16AE230Option : OptionSwitchWireless
    {
        private bool _disableAnalogueVariables;
        /// <summary>
        /// Null until DisableAnalogueVariables is first set; after that it keeps that first value.
        /// </summary>
        private bool? _default_disableAnalogueVariables;
        private int _startAddressForFastOutput;
        /// <summary>
        /// Likewise holds the first StartAddressForFastOutput value, e.g. 100 if that came first,
        /// even after a later set to 200.
        /// </summary>
        private int? _default_startAddressForFastOutput;
        private bool _enableKwhOnly;
        private bool _enableKwhVAW;
        private bool _enableKwhVAWWdmdPFVAVar;
        private int _fastAnalogueRefreshTime;

        /// <summary>
        /// The four window trigger fields start at zero.
        /// </summary>
        private double _windowTriggerKwh = 0;
        private double _windowTriggerW = 0;
        private double _windowTriggerV = 0;
        private double _windowTriggerA = 0;



        public ModSHDWRE16AE230Option()
            : base(OptionFamilies.Module__SHDWRE16AE230_option)
        { }

        /// <summary>
        /// Owner is assigned only after the base has been given the option family.
        /// </summary>
        public ModSHDWRE16AE230Option(Interfaces.IElement owner)
            : this()
        {
            this.Owner = owner;
        }

        public bool DisableAnalogueVariables
        {
            get { return _disableAnalogueVariables; }
            set
            {
                // Runs ahead of the change test, so the default is captured even when the first
                // value matches the current field.
                if (_default_disableAnalogueVariables == null) { _default_disableAnalogueVariables = value; }
                if (_disableAnalogueVariables != value)
                {
                    _disableAnalogueVariables = value;
                    OnPropertyChanged("DisableAnalogueVariables");
                }
            }
        }

        public int StartAddressForFastOutput
        {
            get { return _startAddressForFastOutput; }
            set
            {
                // Example: on a new instance, setting 0 and then 16 makes the default 0 with no
                // notification, then stores 16 and notifies StartAddressForFastOutput.
                if (_default_startAddressForFastOutput == null) { _default_startAddressForFastOutput = value; }
                if (_startAddressForFastOutput != value)
                {
                    _startAddressForFastOutput = value;
                    OnPropertyChanged("StartAddressForFastOutput");
                }
            }
        }

        public bool EnableKwhOnly
        {
            get { return _enableKwhOnly; }
            set
            {
                // Skips the notification when the value is unchanged, so listeners see no
                // redundant updates.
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

        public int FastAnalogueRefreshTime
        {
            get { return _fastAnalogueRefreshTime; }
            set
            {
                // Stored without any range check.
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
                // Compared with exact double equality, so NaN notifies on every assignment, while
                // 0.0 and -0.0 count as the same value.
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
                // Example: changing 0 to 1.5 notifies; setting 1.5 again does not.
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
