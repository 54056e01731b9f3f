/*
 * Lets a user edit one car-park counter module's option set, and keeps that module's lane, line
 * and position in step with the LLP manager. Bind takes an editable element and asks
 * CarParkLlpManager, by the option's owner id, for the element's lane, line and position. It then
 * copies each option value, its Min/Max range and its localized label into notifying properties
 * that the view binds to. RestoreEditableValues writes the edited values back into the bound
 * option's items. UnBind sends lane, line and position to the manager as an update token and drops
 * the option. Bind must run first, because the other two methods do nothing while no option is
 * bound.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Interfaces;
using FENTATIA.Assets;
using FENTATIA.UI.Common;
using FENTATIA.Model.Installation;
using FENTATIA.Extensions;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Helpers.CarPark;

namespace FENTATIA.UI.Options.CarParkCounterModuleOptions
{
    /// <summary>
    /// Every settable property raises OnPropertyChanged only when the new value differs from the
    /// stored one, so copying an unchanged value during Bind causes no notification for that
    /// property.
    /// </summary>
    public class CarParkCounterModuleOptionsViewModel : BaseViewModel, IEditableViewModel
    {
        #region fields

        /// <summary>
        /// The option set being edited: Bind sets it and UnBind clears it. While it is null,
        /// RestoreEditableValues and UnBind return without doing anything.
        /// </summary>
        private FENTATIA.ObjectModel.OptionModels.CarParkModels.CarParkCounterModuleOptions _currentBoundOption;
        /// <summary>
        /// Filter choices for the view, keyed by the enum value that SelectedFilter holds and that
        /// the option stores as an int.
        /// </summary>
        private Dictionary<AvailableFilter, string> _availableFilter;
        /// <summary>
        /// Colour categories keyed by the int held in DetectedColorCategory and
        /// NotDetectedColorCategory.
        /// </summary>
        private Dictionary<int, string> _availableColorCategory;
        private string _lineLanePositionDisplayName;
        private string _filterDisplayName;
        private string _detectedColorCategoryDisplayName;
        private string _notDetectedColorCategoryDisplayName;
        private string _lockNotDetectedStatusDisplayName;
        private string _lockDetectedStatusDisplayName;
        private string _enableLocalCalibrationDisplayName;
        private string _detectThresholdDisplayName;
        private string _detectThresholdMinDisplayName;
        private string _vacantDistanceDisplayName;
        private string _enableRemoteCalibrationDisplayName;
        private string _peakThresholdDisplayName;
        private string _peaksLimitDisplayName;
        private string _algorithmBit6DisplayName;
        private bool _enableRemoteCalibration;
        private double _vacantDistance;
        /// <summary>
        /// The Min and Max fields are filled from the option items' ranges during Bind for the view
        /// to use; no setter in this class checks a value against them.
        /// </summary>
        private double _vacantDistanceMin;
        private double _vacantDistanceMax;
        private double _peakThreshold;
        private bool _peaksLimit;
        private bool _algorithmBit6;
        private double _peakThresholdMin;
        private double _peakThresholMax;
        private double _detectThreshold;
        private double _detectThresholdMin;
        private double _detectThresholdMax;
        private bool _enableLocalCalibration;
        private bool _lockDetectedStatus;
        private bool _lockNotDetectedStatus;
        private int _detectedColorCategory;
        private int _notDetectedColorCategory;
        private AvailableFilter _selectedFilter;
        private int _line;
        /// <summary>
        /// In Bind the line, lane and position bounds all receive the same two manager limits, so
        /// the three coordinates share one range.
        /// </summary>
        private int _lineMin;
        private int _lineMax;
        private int _lane;
        private int _laneMin;
        private int _laneMax;
        private int _position;
        private int _positionMin;
        private int _positionMax;
        private bool _byte2Bit4;
        private bool _byte2Bit5;
        private bool _byte2Bit6;
        private bool _byte2Bit7;
        private bool _algorithmBit1;
        private bool _algorithmBit2;
        private bool _byte3Bit3;
        #endregion
        #region constructor

        /// <summary>
        /// The constructor builds the filter choices and loads the colour categories once. Labels
        /// are localized at this point and stored as plain strings, so a later language change does
        /// not relabel them unless the dictionary is replaced.
        /// </summary>
        public CarParkCounterModuleOptionsViewModel()
        {
            AvailableFilter = new Dictionary<AvailableFilter, string>();
            // Each entry pairs an AvailableFilter member with the localized text of a UILabels
            // entry. The enum key is what SelectedFilter and, cast to int, the option's Filter
            // value carry.
            AvailableFilter.Add(FENTATIA.ObjectModel.OptionModels.CarParkModels.AvailableFilter.Filter1, UILabels.Measure1.Localize());
            AvailableFilter.Add(FENTATIA.ObjectModel.OptionModels.CarParkModels.AvailableFilter.Filter2, UILabels.Measure2.Localize());
            AvailableFilter.Add(FENTATIA.ObjectModel.OptionModels.CarParkModels.AvailableFilter.Filter3, UILabels.Measure4.Localize());
            AvailableFilter.Add(FENTATIA.ObjectModel.OptionModels.CarParkModels.AvailableFilter.Filter4, UILabels.Measure6.Localize());

            // Categories come from the helper singleton for the current project and are read only
            // here, not refreshed by Bind.
            AvailableColorCategory = CarParkCategoryHelper.GetInstance().GetCurrentProjectColorCategory();
        }

        #endregion

        #region public properties

        public Dictionary<AvailableFilter, string> AvailableFilter
        {
            get => _availableFilter;
            set
            {
                // Dictionary does not override Equals, so this is a reference check. Assigning a
                // new dictionary with the same entries still raises PropertyChanged, while
                // assigning the same instance again does not.
                if (Equals(_availableFilter, value))
                    return;
                _availableFilter = value;
                OnPropertyChanged(nameof(AvailableFilter));
            }
        }

        public Dictionary<int, string> AvailableColorCategory
        {
            get => _availableColorCategory;
            set
            {
                // Same reference check as AvailableFilter: only a different dictionary instance
                // raises the notification.
                if (Equals(_availableColorCategory, value))
                    return;
                _availableColorCategory = value;
                OnPropertyChanged(nameof(AvailableColorCategory));
            }
        }

        #endregion

        #region IEditableViewModel

        /// <summary>
        /// Loads the view-model from an option set. If elemToEdit is null or not a
        /// CarParkCounterModuleOptions, the cast yields null, the bound option is cleared, and
        /// every property keeps whatever it held before.
        /// </summary>
        public void Bind(IEditable elemToEdit)
        {
            _currentBoundOption = elemToEdit as FENTATIA.ObjectModel.OptionModels.CarParkModels.CarParkCounterModuleOptions;

            if (_currentBoundOption != null)
            {
                // ProcessToken returns a general response. The as-cast gives null when the manager
                // answers with anything other than a GetLlpElementTokenResponse, and that sends
                // control to the else branch.
                var carParkLaneLineElementTokenResponse = CarParkLlpManager.Instance.ProcessToken(TokenFactory.GetLlpElementTokenRequest(_currentBoundOption.Identifier.OwnerId))as GetLlpElementTokenResponse;

                if (carParkLaneLineElementTokenResponse != null && carParkLaneLineElementTokenResponse.CarParkLlpObj != null)
                {
                    // Lane, line and position come from the manager's stored element, not from the
                    // option set being bound.
                    Lane = carParkLaneLineElementTokenResponse.CarParkLlpObj.Lane;

                    Line = carParkLaneLineElementTokenResponse.CarParkLlpObj.Line;

                    Position = carParkLaneLineElementTokenResponse.CarParkLlpObj.Position;

                    // The chained assignment sets PositionMin first and then LineMin to the same
                    // value, and LaneMin then copies PositionMin. If the manager minimum were 1,
                    // all three minimums would become 1.
                    LineMin = PositionMin = CarParkLlpManager.Instance.LaneLinePositionMinValue; 

                    LaneMin = PositionMin;

                    // Maximums follow the same pattern with LaneLinePositionMaxValue, leaving
                    // LineMax, PositionMax and LaneMax equal.
                    LineMax = PositionMax = CarParkLlpManager.Instance.LaneLinePositionMaxValue;

                    LaneMax = PositionMax;
                }
                else
                {
                    // Without a stored element, all three coordinates are set to 0, while the
                    // ranges are filled exactly as in the branch above.
                    Lane = 0;

                    Line = 0;

                    Position = 0;

                    LineMin = PositionMin = CarParkLlpManager.Instance.LaneLinePositionMinValue;

                    LaneMin = PositionMin;

                    LineMax = PositionMax = CarParkLlpManager.Instance.LaneLinePositionMaxValue;

                    LaneMax = PositionMax;
                }

                // The option stores the filter as an int, and the cast turns it into the enum key
                // used by AvailableFilter. An int with no matching member still casts, giving an
                // enum value that is not a key of the dictionary.
                SelectedFilter = (AvailableFilter)_currentBoundOption.Filter.Value;
                // Values are copied into the view-model's own fields. Edits made in the view do
                // not reach the option until RestoreEditableValues runs.
                DetectedColorCategory= _currentBoundOption.DetectColorCategory.Value;
                NotDetectedColorCategory = _currentBoundOption.NotDetectColorCategory.Value;
                LockNotDetectedStatus = _currentBoundOption.LockNotDetectStatus.Value;
                LockDetectedStatus = _currentBoundOption.LockDetectStatus.Value;
                EnableLocalCalibration = _currentBoundOption.LocalCalibrationEnable.Value;
                DetectThreshold = _currentBoundOption.DetectThreshold.Value;
                // Min and Max come from the same option item as the value, so each editor's range
                // follows that item.
                DetectThresholdMin = _currentBoundOption.DetectThreshold.Min;
                DetectThresholdMax = _currentBoundOption.DetectThreshold.Max;
                VacantDistance = _currentBoundOption.VacantDistance.Value;
                VacantDistanceMin = _currentBoundOption.VacantDistance.Min;
                VacantDistanceMax = _currentBoundOption.VacantDistance.Max;
                PeakThreshold = _currentBoundOption.PeakThreshold.Value;
                PeakThresholdMin = _currentBoundOption.PeakThreshold.Min;
                PeakThresholdMax = _currentBoundOption.PeakThreshold.Max;
                EnableRemoteCalibration = _currentBoundOption.RemoteCalibration.Value;
                PeaksLimit = _currentBoundOption.PeaksLimit.Value;
                AlgorithmBit6 = _currentBoundOption.AlgorithmBit6.Value;
                Byte2Bit4 = _currentBoundOption.ColorTable.Value;
                Byte2Bit5 = _currentBoundOption.Byte2Bit5.Value;
                Byte2Bit6 = _currentBoundOption.Byte2Bit6.Value;
                Byte2Bit7 = _currentBoundOption.Byte2Bit7.Value;
                AlgorithmBit1 = _currentBoundOption.AlgorithmBit1.Value;
                AlgorithmBit2 = _currentBoundOption.AlgorithmBit2.Value;
                Byte3Bit3 = _currentBoundOption.Byte3Bit3.Value;

                // The lane/line/position label comes from UILabels, while every other label is
                // produced by localizing the option item itself.
                LineLanePositionDisplayName = UILabels.LaneLinePosition.Localize();
                FilterDisplayName = _currentBoundOption.Filter.Localize();
                DetectedColorCategoryDisplayName = _currentBoundOption.DetectColorCategory.Localize();
                NotDetectedColorCategoryDisplayName = _currentBoundOption.NotDetectColorCategory.Localize();
                LockNotDetectedStatusDisplayName = _currentBoundOption.LockNotDetectStatus.Localize();
                LockDetectedStatusDisplayName = _currentBoundOption.LockDetectStatus.Localize();
                EnableLocalCalibrationDisplayName = _currentBoundOption.LocalCalibrationEnable.Localize();
                DetectThresholdDisplayName = _currentBoundOption.DetectThreshold.Localize();
                VacantDistanceDisplayName = _currentBoundOption.VacantDistance.Localize();
                EnableRemoteCalibrationDisplayName = _currentBoundOption.RemoteCalibration.Localize();
                PeakThresholdDisplayName = _currentBoundOption.PeakThreshold.Localize();
                PeaksLimitDisplayName = _currentBoundOption.PeaksLimit.Localize();
                AlgorithmBit6DisplayName = _currentBoundOption.AlgorithmBit6.Localize();
            }
        }

        /// <summary>
        /// Sends the current Lane, Line and Position to the manager and detaches the option. The
        /// owner id is read before _currentBoundOption is cleared; with the two steps swapped, the
        /// token request would dereference null.
        /// </summary>
        public void UnBind()
        {
            if (_currentBoundOption != null)
            {
                // The token's response is not inspected, so the reference is cleared whatever the
                // manager answers.
                CarParkLlpManager.Instance.ProcessToken(TokenFactory.UpdateLlpElementTokenRequestModule(_currentBoundOption.Identifier.OwnerId,Lane,Line,Position));
                _currentBoundOption = null;
            }
        }

        /// <summary>
        /// Copies edited view-model values into the bound option's Value properties. Lane, line and
        /// position are not part of the option set and reach the manager only through UnBind.
        /// </summary>
        public void RestoreEditableValues()
        {
            if (_currentBoundOption != null)
            {
                // The enum is cast back to the int the option item stores, the reverse of the cast
                // in Bind.
                _currentBoundOption.Filter.Value = (int) (SelectedFilter);
                _currentBoundOption.DetectColorCategory.Value = DetectedColorCategory;
                _currentBoundOption.NotDetectColorCategory.Value = NotDetectedColorCategory;
                _currentBoundOption.LockNotDetectStatus.Value = LockNotDetectedStatus;
                _currentBoundOption.LockDetectStatus.Value = LockDetectedStatus;
                _currentBoundOption.LocalCalibrationEnable.Value = EnableLocalCalibration;
                _currentBoundOption.DetectThreshold.Value = DetectThreshold;
                _currentBoundOption.VacantDistance.Value = VacantDistance;
                _currentBoundOption.RemoteCalibration.Value = EnableRemoteCalibration;
                _currentBoundOption.PeakThreshold.Value = PeakThreshold;
                _currentBoundOption.PeaksLimit.Value = PeaksLimit;
                _currentBoundOption.AlgorithmBit6.Value = AlgorithmBit6;
                _currentBoundOption.AlgorithmBit1.Value = AlgorithmBit1;
                _currentBoundOption.AlgorithmBit2.Value = AlgorithmBit2;
            }
        }

        #endregion

        #region public display properties(localized)

        /// <summary>
        /// Label properties are set from localized text in Bind. String != compares content, so
        /// rebinding an option whose labels are unchanged raises no notification.
        /// </summary>
        public string LineLanePositionDisplayName
        {
            get => _lineLanePositionDisplayName;
            set
            {
                if (_lineLanePositionDisplayName != value)
                {
                    _lineLanePositionDisplayName = value;
                    OnPropertyChanged(nameof(LineLanePositionDisplayName));
                }
            }
        }

        public string FilterDisplayName
        {
            get => _filterDisplayName;
            set
            {
                if (_filterDisplayName != value)
                {
                    _filterDisplayName = value;
                    OnPropertyChanged(nameof(FilterDisplayName));
                }
            }
        }

        public string DetectedColorCategoryDisplayName
        {
            get => _detectedColorCategoryDisplayName;
            set
            {
                if (_detectedColorCategoryDisplayName != value)
                {
                    _detectedColorCategoryDisplayName = value;
                    OnPropertyChanged(nameof(DetectedColorCategoryDisplayName));
                }
            }
        }

        public string NotDetectedColorCategoryDisplayName
        {
            get => _notDetectedColorCategoryDisplayName;
            set
            {
                if (_notDetectedColorCategoryDisplayName != value)
                {
                    _notDetectedColorCategoryDisplayName = value;
                    OnPropertyChanged(nameof(NotDetectedColorCategoryDisplayName));
                }
            }
        }

        public string LockNotDetectedStatusDisplayName
        {
            get => _lockNotDetectedStatusDisplayName;
            set
            {
                if (_lockNotDetectedStatusDisplayName != value)
                {
                    _lockNotDetectedStatusDisplayName = value;
                    OnPropertyChanged(nameof(LockNotDetectedStatusDisplayName));
                }
            }
        }

        public string LockDetectedStatusDisplayName
        {
            get => _lockDetectedStatusDisplayName;
            set
            {
                if (_lockDetectedStatusDisplayName != value)
                {
                    _lockDetectedStatusDisplayName = value;
                    OnPropertyChanged(nameof(LockDetectedStatusDisplayName));
                }
            }
        }

        public string EnableLocalCalibrationDisplayName
        {
            get => _enableLocalCalibrationDisplayName;
            set
            {
                if (_enableLocalCalibrationDisplayName != value)
                {
                    _enableLocalCalibrationDisplayName = value;
                    OnPropertyChanged(nameof(EnableLocalCalibrationDisplayName));
                }
            }
        }

        public string DetectThresholdDisplayName
        {
            get => _detectThresholdDisplayName;
            set
            {
                if (_detectThresholdDisplayName != value)
                {
                    _detectThresholdDisplayName = value;
                    OnPropertyChanged(nameof(DetectThresholdDisplayName));
                }
            }
        }

        public string DetectThresholdMinDisplayName
        {
            get => _detectThresholdMinDisplayName;
            set
            {
                if (_detectThresholdMinDisplayName != value)
                {
                    _detectThresholdMinDisplayName = value;
                    OnPropertyChanged(nameof(DetectThresholdMinDisplayName));
                }
            }
        }

        public string VacantDistanceDisplayName
        {
            get => _vacantDistanceDisplayName;
            set
            {
                if (_vacantDistanceDisplayName != value)
                {
                    _vacantDistanceDisplayName = value;
                    OnPropertyChanged(nameof(VacantDistanceDisplayName));
                }
            }
        }

        public string EnableRemoteCalibrationDisplayName
        {
            get => _enableRemoteCalibrationDisplayName;
            set
            {
                if (_enableRemoteCalibrationDisplayName != value)
                {
                    _enableRemoteCalibrationDisplayName = value;
                    OnPropertyChanged(nameof(EnableRemoteCalibrationDisplayName));
                }
            }
        }

        public string PeakThresholdDisplayName
        {
            get => _peakThresholdDisplayName;
            set
            {
                if (_peakThresholdDisplayName != value)
                {
                    _peakThresholdDisplayName = value;
                    OnPropertyChanged(nameof(PeakThresholdDisplayName));
                }
            }
        }

        public string PeaksLimitDisplayName
        {
            get => _peaksLimitDisplayName;
            set
            {
                if (_peaksLimitDisplayName != value)
                {
                    _peaksLimitDisplayName = value;
                    OnPropertyChanged(nameof(PeaksLimitDisplayName));
                }
            }
        }

        public string AlgorithmBit6DisplayName
        {
            get => _algorithmBit6DisplayName;
            set
            {
                if (_algorithmBit6DisplayName != value)
                {
                    _algorithmBit6DisplayName = value;
                    OnPropertyChanged(nameof(AlgorithmBit6DisplayName));
                }
            }
        }


        #endregion

        #region IsDebugMode and IsNotDebugMode properties

        /// <summary>
        /// Read from the Installation singleton each time the getter runs. Nothing in this class
        /// raises PropertyChanged for these two, so a bound view keeps the value it read when the
        /// binding was set up.
        /// </summary>
        public Visibility IsDebugMode => Installation.GetInstance().IsDebugMode ? Visibility.Visible : Visibility.Collapsed;
        /// <summary>
        /// Always the opposite of IsDebugMode, so of two elements bound to the pair, exactly one is
        /// visible.
        /// </summary>
        public Visibility IsNotDebugMode => !Installation.GetInstance().IsDebugMode ? Visibility.Visible : Visibility.Collapsed;

        #endregion

        #region public value properties

        public bool EnableRemoteCalibration
        {
            get => _enableRemoteCalibration;
            set
            {
                if (_enableRemoteCalibration != value)
                {
                    _enableRemoteCalibration = value;
                    OnPropertyChanged(nameof(EnableRemoteCalibration));
                }
            }
        }

        /// <summary>
        /// Doubles are compared with !=, so any difference, however small (for example 2.0 versus
        /// 2.0000001), counts as a change and raises PropertyChanged.
        /// </summary>
        public double VacantDistance
        {
            get => _vacantDistance;
            set
            {
                if (_vacantDistance != value)
                {
                    _vacantDistance = value;
                    OnPropertyChanged(nameof(VacantDistance));
                }
            }
        }

        public double VacantDistanceMin
        {
            get => _vacantDistanceMin;
            set
            {
                if (_vacantDistanceMin != value)
                {
                    _vacantDistanceMin = value;
                    OnPropertyChanged(nameof(VacantDistanceMin));
                }
            }
        }

        public double VacantDistanceMax
        {
            get => _vacantDistanceMax;
            set
            {
                if (_vacantDistanceMax != value)
                {
                    _vacantDistanceMax = value;
                    OnPropertyChanged(nameof(VacantDistanceMax));
                }
            }
        }

        public double PeakThreshold
        {
            get => _peakThreshold;
            set
            {
                if (_peakThreshold != value)
                {
                    _peakThreshold = value;
                    OnPropertyChanged(nameof(PeakThreshold));
                }
            }
        }

        public bool PeaksLimit
        {
            get => _peaksLimit;
            set
            {
                if (_peaksLimit != value)
                {
                    _peaksLimit = value;
                    OnPropertyChanged(nameof(PeaksLimit));
                }
            }
        }

        public bool AlgorithmBit6
        {
            get => _algorithmBit6;
            set
            {
                if (_algorithmBit6 != value)
                {
                    _algorithmBit6 = value;
                    OnPropertyChanged(nameof(AlgorithmBit6));
                }
            }
        }

        public double PeakThresholdMin
        {
            get => _peakThresholdMin;
            set
            {
                if (_peakThresholdMin != value)
                {
                    _peakThresholdMin = value;
                    OnPropertyChanged(nameof(PeakThresholdMin));
                }
            }
        }

        public double PeakThresholdMax
        {
            get => _peakThresholMax;
            set
            {
                if (_peakThresholMax != value)
                {
                    _peakThresholMax = value;
                    OnPropertyChanged(nameof(PeakThresholdMax));
                }
            }
        }

        public double DetectThreshold
        {
            get => _detectThreshold;
            set
            {
                if (_detectThreshold != value)
                {
                    _detectThreshold = value;
                    OnPropertyChanged(nameof(DetectThreshold));
                }
            }
        }

        public double DetectThresholdMin
        {
            get => _detectThresholdMin;
            set
            {
                if (_detectThresholdMin != value)
                {
                    _detectThresholdMin = value;
                    OnPropertyChanged(nameof(DetectThresholdMin));
                }
            }
        }

        public double DetectThresholdMax
        {
            get => _detectThresholdMax;
            set
            {
                if (_detectThresholdMax != value)
                {
                    _detectThresholdMax = value;
                    OnPropertyChanged(nameof(DetectThresholdMax));
                }
            }
        }

        public bool EnableLocalCalibration
        {
            get => _enableLocalCalibration;
            set
            {
                if (_enableLocalCalibration != value)
                {
                    _enableLocalCalibration = value;
                    OnPropertyChanged(nameof(EnableLocalCalibration));
                }
            }
        }

        public bool LockDetectedStatus
        {
            get => _lockDetectedStatus;
            set
            {
                if (_lockDetectedStatus != value)
                {
                    _lockDetectedStatus = value;
                    OnPropertyChanged(nameof(LockDetectedStatus));
                }
            }
        }

        public bool LockNotDetectedStatus
        {
            get => _lockNotDetectedStatus;
            set
            {
                if (_lockNotDetectedStatus != value)
                {
                    _lockNotDetectedStatus = value;
                    OnPropertyChanged(nameof(LockNotDetectedStatus));
                }
            }
        }

        /// <summary>
        /// Holds a key of AvailableColorCategory. The setter accepts any int, including one with no
        /// entry in that dictionary.
        /// </summary>
        public int DetectedColorCategory
        {
            get => _detectedColorCategory;
            set
            {
                if (_detectedColorCategory != value)
                {
                    _detectedColorCategory = value;
                    OnPropertyChanged(nameof(DetectedColorCategory));
                }
            }
        }

        public int NotDetectedColorCategory
        {
            get => _notDetectedColorCategory;
            set
            {
                if (_notDetectedColorCategory != value)
                {
                    _notDetectedColorCategory = value;
                    OnPropertyChanged(nameof(NotDetectedColorCategory));
                }
            }
        }

        /// <summary>
        /// The setter compares enum values by their underlying number, so it notifies only on a
        /// real change of filter.
        /// </summary>
        public AvailableFilter SelectedFilter
        {
            get => _selectedFilter;
            set
            {
                if (_selectedFilter != value)
                {
                    _selectedFilter = value;
                    OnPropertyChanged(nameof(SelectedFilter));
                }
            }
        }

        /// <summary>
        /// Line, Lane and Position are sent to the manager by UnBind rather than written into the
        /// option by RestoreEditableValues.
        /// </summary>
        public int Line
        {
            get => _line;
            set
            {
                if (_line != value)
                {
                    _line = value;
                    OnPropertyChanged(nameof(Line));
                }
            }
        }

        /// <summary>
        /// After Bind, LineMin, LaneMin and PositionMin hold the same manager value; each still
        /// raises its own notification when it changes.
        /// </summary>
        public int LineMin
        {
            get => _lineMin;
            set
            {
                if (_lineMin != value)
                {
                    _lineMin = value;
                    OnPropertyChanged(nameof(LineMin));
                }
            }
        }

        public int LineMax
        {
            get => _lineMax;
            set
            {
                if (_lineMax != value)
                {
                    _lineMax = value;
                    OnPropertyChanged(nameof(LineMax));
                }
            }
        }

        public int Lane
        {
            get => _lane;
            set
            {
                if (_lane != value)
                {
                    _lane = value;
                    OnPropertyChanged(nameof(Lane));
                }
            }
        }

        public int LaneMin
        {
            get => _laneMin;
            set
            {
                if (_laneMin != value)
                {
                    _laneMin = value;
                    OnPropertyChanged(nameof(LaneMin));
                }
            }
        }

        public int LaneMax
        {
            get => _laneMax;
            set
            {
                if (_laneMax != value)
                {
                    _laneMax = value;
                    OnPropertyChanged(nameof(LaneMax));
                }
            }
        }

        public int Position
        {
            get => _position;
            set
            {
                if (_position != value)
                {
                    _position = value;
                    OnPropertyChanged(nameof(Position));
                }
            }
        }

        public int PositionMin
        {
            get => _positionMin;
            set
            {
                if (_positionMin != value)
                {
                    _positionMin = value;
                    OnPropertyChanged(nameof(PositionMin));
                }
            }
        }

        public int PositionMax
        {
            get => _positionMax;
            set
            {
                if (_positionMax != value)
                {
                    _positionMax = value;
                    OnPropertyChanged(nameof(PositionMax));
                }
            }
        }

        /// <summary>
        /// Bind loads this flag from the option's ColorTable item, not from an item named after the
        /// property.
        /// </summary>
        public bool Byte2Bit4
        {
            get => _byte2Bit4;
            set
            {
                if (_byte2Bit4 != value)
                {
                    _byte2Bit4 = value;
                    OnPropertyChanged(nameof(Byte2Bit4));
                }
            }
        }

        public bool Byte2Bit5
        {
            get => _byte2Bit5;
            set
            {
                if (_byte2Bit5 != value)
                {
                    _byte2Bit5 = value;
                    OnPropertyChanged(nameof(Byte2Bit5));
                }
            }
        }

        public bool Byte2Bit6
        {
            get => _byte2Bit6;
            set
            {
                if (_byte2Bit6 != value)
                {
                    _byte2Bit6 = value;
                    OnPropertyChanged(nameof(Byte2Bit6));
                }
            }
        }

        public bool Byte2Bit7
        {
            get => _byte2Bit7;
            set
            {
                if (_byte2Bit7 != value)
                {
                    _byte2Bit7 = value;
                    OnPropertyChanged(nameof(Byte2Bit7));
                }
            }
        }

        /// <summary>
        /// AlgorithmBit1 and AlgorithmBit2 are loaded in Bind and written back to their option
        /// items by RestoreEditableValues.
        /// </summary>
        public bool AlgorithmBit1
        {
            get => _algorithmBit1;
            set
            {
                if (_algorithmBit1 != value)
                {
                    _algorithmBit1 = value;
                    OnPropertyChanged(nameof(AlgorithmBit1));
                }
            }
        }

        public bool AlgorithmBit2
        {
            get => _algorithmBit2;
            set
            {
                if (_algorithmBit2 != value)
                {
                    _algorithmBit2 = value;
                    OnPropertyChanged(nameof(AlgorithmBit2));
                }
            }
        }

        /// <summary>
        /// Like the other flags, its setter stores the value and notifies without touching the
        /// bound option.
        /// </summary>
        public bool Byte3Bit3
        {
            get => _byte3Bit3;
            set
            {
                if (_byte3Bit3 != value)
                {
                    _byte3Bit3 = value;
                    OnPropertyChanged(nameof(Byte3Bit3));
                }
            }
        }

        #endregion
    }
}
