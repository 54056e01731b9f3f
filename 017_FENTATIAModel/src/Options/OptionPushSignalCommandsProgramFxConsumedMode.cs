/*
 * Holds, for one consumed-mode function, which push-signal triggers are enabled (rising edge,
 * short, long and very long press) and, for each trigger, whether it starts the program, starts it
 * over a step range, pauses it or stops it. Each property wraps a private backing field, and its
 * setter raises OnPropertyChanged only when the stored value actually changes, so bound listeners
 * get one notification per real edit. The owner constructor seeds every trigger's step range to
 * 1..1, and the parameterless constructor routes through it with a null owner. IsReadOnly gates
 * only the four trigger-enable flags, so the per-trigger command settings stay writable.
 */
namespace FENTATIA.Model.Options
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Interfaces;
    
    /// <summary>
    /// An option containing available options for function consumed mode signals push.
    /// </summary>
    [System.Serializable()]
    public class OptionPushSignalCommandsProgramFxConsumedMode : Option
    {
        /// <summary>
        /// Rising-edge command settings: a start flag, a start-over-steps flag with its from and to
        /// step bounds, and pause and stop flags. The short, long and very long press groups below
        /// repeat this layout field for field.
        /// </summary>
        private bool _risingStart                  = false;
        private bool _risingStartSteps             = false;
        /// <summary>
        /// Holds the int default of 0 until the constructor assigns 1; from here on any int is
        /// stored as given.
        /// </summary>
        private int _risingStartFromStep;
        private int _risingStartToStep;
        private bool _risingPause                  = false;
        private bool _risingStop                   = false;

        /// <summary>
        /// Short-press command settings, with the same meaning per field as the rising-edge group.
        /// </summary>
        private bool _shortPressStart              = false;
        private bool _shortPressStartSteps         = false;
        private int _shortPressStartFromStep;
        private int _shortPressStartToStep;
        private bool _shortPressPause              = false;
        private bool _shortPressStop               = false;

        /// <summary>
        /// Long-press command settings, with the same meaning per field as the rising-edge group.
        /// </summary>
        private bool _longPressStart               = false;
        private bool _longPressStartSteps          = false;
        private int _longPressStartFromStep;
        private int _longPressStartToStep;
        private bool _longPressPause               = false;
        private bool _longPressStop                = false;

        /// <summary>
        /// Very-long-press command settings, with the same meaning per field as the rising-edge
        /// group.
        /// </summary>
        private bool _veryLongPressStart           = false;
        private bool _veryLongPressStartSteps      = false;
        private int _veryLongPressStartFromStep;
        private int _veryLongPressStartToStep;
        private bool _veryLongPressPause           = false;
        private bool _veryLongPressStop            = false;

        /// <summary>
        /// Trigger-enable flags. They are the only fields whose setters check IsReadOnly, and the
        /// constructor never assigns them, so they start false.
        /// </summary>
        private bool _isRising                     = false;
        private bool _isShortPress                 = false;
        private bool _isLongPress                  = false;
        private bool _isVeryLongPress              = false;

        /// <summary>
        /// Initializes a new instance of the OptionPushSignalCommandsProgramFxConsumedMode class.
        /// </summary>
        public OptionPushSignalCommandsProgramFxConsumedMode()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the OptionPushSignalCommandsProgramFxConsumedMode class with the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public OptionPushSignalCommandsProgramFxConsumedMode(IElement owner)
            : base(OptionFamilies.Signal_PushSignalCommandsProgramFx, owner)
        {
            // IsReadOnly is cleared before the other assignments, but none of the command setters
            // below reads it, so their result does not depend on this order.
            this.IsReadOnly             = false;
            // Assigning false to a field that already starts false fails the inequality check in
            // its setter, so these lines store nothing new and raise no event.
            this.RisingStart            = false;
            this.RisingStartSteps       = false;
            // Example: _risingStartFromStep starts at 0, so assigning 1 passes the inequality
            // check, stores 1 and raises OnPropertyChanged("RisingStartFromStep") during
            // construction. Each from/to step pair below behaves the same way, which gives eight
            // notifications in total.
            this.RisingStartFromStep    = 1;
            this.RisingStartToStep      = 1;
            this.RisingPause            = false;
            this.RisingStop             = false;
            // Short-press defaults: every flag stays false and the step range becomes 1..1.
            this.ShortPressStart        = false;
            this.ShortPressStartSteps   = false;
            this.ShortPressStartFromStep = 1;
            this.ShortPressStartToStep  = 1;
            this.ShortPressPause        = false;
            this.ShortPressStop         = false;
            // Long-press defaults: every flag stays false and the step range becomes 1..1.
            this.LongPressStart         = false;
            this.LongPressStartSteps    = false;
            this.LongPressStartFromStep = 1;
            this.LongPressStartToStep   = 1;
            this.LongPressPause         = false;
            this.LongPressStop          = false;
            // Very-long-press defaults: every flag stays false and the step range becomes 1..1.
            this.VeryLongPressStart     = false;
            this.VeryLongPressStartSteps = false;
            this.VeryLongPressStartFromStep = 1;
            this.VeryLongPressStartToStep = 1;
            this.VeryLongPressPause     = false;
            this.VeryLongPressStop      = false;
        }

        /// <summary>
        /// Gets or sets IsReadOnly.
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Gets or sets RisingStart.
        /// </summary>
        public bool RisingStart 
        { 
            get
            {
                return _risingStart;
            }

            set
            {
                // Equality guard: writing the current value, for example false onto false, returns
                // silently, so notifications fire only on real transitions. This setter never
                // checks IsReadOnly.
                if (_risingStart != value)
                {
                    _risingStart = value;
                    this.OnPropertyChanged("RisingStart");
                }
            }
        }

        /// <summary>
        /// Gets or sets RisingStartSteps.
        /// </summary>
        public bool RisingStartSteps 
        { 
            get
            {
                return _risingStartSteps;
            }

            set
            {
                // Independent of RisingStart: nothing here sets or clears the other flags in the
                // rising group, so several of start, start-over-steps, pause and stop can be true
                // together.
                if (_risingStartSteps != value)
                {
                    _risingStartSteps = value;
                    this.OnPropertyChanged("RisingStartSteps");
                }
            }
        }

        /// <summary>
        /// Gets or sets RisingStartFromStep.
        /// </summary>
        public int RisingStartFromStep 
        { 
            get
            {
                return _risingStartFromStep;
            }

            set
            {
                // Stores any int without clamping, so 0, a negative number or a value above
                // RisingStartToStep is kept exactly as given.
                if (_risingStartFromStep != value)
                {
                    _risingStartFromStep = value;
                    this.OnPropertyChanged("RisingStartFromStep");
                }
            }
        }

        /// <summary>
        /// Gets or sets RisingStartToStep.
        /// </summary>
        public int RisingStartToStep 
        { 
            get
            {
                return _risingStartToStep;
            }

            set
            {
                // Not compared with RisingStartFromStep; for example, from 5 and to 2 are both
                // accepted and stored.
                if (_risingStartToStep != value)
                {
                    _risingStartToStep = value;
                    this.OnPropertyChanged("RisingStartToStep");
                }
            }
        }

        /// <summary>
        /// Gets or sets RisingPause.
        /// </summary>
        public bool RisingPause 
        { 
            get
            {
                return _risingPause;
            }

            set
            {
                // Pause and stop are separate booleans, not one enum, so callers that need them to
                // exclude each other must enforce that themselves.
                if (_risingPause != value)
                {
                    _risingPause = value;
                    this.OnPropertyChanged("RisingPause");
                }
            }
        }

        /// <summary>
        /// Gets or sets RisingStop.
        /// </summary>
        public bool RisingStop 
        { 
            get
            {
                return _risingStop;
            }

            set
            {
                if (_risingStop != value)
                {
                    _risingStop = value;
                    this.OnPropertyChanged("RisingStop");
                }
            }
        }

        /// <summary>
        /// Gets or sets ShortPressStart.
        /// </summary>
        public bool ShortPressStart 
        { 
            get
            {
                return _shortPressStart;
            }

            set
            {
                // Same change-only notification as the rising setters; IsReadOnly has no effect
                // here.
                if (_shortPressStart != value)
                {
                    _shortPressStart = value;
                    this.OnPropertyChanged("ShortPressStart");
                }
            }
        }

        /// <summary>
        /// Gets or sets ShortPressStartSteps.
        /// </summary>
        public bool ShortPressStartSteps 
        { 
            get
            {
                return _shortPressStartSteps;
            }

            set
            {
                // Like RisingStartSteps, this flag is stored independently of ShortPressStart.
                if (_shortPressStartSteps != value)
                {
                    _shortPressStartSteps = value;
                    this.OnPropertyChanged("ShortPressStartSteps");
                }
            }
        }

        /// <summary>
        /// Gets or sets ShortPressStartFromStep.
        /// </summary>
        public int ShortPressStartFromStep 
        { 
            get
            {
                return _shortPressStartFromStep;
            }

            set
            {
                // Accepts any int, with no range check and no ordering check against
                // ShortPressStartToStep.
                if (_shortPressStartFromStep != value)
                {
                    _shortPressStartFromStep = value;
                    this.OnPropertyChanged("ShortPressStartFromStep");
                }
            }
        }

        /// <summary>
        /// Gets or sets ShortPressStartToStep.
        /// </summary>
        public int ShortPressStartToStep 
        { 
            get
            {
                return _shortPressStartToStep;
            }

            set
            {
                // Accepts any int, with no ordering check against ShortPressStartFromStep.
                if (_shortPressStartToStep != value)
                {
                    _shortPressStartToStep = value;
                    this.OnPropertyChanged("ShortPressStartToStep");
                }
            }
        }

        /// <summary>
        /// Gets or sets ShortPressPause.
        /// </summary>
        public bool ShortPressPause 
        { 
            get
            {
                return _shortPressPause;
            }

            set
            {
                if (_shortPressPause != value)
                {
                    _shortPressPause = value;
                    this.OnPropertyChanged("ShortPressPause");
                }
            }
        }

        /// <summary>
        /// Gets or sets ShortPressStop.
        /// </summary>
        public bool ShortPressStop 
        { 
            get
            {
                return _shortPressStop;
            }

            set
            {
                if (_shortPressStop != value)
                {
                    _shortPressStop = value;
                    this.OnPropertyChanged("ShortPressStop");
                }
            }
        }

        /// <summary>
        /// Gets or sets LongPressStart.
        /// </summary>
        public bool LongPressStart 
        { 
            get
            {
                return _longPressStart;
            }

            set
            {
                // Same change-only notification as the rising setters; IsReadOnly has no effect
                // here.
                if (_longPressStart != value)
                {
                    _longPressStart = value;
                    this.OnPropertyChanged("LongPressStart");
                }
            }
        }

        /// <summary>
        /// Gets or sets LongPressStartSteps.
        /// </summary>
        public bool LongPressStartSteps 
        { 
            get
            {
                return _longPressStartSteps;
            }

            set
            {
                if (_longPressStartSteps != value)
                {
                    _longPressStartSteps = value;
                    this.OnPropertyChanged("LongPressStartSteps");
                }
            }
        }

        /// <summary>
        /// Gets or sets LongPressStartFromStep.
        /// </summary>
        public int LongPressStartFromStep 
        { 
            get
            {
                return _longPressStartFromStep;
            }

            set
            {
                // Accepts any int, with no range check and no ordering check against
                // LongPressStartToStep.
                if (_longPressStartFromStep != value)
                {
                    _longPressStartFromStep = value;
                    this.OnPropertyChanged("LongPressStartFromStep");
                }
            }
        }

        /// <summary>
        /// Gets or sets LongPressStartToStep.
        /// </summary>
        public int LongPressStartToStep 
        { 
            get
            {
                return _longPressStartToStep;
            }

            set
            {
                // Accepts any int, with no ordering check against LongPressStartFromStep.
                if (_longPressStartToStep != value)
                {
                    _longPressStartToStep = value;
                    this.OnPropertyChanged("LongPressStartToStep");
                }
            }
        }

        /// <summary>
        /// Gets or sets LongPressPause.
        /// </summary>
        public bool LongPressPause 
        { 
            get
            {
                return _longPressPause;
            }

            set
            {
                if (_longPressPause != value)
                {
                    _longPressPause = value;
                    this.OnPropertyChanged("LongPressPause");
                }
            }
        }

        /// <summary>
        /// Gets or sets LongPressStop.
        /// </summary>
        public bool LongPressStop 
        { 
            get
            {
                return _longPressStop;
            }

            set
            {
                if (_longPressStop != value)
                {
                    _longPressStop = value;
                    this.OnPropertyChanged("LongPressStop");
                }
            }
        }

        /// <summary>
        /// Gets or sets VeryLongPressStart.
        /// </summary>
        public bool VeryLongPressStart 
        { 
            get
            {
                return _veryLongPressStart;
            }

            set
            {
                // Same change-only notification as the rising setters; IsReadOnly has no effect
                // here.
                if (_veryLongPressStart != value)
                {
                    _veryLongPressStart = value;
                    this.OnPropertyChanged("VeryLongPressStart");
                }
            }
        }

        /// <summary>
        /// Gets or sets VeryLongPressStartSteps.
        /// </summary>
        public bool VeryLongPressStartSteps 
        { 
            get
            {
                return _veryLongPressStartSteps;
            }

            set
            {
                if (_veryLongPressStartSteps != value)
                {
                    _veryLongPressStartSteps = value;
                    this.OnPropertyChanged("VeryLongPressStartSteps");
                }
            }
        }

        /// <summary>
        /// Gets or sets VeryLongPressStartFromStep.
        /// </summary>
        public int VeryLongPressStartFromStep 
        { 
            get
            {
                return _veryLongPressStartFromStep;
            }

            set
            {
                // Accepts any int, with no range check and no ordering check against
                // VeryLongPressStartToStep.
                if (_veryLongPressStartFromStep != value)
                {
                    _veryLongPressStartFromStep = value;
                    this.OnPropertyChanged("VeryLongPressStartFromStep");
                }
            }
        }

        /// <summary>
        /// Gets or sets VeryLongPressStartToStep.
        /// </summary>
        public int VeryLongPressStartToStep 
        { 
            get
            {
                return _veryLongPressStartToStep;
            }

            set
            {
                // Accepts any int, with no ordering check against VeryLongPressStartFromStep.
                if (_veryLongPressStartToStep != value)
                {
                    _veryLongPressStartToStep = value;
                    this.OnPropertyChanged("VeryLongPressStartToStep");
                }
            }
        }

        /// <summary>
        /// Gets or sets VeryLongPressPause.
        /// </summary>
        public bool VeryLongPressPause 
        { 
            get
            {
                return _veryLongPressPause;
            }

            set
            {
                if (_veryLongPressPause != value)
                {
                    _veryLongPressPause = value;
                    this.OnPropertyChanged("VeryLongPressPause");
                }
            }
        }

        /// <summary>
        /// Gets or sets VeryLongPressStop.
        /// </summary>
        public bool VeryLongPressStop 
        { 
            get
            {
                return _veryLongPressStop;
            }

            set
            {
                if (_veryLongPressStop != value)
                {
                    _veryLongPressStop = value;
                    this.OnPropertyChanged("VeryLongPressStop");
                }
            }
        }

        /// <summary>
        /// Gets or sets IsRising.
        /// </summary>
        public bool IsRising
        {
            get
            {
                return _isRising;
            }

            set
            {
                // When IsReadOnly is true, the assignment is dropped with no exception and no
                // notification, so a caller that needs to know whether the write took effect must
                // read IsRising back.
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                // Changing the enable flag leaves the rising command settings above as they are.
                // Turning it off, for example, does not clear RisingStart or reset the step range.
                if (_isRising != value)
                {
                    _isRising = value;
                    this.OnPropertyChanged("IsRising");
                }
            }
        }

        /// <summary>
        /// Gets or sets IsShortPress.
        /// </summary>
        public bool IsShortPress
        {
            get
            {
                return _isShortPress;
            }

            set
            {
                // Same read-only drop as IsRising: with IsReadOnly set, the value and the
                // listeners are left untouched.
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                // Enabling or disabling the short-press trigger does not touch its command
                // settings.
                if (_isShortPress != value)
                {
                    _isShortPress = value;
                    this.OnPropertyChanged("IsShortPress");
                }
            }
        }

        /// <summary>
        /// Gets or sets IsLongPress.
        /// </summary>
        public bool IsLongPress
        {
            get
            {
                return _isLongPress;
            }

            set
            {
                // Same read-only drop as IsRising: with IsReadOnly set, the value and the
                // listeners are left untouched.
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                // Enabling or disabling the long-press trigger does not touch its command
                // settings.
                if (_isLongPress != value)
                {
                    _isLongPress = value;
                    this.OnPropertyChanged("IsLongPress");
                }
            }
        }

        /// <summary>
        /// Gets or sets IsVeryLongPress.
        /// </summary>
        public bool IsVeryLongPress
        {
            get
            {
                return _isVeryLongPress;
            }

            set
            {
                // Same read-only drop as IsRising: with IsReadOnly set, the value and the
                // listeners are left untouched.
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                // Enabling or disabling the very-long-press trigger does not touch its command
                // settings.
                if (_isVeryLongPress != value)
                {
                    _isVeryLongPress = value;
                    this.OnPropertyChanged("IsVeryLongPress");
                }
            }
        }

        /// <summary>
        /// Resets all properties to their default values.
        /// </summary>
        public override void Reset()
        {
        }

        /// <summary>
        /// Returns an xml tag equivalent to this option.
        /// </summary>
        /// <returns>An Xml tag containing the value of this Option.</returns>
        public override string GetAsTag()
        {
            return string.Empty;
        }
    }
}
