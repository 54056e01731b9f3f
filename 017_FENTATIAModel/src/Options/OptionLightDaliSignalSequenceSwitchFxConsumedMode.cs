namespace FENTATIA.Model.Options
{
    using System.Collections.Generic;
    using static FENTATIA.Localization.Keys.Wizards.Function.Light.Smart.Pages;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Interfaces;
    
    /// <summary>
    /// An option containing available options for function consumed mode signal sequence switch.
    /// </summary>
    [System.Serializable()]
    public class OptionLightDaliSignalSequenceSwitchFxConsumedMode : Option
    {
        private bool _isRising             = false;
        private bool _isFalling            = false;

        private bool _isExpandedRising     = false;
        private bool _isExpandedFalling    = false;

        /// <summary>
        /// Actions are left at the enum default until set.
        /// </summary>
        private SmartLightSequenceStartStopAction _risingAction;
        private SmartLightSequenceStartStopAction _fallingAction;

        // this constructor is used by the deserializer
        /// <summary>
        /// Initializes a new instance of the OptionLightDaliSignalSequenceSwitchFxConsumedMode class.
        /// </summary>
        public OptionLightDaliSignalSequenceSwitchFxConsumedMode()
            : base(OptionFamilies.Signal_LightDaliSignalSequenceSwitch)
        {
            // The map must exist before PopulateOpt adds to it.
            this.AvailableActions = new Dictionary<SmartLightSequenceStartStopAction, string>();
            // Here IsReadOnly is cleared before the actions are filled; the order does not matter,
            // as filling the map passes no guard.
            this.IsReadOnly = false;
            this.PopulateOpt();
        }

        /// <summary>
        /// Initializes a new instance of the OptionLightDaliSignalSequenceSwitchFxConsumedMode class with the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public OptionLightDaliSignalSequenceSwitchFxConsumedMode(IElement owner)
            : base(OptionFamilies.Signal_LightDaliSignalSequenceSwitch, owner)
        {
            this.AvailableActions = new Dictionary<SmartLightSequenceStartStopAction, string>();
            this.IsReadOnly = false;
            this.PopulateOpt();
        }

        /// <summary>
        /// Same five actions and labels as the push variant.
        /// </summary>
        private void PopulateOpt()
        {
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

                    // Turning an edge off also collapses its expanded section, which raises its
                    // notice before IsRising does.
                    if (_isRising == false)
                    {
                        this.IsExpandedRising = false;
                    }

                    this.OnPropertyChanged("IsRising");
                }
            }
        }

        /// <summary>
        /// Gets or sets IsFalling.
        /// </summary>
        public bool IsFalling 
        { 
            get
            {
                return _isFalling;
            }

            set
            {
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                if (_isFalling != value)
                {
                    _isFalling = value;

                    // Same rule for the falling edge: switching it off collapses its expanded
                    // section first.
                    if (_isFalling == false)
                    {
                        this.IsExpandedFalling = false;
                    }

                    this.OnPropertyChanged("IsFalling");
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

                if (_isExpandedRising != value)
                {
                    _isExpandedRising = value;
                    this.OnPropertyChanged("IsExpandedRising");
                }
            }
        }

        /// <summary>
        /// Gets or sets IsExpandedFalling.
        /// </summary>
        public bool IsExpandedFalling 
        { 
            get
            {
                return _isExpandedFalling;
            }

            set
            {
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                if (_isExpandedFalling != value)
                {
                    _isExpandedFalling = value;
                    this.OnPropertyChanged("IsExpandedFalling");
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

                // The action is not checked against AvailableActions, so any enum value is stored.
                if (_risingAction != value)
                {
                    _risingAction = value;
                    this.OnPropertyChanged("RisingAction");
                }
            }
        }

        /// <summary>
        /// Gets or sets FallingAction.
        /// </summary>
        public SmartLightSequenceStartStopAction FallingAction 
        { 
            get
            {
                return _fallingAction;
            }

            set
            {
                if (this.IsReadOnly)
                {
                    // return and don't change anything.
                    return;
                }

                if (_fallingAction != value)
                {
                    _fallingAction = value;
                    this.OnPropertyChanged("FallingAction");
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
