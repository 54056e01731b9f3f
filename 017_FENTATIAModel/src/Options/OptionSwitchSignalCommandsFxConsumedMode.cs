namespace FENTATIA.Model.Options
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Interfaces;

    /// <summary>
    /// An option containing available options for function consumed mode signals switch.
    /// </summary>
    [System.Serializable()]
    public class OptionSwitchSignalCommandsFxConsumedMode : Option
    {
        /// <summary>
        /// All flags start false; neither constructor sets any of them, so a new or deserialized
        /// instance has no edge or command chosen.
        /// </summary>
        private bool _isRising             = false;
        private bool _isFalling            = false;
        private bool _isExpandedRising     = false;
        private bool _isExpandedFalling    = false;

        /// <summary>
        /// On, off and toggle are separate flags and nothing here keeps them exclusive, so several
        /// can be true for the same edge at once.
        /// </summary>
        private bool _risingOn             = false;
        private bool _risingOff            = false;
        private bool _risingToggle         = false;

        private bool _fallingOn            = false;
        private bool _fallingOff           = false;
        private bool _fallingToggle        = false;

        // this constructor is used by the deserializer
        /// <summary>
        /// Initializes a new instance of the OptionSwitchSignalCommandsFxConsumedMode class.
        /// </summary>
        public OptionSwitchSignalCommandsFxConsumedMode()
            : base(OptionFamilies.Signal_SwitchSignalCommands)
        {
        }

        /// <summary>
        /// Initializes a new instance of the OptionSwitchSignalCommandsFxConsumedMode class with the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public OptionSwitchSignalCommandsFxConsumedMode(IElement owner)
            : base(OptionFamilies.Signal_SwitchSignalCommands, owner)
        {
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
                // Unlike the push option, this class has no IsReadOnly property, so every setter
                // always takes the value.
                if (_isRising != value)
                {
                    _isRising = value;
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
                if (_isFalling != value)
                {
                    _isFalling = value;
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
                // Expanded state is not tied to IsRising here; turning off IsRising leaves
                // IsExpandedRising as it was.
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
                if (_isExpandedFalling != value)
                {
                    _isExpandedFalling = value;
                    this.OnPropertyChanged("IsExpandedFalling");
                }
            }
        }

        /// <summary>
        /// Gets or sets RisingOn.
        /// </summary>
        public bool RisingOn 
        { 
            get
            {
                return _risingOn;
            }

            set
            {
                if (_risingOn != value)
                {
                    _risingOn = value;
                    this.OnPropertyChanged("RisingOn");
                }
            }
        }

        /// <summary>
        /// Gets or sets RisingOff.
        /// </summary>
        public bool RisingOff 
        { 
            get
            {
                return _risingOff;
            }

            set
            {
                if (_risingOff != value)
                {
                    _risingOff = value;
                    this.OnPropertyChanged("RisingOff");
                }
            }
        }

        /// <summary>
        /// Gets or sets RisingToggle.
        /// </summary>
        public bool RisingToggle 
        { 
            get
            {
                return _risingToggle;
            }

            set
            {
                if (_risingToggle != value)
                {
                    _risingToggle = value;
                    this.OnPropertyChanged("RisingToggle");
                }
            }
        }

        /// <summary>
        /// Gets or sets FallingOn.
        /// </summary>
        public bool FallingOn 
        { 
            get
            {
                return _fallingOn;
            }

            set
            {
                if (_fallingOn != value)
                {
                    _fallingOn = value;
                    this.OnPropertyChanged("FallingOn");
                }
            }
        }

        /// <summary>
        /// Gets or sets FallingOff.
        /// </summary>
        public bool FallingOff 
        { 
            get
            {
                return _fallingOff;
            }

            set
            {
                if (_fallingOff != value)
                {
                    _fallingOff = value;
                    this.OnPropertyChanged("FallingOff");
                }
            }
        }

        /// <summary>
        /// Gets or sets FallingToggle.
        /// </summary>
        public bool FallingToggle 
        { 
            get
            {
                return _fallingToggle;
            }

            set
            {
                if (_fallingToggle != value)
                {
                    _fallingToggle = value;
                    this.OnPropertyChanged("FallingToggle");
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
