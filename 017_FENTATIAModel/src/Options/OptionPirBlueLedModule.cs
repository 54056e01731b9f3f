/*
 * Extends the PIR option with four blue-LED flags. It passes its own family value up, so the base
 * constructor sets the PIR defaults first and this constructor then sets the LED flags. Each flag
 * setter stores and notifies only on a real change. The setters are independent, so turning one
 * flag on does not clear the others. Reset is inherited unchanged: it restores only the PIR values
 * that have captured defaults and leaves these four flags as they are.
 */
namespace FENTATIA.Model.Options
{
    using FENTATIA.Model.Common;

    [System.Serializable]
    public class OptionPirBLueLedModule : OptionPirNoLedModule
    {
        #region property private fields
        private bool _blueLedAlarm;

        private bool _blueLedMovment;

        private bool _blueLedNone;

        private bool _blueLedPresence;
        #endregion property private fields

        #region constructor

        public OptionPirBLueLedModule()
            : base(OptionFamilies.Module_Blue_Led_Pir)
        {
            // Only the None flag starts set; Presence, Movment and Alarm start cleared.
            _blueLedNone = true;
            _blueLedPresence = false;
            _blueLedMovment = false;
            _blueLedAlarm = false;
        }

        #endregion constructor

        #region public boolean properties
        public bool BlueLedNone
        {
            get
            {
                return _blueLedNone;
            }

            set
            {
                // An equal assignment is ignored, so writing the same value again raises no
                // notification.
                if (_blueLedNone != value)
                {
                    _blueLedNone = value;
                    OnPropertyChanged("BlueLedNone");
                }
            }
        }

        public bool BlueLedPresence
        {
            get
            {
                return _blueLedPresence;
            }

            set
            {
                if (_blueLedPresence != value)
                {
                    _blueLedPresence = value;
                    OnPropertyChanged("BlueLedPresence");
                }
            }
        }

        public bool BlueLedMovment
        {
            get
            {
                return _blueLedMovment;
            }

            set
            {
                if (_blueLedMovment != value)
                {
                    _blueLedMovment = value;
                    OnPropertyChanged("BlueLedMovment");
                }
            }
        }

        public bool BlueLedAlarm
        {
            get
            {
                return _blueLedAlarm;
            }

            set
            {
                if (_blueLedAlarm != value)
                {
                    _blueLedAlarm = value;
                    OnPropertyChanged("BlueLedAlarm");
                }
            }
        }
        #endregion public boolean properties

        #region public methods
        /// <summary>
        /// Overrides the inherited result with an empty string, so this module adds no tag text.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }
        #endregion public methods
    }
}
