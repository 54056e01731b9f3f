/*
 * Adds four red-LED flags on top of the PIR settings inherited from OptionPirNoLedModule. Its
 * family value goes to the base constructor, which sets the PIR defaults before this constructor
 * sets the LED flags. Each flag notifies only when its value changes, and no setter clears the
 * other flags. Reset comes unchanged from the base, so it restores captured PIR defaults but not
 * these flags.
 */
namespace FENTATIA.Model.Options
{
    using FENTATIA.Model.Common;

    [System.Serializable]
    public class OptionPirRedLedModule : OptionPirNoLedModule
    {
        #region property private fields
        private bool _redLedAlarm;

        private bool _redLedMovment;

        private bool _redLedNone;

        private bool _redLedPresence;

        #endregion property private fields

        #region constructor

        public OptionPirRedLedModule()
            : base(OptionFamilies.Module_Red_Led_Pir)
        {
            // None starts set and the other three start cleared; nothing keeps exactly one of them
            // set later.
            _redLedNone = true;
            _redLedPresence = false;
            _redLedMovment = false;
            _redLedAlarm = false;
        }
        #endregion constructor

        #region public boolean properties
        public bool RedLedNone
        {
            get
            {
                return _redLedNone;
            }

            set
            {
                // Skipping equal values means repeated writes of the same flag raise no
                // notification.
                if (_redLedNone != value)
                {
                    _redLedNone = value;
                    OnPropertyChanged("RedLedNone");
                }
            }
        }

        public bool RedLedPresence
        {
            get
            {
                return _redLedPresence;
            }

            set
            {
                if (_redLedPresence != value)
                {
                    _redLedPresence = value;
                    OnPropertyChanged("RedLedPresence");
                }
            }
        }

        public bool RedLedMovment
        {
            get
            {
                return _redLedMovment;
            }

            set
            {
                if (_redLedMovment != value)
                {
                    _redLedMovment = value;
                    OnPropertyChanged("RedLedMovment");
                }
            }
        }

        public bool RedLedAlarm
        {
            get
            {
                return _redLedAlarm;
            }

            set
            {
                if (_redLedAlarm != value)
                {
                    _redLedAlarm = value;
                    OnPropertyChanged("RedLedAlarm");
                }
            }
        }
        #endregion public boolean properties

        #region public methods
        /// <summary>
        /// Returns an empty string in place of the inherited result, so this module adds no tag
        /// text.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }
        #endregion public methods
    }
}
