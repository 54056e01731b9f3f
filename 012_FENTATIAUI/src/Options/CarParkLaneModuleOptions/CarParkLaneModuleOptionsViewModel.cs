/*
 * Edits one car-park lane module option through a WPF view model. Bind takes the option and asks
 * the CarParkLlpManager singleton for the LLP element owned by the option's owner id. It then
 * copies that element's lane, line and position, their shared range and the option's mode, colour
 * categories and vacant distance into properties that notify on change. UnBind sends lane, line
 * and position back through an update token and stores the vacant distance, while
 * RestoreEditableValues writes the mode and colour categories back. Both of these depend on the
 * option held since Bind, and both stop working once UnBind clears it.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Interfaces;

namespace FENTATIA.UI.Options.CarParkLaneModuleOptions
{
    /// <summary>
    /// A caller passes an IEditable to Bind and later calls RestoreEditableValues or UnBind.
    /// Between those calls, _currentBoundOption is the only link from this view model to the model.
    /// </summary>
    public class CarParkLaneModuleOptionsViewModel : BaseViewModel, IEditableViewModel
    {
        /// <summary>
        /// Set by Bind and cleared by UnBind. While it is null, UnBind and RestoreEditableValues do
        /// nothing.
        /// </summary>
        private ObjectModel.OptionModels.CarParkModels.CarParkLaneModuleOptions _currentBoundOption;
        /// <summary>
        /// Key-to-label tables: the key is the value kept in the model and the string is its
        /// display label. All of them are filled in the constructor.
        /// </summary>
        private Dictionary<AvailableModeSensor, string> _availableModes;
        private Dictionary<AvailableFilter, string> _availableFilters;
        private Dictionary<int, string> _availableColorCategory;

        /// <summary>
        /// Captions filled by Bind, each from a UI label or from one of the option's parameter
        /// objects.
        /// </summary>
        private string _lineLanePositionDisplayName;
        private string _modeDisplayName;
        private string _vacantColorCategoryDisplayName;
        private string _occupiedColorCategoryDisplayName;
        private string _bayWidthDisplayName;
        private string _vacantDistanceName;
        /// <summary>
        /// Working copies of the option's values. The two vacant-distance bounds are copied from
        /// the option in Bind and are not written back by UnBind or RestoreEditableValues.
        /// </summary>
        private AvailableModeSensor _selectedMode;
        private int _vacantColorCategory;
        private int _occupiedColorCategory;
        private double _vacantDistance;
        private double _vacantDistanceMin;
        private double _vacantDistanceMax;

        /// <summary>
        /// Lane, line and position of the LLP element tied to the bound option, each with a min and
        /// max. Bind gives all three ranges the same manager-wide limits.
        /// </summary>
        private int _line;
        private int _lineMin;
        private int _lineMax;
        private int _lane;
        private int _laneMin;
        private int _laneMax;
        private int _position;
        private int _positionMin;
        private int _positionMax;

        /// <summary>
        /// Five mode groups holding the same five settings, each exposed below through a property
        /// that notifies on change.
        /// </summary>
        private bool _mode1MainPeak;
        private bool _mode1CalLimit;
        private AvailableFilter _mode1Filter;
        private bool _mode1PeaksZone;
        private bool _mode1PeaksLimit;
        private bool _mode2MainPeak;
        private bool _mode2CalLimit;
        private AvailableFilter _mode2Filter;
        private bool _mode2PeaksZone;
        private bool _mode2PeaksLimit;
        private bool _mode3MainPeak;
        private bool _mode3CalLimit;
        private AvailableFilter _mode3Filter;
        private bool _mode3PeaksZone;
        private bool _mode3PeaksLimit;
        private bool _mode4MainPeak;
        private bool _mode4CalLimit;
        private AvailableFilter _mode4Filter;
        private bool _mode4PeaksZone;
        private bool _mode4PeaksLimit;
        private bool _mode5MainPeak;
        private bool _mode5CalLimit;
        private AvailableFilter _mode5Filter;
        private bool _mode5PeaksZone;
        private bool _mode5PeaksLimit;

        /// <summary>
        /// Occupied threshold and maximum distance for each of the same five modes.
        /// </summary>
        private int _mode1OccupiedThreshold;
        private int _mode2OccupiedThreshold;
        private int _mode3OccupiedThreshold;
        private int _mode4OccupiedThreshold;
        private int _mode5OccupiedThreshold;
        private int _mode1MaxDistance;
        private int _mode2MaxDistance;
        private int _mode3MaxDistance;
        private int _mode4MaxDistance;
        private int _mode5MaxDistance;

        /// <summary>
        /// Builds the three lookup tables. AvailableModes gets two entries with localized labels,
        /// AvailableColorCategory is whatever the category helper returns for the current project,
        /// and AvailableFilters maps four filter values to fixed labels. A Dictionary raises no
        /// change events, so an entry added after a view has read the property would not be seen;
        /// every entry is therefore added here in the constructor.
        /// </summary>
        public CarParkLaneModuleOptionsViewModel()
        {
            AvailableModes = new Dictionary<AvailableModeSensor, string>();
            AvailableModes.Add(AvailableModeSensor.LaneMode, UILabels.Lane.Localize());
            AvailableModes.Add(AvailableModeSensor.AboveCarMode, UILabels.AboveCar.Localize());
            // If the helper returns null, the setter finds Equals(null, null) true and returns
            // without notifying, so the property stays null.
            AvailableColorCategory = Model.Helpers.CarPark.CarParkCategoryHelper.GetInstance().GetCurrentProjectColorCategory();
            AvailableFilters = new Dictionary<AvailableFilter, string>();
            // These labels are literal strings; unlike the mode labels above, they do not pass
            // through Localize.
            AvailableFilters.Add(AvailableFilter.Mode1Filter, "Measure 1");
            AvailableFilters.Add(AvailableFilter.Mode2Filter, "Measure 8");
            AvailableFilters.Add(AvailableFilter.Mode3Filter, "Measure 16");
            AvailableFilters.Add(AvailableFilter.Mode4Filter, "Measure 32");
        }

        /// <summary>
        /// Equals here is object.Equals, which compares Dictionary instances by reference. A new
        /// dictionary with identical entries still raises PropertyChanged, but assigning the same
        /// instance again does not.
        /// </summary>
        public Dictionary<AvailableModeSensor, string> AvailableModes
        {
            get
            {
                return _availableModes;
            }
            set
            {
                if (Equals(_availableModes, value)) return;

                _availableModes = value;
                OnPropertyChanged();
            }
        }

        public Dictionary<AvailableFilter, string> AvailableFilters
        {
            get
            {
                return _availableFilters;
            }
            set
            {
                if (Equals(_availableFilters, value)) return;

                _availableFilters = value;
                OnPropertyChanged();
            }
        }

        public Dictionary<int, string> AvailableColorCategory
        {
            get
            {
                return _availableColorCategory;
            }
            set
            {
                if (Equals(_availableColorCategory, value)) return;

                _availableColorCategory = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Loads the working properties from elemToEdit. If elemToEdit is null or not a
        /// CarParkLaneModuleOptions, the as-cast gives null, the bound option is cleared and every
        /// property keeps its previous value. Otherwise lane, line and position come from the LLP
        /// manager, and the remaining values come from the option's own parameter objects. Setters
        /// notify only when a value changes, so rebinding to an option with identical values
        /// refreshes nothing.
        /// </summary>
        public void Bind(IEditable elemToEdit)
        {
            _currentBoundOption = elemToEdit as ObjectModel.OptionModels.CarParkModels.CarParkLaneModuleOptions;

            if (_currentBoundOption != null)
            {
                // The request is keyed on the option's owner id. The response is cast with as, so
                // a response of any other type is handled like a missing one.
                var response = CarParkLlpManager.Instance.ProcessToken(TokenFactory.GetLlpElementTokenRequest(_currentBoundOption.Identifier.OwnerId)) as GetLlpElementTokenResponse;

                // When the response or its element is missing, the coordinates are reset to 0
                // instead of keeping values from an earlier Bind. The ranges are set the same way
                // in both branches.
                if (response != null && response.CarParkLlpObj != null)
                {
                    // The coordinates are assigned before their ranges, and none of these setters
                    // checks a value against its min or max.
                    Lane = response.CarParkLlpObj.Lane;
                    Line = response.CarParkLlpObj.Line;
                    Position = response.CarParkLlpObj.Position;

                    // Chained assignment: the manager's minimum goes to PositionMin and the same
                    // value then goes to LineMin. LaneMin gets it on the next line, so all three
                    // minimums match.
                    LineMin = PositionMin = CarParkLlpManager.Instance.LaneLinePositionMinValue;
                    LaneMin = CarParkLlpManager.Instance.LaneLinePositionMinValue;

                    LineMax = PositionMax = CarParkLlpManager.Instance.LaneLinePositionMaxValue;
                    LaneMax = CarParkLlpManager.Instance.LaneLinePositionMaxValue;
                }
                else
                {
                    Lane = 0;
                    Line = 0;
                    Position = 0;

                    LineMin = PositionMin = CarParkLlpManager.Instance.LaneLinePositionMinValue;
                    LaneMin = CarParkLlpManager.Instance.LaneLinePositionMinValue;

                    LineMax = PositionMax = CarParkLlpManager.Instance.LaneLinePositionMaxValue;
                    LaneMax = CarParkLlpManager.Instance.LaneLinePositionMaxValue;
                }

                // The stored int is cast straight to the enum. C# accepts values that have no
                // named member, so a value with no key in AvailableModes is kept as it is.
                SelectedMode = (AvailableModeSensor)_currentBoundOption.InstallationMode.Value;
                VacantColorCategory = _currentBoundOption.VacantColorCategory.Value;
                OccupiedColorCategory = _currentBoundOption.OccupiedColorCategory.Value;
                // Value, Min and Max are copied together so the range matches the option's own
                // limits. Only Value is written back, in UnBind.
                VacantDistance = _currentBoundOption.VacantDistance.Value;
                VacantDistanceMin = _currentBoundOption.VacantDistance.Min;
                VacantDistanceMax = _currentBoundOption.VacantDistance.Max;

                // One caption is a fixed UI label; the others come from each parameter's Localize
                // extension.
                LineLanePositionDisplayName = UILabels.LaneLinePosition.Localize();
                ModeDisplayName = _currentBoundOption.InstallationMode.Localize();
                VacantColorCategoryDisplayName = _currentBoundOption.VacantColorCategory.Localize();
                OccupiedColorCategoryDisplayName = _currentBoundOption.OccupiedColorCategory.Localize();
                BayWidthDisplayName = _currentBoundOption.BayWidth.Localize();            
                VacantDistanceName = _currentBoundOption.VacantDistance.Localize();            
            }
        }

        /// <summary>
        /// Commits the edits and detaches. The update token carries the current Lane, Line and
        /// Position, which are the zeros set by Bind if no element was found, and its response is
        /// not examined. VacantDistance is then written to the option and the reference is dropped.
        /// After that, a second UnBind or a later RestoreEditableValues does nothing until the next
        /// Bind.
        /// </summary>
        public void UnBind()
        {
            if (_currentBoundOption != null)
            {
                CarParkLlpManager.Instance.ProcessToken(TokenFactory.UpdateLlpElementTokenRequestModule(_currentBoundOption.Identifier.OwnerId, Lane, Line, Position));

                _currentBoundOption.VacantDistance.Value = VacantDistance;
                _currentBoundOption = null;
            }
        }

        /// <summary>
        /// Writes the mode and both colour categories back into the bound option. Vacant distance
        /// and lane, line and position are not touched here. It has an effect only between Bind and
        /// UnBind.
        /// </summary>
        public void RestoreEditableValues()
        {
            if (_currentBoundOption != null)
            {
                // (int)SelectedMode reverses the cast made in Bind, so a value loaded from the
                // option goes back unchanged.
                _currentBoundOption.InstallationMode.Value = (int)SelectedMode;
                _currentBoundOption.VacantColorCategory.Value = VacantColorCategory;
                _currentBoundOption.OccupiedColorCategory.Value = OccupiedColorCategory;
            }
        }

        /// <summary>
        /// For strings, != compares content, so assigning an equal caption held in a different
        /// string instance raises no notification.
        /// </summary>
        public string LineLanePositionDisplayName
        {
            get { return _lineLanePositionDisplayName; }
            set
            {
                if (_lineLanePositionDisplayName != value)
                {
                    _lineLanePositionDisplayName = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ModeDisplayName
        {
            get { return _modeDisplayName; }
            set
            {
                if (_modeDisplayName != value)
                {
                    _modeDisplayName = value;
                    OnPropertyChanged();
                }
            }
        }

        public string VacantColorCategoryDisplayName
        {
            get { return _vacantColorCategoryDisplayName; }
            set
            {
                if (_vacantColorCategoryDisplayName != value)
                {
                    _vacantColorCategoryDisplayName = value;
                    OnPropertyChanged();
                }
            }
        }

        public string OccupiedColorCategoryDisplayName
        {
            get { return _occupiedColorCategoryDisplayName; }
            set
            {
                if (_occupiedColorCategoryDisplayName != value)
                {
                    _occupiedColorCategoryDisplayName = value;
                    OnPropertyChanged();
                }
            }
        }

        public string BayWidthDisplayName
        {
            get { return _bayWidthDisplayName; }
            set
            {
                if (_bayWidthDisplayName != value)
                {
                    _bayWidthDisplayName = value;
                    OnPropertyChanged();
                }
            }
        }

        public string VacantDistanceName
        {
            get { return _vacantDistanceName; }
            set
            {
                if (_vacantDistanceName != value)
                {
                    _vacantDistanceName = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Read from the installation singleton on every get and never announced through
        /// PropertyChanged. A binding sees a change of the debug flag only when it reads the
        /// property again.
        /// </summary>
        public Visibility IsDebugMode
        {
            get { return Installation.GetInstance().IsDebugMode ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Always the opposite of IsDebugMode.
        /// </summary>
        public Visibility IsNotDebugMode
        {
            get { return Installation.GetInstance().IsDebugMode ? Visibility.Collapsed : Visibility.Visible; }
        }

        /// <summary>
        /// Written back to InstallationMode only by RestoreEditableValues.
        /// </summary>
        public AvailableModeSensor SelectedMode
        {
            get { return _selectedMode; }
            set
            {
                if (_selectedMode != value)
                {
                    _selectedMode = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Any int is accepted, whether or not AvailableColorCategory has that key.
        /// </summary>
        public int VacantColorCategory
        {
            get { return _vacantColorCategory; }
            set
            {
                if (_vacantColorCategory != value)
                {
                    _vacantColorCategory = value;
                    OnPropertyChanged();
                }
            }
        }

        public int OccupiedColorCategory
        {
            get { return _occupiedColorCategory; }
            set
            {
                if (_occupiedColorCategory != value)
                {
                    _occupiedColorCategory = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Compared as a double, so assigning NaN always notifies, because NaN != NaN is true.
        /// UnBind is the only place this value returns to the option.
        /// </summary>
        public double VacantDistance
        {
            get { return _vacantDistance; }
            set
            {
                if (_vacantDistance != value)
                {
                    _vacantDistance = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Copied from VacantDistance.Min in Bind. The VacantDistance setter does not check against
        /// it.
        /// </summary>
        public double VacantDistanceMin
        {
            get { return _vacantDistanceMin; }
            set
            {
                if (_vacantDistanceMin != value)
                {
                    _vacantDistanceMin = value;
                    OnPropertyChanged();
                }
            }
        }

        public double VacantDistanceMax
        {
            get { return _vacantDistanceMax; }
            set
            {
                if (_vacantDistanceMax != value)
                {
                    _vacantDistanceMax = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Nothing here clamps Line to LineMin and LineMax: any int is stored and later sent by
        /// UnBind.
        /// </summary>
        public int Line
        {
            get { return _line; }
            set
            {
                if (_line != value)
                {
                    _line = value;
                    OnPropertyChanged();
                }
            }
        }

        public int LineMin
        {
            get { return _lineMin; }
            set
            {
                if (_lineMin != value)
                {
                    _lineMin = value;
                    OnPropertyChanged();
                }
            }
        }

        public int LineMax
        {
            get { return _lineMax; }
            set
            {
                if (_lineMax != value)
                {
                    _lineMax = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Like Line: Bind loads it from the LLP element (or sets 0), and UnBind sends it back.
        /// </summary>
        public int Lane
        {
            get { return _lane; }
            set
            {
                if (_lane != value)
                {
                    _lane = value;
                    OnPropertyChanged();
                }
            }
        }

        public int LaneMin
        {
            get { return _laneMin; }
            set
            {
                if (_laneMin != value)
                {
                    _laneMin = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// LaneMax, LineMax and PositionMax all receive LaneLinePositionMaxValue in Bind.
        /// </summary>
        public int LaneMax
        {
            get { return _laneMax; }
            set
            {
                if (_laneMax != value)
                {
                    _laneMax = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Sent in the update token after Lane and Line, matching the argument order owner id,
        /// lane, line, position.
        /// </summary>
        public int Position
        {
            get { return _position; }
            set
            {
                if (_position != value)
                {
                    _position = value;
                    OnPropertyChanged();
                }
            }
        }

        public int PositionMin
        {
            get { return _positionMin; }
            set
            {
                if (_positionMin != value)
                {
                    _positionMin = value;
                    OnPropertyChanged();
                }
            }
        }

        public int PositionMax
        {
            get { return _positionMax; }
            set
            {
                if (_positionMax != value)
                {
                    _positionMax = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// First of the per-mode settings; like the rest, it notifies only when its value changes.
        /// </summary>
        public bool Mode1MainPeak
        {
            get { return _mode1MainPeak; }
            set
            {
                if (_mode1MainPeak != value)
                {
                    _mode1MainPeak = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode1CalLimit
        {
            get { return _mode1CalLimit; }
            set
            {
                if (_mode1CalLimit != value)
                {
                    _mode1CalLimit = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Holds default(AvailableFilter) until it is assigned.
        /// </summary>
        public AvailableFilter Mode1Filter
        {
            get { return _mode1Filter; }
            set
            {
                if (_mode1Filter != value)
                {
                    _mode1Filter = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode1PeaksZone
        {
            get { return _mode1PeaksZone; }
            set
            {
                if (_mode1PeaksZone != value)
                {
                    _mode1PeaksZone = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode1PeaksLimit
        {
            get { return _mode1PeaksLimit; }
            set
            {
                if (_mode1PeaksLimit != value)
                {
                    _mode1PeaksLimit = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode2MainPeak
        {
            get { return _mode2MainPeak; }
            set
            {
                if (_mode2MainPeak != value)
                {
                    _mode2MainPeak = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode2CalLimit
        {
            get { return _mode2CalLimit; }
            set
            {
                if (_mode2CalLimit != value)
                {
                    _mode2CalLimit = value;
                    OnPropertyChanged();
                }
            }
        }

        public AvailableFilter Mode2Filter
        {
            get { return _mode2Filter; }
            set
            {
                if (_mode2Filter != value)
                {
                    _mode2Filter = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode2PeaksZone
        {
            get { return _mode2PeaksZone; }
            set
            {
                if (_mode2PeaksZone != value)
                {
                    _mode2PeaksZone = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode2PeaksLimit
        {
            get { return _mode2PeaksLimit; }
            set
            {
                if (_mode2PeaksLimit != value)
                {
                    _mode2PeaksLimit = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode3MainPeak
        {
            get { return _mode3MainPeak; }
            set
            {
                if (_mode3MainPeak != value)
                {
                    _mode3MainPeak = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode3CalLimit
        {
            get { return _mode3CalLimit; }
            set
            {
                if (_mode3CalLimit != value)
                {
                    _mode3CalLimit = value;
                    OnPropertyChanged();
                }
            }
        }

        public AvailableFilter Mode3Filter
        {
            get { return _mode3Filter; }
            set
            {
                if (_mode3Filter != value)
                {
                    _mode3Filter = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode3PeaksZone
        {
            get { return _mode3PeaksZone; }
            set
            {
                if (_mode3PeaksZone != value)
                {
                    _mode3PeaksZone = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode3PeaksLimit
        {
            get { return _mode3PeaksLimit; }
            set
            {
                if (_mode3PeaksLimit != value)
                {
                    _mode3PeaksLimit = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode4MainPeak
        {
            get { return _mode4MainPeak; }
            set
            {
                if (_mode4MainPeak != value)
                {
                    _mode4MainPeak = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode4CalLimit
        {
            get { return _mode4CalLimit; }
            set
            {
                if (_mode4CalLimit != value)
                {
                    _mode4CalLimit = value;
                    OnPropertyChanged();
                }
            }
        }

        public AvailableFilter Mode4Filter
        {
            get { return _mode4Filter; }
            set
            {
                if (_mode4Filter != value)
                {
                    _mode4Filter = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode4PeaksZone
        {
            get { return _mode4PeaksZone; }
            set
            {
                if (_mode4PeaksZone != value)
                {
                    _mode4PeaksZone = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode4PeaksLimit
        {
            get { return _mode4PeaksLimit; }
            set
            {
                if (_mode4PeaksLimit != value)
                {
                    _mode4PeaksLimit = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode5MainPeak
        {
            get { return _mode5MainPeak; }
            set
            {
                if (_mode5MainPeak != value)
                {
                    _mode5MainPeak = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode5CalLimit
        {
            get { return _mode5CalLimit; }
            set
            {
                if (_mode5CalLimit != value)
                {
                    _mode5CalLimit = value;
                    OnPropertyChanged();
                }
            }
        }

        public AvailableFilter Mode5Filter
        {
            get { return _mode5Filter; }
            set
            {
                if (_mode5Filter != value)
                {
                    _mode5Filter = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode5PeaksZone
        {
            get { return _mode5PeaksZone; }
            set
            {
                if (_mode5PeaksZone != value)
                {
                    _mode5PeaksZone = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Mode5PeaksLimit
        {
            get { return _mode5PeaksLimit; }
            set
            {
                if (_mode5PeaksLimit != value)
                {
                    _mode5PeaksLimit = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// One threshold per mode, with the same change check and no range enforced.
        /// </summary>
        public int Mode1OccupiedThreshold
        {
            get { return _mode1OccupiedThreshold; }
            set
            {
                if (_mode1OccupiedThreshold != value)
                {
                    _mode1OccupiedThreshold = value;
                    OnPropertyChanged();
                }
            }
        }

        public int Mode2OccupiedThreshold
        {
            get { return _mode2OccupiedThreshold; }
            set
            {
                if (_mode2OccupiedThreshold != value)
                {
                    _mode2OccupiedThreshold = value;
                    OnPropertyChanged();
                }
            }
        }

        public int Mode3OccupiedThreshold
        {
            get { return _mode3OccupiedThreshold; }
            set
            {
                if (_mode3OccupiedThreshold != value)
                {
                    _mode3OccupiedThreshold = value;
                    OnPropertyChanged();
                }
            }
        }

        public int Mode4OccupiedThreshold
        {
            get { return _mode4OccupiedThreshold; }
            set
            {
                if (_mode4OccupiedThreshold != value)
                {
                    _mode4OccupiedThreshold = value;
                    OnPropertyChanged();
                }
            }
        }

        public int Mode5OccupiedThreshold
        {
            get { return _mode5OccupiedThreshold; }
            set
            {
                if (_mode5OccupiedThreshold != value)
                {
                    _mode5OccupiedThreshold = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Maximum distance per mode, stored as a plain int with no range check, unlike
        /// VacantDistance, whose bounds come from the option.
        /// </summary>
        public int Mode1MaxDistance
        {
            get { return _mode1MaxDistance; }
            set
            {
                if (_mode1MaxDistance != value)
                {
                    _mode1MaxDistance = value;
                    OnPropertyChanged();
                }
            }
        }

        public int Mode2MaxDistance
        {
            get { return _mode2MaxDistance; }
            set
            {
                if (_mode2MaxDistance != value)
                {
                    _mode2MaxDistance = value;
                    OnPropertyChanged();
                }
            }
        }

        public int Mode3MaxDistance
        {
            get { return _mode3MaxDistance; }
            set
            {
                if (_mode3MaxDistance != value)
                {
                    _mode3MaxDistance = value;
                    OnPropertyChanged();
                }
            }
        }

        public int Mode4MaxDistance
        {
            get { return _mode4MaxDistance; }
            set
            {
                if (_mode4MaxDistance != value)
                {
                    _mode4MaxDistance = value;
                    OnPropertyChanged();
                }
            }
        }

        public int Mode5MaxDistance
        {
            get { return _mode5MaxDistance; }
            set
            {
                if (_mode5MaxDistance != value)
                {
                    _mode5MaxDistance = value;
                    OnPropertyChanged();
                }
            }
        }
    }
}
