/*
 * Defines two Option subclasses: one holds the settings of a wireless dimmer module, the other
 * holds a single diagnostic status flag. Each setting is a field behind a property that calls
 * OnPropertyChanged only when the stored value changes. For most dimmer settings, the property
 * also saves the first value ever assigned to it in a matching nullable _default_ field. Reset
 * later passes those saved values back through the same properties, so clamping and notifications
 * run again. Custom curve points sit in a list that UpdateCustomCurve edits by index and
 * GetFullClone copies point by point into the clone.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using System.Linq;
using FENTATIA.Model.Interfaces;
namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Option for a wireless dimmer module (ramp, soft start, soft switch off, scenes, load types, failure state, custom curve).
    /// </summary>
    [Serializable()]
    public class OptionDimmerWirelessModule : Option
    {
        #region Members
        /// <summary>
        /// Only stored and reported. Its property saves no default value, so Reset never touches
        /// it.
        /// </summary>
        private int _ramPercentageOffset;
        private Boolean _isPercentage;
        private Boolean _dimDisableHWProtection;
        /// <summary>
        /// The stop speeds here and the start speeds below cover channels 1 to 5. Both constructors
        /// start all ten at 1, and no setter limits their range, so zero, negative or very large
        /// values are stored as given.
        /// </summary>
        private int _dimStopSpeedS1;
        private int _dimStopSpeedS2;
        private int _dimStopSpeedS3;
        private int _dimStopSpeedS4;
        private int _dimStopSpeedS5;
        private int _dimStartSpeedS1;
        private int _dimStartSpeedS2;
        private int _dimStartSpeedS3;
        private int _dimStartSpeedS4;
        private int _dimStartSpeedS5;
        /// <summary>
        /// LED load flags for channels 1 to 5. They start false because the constructors leave them
        /// unset.
        /// </summary>
        private Boolean _dimLoadTypeLED1;
        private Boolean _dimLoadTypeLED2;
        private Boolean _dimLoadTypeLED3;
        private Boolean _dimLoadTypeLED4;
        private Boolean _dimLoadTypeLED5;
        private Boolean _loadTypeAdvanced;

        /// <summary>
        /// The curve type, the angle type and the point list below have no saved defaults, so Reset
        /// leaves all three as they are.
        /// </summary>
        private CustomPoints.DimmingCurve _selectedDimmingCurve;
        private CustomPoints.AngleType _selectedAngleType;
        /// <summary>
        /// Both constructors create an empty list here. If the property is later set to null,
        /// GetFullClone throws when it enumerates the list, and so does UpdateCustomCurve for an
        /// in-range index.
        /// </summary>
        private List<CustomPoints> _listCustomPoints;

        /// <summary>
        /// Both constructors start this flag as true, and no LED flag or the advanced flag clears
        /// it.
        /// </summary>
        private Boolean _dimLoadTypeRLC;
        private Boolean _dimPermitsChangeScene;
        private Boolean _dimPermitsSaveScene;

        /// <summary>
        /// Scene levels for channels 1 to 5. The constructors seed them as 50, 20, 40, 60 and 80,
        /// and their setters do not clamp.
        /// </summary>
        private int _dimSceneDefaultValueS1;
        private int _dimSceneDefaultValueS2;
        private int _dimSceneDefaultValueS3;
        private int _dimSceneDefaultValueS4;
        private int _dimSceneDefaultValueS5;

        /// <summary>
        /// The setters for these three clamp to 1..31. The constructors never set them, so they
        /// read 0 until their property is first assigned.
        /// </summary>
        private int _ramp;
        private int _softStart;
        private int _softStop;
        private Boolean _controlType2;
        /// <summary>
        /// The constructors seed these as 10 and 100. Neither setter checks that the minimum stays
        /// at or below the maximum.
        /// </summary>
        private int _relativeMin;
        private int _relativeMax;
        /// <summary>
        /// Both stay 0 until assigned, because the constructors do not set them.
        /// </summary>
        private int _powerOnLevel;
        private int _failDaliLevel;
        /// <summary>
        /// Three separate fail-state flags. The constructors set only AlwaysOff to true. No setter
        /// clears the others, so several can be true at once.
        /// </summary>
        private Boolean _dim_Fail_StateAlwaysOff;
        private Boolean _dim_Fail_StateAlwaysOn;
        private Boolean _dim_Fail_StateWithMemory;
        /// <summary>
        /// The constructors set this to -1. Its property saves no default value, so Reset leaves it
        /// as it is.
        /// </summary>
        private int _ballastId;
        private Boolean _feedbackMode;

        /* ************************ Order parameters to default values *******************/

        private Nullable<Boolean> _default_dimDisableHWProtection;
        /// <summary>
        /// Each _default_ field stays null until its property is first assigned, then keeps that
        /// first value for the object's life. The constructors write the plain fields directly, so
        /// their seed values never land here. A null entry makes Reset skip that property.
        /// </summary>
        private Nullable<Boolean> _default_dimLoadTypeLED1;
        private Nullable<Boolean> _default_dimLoadTypeLED2;
        private Nullable<Boolean> _default_dimLoadTypeLED3;
        private Nullable<Boolean> _default_dimLoadTypeLED4;
        private Nullable<Boolean> _default_dimLoadTypeLED5;
        private Nullable<Boolean> _default_loadTypeAdvanced;
        private Nullable<Boolean> _default_dimLoadTypeRLC;
        private Nullable<Boolean> _default_dimPermitsChangeScene;
        private Nullable<Boolean> _default_dimPermitsSaveScene;
        private Nullable<int> _default_dimSceneDefaultValueS1;
        private Nullable<int> _default_dimSceneDefaultValueS2;
        private Nullable<int> _default_dimSceneDefaultValueS3;
        private Nullable<int> _default_dimSceneDefaultValueS4;
        private Nullable<int> _default_dimSceneDefaultValueS5;
        private Nullable<int> _default_dimStartSpeedS1;
        private Nullable<int> _default_dimStartSpeedS2;
        private Nullable<int> _default_dimStartSpeedS3;
        private Nullable<int> _default_dimStartSpeedS4;
        private Nullable<int> _default_dimStartSpeedS5;
        private Nullable<int> _default_dimStopSpeedS1;
        private Nullable<int> _default_dimStopSpeedS2;
        private Nullable<int> _default_dimStopSpeedS3;
        private Nullable<int> _default_dimStopSpeedS4;
        private Nullable<int> _default_dimStopSpeedS5;
        private Nullable<Boolean> _default_dim_Fail_StateAlwaysOff;
        private Nullable<Boolean> _default_dim_Fail_StateAlwaysOn;
        private Nullable<Boolean> _default_dim_Fail_StateWithMemory;
        private Nullable<Boolean> _default_isPercentage;
        private Nullable<int> _default_ramp;
        private Nullable<int> _default_softStart;
        private Nullable<int> _default_softStop;
        private Nullable<Boolean> _default_controlType2;
        private Nullable<int> _default_relativeMin;
        private Nullable<int> _default_relativeMax;
        private Nullable<int> _default_powerOnLevel;
        private Nullable<int> _default_failDaliLevel;
        private Nullable<Boolean> _default_feedbackMode;
        #endregion



        #region Ctor

        /// <summary>
        /// Passes owner to the base constructor, then seeds the starting values. The parameterless
        /// constructor below repeats the same seeds, so any change to them must be made in both.
        /// These are plain field writes, so they raise no notifications and save no defaults.
        /// </summary>
        public OptionDimmerWirelessModule(IElement owner)
            : base(OptionFamilies.Module_Dimmer_Wireless, owner)
        {
            #region default values

            _dimSceneDefaultValueS1 = 50;
            _dimSceneDefaultValueS2 = 20;
            _dimSceneDefaultValueS3 = 40;
            _dimSceneDefaultValueS4 = 60;
            _dimSceneDefaultValueS5 = 80;

            // The chained assignment sets every start and stop speed, for all five channels, to 1.
            _dimStopSpeedS1 = _dimStopSpeedS2 = _dimStopSpeedS3 = _dimStopSpeedS4 = _dimStopSpeedS5 = _dimStartSpeedS1 = _dimStartSpeedS2 = _dimStartSpeedS3 = _dimStartSpeedS4 = _dimStartSpeedS5 = 1;

            _isPercentage = false;
            _dimLoadTypeRLC = true;
            _dim_Fail_StateAlwaysOff = true;
            _relativeMin = 10;
            _relativeMax = 100;
            _listCustomPoints = new List<CustomPoints>();

            _ballastId = -1;
            _feedbackMode = false;


            #endregion
        }


        /// <summary>
        /// Builds the option without an owner. Apart from that, it seeds exactly the same values as
        /// the owner constructor.
        /// </summary>
        public OptionDimmerWirelessModule()
            : base(OptionFamilies.Module_Dimmer_Wireless)
        {
            #region default values

            _dimSceneDefaultValueS1 = 50;
            _dimSceneDefaultValueS2 = 20;
            _dimSceneDefaultValueS3 = 40;
            _dimSceneDefaultValueS4 = 60;
            _dimSceneDefaultValueS5 = 80;

            _dimStopSpeedS1 = _dimStopSpeedS2 = _dimStopSpeedS3 = _dimStopSpeedS4 = _dimStopSpeedS5 = _dimStartSpeedS1 = _dimStartSpeedS2 = _dimStartSpeedS3 = _dimStartSpeedS4 = _dimStartSpeedS5 = 1;

            _isPercentage = false;
            _dimLoadTypeRLC = true;
            _dim_Fail_StateAlwaysOff = true;
            _relativeMin = 10;
            _relativeMax = 100;
            _listCustomPoints = new List<CustomPoints>();

            _ballastId = -1;
            _feedbackMode = false;
            #endregion
        }

        #endregion

        #region Properties



        /// <summary>
        /// Unlike most properties here, this one saves no first value, so it is invisible to Reset.
        /// </summary>
        public int RamPercentageOffset
        {
            get { return _ramPercentageOffset; }
            set
            {
                if (_ramPercentageOffset != value)
                {
                    _ramPercentageOffset = value;
                    OnPropertyChanged("RamPercentageOffset");
                }
            }
        }

        /// <summary>
        /// Indicates if percentage mode is used on this dimmer (Otherwise Hexa mode is used)
        /// </summary>
        public Boolean IsPercentage
        {
            get { return _isPercentage; }
            set
            {
                // The first assignment is saved as the Reset target, even when it equals the
                // current value, and later assignments never replace it. Example: set true, then
                // false; Reset sets it back to true.
                if (!_default_isPercentage.HasValue)
                {
                    _default_isPercentage = value;
                }

                // Listeners hear only of real changes. Assigning the current value again raises
                // nothing.
                if (_isPercentage != value)
                {
                    _isPercentage = value;
                    OnPropertyChanged("IsPercentage");
                }
            }
        }
        /// <summary>
        /// Indicates for a specific load LED if controlType hardware protection is enabled
        /// </summary>
        public Boolean DisableHWProtection
        {
            get { return _dimDisableHWProtection; }
            set
            {
                // Same first-write rule as IsPercentage. The first value ever assigned becomes
                // what Reset restores.
                if (!_default_dimDisableHWProtection.HasValue)
                { _default_dimDisableHWProtection = value; }

                if (_dimDisableHWProtection != value)
                {
                    _dimDisableHWProtection = value;
                    OnPropertyChanged("DisableHWProtection");
                }

            }
        }
        /// <summary>
        /// Indicates for channel 1 the speed in percent per second at which the light will be shut down
        /// </summary>
        public int DimStopSpeedS1
        {
            get { return _dimStopSpeedS1; }
            set
            {
                // First-write rule again. No range check follows, so a first value of 0 is saved
                // and later restored as 0.
                if (!_default_dimStopSpeedS1.HasValue)
                { _default_dimStopSpeedS1 = value; }


                if (_dimStopSpeedS1 != value)
                {
                    _dimStopSpeedS1 = value;
                    OnPropertyChanged("DimStopSpeedS1");
                }
            }
        }
        /// <summary>
        /// Indicates for channel 2 the speed in percent per second at which the light will be shut down
        /// </summary>
        public int DimStopSpeedS2
        {
            // Same first-write rule and change check as channel 1.
            get { return _dimStopSpeedS2; }
            set
            {
                if (!_default_dimStopSpeedS2.HasValue)
                { _default_dimStopSpeedS2 = value; }

                if (_dimStopSpeedS2 != value)
                {
                    _dimStopSpeedS2 = value;
                    OnPropertyChanged("DimStopSpeedS2");
                }
            }
        }
        /// <summary>
        /// Indicates for channel 3 the speed in percent per second at which the light will be shut down
        /// </summary>
        public int DimStopSpeedS3
        {
            get { return _dimStopSpeedS3; }
            set
            {
                if (!_default_dimStopSpeedS3.HasValue)
                { _default_dimStopSpeedS3 = value; }

                if (_dimStopSpeedS3 != value)
                {
                    _dimStopSpeedS3 = value;
                    OnPropertyChanged("DimStopSpeedS3");
                }
            }
        }
        /// <summary>
        /// Indicates for channel 4 the speed in percent per second at which the light will be shut down
        /// </summary>
        public int DimStopSpeedS4
        {
            get { return _dimStopSpeedS4; }
            set
            {
                if (!_default_dimStopSpeedS4.HasValue)
                { _default_dimStopSpeedS4 = value; }

                if (_dimStopSpeedS4 != value)
                {
                    _dimStopSpeedS4 = value;
                    OnPropertyChanged("DimStopSpeedS4");
                }
            }
        }
        /// <summary>
        /// Indicates for channel 5 the speed in percent per second at which the light will be shut down
        /// </summary>
        public int DimStopSpeedS5
        {
            get { return _dimStopSpeedS5; }
            set
            {
                if (!_default_dimStopSpeedS5.HasValue)
                { _default_dimStopSpeedS5 = value; }

                if (_dimStopSpeedS5 != value)
                {
                    _dimStopSpeedS5 = value;
                    OnPropertyChanged("DimStopSpeedS5");
                }
            }
        }
        /// <summary>
        /// Indicates for channel 1 the speed in percent per second at which the light will be lit
        /// </summary>
        public int DimStartSpeedS1
        {
            get { return _dimStartSpeedS1; }
            set
            {
                // Start speeds follow the same first-write and change-only rules as the stop
                // speeds.
                if (!_default_dimStartSpeedS1.HasValue)
                { _default_dimStartSpeedS1 = value; }

                if (_dimStartSpeedS1 != value)
                {
                    _dimStartSpeedS1 = value;
                    OnPropertyChanged("DimStartSpeedS1");
                }
            }
        }
        /// <summary>
        /// Indicates for channel 2 the speed in percent per second at which the light will be lit
        /// </summary>
        public int DimStartSpeedS2
        {
            get { return _dimStartSpeedS2; }
            set
            {
                if (!_default_dimStartSpeedS2.HasValue)
                { _default_dimStartSpeedS2 = value; }
                if (_dimStartSpeedS2 != value)
                {
                    _dimStartSpeedS2 = value;
                    OnPropertyChanged("DimStartSpeedS2");
                }
            }
        }
        /// <summary>
        /// Indicates for channel 3 the speed in percent per second at which the light will be lit
        /// </summary>
        public int DimStartSpeedS3
        {
            get { return _dimStartSpeedS3; }
            set
            {
                if (!_default_dimStartSpeedS3.HasValue)
                { _default_dimStartSpeedS3 = value; }
                if (_dimStartSpeedS3 != value)
                {
                    _dimStartSpeedS3 = value;
                    OnPropertyChanged("DimStartSpeedS3");
                }
            }
        }
        /// <summary>
        /// Indicates for channel 4 the speed in percent per second at which the light will be lit
        /// </summary>
        public int DimStartSpeedS4
        {
            get { return _dimStartSpeedS4; }
            set
            {
                if (!_default_dimStartSpeedS4.HasValue)
                { _default_dimStartSpeedS4 = value; }
                if (_dimStartSpeedS4 != value)
                {
                    _dimStartSpeedS4 = value;
                    OnPropertyChanged("DimStartSpeedS4");
                }
            }
        }
        /// <summary>
        /// Indicates for channel 5 the speed in percent per second at which the light will be lit
        /// </summary>
        public int DimStartSpeedS5
        {
            get { return _dimStartSpeedS5; }
            set
            {
                if (!_default_dimStartSpeedS5.HasValue)
                { _default_dimStartSpeedS5 = value; }
                if (_dimStartSpeedS5 != value)
                {
                    _dimStartSpeedS5 = value;
                    OnPropertyChanged("DimStartSpeedS5");
                }
            }
        }
        /// <summary>
        /// Indicates the default percentage value for channel 1 from the scene 
        /// </summary>
        public int DimSceneDefaultValueS1
        {
            get { return _dimSceneDefaultValueS1; }
            set
            {
                // The scene value is saved and stored without any bound, so values above 100 or
                // below 0 are kept.
                if (!_default_dimSceneDefaultValueS1.HasValue)
                { _default_dimSceneDefaultValueS1 = value; }
                if (_dimSceneDefaultValueS1 != value)
                {
                    _dimSceneDefaultValueS1 = value;
                    OnPropertyChanged("DimSceneDefaultValueS1");
                }
            }
        }
        /// <summary>
        /// Indicates the default percentage value for channel 2 from the scene 
        /// </summary>
        public int DimSceneDefaultValueS2
        {
            get { return _dimSceneDefaultValueS2; }
            set
            {
                if (!_default_dimSceneDefaultValueS2.HasValue)
                { _default_dimSceneDefaultValueS2 = value; }
                if (_dimSceneDefaultValueS2 != value)
                {
                    _dimSceneDefaultValueS2 = value;
                    OnPropertyChanged("DimSceneDefaultValueS2");
                }
            }
        }
        /// <summary>
        /// Indicates the default percentage value for channel 3 from the scene 
        /// </summary>
        public int DimSceneDefaultValueS3
        {
            get { return _dimSceneDefaultValueS3; }
            set
            {
                if (!_default_dimSceneDefaultValueS3.HasValue)
                { _default_dimSceneDefaultValueS3 = value; }
                if (_dimSceneDefaultValueS3 != value)
                {
                    _dimSceneDefaultValueS3 = value;
                    OnPropertyChanged("DimSceneDefaultValueS3");
                }
            }
        }
        /// <summary>
        /// Indicates the default percentage value for channel 4 from the scene 
        /// </summary>
        public int DimSceneDefaultValueS4
        {
            get { return _dimSceneDefaultValueS4; }
            set
            {
                if (!_default_dimSceneDefaultValueS4.HasValue)
                { _default_dimSceneDefaultValueS4 = value; }
                if (_dimSceneDefaultValueS4 != value)
                {
                    _dimSceneDefaultValueS4 = value;
                    OnPropertyChanged("DimSceneDefaultValueS4");
                }
            }
        }
        /// <summary>
        /// Indicates the default percentage value for channel 5 from the scene 
        /// </summary>
        public int DimSceneDefaultValueS5
        {
            get { return _dimSceneDefaultValueS5; }
            set
            {
                if (!_default_dimSceneDefaultValueS5.HasValue)
                { _default_dimSceneDefaultValueS5 = value; }
                if (_dimSceneDefaultValueS5 != value)
                {
                    _dimSceneDefaultValueS5 = value;
                    OnPropertyChanged("DimSceneDefaultValueS5");
                }
            }
        }
        /// <summary>
        /// Indicates the speed in percent per second at which the light will be lit and shut down
        /// </summary>
        public int RampSpeed
        {
            get
            { return _ramp; }
            set
            {
                // The raw value is saved before clamping. A first assignment of 50 saves 50, Reset
                // passes 50 back, and the setter clamps it to 31 again.
                if (!_default_ramp.HasValue)
                { _default_ramp = value; }

                // The check compares the stored value with the unclamped input. With 31 stored,
                // assigning 40 still enters the branch, stores 31 again and raises the
                // notification.
                if (_ramp != value)
                {
                    // Keeps the stored value within 1..31. Example: 0 or -5 becomes 1, 32 or 100
                    // becomes 31.
                    if (value > 31)
                    { value = 31; }
                    if (value < 1)
                    { value = 1; }
                    _ramp = value;
                    // The event name matches the property name RampSpeed, so listeners bound to
                    // RampSpeed by name are told of this change.
                    OnPropertyChanged("RampSpeed");
                }
            }
        }

        public Boolean DimPermitsSaveScene
        {
            get
            { return _dimPermitsSaveScene; }
            set
            {
                // Saves the first value for Reset, as the other flags do. Nothing here links this
                // flag to the change-scene flag.
                if (!_default_dimPermitsSaveScene.HasValue)
                { _default_dimPermitsSaveScene = value; }
                if (_dimPermitsSaveScene != value)
                {
                    _dimPermitsSaveScene = value;
                    OnPropertyChanged("DimPermitsSaveScene");
                }

            }
        }
        public Boolean DimPermitsChangeScene
        {
            get
            { return _dimPermitsChangeScene; }
            set
            {
                if (!_default_dimPermitsChangeScene.HasValue)
                { _default_dimPermitsChangeScene = value; }
                if (_dimPermitsChangeScene != value)
                {
                    _dimPermitsChangeScene = value;
                    OnPropertyChanged("DimPermitsChangeScene");
                }
            }
        }

        public int SoftStart
        {
            get { return _softStart; }
            set
            {
                // As with RampSpeed, the default is saved before the 1..31 clamp is applied.
                if (!_default_softStart.HasValue)
                { _default_softStart = value; }

                if (_softStart != value)
                {
                    // Clamp to 1..31. The inequality above again uses the unclamped input.
                    if (value > 31)
                    { value = 31; }
                    if (value < 1)
                    { value = 1; }
                    _softStart = value;
                    OnPropertyChanged("SoftStart");
                }
            }
        }
        public int SoftStop
        {
            get { return _softStop; }
            set
            {
                // Same rules as SoftStart: save the raw first value, then clamp to 1..31 only when
                // the input differs from the stored value.
                if (!_default_softStop.HasValue)
                { _default_softStop = value; }
                if (_softStop != value)
                {
                    if (value > 31)
                    { value = 31; }
                    if (value < 1)
                    { value = 1; }
                    _softStop = value;
                    OnPropertyChanged("SoftStop");
                }

            }
        }
        public Boolean LoadTypeRLC
        {
            get
            { return _dimLoadTypeRLC; }
            set
            {
                // The constructor seed of true is not saved here. Only the first value assigned
                // through this property becomes the Reset target.
                if (!_default_dimLoadTypeRLC.HasValue)
                { _default_dimLoadTypeRLC = value; }
                if (_dimLoadTypeRLC != value)
                {
                    _dimLoadTypeRLC = value;
                    OnPropertyChanged("LoadTypeRLC");
                }


            }
        }
        public Boolean LoadTypeLED1
        {
            get { return _dimLoadTypeLED1; }
            set
            {
                // Each LED flag saves its own first value. Setting one channel does not affect the
                // others or the RLC flag.
                if (!_default_dimLoadTypeLED1.HasValue)
                { _default_dimLoadTypeLED1 = value; }
                if (_dimLoadTypeLED1 != value)
                {
                    _dimLoadTypeLED1 = value;
                    OnPropertyChanged("LoadTypeLED1");
                }

            }
        }
        public Boolean LoadTypeLED2
        {
            get { return _dimLoadTypeLED2; }
            set
            {
                if (!_default_dimLoadTypeLED2.HasValue)
                { _default_dimLoadTypeLED2 = value; }
                if (_dimLoadTypeLED2 != value)
                {
                    _dimLoadTypeLED2 = value;
                    OnPropertyChanged("LoadTypeLED2");
                }

            }
        }
        public Boolean LoadTypeLED3
        {
            get { return _dimLoadTypeLED3; }
            set
            {
                if (!_default_dimLoadTypeLED3.HasValue)
                { _default_dimLoadTypeLED3 = value; }
                if (_dimLoadTypeLED3 != value)
                {
                    _dimLoadTypeLED3 = value;
                    OnPropertyChanged("LoadTypeLED3");
                }

            }
        }
        public Boolean LoadTypeLED4
        {
            get { return _dimLoadTypeLED4; }
            set
            {
                if (!_default_dimLoadTypeLED4.HasValue)
                { _default_dimLoadTypeLED4 = value; }
                if (_dimLoadTypeLED4 != value)
                {
                    _dimLoadTypeLED4 = value;
                    OnPropertyChanged("LoadTypeLED4");
                }

            }
        }
        public Boolean LoadTypeLED5
        {
            get { return _dimLoadTypeLED5; }
            set
            {
                if (!_default_dimLoadTypeLED5.HasValue)
                { _default_dimLoadTypeLED5 = value; }
                if (_dimLoadTypeLED5 != value)
                {
                    _dimLoadTypeLED5 = value;
                    OnPropertyChanged("LoadTypeLED5");
                }

            }
        }

        /// <summary>
        ///Indicate the selected dimming curve type.
        /// </summary>
        public CustomPoints.DimmingCurve SelectedDimmingCurve
        {
            get { return _selectedDimmingCurve; }
            set
            {
                // Enum values are compared directly. No default is saved, so Reset does not
                // restore the curve type.
                if (_selectedDimmingCurve != value)
                {
                    _selectedDimmingCurve = value;
                    OnPropertyChanged("SelectedDimmingCurve");
                }
            }
        }
        /// <summary>
        /// Indicate the selected dimming angle type i.e. leading edge or trailing edge.
        /// </summary>
        public CustomPoints.AngleType SelectedAngleType
        {
            get { return _selectedAngleType; }
            set
            {
                // No default is saved for the angle type either, so it keeps its value across
                // Reset.
                if (_selectedAngleType != value)
                {
                    _selectedAngleType = value;
                    OnPropertyChanged("SelectedAngleType");
                }
            }
        }

        /// <summary>
        /// List of all custom points for custom curve type
        /// </summary>
        public List<CustomPoints> ListCustomPoints
        {
            get { return _listCustomPoints; }
            set
            {
                // This compares references, not contents. A new list with equal points still
                // raises the notification, while edits made in place, as UpdateCustomCurve does,
                // raise none.
                if (_listCustomPoints != value)
                {
                    _listCustomPoints = value;
                    OnPropertyChanged("ListCustomPoints");
                }
            }
        }



        public Boolean LoadTypeAdvanced
        {
            get { return _loadTypeAdvanced; }
            set
            {
                // First value saved for Reset. Nothing ties this flag to the per-channel LED
                // flags.
                if (!_default_loadTypeAdvanced.HasValue)
                { _default_loadTypeAdvanced = value; }
                if (_loadTypeAdvanced != value)
                {
                    _loadTypeAdvanced = value;
                    OnPropertyChanged("LoadTypeAdvanced");
                }

            }
        }
        public Boolean Dim_Fail_StateAlwaysOn
        {
            get { return _dim_Fail_StateAlwaysOn; }
            set
            {
                // Each fail-state flag saves its own default. Setting this one true leaves
                // AlwaysOff and WithMemory as they were.
                if (!_default_dim_Fail_StateAlwaysOn.HasValue)
                { _default_dim_Fail_StateAlwaysOn = value; }
                if (_dim_Fail_StateAlwaysOn != value)
                {
                    _dim_Fail_StateAlwaysOn = value;
                    OnPropertyChanged("Dim_Fail_StateAlwaysOn");
                }

            }
        }
        public Boolean Dim_Fail_StateAlwaysOff
        {
            get { return _dim_Fail_StateAlwaysOff; }
            set
            {
                // The constructor seed of true is a field write, so the first value saved here
                // comes from the first property assignment.
                if (!_default_dim_Fail_StateAlwaysOff.HasValue)
                { _default_dim_Fail_StateAlwaysOff = value; }
                if (_dim_Fail_StateAlwaysOff != value)
                {
                    _dim_Fail_StateAlwaysOff = value;
                    OnPropertyChanged("Dim_Fail_StateAlwaysOff");
                }

            }
        }
        public Boolean Dim_Fail_StateWithMemory
        {
            get { return _dim_Fail_StateWithMemory; }
            set
            {
                if (!_default_dim_Fail_StateWithMemory.HasValue)
                { _default_dim_Fail_StateWithMemory = value; }
                if (_dim_Fail_StateWithMemory != value)
                {
                    _dim_Fail_StateWithMemory = value;
                    OnPropertyChanged("Dim_Fail_StateWithMemory");
                }

            }
        }
        public Boolean FeedbackMode
        {
            get { return _feedbackMode; }
            set
            {
                // First value saved for Reset. The constructors start this as false.
                if (!_default_feedbackMode.HasValue)
                { _default_feedbackMode = value; }
                if (_feedbackMode != value)
                {
                    _feedbackMode = value;
                    OnPropertyChanged("FeedbackMode");
                }

            }
        }
        public Boolean ControlType2
        {
            get { return _controlType2; }
            set
            {
                if (!_default_controlType2.HasValue)
                { _default_controlType2 = value; }
                if (_controlType2 != value)
                {
                    _controlType2 = value;
                    OnPropertyChanged("ControlType2");
                }
            }
        }
        public int RelativeMin
        {
            get { return _relativeMin; }
            set
            {
                // Saves the first value for Reset. There is no bound and no comparison against
                // RelativeMax.
                if (!_default_relativeMin.HasValue)
                { _default_relativeMin = value; }
                if (_relativeMin != value)
                {
                    _relativeMin = value;
                    OnPropertyChanged("RelativeMin");
                }

            }
        }
        public int RelativeMax
        {
            get { return _relativeMax; }
            set
            {
                // Same first-write rule. A maximum below RelativeMin is accepted as is.
                if (!_default_relativeMax.HasValue)
                { _default_relativeMax = value; }
                if (_relativeMax != value)
                {
                    _relativeMax = value;
                    OnPropertyChanged("RelativeMax");
                }
            }
        }
        public int PowerOnLevel
        {
            get { return _powerOnLevel; }
            set
            {
                // Defaults to 0 until assigned. The first assignment is saved for Reset.
                if (!_default_powerOnLevel.HasValue)
                { _default_powerOnLevel = value; }
                if (_powerOnLevel != value)
                {
                    _powerOnLevel = value;
                    OnPropertyChanged("PowerOnLevel");
                }
            }
        }

        public int FailDaliLevel
        {
            get { return _failDaliLevel; }
            set
            {
                // Defaults to 0 until assigned. The first assignment becomes the Reset target.
                if (!_default_failDaliLevel.HasValue)
                { _default_failDaliLevel = value; }
                if (_failDaliLevel != value)
                {
                    _failDaliLevel = value;
                    OnPropertyChanged("FailDaliLevel");
                }
            }
        }

        public int BallastId
        {
            get { return _ballastId; }
            set
            {
                // Only changes the value and notifies when it changes. No default is saved, so
                // Reset keeps the current id.
                if (_ballastId != value)
                {
                    _ballastId = value;
                    OnPropertyChanged("BallastId");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This option produces no tag text and always returns an empty string.
        /// </summary>
        public override string GetAsTag()
        {
            return String.Empty;
        }
        /// <summary>
        /// Update the custom curve with new value y for x = index (custom curve value change in manual mode)
        /// </summary>
        /// <param name="index"> a value between 10 and 90</param>
        /// <param name="value"> a value, capped at 180</param>
        public void UpdateCustomCurve(int index, int value)
        {
            // Only the upper bound is enforced. Example: 200 becomes 180, while -10 stays -10.
            if (value > 180)
            {
                value = 180;
            }
            // Valid indexes are 10 to 90 inclusive. An index outside that range, such as 5 or 95,
            // leaves the list unchanged and reports nothing.
            if (index <= 90 && index >= 10)
            {
                // ToList takes a snapshot first, because removing items from the list while Where
                // is still enumerating it would throw. Every point with a matching Index is
                // removed.
                foreach (var sub in ListCustomPoints.Where(sub => sub.Index == index).ToList())
                {
                    this.ListCustomPoints.Remove(sub);
                }

                // The new point is appended at the end, so the list keeps insertion order, not
                // index order. Example: with points 10, 20 and 30, updating 20 leaves the order
                // 10, 30, 20.
                ListCustomPoints.Add(new CustomPoints() { Index = index, PointValue = value });
            }


        }

        /// <summary>
        /// Replays each saved default through its public setter, so clamping and change
        /// notifications apply again. The saved values stay as they are, because the setters only
        /// save into an empty field. Properties never assigned through a setter keep their current
        /// value. The offset, curve type, angle type, custom points and ballast id are never
        /// touched.
        /// </summary>
        public override void Reset()
        {
            // Ramp and soft timings come first. Each restore raises a notification only if the
            // value actually changes.
            if (_default_ramp.HasValue)
            { this.RampSpeed = _default_ramp.Value; }
            if (_default_softStop.HasValue)
            { this.SoftStop = _default_softStop.Value; }
            if (_default_softStart.HasValue)
            { this.SoftStart = _default_softStart.Value; }
            if (_default_dimPermitsSaveScene.HasValue)
            { this.DimPermitsSaveScene = _default_dimPermitsSaveScene.Value; }
            if (_default_dimPermitsChangeScene.HasValue)
            { this.DimPermitsChangeScene = _default_dimPermitsChangeScene.Value; }

            if (_default_dimSceneDefaultValueS1.HasValue)
            { this.DimSceneDefaultValueS1 = _default_dimSceneDefaultValueS1.Value; }
            if (_default_dimSceneDefaultValueS2.HasValue)
            { this.DimSceneDefaultValueS2 = _default_dimSceneDefaultValueS2.Value; }
            if (_default_dimSceneDefaultValueS3.HasValue)
            { this.DimSceneDefaultValueS3 = _default_dimSceneDefaultValueS3.Value; }
            if (_default_dimSceneDefaultValueS4.HasValue)
            { this.DimSceneDefaultValueS4 = _default_dimSceneDefaultValueS4.Value; }
            if (_default_dimSceneDefaultValueS5.HasValue)
            { this.DimSceneDefaultValueS5 = _default_dimSceneDefaultValueS5.Value; }
            if (_default_dimStopSpeedS1.HasValue)
            { this.DimStopSpeedS1 = _default_dimStopSpeedS1.Value; }
            if (_default_dimStopSpeedS2.HasValue)
            { this.DimStopSpeedS2 = _default_dimStopSpeedS2.Value; }
            if (_default_dimStopSpeedS3.HasValue)
            { this.DimStopSpeedS3 = _default_dimStopSpeedS3.Value; }
            if (_default_dimStopSpeedS4.HasValue)
            { this.DimStopSpeedS4 = _default_dimStopSpeedS4.Value; }
            if (_default_dimStopSpeedS5.HasValue)
            { this.DimStopSpeedS5 = _default_dimStopSpeedS5.Value; }
            if (_default_dimStartSpeedS1.HasValue)
            { this.DimStartSpeedS1 = _default_dimStartSpeedS1.Value; }
            if (_default_dimStartSpeedS2.HasValue)
            { this.DimStartSpeedS2 = _default_dimStartSpeedS2.Value; }
            if (_default_dimStartSpeedS3.HasValue)
            { this.DimStartSpeedS3 = _default_dimStartSpeedS3.Value; }
            if (_default_dimStartSpeedS4.HasValue)
            { this.DimStartSpeedS4 = _default_dimStartSpeedS4.Value; }
            if (_default_dimStartSpeedS5.HasValue)
            { this.DimStartSpeedS5 = _default_dimStartSpeedS5.Value; }
            if (_default_isPercentage.HasValue)
            { this.IsPercentage = _default_isPercentage.Value; }
           
            // The three fail-state flags are restored one at a time. Listeners can therefore see
            // an in-between mix, for example AlwaysOn already restored while AlwaysOff still holds
            // its newer value.
            if (_default_dim_Fail_StateAlwaysOn.HasValue)
            { this.Dim_Fail_StateAlwaysOn = _default_dim_Fail_StateAlwaysOn.Value; }
            if (_default_dim_Fail_StateAlwaysOff.HasValue)
            { this.Dim_Fail_StateAlwaysOff = _default_dim_Fail_StateAlwaysOff.Value; }
            if (_default_dim_Fail_StateWithMemory.HasValue)
            { this.Dim_Fail_StateWithMemory = _default_dim_Fail_StateWithMemory.Value; }
            if (_default_dimLoadTypeRLC.HasValue)
            { this.LoadTypeRLC = _default_dimLoadTypeRLC.Value; }
            if (_default_dimLoadTypeLED1.HasValue)
            { this.LoadTypeLED1 = _default_dimLoadTypeLED1.Value; }
            if (_default_dimLoadTypeLED2.HasValue)
            { this.LoadTypeLED2 = _default_dimLoadTypeLED2.Value; }
            if (_default_dimLoadTypeLED3.HasValue)
            { this.LoadTypeLED3 = _default_dimLoadTypeLED3.Value; }
            if (_default_dimLoadTypeLED4.HasValue)
            { this.LoadTypeLED4 = _default_dimLoadTypeLED4.Value; }
            if (_default_dimLoadTypeLED5.HasValue)
            { this.LoadTypeLED5 = _default_dimLoadTypeLED5.Value; }
            if (_default_dimDisableHWProtection.HasValue)
            { this.DisableHWProtection = _default_dimDisableHWProtection.Value; }
            if (_default_powerOnLevel.HasValue)
            { this.PowerOnLevel = _default_powerOnLevel.Value; }
            if (_default_failDaliLevel.HasValue)
            { this.FailDaliLevel = _default_failDaliLevel.Value; }
            // The minimum and maximum are restored separately, with no check between them.
            if (_default_relativeMin.HasValue)
            { this.RelativeMin = _default_relativeMin.Value; }
            if (_default_relativeMax.HasValue)
            { this.RelativeMax = _default_relativeMax.Value; }
            if (_default_feedbackMode.HasValue)
            { this.FeedbackMode = _default_feedbackMode.Value; }
            if (_default_loadTypeAdvanced.HasValue)
            { this.LoadTypeAdvanced = _default_loadTypeAdvanced.Value; }
            if (_default_controlType2.HasValue)
            { this.ControlType2 = _default_controlType2.Value; }
        }

        /// <summary>
        /// Clones through the base class, but keeps the custom point list out of that step, then
        /// gives the clone its own copy of every point. ownerToAssign is passed straight through to
        /// the base call.
        /// </summary>
        public override Option GetFullClone(IElement ownerToAssign = null)
        {
            // The list is set aside and the field is null during the base call, so that call finds
            // no list on this object.
            List<CustomPoints> saveListCustomPoints = _listCustomPoints;
            _listCustomPoints = null;
            OptionDimmerWirelessModule optionClone = base.GetFullClone(ownerToAssign) as OptionDimmerWirelessModule;
            // The original list is put back straight after the base call. Nothing restores it if
            // the base call throws, in which case the field stays null.
            _listCustomPoints = saveListCustomPoints;

            // The result is cast with as. If the base returns another type, optionClone is null
            // and this line throws. Setting a fresh list through the property raises the clone's
            // ListCustomPoints notification.
            optionClone.ListCustomPoints = new List<CustomPoints>();

            foreach (CustomPoints point in _listCustomPoints)
            {
                // New CustomPoints objects carrying Index and PointValue are created, so the clone
                // and the original share no point instances. Only these two members are copied.
                optionClone.ListCustomPoints.Add(new CustomPoints() { Index = point.Index, PointValue = point.PointValue });
            }


            return optionClone;
        }
        #endregion
    }


    /// <summary>
    /// Holds one change-notifying flag for the diagnostic status family. It saves no defaults, and
    /// its Reset is empty, so the flag keeps its value.
    /// </summary>
    [Serializable()]
    public class OptionDiagnosticModuleRepeaterStatus : Option
    {
        private bool _channelWithGoodDiagnosticStatus;

       

        #region Ctors
        /// <summary>
        /// Parameterless form; it passes only the option family to the base.
        /// </summary>
        public OptionDiagnosticModuleRepeaterStatus()
            : base(OptionFamilies.Module_Diagnostic_Status)
        {
        }

        /// <summary>
        /// Same family as above, with the owner passed to the base constructor.
        /// </summary>
        public OptionDiagnosticModuleRepeaterStatus(IElement owner)
            : base(OptionFamilies.Module_Diagnostic_Status, owner)
        {
        }
        #endregion

        #region Properties

        public bool ChannelWithGoodDiagnosticStatus
        {
            get
            {
                return _channelWithGoodDiagnosticStatus;
            }
            set
            {
                // Notifies only on a real change, using the property's own name.
                if (_channelWithGoodDiagnosticStatus != value)
                {
                    _channelWithGoodDiagnosticStatus = value;
                    OnPropertyChanged("ChannelWithGoodDiagnosticStatus");
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Like the dimmer option, it produces no tag text and always returns an empty string.
        /// </summary>
        public override string GetAsTag()
        {
            return String.Empty;
        }
        /// <summary>
        /// Intentionally has no effect: ChannelWithGoodDiagnosticStatus keeps whatever value it
        /// had.
        /// </summary>
        public override void Reset()
        {
        }
        #endregion
    }

   
}
