/*
 * Option for a wireless module family made of int settings, each exposed as a property that calls
 * OnPropertyChanged with its own name only when the assigned value differs from the stored one.
 * InputSleepTime also keeps the first value ever given to it in a nullable field that later
 * assignments leave alone. Either constructor passes the family to the base, and the owner one
 * then sets Owner.
 */
using System;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Options.WirelessModule
{
    [Serializable]
    public class ModSHDWWISENXXOption : OptionSwitchWireless
    {
        #region Property
        /// <summary>
        /// Null until InputSleepTime is first assigned, then holds that first value for good.
        /// </summary>
        private int? _default_default_inputSleepTime;
        private int _inputSleepTime;
        /// <summary>
        /// The remaining settings start at zero until assigned.
        /// </summary>
        private int _sleepTime;
        private int _keySleepTime;
        private int _ledOnFeedbackTime;
        private int _ledOnFeedbackOrphanTime;
        private int _keyOnRepeatTime;
        private int _optionFlag;
        private int _batteryLimit;
        #endregion

        #region Constructors
        public ModSHDWWISENXXOption()
            : base(OptionFamilies.Module_WindowsSensor_Wireless)
        {
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the family is fixed before Owner is set.
        /// </summary>
        public ModSHDWWISENXXOption(Interfaces.IElement owner)
            : this()
        {
            this.Owner = owner;
        }
        #endregion

        #region Public properties

        public int InputSleepTime
        {
            get { return _inputSleepTime; }
            set
            {
                // Checked before the change test, so a first assignment of 0 to a new instance
                // fills this field even though no notification is raised.
                if (_default_default_inputSleepTime == null) { _default_default_inputSleepTime = value; }
                if (_inputSleepTime != value)
                {
                    _inputSleepTime = value;
                    OnPropertyChanged("InputSleepTime");
                }
            }
        }

        public int SleepTime
        {
            get { return _sleepTime; }
            set
            {
                // Equal values are ignored, so assigning the same number again never notifies
                // listeners.
                if (_sleepTime != value)
                {
                    _sleepTime = value;
                    OnPropertyChanged("SleepTime");
                }
            }
        }

        public int KeySleepTime
        {
            get { return _keySleepTime; }
            set
            {
                if (_keySleepTime != value)
                {
                    _keySleepTime = value;
                    OnPropertyChanged("KeySleepTime");
                }
            }
        }

        public int LedOnFeedbackTime
        {
            get { return _ledOnFeedbackTime; }
            set
            {
                // Example: setting 10 notifies once; a second 10 does nothing, and 12 notifies
                // again.
                if (_ledOnFeedbackTime != value)
                {
                    _ledOnFeedbackTime = value;
                    OnPropertyChanged("LedOnFeedbackTime");
                }
            }
        }

        public int LedOnFeedbackOrphanTime
        {
            get { return _ledOnFeedbackOrphanTime; }
            set
            {
                if (_ledOnFeedbackOrphanTime != value)
                {
                    _ledOnFeedbackOrphanTime = value;
                    OnPropertyChanged("LedOnFeedbackOrphanTime");
                }
            }
        }

        public int KeyOnRepeatTime
        {
            get { return _keyOnRepeatTime; }
            set
            {
                if (_keyOnRepeatTime != value)
                {
                    _keyOnRepeatTime = value;
                    OnPropertyChanged("KeyOnRepeatTime");
                }
            }
        }

        public int OptionFlag
        {
            get { return _optionFlag; }
            set
            {
                // Any int is stored unchecked.
                if (_optionFlag != value)
                {
                    _optionFlag = value;
                    OnPropertyChanged("OptionFlag");
                }
            }
        }

        public int BatteryLimit
        {
            get { return _batteryLimit; }
            set
            {
                // Stored without a range check, including zero and negative values.
                if (_batteryLimit != value)
                {
                    _batteryLimit = value;
                    OnPropertyChanged("BatteryLimit");
                }
            }
        }

        #endregion
    }
}
