/*
 * Option for a wireless module family holding seven int settings, each a property that stores a
 * new value and calls OnPropertyChanged with its name only when the value differs. Unlike several
 * sibling options, it keeps no first-value defaults. Both constructors pass the family to the
 * base, and the owner one then sets Owner.
 */
using System;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Options.WirelessModule
{
    [Serializable]
    public class ModSHxxXWLS4Option : OptionSwitchWireless
    {
        #region Property
        /// <summary>
        /// All settings start at zero until assigned.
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
        public ModSHxxXWLS4Option()
            : base(OptionFamilies.Module_Switch_Wireless)
        {
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the family is in place before Owner.
        /// </summary>
        public ModSHxxXWLS4Option(Interfaces.IElement owner)
            : this()
        {
            this.Owner = owner;
        }
        #endregion

        #region Public properties
        public int SleepTime
        {
            get { return _sleepTime; }
            set
            {
                // Reassigning the current value is skipped, so no redundant notification is
                // raised.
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
                // Any int is stored as given, with no range check.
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
                // Example: setting 20 on a new instance notifies once; setting 20 again does
                // nothing.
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
