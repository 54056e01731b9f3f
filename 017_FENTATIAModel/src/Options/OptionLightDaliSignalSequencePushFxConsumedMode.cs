namespace FENTATIA.Model.Options
{
    using System.Collections.Generic;
    using static FENTATIA.Localization.Keys.Wizards.Function.Light.Smart.Pages;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Interfaces;

    /// <summary>
    /// An option containing available options for function consumed mode with signal sequence push.
    /// </summary>
    [System.Serializable()]
    public class OptionLightDaliSignalSequencePushFxConsumedMode : Option
    {
        private bool _isRising                          = false;
        private bool _isShortPress                      = false;
        private bool _isLongPress                       = false;
        private bool _isVeryLongPress                   = false;

        private bool _isExpandedRising                  = false;
        private bool _isExpandedShortPress              = false;
        private bool _isExpandedLongPress               = false;
        private bool _isExpandedVeryLongPress           = false;

        /// <summary>
        /// Actions are left at the enum default until set.
        /// </summary>
        private SmartLightSequenceStartStopAction _risingAction;
        private SmartLightSequenceStartStopAction _clickAction;
        private SmartLightSequenceStartStopAction _longAction;
        private SmartLightSequenceStartStopAction _veryLongAction;

        // this constructor is used by the deserializer
        /// <summary>
        /// Initializes a new instance of the OptionLightDaliSignalSequencePushFxConsumedMode class.
        /// </summary>
        public OptionLightDaliSignalSequencePushFxConsumedMode()
            : base(OptionFamilies.Signal_LightDaliSignalSequencePush)
        {
            // The map must exist before PopulateOpt runs, which adds to it and would fail on a
            // null map.
            this.AvailableActions = new Dictionary<SmartLightSequenceStartStopAction, string>();
            // Add throws on a duplicate key, so PopulateOpt must run once only per new map.
            this.PopulateOpt();

            // Set after filling the actions; nothing else in the constructor writes a guarded
            // property.
            this.IsReadOnly = false;
        }

        /// <summary>
        /// Initializes a new instance of the OptionLightDaliSignalSequencePushFxConsumedMode class with the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public OptionLightDaliSignalSequencePushFxConsumedMode(IElement owner)
            : base(OptionFamilies.Signal_LightDaliSignalSequencePush, owner)
        {
            this.AvailableActions = new Dictionary<SmartLightSequenceStartStopAction, string>();
            this.PopulateOpt();

            this.IsReadOnly = false;
        }
        
        /// <summary>
        /// Lists the five sequence actions offered for choice, each paired with its localized
        /// label.
        /// </summary>
        private void PopulateOpt()
        {
            // Order of adding sets the order the actions appear in when the map is listed.
            this.AvailableActions.Add(SmartLightSequenceStartStopAction.start, SignalSequencesPage.Start);
            this.AvailableActions.Add(SmartLightSequenceStartStopAction.stop, SignalSequencesPage.Stop);
            this.AvailableActions.Add(SmartLightSequenceStartStopAction.pause, SignalSequencesPage.Pause);
            this.AvailableActions.Add(SmartLightSequenceStartStopAction.release, SignalSequencesPage.Release);
            this.AvailableActions.Add(SmartLightSequenceStartStopAction.start_stop, SignalSequencesPage.StartStop);
        }

        /// <summary>
        /// Gets or sets AvailableActions.
        /// </summary>
        public Dictionary<SmartLightSequenceStartStopAction, string> AvailableActions { get; set; }

        /// <summary>
        /// Gets or sets IsReadOnly.
        /// </summary>
        public bool IsReadOnly { get; set; }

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
                // While read only, writes are dropped without a change notice.
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                if (_isRising != value)
                {
                    _isRising = value;

                    // Turning a trigger off also collapses its expanded section; IsExpandedRising
                    // raises its own notice before IsRising does.
                    if (_isRising == false)
                    {
                        // This runs after the read-only check above, so IsExpandedRising's own
                        // guard always lets it through.
                        this.IsExpandedRising = false;
                    }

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
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                if (_isShortPress != value)
                {
                    _isShortPress = value;

                    // Same rule as IsRising: switching short press off collapses its expanded
                    // section first.
                    if (_isShortPress == false)
                    {
                        this.IsExpandedShortPress = false;
                    }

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
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                if (_isLongPress != value)
                {
                    _isLongPress = value;

                    if (_isLongPress == false)
                    {
                        this.IsExpandedLongPress = false;
                    }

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
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                if (_isVeryLongPress != value)
                {
                    _isVeryLongPress = value;

                    if (_isVeryLongPress == false)
                    {
                        this.IsExpandedVeryLongPress = false;
                    }

                    this.OnPropertyChanged("IsVeryLongPress");
                }
            }
        }

        /// <summary>
        /// Gets or sets IsExpandedRising.
        /// </summary>
        public bool IsExpandedRising
        {
            get
            {
                return _isExpandedRising;
            }

            set
            {
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                // Expanding has no link back to IsRising, so a section can be expanded while its
                // trigger is off.
                if (_isExpandedRising != value)
                {
                    _isExpandedRising = value;

                    this.OnPropertyChanged("IsExpandedRising");
                }
            }
        }

        /// <summary>
        /// Gets or sets IsExpandedShortPress.
        /// </summary>
        public bool IsExpandedShortPress
        {
            get
            {
                return _isExpandedShortPress;
            }

            set
            {
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                if (_isExpandedShortPress != value)
                {
                    _isExpandedShortPress = value;
                    this.OnPropertyChanged("IsExpandedShortPress");
                }
            }
        }

        /// <summary>
        /// Gets or sets IsExpandedLongPress.
        /// </summary>
        public bool IsExpandedLongPress
        {
            get
            {
                return _isExpandedLongPress;
            }

            set
            {
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                if (_isExpandedLongPress != value)
                {
                    _isExpandedLongPress = value;
                    this.OnPropertyChanged("IsExpandedLongPress");
                }
            }
        }

        /// <summary>
        /// Gets or sets IsExpandedVeryLongPress.
        /// </summary>
        public bool IsExpandedVeryLongPress
        {
            get
            {
                return _isExpandedVeryLongPress;
            }

            set
            {
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                if (_isExpandedVeryLongPress != value)
                {
                    _isExpandedVeryLongPress = value;
                    this.OnPropertyChanged("IsExpandedVeryLongPress");
                }
            }
        }

        /// <summary>
        /// Gets or sets RisingAction.
        /// </summary>
        public SmartLightSequenceStartStopAction RisingAction 
        { 
            get
            {
                return _risingAction;
            }

            set
            {
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                // The chosen action is not checked against AvailableActions, so any enum value is
                // stored.
                if (_risingAction != value)
                {
                    _risingAction = value;
                    this.OnPropertyChanged("RisingAction");
                }
            }
        }

        /// <summary>
        /// Gets or sets ClickAction.
        /// </summary>
        public SmartLightSequenceStartStopAction ClickAction 
        { 
            get
            {
                return _clickAction;
            }

            set
            {
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                if (_clickAction != value)
                {
                    _clickAction = value;
                    this.OnPropertyChanged("ClickAction");
                }
            }
        }

        /// <summary>
        /// Gets or sets LongAction.
        /// </summary>
        public SmartLightSequenceStartStopAction LongAction 
        { 
            get
            {
                return _longAction;
            }

            set
            {
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                if (_longAction != value)
                {
                    _longAction = value;
                    this.OnPropertyChanged("LongAction");
                }
            }
        }

        /// <summary>
        /// Gets or sets VeryLongAction.
        /// </summary>
        public SmartLightSequenceStartStopAction VeryLongAction 
        { 
            get
            {
                return _veryLongAction;
            }

            set
            {
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                if (_veryLongAction != value)
                {
                    _veryLongAction = value;
                    this.OnPropertyChanged("VeryLongAction");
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
            // Returns an empty tag, so this option adds nothing to the xml output.
            return string.Empty;
        }
    }
}
