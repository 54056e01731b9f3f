/*
 * Adapts one consumed-signal entry into a bindable row for a group light grid. It copies display
 * fields from the signal the entry resolves to and raises PropertyChanged on each real change. The
 * constructor picks the row's mode from the entry's configured options, checking dimmer, then
 * constant, then light, and fills the three set values with a matching slider range. Any later
 * change to the AllOff, AllOn or Mixed set value re-runs UpdateValueLabels, which refreshes the
 * three text labels from a mode-specific generator and writes the three values back into the
 * matching option. The IsIniting flag, raised for the whole constructor, stops that write-back and
 * the Name write-through while fields are first filled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Options;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// ViewModel for the rows of a GroupLightSignal
    /// </summary>
    public class UWPSignalGridGroupLightRowViewModel : INotifyPropertyChanged
    {
        #region GetLabelDelegate

        public GetLabelDelegate GetSequenceEventLabel;

        #endregion GetLabelDelegate

        #region Members

        /// <summary>
        /// The consumed entry this row edits; UpdateValueLabels reads its ConfiguredOptions and,
        /// after construction, writes set values back into them.
        /// </summary>
        private ConsumedSignal.ConsumedSignalObject _consumedObj;
        
        /// <summary>
        /// Signal resolved from the consumed entry in the constructor; when it is null every
        /// display field keeps its default, and the Name setter checks it before writing through.
        /// </summary>
        private ISignal _signalOfConsumed;

        /// <summary>
        /// true when we are initializing the values, this value allows us to
        /// avoid updating the consumed object while we are getting and updating
        /// the LightsDimmerSignalConfig.OptionData array data
        /// </summary>
        private bool _isIniting;
     
        /// <summary>
        /// At most one of the three mode flags is true: the constructor sets exactly one when a
        /// matching option is found and leaves all three false otherwise.
        /// </summary>
        private bool _isDimmer;   
     
        private bool _isLight;
       
        private bool _isConstant;
     
        private int _uidKey;
     
        private string _partNumber;

        private string _description;
      
        private string _locationName;

        private string _signalTooltip;
       
        private string _workModeImagePathSignal;

        private string _moduleImagePath;
      
        private string _workModeValue;
       
        private bool _isVisible;
      
        private bool _isUsed;
       
        private int _Ordinal;
       
        private bool _IsEnabled;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Leaves every field at its default, so no mode flag is set and UpdateValueLabels neither
        /// builds labels nor writes back.
        /// </summary>
        public UWPSignalGridGroupLightRowViewModel() { }

        public UWPSignalGridGroupLightRowViewModel (ISignal signal) { }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Private properties still raise PropertyChanged with their own names; the setter skips
        /// notification when the same reference is assigned again.
        /// </summary>
        private ConsumedSignal.ConsumedSignalObject ConsumedObj
        {
            get => _consumedObj;
            set
            {
                if (_consumedObj == value)
                    return;
                _consumedObj = value;
                OnPropertyChanged(nameof(ConsumedObj));
            }
        }

        private ISignal SignalOfConsumed
        {
            get => _signalOfConsumed;
            set
            {
                if (Equals(_signalOfConsumed, value))
                    return;
                _signalOfConsumed = value;
                OnPropertyChanged(nameof(SignalOfConsumed));
            }
        }

        /// <summary>
        /// True only between the first and last statements of the consumed-entry constructor;
        /// UpdateValueLabels and the Name setter read it to avoid writing into the model.
        /// </summary>
        private bool IsIniting
        {
            get => _isIniting;
            set
            {
                if (_isIniting == value)
                    return;
                _isIniting = value;
                OnPropertyChanged(nameof(IsIniting));
            }
        }

        #endregion Properties

        #region Constructors

        public UWPSignalGridGroupLightRowViewModel(ConsumedSignal.ConsumedSignalObject consumed)
        {
            // Must be raised before any property is assigned, because the set value setters call
            // UpdateValueLabels and the Name setter would otherwise push the name back into the
            // signal it was just read from.
            IsIniting = true;

            ConsumedObj = consumed;

            // Every field below is filled only when this returns a signal; with null the row stays
            // blank and modeless.
            SignalOfConsumed = consumed.GetConsumedSignal();

            if (SignalOfConsumed != null)
            {
                this.UidKey = SignalOfConsumed.UId;
                this.Name = SignalOfConsumed.Name;
                // PartNumber stays null when the signal has no provider.
                this.PartNumber = SignalOfConsumed.Provider?.PartNumber;
                this.Description = SignalOfConsumed.Description;
                this.LocationName = SignalOfConsumed.GetLocationName();

                // Example: a signal named A whose provider sits at location B gets the tooltip A,
                // a platform new line, then B; a missing provider or missing location gives an
                // empty string.
                this.SignalTooltip = (SignalOfConsumed.Provider != null && SignalOfConsumed.Provider.CurrentLocation != null) ? this.Name + Environment.NewLine + consumed.GetConsumedSignal().Provider.CurrentLocation.Name : string.Empty;

                this.WorkModeImagePathSignal = SignalOfConsumed.GetImageFileInfo();

                this.WorkModeValue = SignalOfConsumed.CurrentWorkMode.Localize();

                // Only the Visible value maps to true; any other Visibilities value gives false.
                this.IsVisible = SignalOfConsumed.Visibility == Visibilities.Visible;

                // A use count of one or more counts as used; zero gives false.
                this.IsUsed = SignalOfConsumed.UsedTimes > 0;

                // Ordinal comes from the consumed entry, not from the signal.
                this.Ordinal = consumed.Ordinal;

                this.IsEnabled = SignalOfConsumed.IsEnabled;

                // Each query takes the first option of its type, or null when none exists, so an
                // entry holding several options of one type is read only from the first.
                var dimmerMode = consumed.ConfiguredOptions.Where(p => p is OptionDimmerSetValueConsumedMode).FirstOrDefault() as OptionDimmerSetValueConsumedMode;

                var constantMode = consumed.ConfiguredOptions.Where(p => p is OptionConstantSetValueConsumedMode).FirstOrDefault() as OptionConstantSetValueConsumedMode;

                var LightMode = consumed.ConfiguredOptions.Where(p => p is OptionLightSetValueConsumedMode).FirstOrDefault() as OptionLightSetValueConsumedMode;

                // The checking order sets precedence: a dimmer option wins over constant and light
                // ones, and constant wins over light, even when the entry carries more than one.
                if (dimmerMode != null)
                {
                    // These assignments run while no mode flag is set yet, so the
                    // UpdateValueLabels calls they trigger fall through every branch and produce
                    // no labels.
                    this.AllOffSetValue = dimmerMode.AllOffSetValue;
                    this.AllOnSetValue = dimmerMode.AllOnSetValue;
                    this.MixedSetValue = dimmerMode.MixedSetValue;

                    // Chained assignment gives all three sliders the same 0 to 100 range; the min
                    // and max setters only notify and do not clamp the set values.
                    this.AllOnMinValue = this.MixedMinValue = this.AllOffMinValue = 0;
                    this.AllOnMaxValue = this.MixedMaxValue = this.AllOffMaxValue = 100;

                    this.IsDimmer = true;
                    this.IsLight = this.IsConstant = false;
                }
                else
                {
                    if (constantMode != null)
                    {
                        this.AllOffSetValue = constantMode.AllOffSetValue;
                        this.AllOnSetValue = constantMode.AllOnSetValue;
                        this.MixedSetValue = constantMode.MixedSetValue;

                        this.AllOnMinValue = this.MixedMinValue = this.AllOffMinValue = 0;
                        // Constant mode widens the range to 0 to 30000.
                        this.AllOnMaxValue = this.MixedMaxValue = this.AllOffMaxValue = 30000;

                        this.IsLight = this.IsDimmer = false;
                        this.IsConstant = true;
                    }
                    else
                    {
                        if (LightMode != null)      //lighting
                        {
                            this.AllOffSetValue = LightMode.AllOffSetValue;
                            this.AllOnSetValue = LightMode.AllOnSetValue;
                            this.MixedSetValue = LightMode.MixedSetValue;

                            this.AllOnMinValue = this.MixedMinValue = this.AllOffMinValue = 0;
                            // Light mode allows only 0 or 1 as whole values.
                            this.AllOnMaxValue = this.MixedMaxValue = this.AllOffMaxValue = 1;

                            this.IsDimmer = false;
                            this.IsLight = true;
                            this.IsConstant = false;
                        }

                    }
                }

                // Needed because labels were skipped above while the flags were unset, and because
                // a set value equal to its default of 0 never reaches its setter's
                // UpdateValueLabels call. IsIniting is still true here, so the option is not
                // rewritten with the values just read from it.
                UpdateValueLabels();
                   
            }

            // From here on, each set value or Name change writes through to the model.
            IsIniting = false;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Mode flags have private setters and are assigned only in the constructor, so a row keeps
        /// its mode for its whole life.
        /// </summary>
        public bool IsDimmer
        {
            get => _isDimmer;
            private set
            {
                if (_isDimmer == value)
                    return;
                _isDimmer = value;
                OnPropertyChanged(nameof(IsDimmer));
            }
        }

        public bool IsLight
        {
            get => _isLight;
            private set
            {
                if (_isLight == value)
                    return;
                _isLight = value;
                OnPropertyChanged(nameof(IsLight));
            }
        }

        public bool IsConstant
        {
            get => _isConstant;
            private set
            {
                if (_isConstant == value)
                    return;
                _isConstant = value;
                OnPropertyChanged(nameof(IsConstant));
            }
        }

        /// <summary>
        /// Messages reference
        /// </summary>
        public int UidKey
        {
            get => _uidKey;
            protected set
            {
                if (_uidKey == value)
                    return;
                _uidKey = value;
                OnPropertyChanged(nameof(UidKey));
            }
        }

        /// <summary>
        /// The signal provider part number
        /// </summary>
        public string PartNumber
        {
            get => _partNumber;
            protected set
            {
                // Ordinal comparison, so a change in letter case alone counts as a change and
                // raises notification.
                if (string.Equals(_partNumber, value, StringComparison.Ordinal))
                    return;
                _partNumber = value;
                OnPropertyChanged(nameof(PartNumber));
            }
        }

        /// <summary>
        /// The UI Element Description
        /// </summary>
        public string Description
        {
            get => _description;
            protected set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal))
                    return;
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// The name of the UI Element location
        /// </summary>
        public string LocationName
        {
            get => _locationName;
            protected set
            {
                if (string.Equals(_locationName, value, StringComparison.Ordinal))
                    return;
                _locationName = value;
                OnPropertyChanged(nameof(LocationName));
            }
        }

        /// <summary>
        /// Signal Consumed tooltip
        /// </summary>
        public string SignalTooltip
        {
            get => _signalTooltip;
            protected set
            {
                if (string.Equals(_signalTooltip, value, StringComparison.Ordinal))
                    return;
                _signalTooltip = value;
                OnPropertyChanged(nameof(SignalTooltip));
            }
        }
   
        /// <summary>
        /// Path of WorkMode signal image
        /// </summary>
        public string WorkModeImagePathSignal
        {
            get => _workModeImagePathSignal;
            protected set
            {
                if (string.Equals(_workModeImagePathSignal, value, StringComparison.Ordinal))
                    return;
                _workModeImagePathSignal = value;
                OnPropertyChanged(nameof(WorkModeImagePathSignal));
            }
        }

        /// <summary>
        /// Path of module image information
        /// </summary>
        public string ModuleImagePath
        {
            get => _moduleImagePath;
            protected set
            {
                if (string.Equals(_moduleImagePath, value, StringComparison.Ordinal))
                    return;
                _moduleImagePath = value;
                OnPropertyChanged(nameof(ModuleImagePath));
            }
        }

        /// <summary>
        /// Work mode value
        /// </summary>
        public string WorkModeValue
        {
            get => _workModeValue;
            protected set
            {
                if (string.Equals(_workModeValue, value, StringComparison.Ordinal))
                    return;
                _workModeValue = value;
                OnPropertyChanged(nameof(WorkModeValue));
            }
        }

        /// <summary>
        /// Gets the visibility status of the signal
        /// </summary>
        public bool IsVisible
        {
            get => _isVisible;
            protected set
            {
                if (_isVisible == value)
                    return;
                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        /// <summary>
        /// Gets the times of used of the signal
        /// </summary>
        public bool IsUsed
        {
            get => _isUsed;
            protected set
            {
                if (_isUsed == value)
                    return;
                _isUsed = value;
                OnPropertyChanged(nameof(IsUsed));
            }
        }

        /// <summary>
        /// Ordinal in list of consumed
        /// </summary>
        public int Ordinal
        {
            get => _Ordinal;
            protected set
            {
                if (_Ordinal == value)
                    return;
                _Ordinal = value;
                OnPropertyChanged(nameof(Ordinal));
            }
        }

        /// <summary>
        /// Gets the enable status of the signal
        /// </summary>
        public bool IsEnabled
        {
            get => _IsEnabled;
            protected set
            {
                if (_IsEnabled == value)
                    return;
                _IsEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        /// <summary>
        /// Rebuilds the AllOff, AllOn and Mixed labels for the row's mode and, outside
        /// construction, copies the three set values into the first option of that mode's type.
        /// Does nothing when there is no consumed entry, when it has no options, or when no mode
        /// flag is set. Each call sets all three labels and writes all three values, even if only
        /// one changed.
        /// </summary>
        private void UpdateValueLabels()
        {
            if (ConsumedObj != null && ConsumedObj.ConfiguredOptions.Any())
            {
                if (IsDimmer)
                {
                    // A new generator is created on each call; dimmer rows use
                    // FnLight004SignalStateLabelGenerator.
                    var labelGenerator = new FENTATIA.Model.PredefinedFunctions.FnLight004SignalStateLabelGenerator();

                    AllOffLabel = labelGenerator.GetEventLabel(this.AllOffSetValue);
                    AllOnLabel = labelGenerator.GetEventLabel(this.AllOnSetValue);
                    MixedLabel = labelGenerator.GetEventLabel(this.MixedSetValue);

                    // si inicializando ahora no intentar modificar el consumido
                    if (!IsIniting)
                    {
                        // Re-queried on each call rather than cached; the constructor set IsDimmer
                        // only when this option type was present.
                        var dimmerMode = ConsumedObj.ConfiguredOptions.Where(p => p is OptionDimmerSetValueConsumedMode).FirstOrDefault() as OptionDimmerSetValueConsumedMode;

                        dimmerMode.AllOffSetValue = this.AllOffSetValue;
                        dimmerMode.AllOnSetValue = this.AllOnSetValue;
                        dimmerMode.MixedSetValue = this.MixedSetValue;

                    }
                }
                else
                {
                    if (IsLight)
                    {
                        // Light rows use FnLight002SignalStateLabelGenerator and follow the same
                        // label-then-write-back pattern as dimmer rows.
                        var labelGenerator = new FENTATIA.Model.PredefinedFunctions.FnLight002SignalStateLabelGenerator();

                        AllOffLabel = labelGenerator.GetEventLabel(this.AllOffSetValue);
                        AllOnLabel = labelGenerator.GetEventLabel(this.AllOnSetValue);
                        MixedLabel = labelGenerator.GetEventLabel(this.MixedSetValue);

                        if (!IsIniting)
                        {
                            var lightMode = ConsumedObj.ConfiguredOptions.Where(p => p is OptionLightSetValueConsumedMode).FirstOrDefault() as OptionLightSetValueConsumedMode;

                            lightMode.AllOffSetValue = this.AllOffSetValue;
                            lightMode.AllOnSetValue = this.AllOnSetValue;
                            lightMode.MixedSetValue = this.MixedSetValue;

                        }

                    }
                    else
                    {
                        if (IsConstant)
                        {
                            // Constant rows use FnLight005SignalStateLabelGenerator, with an extra
                            // value mapping before each lookup.
                            var labelGenerator = new FENTATIA.Model.PredefinedFunctions.FnLight005SignalStateLabelGenerator();

                            // Set values 6 through 9 are all looked up as -1, so they share one
                            // label. For example, a value of 7 asks for GetEventLabel(-1), while 5
                            // asks for GetEventLabel(5).
                            if (this.AllOffSetValue == 6 || this.AllOffSetValue == 7 || this.AllOffSetValue == 8 || this.AllOffSetValue == 9)
                            {
                                this.AllOffLabel = labelGenerator.GetEventLabel(-1);
                            }
                            else
                            {
                                this.AllOffLabel = labelGenerator.GetEventLabel(this.AllOffSetValue);
                            }
                            // Same 6 to 9 mapping as for AllOff.
                            if (this.AllOnSetValue == 6 || this.AllOnSetValue == 7 || this.AllOnSetValue == 8 || this.AllOnSetValue == 9)
                            {
                                this.AllOnLabel = labelGenerator.GetEventLabel(-1);
                            }
                            else
                            {
                                this.AllOnLabel = labelGenerator.GetEventLabel(this.AllOnSetValue);
                            }
                            // Same 6 to 9 mapping as for AllOff.
                            if (this.MixedSetValue == 6 || this.MixedSetValue == 7 || this.MixedSetValue == 8 || this.MixedSetValue == 9)
                            {
                                this.MixedLabel = labelGenerator.GetEventLabel(-1);
                            }
                            else
                            {
                                this.MixedLabel = labelGenerator.GetEventLabel(this.MixedSetValue);
                            }

                            // si inicializando ahora no intentar modificar el consumido
                            if (!IsIniting)
                            {
                                // Written back only after construction, mirroring the dimmer and
                                // light branches.
                                var constantMode = ConsumedObj.ConfiguredOptions.Where(p => p is OptionConstantSetValueConsumedMode).FirstOrDefault() as OptionConstantSetValueConsumedMode;

                                constantMode.AllOffSetValue = this.AllOffSetValue;
                                constantMode.AllOnSetValue = this.AllOnSetValue;
                                constantMode.MixedSetValue = this.MixedSetValue;

                            }
                        }
                    }

                }


            }


        }

        #region InputValues Dimmer

        /// <summary>
        /// Unlike the other display fields, Name has a public setter that, outside construction and
        /// when a signal exists, renames the underlying signal as well. The string inequality check
        /// is ordinal.
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                    if (!IsIniting && SignalOfConsumed != null)
                    {
                        SignalOfConsumed.Name = _name;
                    }
                }
            }
        }

        private string _name;

        /// <summary>
        /// Each set value setter notifies, then calls UpdateValueLabels, so one UI edit refreshes
        /// all three labels and, after construction, writes all three values into the model option.
        /// Example: a dimmer row moving AllOffSetValue from 0 to 40 raises AllOffSetValue, then
        /// AllOffLabel if the generated text differs, then stores 40 in the option.
        /// </summary>
        public int AllOffSetValue
        {
            get => _allOffSetValue;
            set
            {
                if (_allOffSetValue != value)
                {
                    _allOffSetValue = value;
                    OnPropertyChanged(nameof(AllOffSetValue));
                    UpdateValueLabels();
                }
            }
        }
        private int _allOffSetValue;

        /// <summary>
        /// Bounds are plain notifying fields; nothing checks that a set value lies between its min
        /// and max.
        /// </summary>
        public int AllOffMinValue
        {
            get => _allOffMinValue;
            set
            {
                if (_allOffMinValue != value)
                {
                    _allOffMinValue = value;
                    OnPropertyChanged(nameof(AllOffMinValue));
                }
            }
        }
        private int _allOffMinValue;

        public int AllOffMaxValue
        {
            get => _allOffMaxValue;
            set
            {
                if (_allOffMaxValue != value)
                {
                    _allOffMaxValue = value;
                    OnPropertyChanged(nameof(AllOffMaxValue));
                }
            }
        }
        private int _allOffMaxValue;

        /// <summary>
        /// Same notify-then-relabel sequence as AllOffSetValue.
        /// </summary>
        public int AllOnSetValue
        {
            get => _AllOnSetValue;
            set
            {
                if (_AllOnSetValue != value)
                {
                    _AllOnSetValue = value;
                    OnPropertyChanged(nameof(AllOnSetValue));
                    UpdateValueLabels();
                }
            }
        }
        private int _AllOnSetValue;

        public int AllOnMinValue
        {
            get => _allOnMinValue;
            set
            {
                if (_allOnMinValue != value)
                {
                    _allOnMinValue = value;
                    OnPropertyChanged(nameof(AllOnMinValue));
                }
            }
        }
        private int _allOnMinValue;

        public int AllOnMaxValue
        {
            get => _allOnMaxValue;
            set
            {
                if (_allOnMaxValue != value)
                {
                    _allOnMaxValue = value;
                    OnPropertyChanged(nameof(AllOnMaxValue));
                }
            }
        }
        private int _allOnMaxValue;

        /// <summary>
        /// Same notify-then-relabel sequence as AllOffSetValue.
        /// </summary>
        public int MixedSetValue
        {
            get => _mixedSetValue;
            set
            {
                if (_mixedSetValue != value)
                {
                    _mixedSetValue = value;
                    OnPropertyChanged(nameof(MixedSetValue));
                    UpdateValueLabels();
                }
            }
        }
        private int _mixedSetValue;

        public int MixedMinValue
        {
            get => _mixedMinValue;
            set
            {
                if (_mixedMinValue != value)
                {
                    _mixedMinValue = value;
                    OnPropertyChanged(nameof(MixedMinValue));
                }
            }
        }
        private int _mixedMinValue;

        public int MixedMaxValue
        {
            get => _mixedMaxValue;
            set
            {
                if (_mixedMaxValue != value)
                {
                    _mixedMaxValue = value;
                    OnPropertyChanged(nameof(MixedMaxValue));
                }
            }
        }
        private int _mixedMaxValue;

        /// <summary>
        /// Labels are produced by UpdateValueLabels; the public setter lets a caller overwrite one
        /// until the next set value change regenerates all three.
        /// </summary>
        public string AllOffLabel
        {
            get => _allOffLabel;
            set
            {
                if (_allOffLabel != value)
                {
                    _allOffLabel = value;
                    OnPropertyChanged(nameof(AllOffLabel));
                }
            }
        }
        private string _allOffLabel;

        public string AllOnLabel
        {
            get => _AllOnLabel;
            set
            {
                if (_AllOnLabel != value)
                {
                    _AllOnLabel = value;
                    OnPropertyChanged(nameof(AllOnLabel));
                }
            }
        }
        private string _AllOnLabel;

        public string MixedLabel
        {
            get => _mixedLabel;
            set
            {
                if (_mixedLabel != value)
                {
                    _mixedLabel = value;
                    OnPropertyChanged(nameof(MixedLabel));
                }
            }
        }
        private string _mixedLabel;
        #endregion InputValues Dimmer

        #endregion Public Properties

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="propertyName">The name of the changed property</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised; the event args carry only the property name.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Event raised when the value of a property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Members
    }
}
