/*
 * Adds five white-LED flags to the inherited PIR settings; unlike the blue and red modules, it
 * also has a GuideLight flag. The constructor passes this module's family value to the base, which
 * fills in the PIR defaults, and then sets the five flags. Each flag setter stores and notifies
 * only when the value actually changes. The setters are independent, so any mix of flags can be
 * set at once. Reset is inherited unchanged: it restores captured PIR defaults but leaves all five
 * LED flags as they are.
 */
namespace FENTATIA.Model.Options
{
    using FENTATIA.Model.Common;

    [System.Serializable]
    public class OptionPirWhiteLedModule : OptionPirNoLedModule
    {
        #region property private fields
        private bool _whiteLedAlarm;

        private bool _whiteLedGuideLight;

        private bool _whiteLedMovment;

        private bool _whiteLedNone;

        private bool _whiteLedPresence;

        #endregion property private fields

        #region constructor

        public OptionPirWhiteLedModule()
            : base(OptionFamilies.Module_White_Led_Pir)
        {
            // Only None starts true; GuideLight, Presence, Movment and Alarm start false.
            _whiteLedNone = true;
            _whiteLedGuideLight = false;
            _whiteLedPresence = false;
            _whiteLedMovment = false;
            _whiteLedAlarm = false;
        }

        #endregion constructor

        #region public integer properties
        #endregion public integer properties

        #region public boolean properties
        public bool WhiteLedNone
        {
            get
            {
                return _whiteLedNone;
            }

            set
            {
                // An equal value is dropped before the store, so no notification fires for it.
                if (_whiteLedNone != value)
                {
                    _whiteLedNone = value;
                    OnPropertyChanged("WhiteLedNone");
                }
            }
        }

        public bool WhiteLedGuideLight
        {
            get
            {
                return _whiteLedGuideLight;
            }

            set
            {
                // This flag is separate from OptionGuideLight's GuideLightOnOff; this class
                // neither reads nor sets that other option.
                if (_whiteLedGuideLight != value)
                {
                    _whiteLedGuideLight = value;
                    OnPropertyChanged("WhiteLedGuideLight");
                }
            }
        }

        public bool WhiteLedPresence
        {
            get
            {
                return _whiteLedPresence;
            }

            set
            {
                if (_whiteLedPresence != value)
                {
                    _whiteLedPresence = value;
                    OnPropertyChanged("WhiteLedPresence");
                }
            }
        }

        public bool WhiteLedMovment
        {
            get
            {
                return _whiteLedMovment;
            }

            set
            {
                if (_whiteLedMovment != value)
                {
                    _whiteLedMovment = value;
                    OnPropertyChanged("WhiteLedMovment");
                }
            }
        }

        public bool WhiteLedAlarm
        {
            get
            {
                return _whiteLedAlarm;
            }

            set
            {
                if (_whiteLedAlarm != value)
                {
                    _whiteLedAlarm = value;
                    OnPropertyChanged("WhiteLedAlarm");
                }
            }
        }
        #endregion public boolean properties

        #region public string properties
        #endregion public string properties

        #region public methods
        /// <summary>
        /// Returns an empty string instead of the inherited result, so this module adds no tag
        /// text.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }
        #endregion public methods
    }
}
