/*
 * Extends the no-LED PIR option with two groups of LED behaviour flags, white and blue, each
 * exposed as a change-notifying boolean property, and passes the Module_Pir_U family to its base.
 * The constructor starts each group with its None flag on and the rest off. Setters raise
 * OnPropertyChanged only when the value actually changes, and GetAsTag yields an empty tag.
 */
using System;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Options
{
    [Serializable]
    public class OptionPirUModule : OptionPirNoLedModule
    {
        /// <summary>
        /// Fields are written directly rather than through the properties, so building the object
        /// raises no change notifications. The start state is WhiteLedNone and BlueLedNone true,
        /// with every other flag false.
        /// </summary>
        public OptionPirUModule() : base(OptionFamilies.Module_Pir_U)
        {
            _whiteLedNone = true;
            _whiteLedGuideLight = false;
            _whiteLedPresence = false;
            _whiteLedMovment = false;
            _whiteLedAlarm = false;
            _blueLedNone = true;
            _blueLedPresence = false;
            _blueLedMovment = false;
            _blueLedAlarm = false;
        }

        /// <summary>
        /// Unlike the Modbus option's setters, these store no first-value default, only the current
        /// value. Setting a mode flag such as WhiteLedAlarm to true leaves WhiteLedNone true,
        /// because no setter touches another flag.
        /// </summary>
        public bool WhiteLedNone
        {
            get { return _whiteLedNone; }
            set
            {
                if (_whiteLedNone != value)
                {
                    _whiteLedNone = value;
                    OnPropertyChanged(nameof(WhiteLedNone));
                }
            }
        }

        public bool WhiteLedGuideLight
        {
            get { return _whiteLedGuideLight; }
            set
            {
                if (_whiteLedGuideLight != value)
                {
                    _whiteLedGuideLight = value;
                    OnPropertyChanged(nameof(WhiteLedGuideLight));
                }
            }
        }


        public bool WhiteLedPresence
        {
            get { return _whiteLedPresence; }
            set
            {
                if (_whiteLedPresence != value)
                {
                    _whiteLedPresence = value;
                    OnPropertyChanged(nameof(WhiteLedPresence));
                }
            }
        }


        public bool WhiteLedMovment
        {
            get { return _whiteLedMovment; }
            set
            {
                if (_whiteLedMovment != value)
                {
                    _whiteLedMovment = value;
                    OnPropertyChanged(nameof(WhiteLedMovment));
                }
            }
        }


        public bool WhiteLedAlarm
        {
            get { return _whiteLedAlarm; }
            set
            {
                if (_whiteLedAlarm != value)
                {
                    _whiteLedAlarm = value;
                    OnPropertyChanged(nameof(WhiteLedAlarm));
                }
            }
        }

        /// <summary>
        /// The blue group has no GuideLight flag; its four properties follow the same change-only
        /// notification as the white ones.
        /// </summary>
        public bool BlueLedNone
        {
            get { return _blueLedNone; }
            set
            {
                if (_blueLedNone != value)
                {
                    _blueLedNone = value;
                    OnPropertyChanged(nameof(BlueLedNone));
                }
            }
        }


        public bool BlueLedPresence
        {
            get { return _blueLedPresence; }
            set
            {
                if (_blueLedPresence != value)
                {
                    _blueLedPresence = value;
                    OnPropertyChanged(nameof(BlueLedPresence));
                }
            }
        }


        public bool BlueLedMovment
        {
            get { return _blueLedMovment; }
            set
            {
                if (_blueLedMovment != value)
                {
                    _blueLedMovment = value;
                    OnPropertyChanged(nameof(BlueLedMovment));
                }
            }
        }


        public bool BlueLedAlarm
        {
            get { return _blueLedAlarm; }
            set
            {
                if (_blueLedAlarm != value)
                {
                    _blueLedAlarm = value;
                    OnPropertyChanged(nameof(BlueLedAlarm));
                }
            }
        }



        /// <summary>
        /// Overrides the base tag with an empty string, so none of the LED flags appear in the tag.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }


        /// <summary>
        /// Backing fields for the white group; their starting values come from the constructor, not
        /// from initializers.
        /// </summary>
        private bool _whiteLedNone;
        private bool _whiteLedGuideLight;
        private bool _whiteLedPresence;
        private bool _whiteLedMovment;
        private bool _whiteLedAlarm;


        private bool _blueLedNone;
        private bool _blueLedPresence;
        private bool _blueLedMovment;
        private bool _blueLedAlarm;
    }
}
