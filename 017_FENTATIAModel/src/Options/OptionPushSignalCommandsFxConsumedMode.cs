/*
 * Holds push-signal command settings for one signal option: twelve settings crossing four press
 * kinds (rising, short, long, very long) with three actions (on, off, toggle), plus four state
 * flags for those press kinds. Every setter stores a new value only when it differs from the
 * current one, and raises OnPropertyChanged with the property's own name when it does. The four
 * state setters also obey IsReadOnly: while it is true, writes to them are dropped. Reset and
 * GetAsTag carry no behaviour, so the values live only in these properties.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    [Serializable]
    public class OptionPushSignalCommandsFxConsumedMode : Option
    {
        /// <summary>
        /// The twelve settings are independent flags with no rule linking them, so on, off and
        /// toggle for one press kind may all be true together.
        /// </summary>
        private Boolean _risingOn;
        private Boolean _risingOff;
        private Boolean _risingToggle;
        private Boolean _shortPressOn;
        private Boolean _shortPressOff;
        private Boolean _shortPressToggle;
        private Boolean _longPressOn;
        private Boolean _longPressOff;
        private Boolean _longPressToggle;
        private Boolean _veryLongPressOn;
        private Boolean _veryLongPressOff;
        private Boolean _veryLongPressToggle;

        /// <summary>
        /// State flags, kept apart from the settings; only their setters check IsReadOnly, so a
        /// read-only option still accepts changes to the twelve settings.
        /// </summary>
        private Boolean _isRising;
        private Boolean _isShortPress;
        private Boolean _isLongPress;
        private Boolean _isVeryLongPress;

        /// <summary>
        /// Each false assigned here equals the field's default, so none of these setters passes its
        /// change test and no notification is raised during construction.
        /// </summary>
        public OptionPushSignalCommandsFxConsumedMode()
            : base(OptionFamilies.Signal_PushSignalCommands)
        {
            IsReadOnly = false;

            RisingOn = false;
            RisingOff = false;
            RisingToggle = false;

            ShortPressOn = false;
            ShortPressOff = false;
            ShortPressToggle = false;

            LongPressOn = false;
            LongPressOff = false;
            LongPressToggle = false;

            VeryLongPressOn = false;
            VeryLongPressOff = false;
            VeryLongPressToggle = false;
        }

        /// <summary>
        /// The owner overload skips the explicit assignments, but the fields already default to
        /// false, so both constructors start with the same sixteen values and differ only in what
        /// is passed to the base.
        /// </summary>
        public OptionPushSignalCommandsFxConsumedMode(IElement owner)
            : base(OptionFamilies.Signal_PushSignalCommands, owner)
        {
            IsReadOnly = false;
        }

        /// <summary>
        /// Plain auto-property with no notification; flipping it does not touch the stored state
        /// flags, it only decides whether later writes to them are kept.
        /// </summary>
        public Boolean IsReadOnly
        {
            get; set;
        }
        /// <summary>
        /// The compare-then-assign pattern used by every setter in this class means writing the
        /// same value twice raises at most one notification; the name passed is always the
        /// property's own name.
        /// </summary>
        public Boolean RisingOn
        {
            get
            {
                return this._risingOn;
            }
            set
            {
                if (this._risingOn != value)
                {
                    this._risingOn = value;
                    this.OnPropertyChanged("RisingOn");
                }
            }
        }
        public Boolean RisingOff
        {
            get
            {
                return this._risingOff;
            }
            set
            {
                if (this._risingOff != value)
                {
                    this._risingOff = value;
                    this.OnPropertyChanged("RisingOff");
                }
            }
        }
        public Boolean RisingToggle
        {
            get
            {
                return this._risingToggle;
            }
            set
            {
                if (this._risingToggle != value)
                {
                    this._risingToggle = value;
                    this.OnPropertyChanged("RisingToggle");
                }
            }
        }

        public Boolean ShortPressOn
        {
            get
            {
                return this._shortPressOn;
            }
            set
            {
                if (this._shortPressOn != value)
                {
                    this._shortPressOn = value;
                    this.OnPropertyChanged("ShortPressOn");
                }
            }
        }
        public Boolean ShortPressOff
        {
            get
            {
                return this._shortPressOff;
            }
            set
            {
                if (this._shortPressOff != value)
                {
                    this._shortPressOff = value;
                    this.OnPropertyChanged("ShortPressOff");
                }
            }
        }
        public Boolean ShortPressToggle
        {
            get
            {
                return this._shortPressToggle;
            }
            set
            {
                if (this._shortPressToggle != value)
                {
                    this._shortPressToggle = value;
                    this.OnPropertyChanged("ShortPressToggle");
                }
            }
        }

        public Boolean LongPressOn
        {
            get
            {
                return this._longPressOn;
            }
            set
            {
                if (this._longPressOn != value)
                {
                    this._longPressOn = value;
                    this.OnPropertyChanged("LongPressOn");
                }
            }
        }
        public Boolean LongPressOff
        {
            get
            {
                return this._longPressOff;
            }
            set
            {
                if (this._longPressOff != value)
                {
                    this._longPressOff = value;
                    this.OnPropertyChanged("LongPressOff");
                }
            }
        }
        public Boolean LongPressToggle
        {
            get
            {
                return this._longPressToggle;
            }
            set
            {
                if (this._longPressToggle != value)
                {
                    this._longPressToggle = value;
                    this.OnPropertyChanged("LongPressToggle");
                }
            }
        }

        public Boolean VeryLongPressOn
        {
            get
            {
                return this._veryLongPressOn;
            }
            set
            {
                if (this._veryLongPressOn != value)
                {
                    this._veryLongPressOn = value;
                    this.OnPropertyChanged("VeryLongPressOn");
                }
            }
        }
        public Boolean VeryLongPressOff
        {
            get
            {
                return this._veryLongPressOff;
            }
            set
            {
                if (this._veryLongPressOff != value)
                {
                    this._veryLongPressOff = value;
                    this.OnPropertyChanged("VeryLongPressOff");
                }
            }
        }
        public Boolean VeryLongPressToggle
        {
            get
            {
                return this._veryLongPressToggle;
            }
            set
            {
                if (this._veryLongPressToggle != value)
                {
                    this._veryLongPressToggle = value;
                    this.OnPropertyChanged("VeryLongPressToggle");
                }
            }
        }

        /// <summary>
        /// IsRising shares the read-only guard with the other states but notifies differently.
        /// </summary>
        public Boolean IsRising
        {
            get
            {
                return this._isRising;
            }
            set
            {
                // The guard runs before the comparison, so while IsReadOnly is true a write is
                // discarded with no notification and no error, and the old value remains readable.
                if (this.IsReadOnly)
                {
                    return;
                }
                if (this._isRising != value)
                {
                    this._isRising = value;

                    // A change to true is stored silently and only the fall back to false is
                    // announced: setting true then false stores both values but raises one
                    // "IsRising" notification, and a listener reading IsRising then sees false.
                    if (!this._isRising)
                    {
                        this.OnPropertyChanged("IsRising");
                    }
                }
            }
        }
        /// <summary>
        /// Unlike IsRising, this state and the two that follow notify on every real change in
        /// either direction.
        /// </summary>
        public Boolean IsShortPress
        {
            get
            {
                return this._isShortPress;
            }
            set
            {
                if (this.IsReadOnly)
                {
                    return;
                }
                if (this._isShortPress != value)
                {
                    this._isShortPress = value;
                    this.OnPropertyChanged("IsShortPress");
                }
            }
        }
        public Boolean IsLongPress
        {
            get
            {
                return this._isLongPress;
            }
            set
            {
                if (this.IsReadOnly)
                {
                    return;
                }
                if (this._isLongPress != value)
                {
                    this._isLongPress = value;
                    this.OnPropertyChanged("IsLongPress");
                }
            }
        }
        public Boolean IsVeryLongPress
        {
            get
            {
                return this._isVeryLongPress;
            }
            set
            {
                if (this.IsReadOnly)
                {
                    return;
                }
                if (this._isVeryLongPress != value)
                {
                    this._isVeryLongPress = value;
                    this.OnPropertyChanged("IsVeryLongPress");
                }
            }
        }

        /// <summary>
        /// Returns String.Empty whatever the sixteen flags hold.
        /// </summary>
        public override string GetAsTag()
        {
            return String.Empty;
        }

        /// <summary>
        /// Empty body: calling Reset leaves every flag and IsReadOnly as they were.
        /// </summary>
        public override void Reset()
        {

        }
    }
}
