/*
 * Holds the bindable state of one car park sensor row and keeps it in step with the CarParkV8 base
 * options of the module that Installation.GetInstance() returns for its Id. UpdateViewModelData,
 * UpdateDiagnostic, UpdateChartPeak and UpdateChart pull values from those options, and
 * UpdateModelData pushes the 23 edited settings back. Each edited setting runs CheckDataChange,
 * which sets or clears ReadyForCloseLoopPidCalibration in DataStatus and stores that status in the
 * options. Flag values are turned into Visibility and opacity values for the view. The parent
 * UcCarPark8ViewModel is shared with the row commands, and its IsInitData flag turns the
 * comparison off.
 */
using DevExpress.Mvvm;

using System;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.CarPark8Manager.Commands.Row;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;

namespace FENTATIA.UI.Controls.CarPark8Manager
{
    /// <summary>
    /// Derives from BaseViewModel, whose OnPropertyChanged every setter here calls. Most setters
    /// compare first and raise nothing when the value is unchanged, so bindings refresh only on
    /// real changes; the SensorStatus setter is the one that always raises.
    /// </summary>
    public class SensorData : BaseViewModel
    {
        /// <summary>
        /// Parent view model passed to the constructor. IsSelected and CheckDataChange dereference
        /// it without a null check, so it must be set before either runs; the constructor assigns
        /// it before doing anything else.
        /// </summary>
        UcCarPark8ViewModel _ucCarPark8ViewModel;
        /// <summary>
        /// CarPark View model.
        /// </summary>
        UcCarPark8ViewModel UcCarPark8ViewModel
        {
            get { return _ucCarPark8ViewModel; }
            set
            {
                // Object.Equals falls back to reference comparison unless the view model type
                // overrides Equals; an equal value leaves the field as it is and raises nothing.
                if (Object.Equals(_ucCarPark8ViewModel, value)) { return; }
                _ucCarPark8ViewModel = value;
                OnPropertyChanged(nameof(UcCarPark8ViewModel));
            }
        }

        /// <summary>
        /// Both row commands are built in the constructor around the parent view model, so every
        /// row owns its own command instances and all of them act on the same parent.
        /// </summary>
        SelectAllLocationCommand _selectAllLocation;
        public SelectAllLocationCommand SelectAllLocation
        {
            get { return _selectAllLocation; }
            set
            {
                if (Object.Equals(_selectAllLocation, value)) { return; }
                _selectAllLocation = value;
                OnPropertyChanged(nameof(SelectAllLocation));
            }
        }
        /// <summary>
        /// Paired with SelectAllLocation and built the same way; the setter only stores the command
        /// and notifies.
        /// </summary>
        DeSelectAllLocationCommand _deSelectAllLocation;
        public DeSelectAllLocationCommand DeSelectAllLocation
        {
            get { return _deSelectAllLocation; }
            set
            {
                if (Object.Equals(_deSelectAllLocation, value)) { return; }
                _deSelectAllLocation = value;
                OnPropertyChanged(nameof(DeSelectAllLocation));
            }
        } 

        /// <summary>
        /// Identifier of the parent entry; the value -1 collapses all four module status indicators
        /// whatever DataStatus holds.
        /// </summary>
        int _parentId;
        public int ParentId
        {
            get { return _parentId; }
            set
            {
                // An unchanged ParentId returns before any of the five notifications.
                if (_parentId == value)
                    return;
                _parentId = value;
                // These four getters read ParentId, so they are re-raised here; without this, a
                // row whose ParentId moves to or from -1 would keep showing stale indicators.
                OnPropertyChanged(nameof(IsModuleInizialized));
                OnPropertyChanged(nameof(IsModuleAlignByField));
                OnPropertyChanged(nameof(IsModuleModified));
                OnPropertyChanged(nameof(IsModuleAlignByFieldError));
                OnPropertyChanged(nameof(ParentId));
            }
        }

        /// <summary>
        /// Key used both to find the module through Installation.GetInstance()[Id] and for equality
        /// and hashing, so changing it retargets every later model read and write and changes the
        /// row's hash code.
        /// </summary>
        int _id;
        public int Id
        {
            get { return _id; }
            set
            {
                if (_id == value)
                    return;
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        /// <summary>
        /// Selection state of the row; every real change is reported to the parent view model.
        /// </summary>
        bool _isSelected = false;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Guards both the notification and the parent call, so assigning the value the
                // field already holds does not call UpdateNumberOfCheckedModules.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                    // Runs only on a real change and after the field is stored and notified, so
                    // the parent sees this row's new value; with a null parent this line throws a
                    // NullReferenceException.
                    UcCarPark8ViewModel.UpdateNumberOfCheckedModules();
                }
            }
        }

        /// <summary>
        /// Name, SinAddress and PartNumber are display strings that are only stored and notified;
        /// no method in this class reads them.
        /// </summary>
        string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                // Ordinal comparison: values that differ only in case count as a change and raise
                // a notification, while two nulls count as equal and raise nothing.
                if (string.Equals(_name, value, StringComparison.Ordinal))
                    return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        string _sinAddress;
        public string SinAddress
        {
            get { return _sinAddress; }
            set
            {
                if (string.Equals(_sinAddress, value, StringComparison.Ordinal))
                    return;
                _sinAddress = value;
                OnPropertyChanged(nameof(SinAddress));
            }
        }

        string _partNumber;
        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                if (string.Equals(_partNumber, value, StringComparison.Ordinal))
                    return;
                _partNumber = value;
                OnPropertyChanged(nameof(PartNumber));
            }
        }

        /// <summary>
        /// Drives the two complementary Visibility properties below, which are re-raised before
        /// IsLocation itself so bound visibilities follow the new value.
        /// </summary>
        bool _isLocation;
        public bool IsLocation
        {
            get { return _isLocation; }
            set
            {
                if (_isLocation == value)
                    return;
                _isLocation = value;
                OnPropertyChanged(nameof(IsLocationVisibility));
                OnPropertyChanged(nameof(IsLocationVisibilityInverted));
                OnPropertyChanged(nameof(IsLocation));
            }
        }
        /// <summary>
        /// Visible exactly when IsLocation is true; IsLocationVisibilityInverted returns the
        /// opposite, so exactly one of the pair is visible at any time.
        /// </summary>
        public Visibility IsLocationVisibility
        {
            get
            {
                if (!IsLocation) return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public Visibility IsLocationVisibilityInverted
        {
            get
            {
                if (!IsLocation) return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Flag set shared with the model options: CheckDataChange edits one bit of it and writes
        /// it back, and UpdateViewModelData, UpdateDiagnostic, UpdateChartPeak and UpdateChart
        /// overwrite it from the options.
        /// </summary>
        DataStatusEnumV8 _dataStatus;
        public DataStatusEnumV8 DataStatus
        {
            get { return _dataStatus; }
            set
            {
                if (_dataStatus != value)
                {
                    _dataStatus = value;
                    OnPropertyChanged(nameof(DataStatus));
                    // Each of the four indicator getters reads DataStatus, so all of them are
                    // re-raised on every change.
                    OnPropertyChanged(nameof(IsModuleInizialized));
                    OnPropertyChanged(nameof(IsModuleModified));
                    OnPropertyChanged(nameof(IsModuleAlignByField));
                    OnPropertyChanged(nameof(IsModuleAlignByFieldError));
                }
            }
        }
        /// <summary>
        /// The four indicators follow the precedence AlignByFieldError,
        /// ReadyForCloseLoopPidCalibration, ReadyForAlignByField, ImageAFDReceived, and each one is
        /// hidden when a higher flag is set, so at most one is visible. Example: ImageAFDReceived
        /// plus ReadyForAlignByField collapses this indicator and shows IsModuleAlignByField
        /// instead.
        /// </summary>
        public Visibility IsModuleInizialized
        {
            get
            {
                // A row whose ParentId is -1 shows none of the four indicators, even when flags
                // are set.
                if (this.ParentId == -1) return Visibility.Collapsed;
                if (DataStatus.HasFlag(DataStatusEnumV8.ImageAFDReceived) &&
                    !DataStatus.HasFlag(DataStatusEnumV8.ReadyForAlignByField) &&
                    !DataStatus.HasFlag(DataStatusEnumV8.ReadyForCloseLoopPidCalibration) &&
                    !DataStatus.HasFlag(DataStatusEnumV8.AlignByFieldError))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Visible when ReadyForAlignByField is set and neither higher flag is; ImageAFDReceived is
        /// not required for this one.
        /// </summary>
        public Visibility IsModuleAlignByField
        {
            get
            {
                if (this.ParentId == -1) return Visibility.Collapsed;
                if (DataStatus.HasFlag(DataStatusEnumV8.ReadyForAlignByField) &&
                    !DataStatus.HasFlag(DataStatusEnumV8.ReadyForCloseLoopPidCalibration) &&
                    !DataStatus.HasFlag(DataStatusEnumV8.AlignByFieldError))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Visible when ReadyForCloseLoopPidCalibration is set without AlignByFieldError.
        /// CheckDataChange sets that bit when an edited setting differs from the model, so this is
        /// the indicator a user edit turns on, provided ParentId is not -1.
        /// </summary>
        public Visibility IsModuleModified
        {
            get
            {
                if (this.ParentId == -1) return Visibility.Collapsed;
                if (DataStatus.HasFlag(DataStatusEnumV8.ReadyForCloseLoopPidCalibration) &&
                    !DataStatus.HasFlag(DataStatusEnumV8.AlignByFieldError))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Highest precedence: shown whenever AlignByFieldError is set and ParentId is not -1,
        /// whatever other bits DataStatus holds.
        /// </summary>
        public Visibility IsModuleAlignByFieldError
        {
            get
            {
                if (this.ParentId == -1) return Visibility.Collapsed;
                if (DataStatus.HasFlag(DataStatusEnumV8.AlignByFieldError))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            } 
        }
        /// <summary>
        /// OnlyIfSensor and OnlyIfModule are stored visibilities set from outside this class;
        /// unlike the derived properties above, they are not computed from any other state here.
        /// </summary>
        Visibility _onlyIfSensor;
        public Visibility OnlyIfSensor
        {
            get { return _onlyIfSensor; }
            set
            {
                if (_onlyIfSensor == value)
                    return;
                _onlyIfSensor = value;
                OnPropertyChanged(nameof(OnlyIfSensor));
            }
        }
        Visibility _onlyIfModule;
        public Visibility OnlyIfModule
        {
            get { return _onlyIfModule; }
            set
            {
                if (_onlyIfModule == value)
                    return;
                _onlyIfModule = value;
                OnPropertyChanged(nameof(OnlyIfModule));
            }
        }

        /// <summary>
        /// Backing store that the SensorStatus setter writes through this private notifying
        /// property; the SensorStatus getter computes its result from SensorStatusFlag instead.
        /// </summary>
        int _sensorStatusValue;
        int _sensorStatus
        {
            get { return _sensorStatusValue; }
            set
            {
                if (_sensorStatusValue == value)
                    return;
                _sensorStatusValue = value;
                OnPropertyChanged(nameof(_sensorStatus));
            }
        }
        /// <summary>
        /// Maps SensorStatusFlag to a single code: IsCalibrating gives 2, otherwise
        /// ShallBeCalibrated gives 3, otherwise BayStatus gives 1, otherwise 0. Example: BayStatus
        /// with ShallBeCalibrated (0x05) gives 3; adding IsCalibrating (0x07) gives 2.
        /// </summary>
        public int SensorStatus
        {
            get
            {
                // The order of these tests is the precedence; moving one line changes which code
                // wins when several bits are set.
                if (SensorStatusFlag.HasFlag(SensorStatusEnum.IsCalibrating)) return 2;
                if (SensorStatusFlag.HasFlag(SensorStatusEnum.ShallBeCalibrated)) return 3;
                if (SensorStatusFlag.HasFlag(SensorStatusEnum.BayStatus)) return 1;
                return 0;
            }
            set
            {
                if (_sensorStatus != value)
                {
                    _sensorStatus = value;
                }
                // Raised even when the stored value is unchanged, so bindings always re-read the
                // flag-derived getter after an assignment.
                OnPropertyChanged(nameof(SensorStatus));
            }
        }
        /// <summary>
        /// One bit per state, so the values combine; UpdateDiagnostic toggles only
        /// ShallBeCalibrated and leaves the other bits as they are.
        /// </summary>
        [Flags]
        public enum SensorStatusEnum
        {
            BayStatus = 0x01,
            IsCalibrating = 0x02,
            ShallBeCalibrated = 0x04
        }

        SensorStatusEnum _sensorStatusFlag;
        public SensorStatusEnum SensorStatusFlag
        {
            get { return _sensorStatusFlag; }
            set
            {
                // Both notifications are skipped when the flag set is unchanged, including when
                // UpdateDiagnostic sets or clears a bit that is already in that state.
                if (_sensorStatusFlag != value)
                {
                    _sensorStatusFlag = value;
                    OnPropertyChanged(nameof(SensorStatusFlag));
                    // SensorStatus is computed from this flag set, so it is re-raised together
                    // with it.
                    OnPropertyChanged(nameof(SensorStatus));
                }
            }
        }

        string _llp;
        public string Llp
        {
            get { return _llp; }
            set
            {
                if (string.Equals(_llp, value, StringComparison.Ordinal))
                    return;
                _llp = value;
                OnPropertyChanged(nameof(Llp));
            }
        }
        
        /// <summary>
        /// Lane, Line and Position are stored and notified only; no method in this class reads or
        /// assigns them.
        /// </summary>
        int _lane;
        public int Lane
        {
            get { return _lane; }
            set
            {
                if (_lane == value)
                    return;
                _lane = value;
                OnPropertyChanged(nameof(Lane));
            }
        }
        
        int _line;
        public int Line
        {
            get { return _line; }
            set
            {
                if (_line == value)
                    return;
                _line = value;
                OnPropertyChanged(nameof(Line));
            }
        }

        int _position;
        public int Position
        {
            get { return _position; }
            set
            {
                if (_position == value)
                    return;
                _position = value;
                OnPropertyChanged(nameof(Position));
            }
        }

        /// <summary>
        /// Only stored and notified; unlike sensorTxt, no method in this class assigns it.
        /// </summary>
        string _sensorHolderTxt;
        public string sensorHolderTxt
        {
            get { return _sensorHolderTxt; }
            set
            {
                if (string.Equals(_sensorHolderTxt, value, StringComparison.Ordinal))
                    return;
                _sensorHolderTxt = value;
                OnPropertyChanged(nameof(sensorHolderTxt));
            }
        }

        /// <summary>
        /// Cleared by InitializeDiagnostic and replaced by UpdateChart from the options; the !=
        /// comparison on strings is ordinal, so it behaves like the string.Equals checks above.
        /// </summary>
        string _sensorTxt;
        public string sensorTxt
        {
            get { return _sensorTxt; }
            set
            {
                if (_sensorTxt != value)
                {
                    _sensorTxt = value;
                    OnPropertyChanged(nameof(sensorTxt));
                }
            }
        }

        /// <summary>
        /// The fifteen int settings ending in Selected and the eight bool settings below share one
        /// pattern: on a real change they notify and then call CheckDataChange, which compares the
        /// whole set against the module's stored options.
        /// </summary>
        int _filterMeasSelected;
        public int FilterMeasSelected
        {
            get { return _filterMeasSelected; }
            set
            {
                if (_filterMeasSelected != value)
                {
                    _filterMeasSelected = value;
                    OnPropertyChanged(nameof(FilterMeasSelected));
                    // Called after the field is stored, because CheckDataChange reads the
                    // property; calling it first would compare the old value with the model.
                    CheckDataChange();
                }
            }
        }
        int _nearPeakOutSelected;
        public int NearPeakOutSelected
        {
            get { return _nearPeakOutSelected; }
            set
            {
                if (_nearPeakOutSelected != value)
                {
                    _nearPeakOutSelected = value;
                    OnPropertyChanged(nameof(NearPeakOutSelected));
                    CheckDataChange();
                }
            }
        }
        int _totalPeakOutSelected;
        public int TotalPeakOutSelected
        {
            get { return _totalPeakOutSelected; }
            set
            {
                if (_totalPeakOutSelected != value)
                {
                    _totalPeakOutSelected = value;
                    OnPropertyChanged(nameof(TotalPeakOutSelected));
                    CheckDataChange();
                }
            }
        }
        int _peakMissedSelected;
        public int PeakMissedSelected
        {
            get { return _peakMissedSelected; }
            set
            {
                if (_peakMissedSelected != value)
                {
                    _peakMissedSelected = value;
                    OnPropertyChanged(nameof(PeakMissedSelected));
                    CheckDataChange();
                }
            }
        }
        int _totalPeakSelected;
        public int TotalPeakSelected
        {
            get { return _totalPeakSelected; }
            set
            {
                if (_totalPeakSelected != value)
                {
                    _totalPeakSelected = value;
                    OnPropertyChanged(nameof(TotalPeakSelected));
                    CheckDataChange();
                }
            }
        }
        int _forceNumSampleSelected;
        public int ForceNumSampleSelected
        {
            get { return _forceNumSampleSelected; }
            set
            {
                if (_forceNumSampleSelected != value)
                {
                    _forceNumSampleSelected = value;
                    OnPropertyChanged(nameof(ForceNumSampleSelected));
                    CheckDataChange();
                }
            }
        }
        int _forceValueSelected;
        public int ForceValueSelected
        {
            get { return _forceValueSelected; }
            set
            {
                if (_forceValueSelected != value)
                {
                    _forceValueSelected = value;
                    OnPropertyChanged(nameof(ForceValueSelected));
                    CheckDataChange();
                }
            }
        }
        int _maskWidthSelected;
        public int MaskWidthSelected
        {
            get { return _maskWidthSelected; }
            set
            {
                if (_maskWidthSelected != value)
                {
                    _maskWidthSelected = value;
                    OnPropertyChanged(nameof(MaskWidthSelected));
                    CheckDataChange();
                }
            }
        }
        int _nearPositionSampleSelected;
        public int NearPositionSampleSelected
        {
            get { return _nearPositionSampleSelected; }
            set
            {
                if (_nearPositionSampleSelected != value)
                {
                    _nearPositionSampleSelected = value;
                    OnPropertyChanged(nameof(NearPositionSampleSelected));
                    CheckDataChange();
                }
            }
        }
        int _nearPeakValueSelected;
        public int NearPeakValueSelected
        {
            get { return _nearPeakValueSelected; }
            set
            {
                if (_nearPeakValueSelected != value)
                {
                    _nearPeakValueSelected = value;
                    OnPropertyChanged(nameof(NearPeakValueSelected));
                    CheckDataChange();
                }
            }
        }
        int _farPositionSampleSelected;
        public int FarPositionSampleSelected
        {
            get { return _farPositionSampleSelected; }
            set
            {
                if (_farPositionSampleSelected != value)
                {
                    _farPositionSampleSelected = value;
                    OnPropertyChanged(nameof(FarPositionSampleSelected));
                    CheckDataChange();
                }
            }
        }
        int _farPeakValueSelected;
        public int FarPeakValueSelected
        {
            get { return _farPeakValueSelected; }
            set
            {
                if (_farPeakValueSelected != value)
                {
                    _farPeakValueSelected = value;
                    OnPropertyChanged(nameof(FarPeakValueSelected));
                    CheckDataChange();
                }
            }
        }
        int _enableNoPeakCheckSelected;
        public int EnableNoPeakCheckSelected
        {
            get { return _enableNoPeakCheckSelected; }
            set
            {
                if (_enableNoPeakCheckSelected != value)
                {
                    _enableNoPeakCheckSelected = value;
                    OnPropertyChanged(nameof(EnableNoPeakCheckSelected));
                    CheckDataChange();
                }
            }
        }
        int _crossTalkLevelSelected;
        public int CrossTalkLevelSelected
        {
            get { return _crossTalkLevelSelected; }
            set
            {
                if (_crossTalkLevelSelected != value)
                {
                    _crossTalkLevelSelected = value;
                    OnPropertyChanged(nameof(CrossTalkLevelSelected));
                    CheckDataChange();
                }
            }
        }
        int _crossTalkCounterSelected;
        public int CrossTalkCounterSelected
        {
            get { return _crossTalkCounterSelected; }
            set
            {
                if (_crossTalkCounterSelected != value)
                {
                    _crossTalkCounterSelected = value;
                    OnPropertyChanged(nameof(CrossTalkCounterSelected));
                    CheckDataChange();
                }
            }
        }
        /// <summary>
        /// The bool settings are compared with the model's bool Value in CheckDataChange in the
        /// same way as the int settings. Toggling one back to its model value clears the modified
        /// bit only if every other setting also matches.
        /// </summary>
        bool _enableAutoCalAmp;
        public bool EnableAutoCalAmp
        {
            get { return _enableAutoCalAmp; }
            set
            {
                if (_enableAutoCalAmp != value)
                {
                    _enableAutoCalAmp = value;
                    OnPropertyChanged(nameof(EnableAutoCalAmp));
                    CheckDataChange();
                }
            }
        }
        bool _enableLocalCal;
        public bool EnableLocalCal
        {
            get { return _enableLocalCal; }
            set
            {
                if (_enableLocalCal != value)
                {
                    _enableLocalCal = value;
                    OnPropertyChanged(nameof(EnableLocalCal));
                    CheckDataChange();
                }
            }
        }
        bool _disableLed;
        public bool DisableLed
        {
            get { return _disableLed; }
            set
            {
                if (_disableLed != value)
                {
                    _disableLed = value;
                    OnPropertyChanged(nameof(DisableLed));
                    CheckDataChange();
                }
            }
        }
        bool _enableLockLedOccupied;
        public bool EnableLockLedOccupied
        {
            get { return _enableLockLedOccupied; }
            set
            {
                if (_enableLockLedOccupied != value)
                {
                    _enableLockLedOccupied = value;
                    OnPropertyChanged(nameof(EnableLockLedOccupied));
                    CheckDataChange();
                }
            }
        }
        bool _enableLockLedNotOccupied;
        public bool EnableLockLedNotOccupied
        {
            get { return _enableLockLedNotOccupied; }
            set
            {
                if (_enableLockLedNotOccupied != value)
                {
                    _enableLockLedNotOccupied = value;
                    OnPropertyChanged(nameof(EnableLockLedNotOccupied));
                    CheckDataChange();
                }
            }
        }
        bool _enableLockStatusOccupied;
        public bool EnableLockStatusOccupied
        {
            get { return _enableLockStatusOccupied; }
            set
            {
                if (_enableLockStatusOccupied != value)
                {
                    _enableLockStatusOccupied = value;
                    OnPropertyChanged(nameof(EnableLockStatusOccupied));
                    CheckDataChange();
                }
            }
        }
        bool _enableLockStatusNotOccupied;
        public bool EnableLockStatusNotOccupied
        {
            get { return _enableLockStatusNotOccupied; }
            set
            {
                if (_enableLockStatusNotOccupied != value)
                {
                    _enableLockStatusNotOccupied = value;
                    OnPropertyChanged(nameof(EnableLockStatusNotOccupied));
                    CheckDataChange();
                }
            }
        }
        bool _enableDemoCaseMode;
        public bool EnableDemoCaseMode
        {
            get { return _enableDemoCaseMode; }
            set
            {
                if (_enableDemoCaseMode != value)
                {
                    _enableDemoCaseMode = value;
                    OnPropertyChanged(nameof(EnableDemoCaseMode));
                    CheckDataChange();
                }
            }
        }

        /// <summary>
        /// The option dictionaries are replaced, not edited: assigning a new dictionary raises a
        /// notification, while adding to or removing from the current one raises nothing.
        /// </summary>
        Dictionary<int, string> _filterMeasList;
        public Dictionary<int, string> FilterMeasList
        {
            get { return _filterMeasList; }
            set
            {
                if (Object.Equals(_filterMeasList, value)) { return; }
                _filterMeasList = value;
                OnPropertyChanged(nameof(FilterMeasList));
            }
        }
        Dictionary<int, string> _nearPeakOutList;
        public Dictionary<int, string> NearPeakOutList
        {
            get { return _nearPeakOutList; }
            set
            {
                if (Object.Equals(_nearPeakOutList, value)) { return; }
                _nearPeakOutList = value;
                OnPropertyChanged(nameof(NearPeakOutList));
            }
        }
        Dictionary<int, string> _totalPeakOutList;
        public Dictionary<int, string> TotalPeakOutList
        {
            get { return _totalPeakOutList; }
            set
            {
                if (Object.Equals(_totalPeakOutList, value)) { return; }
                _totalPeakOutList = value;
                OnPropertyChanged(nameof(TotalPeakOutList));
            }
        }
        Dictionary<int, string> _peakMissedList;
        public Dictionary<int, string> PeakMissedList
        {
            get { return _peakMissedList; }
            set
            {
                if (Object.Equals(_peakMissedList, value)) { return; }
                _peakMissedList = value;
                OnPropertyChanged(nameof(PeakMissedList));
            }
        }
        Dictionary<int, string> _totalPeakList;
        public Dictionary<int, string> TotalPeakList
        {
            get { return _totalPeakList; }
            set
            {
                if (Object.Equals(_totalPeakList, value)) { return; }
                _totalPeakList = value;
                OnPropertyChanged(nameof(TotalPeakList));
            }
        }
        Dictionary<int, string> _areaNumSampleList;
        public Dictionary<int, string> AreaNumSampleList
        {
            get { return _areaNumSampleList; }
            set
            {
                if (Object.Equals(_areaNumSampleList, value)) { return; }
                _areaNumSampleList = value;
                OnPropertyChanged(nameof(AreaNumSampleList));
            }
        }
        Dictionary<int, string> _areaMinDiffValueList;
        public Dictionary<int, string> AreaMinDiffValueList
        {
            get { return _areaMinDiffValueList; }
            set
            {
                if (Object.Equals(_areaMinDiffValueList, value)) { return; }
                _areaMinDiffValueList = value;
                OnPropertyChanged(nameof(AreaMinDiffValueList));
            }
        }
        Dictionary<int, string> _maskWidthList;
        public Dictionary<int, string> MaskWidthList
        {
            get { return _maskWidthList; }
            set
            {
                if (Object.Equals(_maskWidthList, value)) { return; }
                _maskWidthList = value;
                OnPropertyChanged(nameof(MaskWidthList));
            }
        }
        Dictionary<int, string> _nearPositionSampleList;
        public Dictionary<int, string> NearPositionSampleList
        {
            get { return _nearPositionSampleList; }
            set
            {
                if (Object.Equals(_nearPositionSampleList, value)) { return; }
                _nearPositionSampleList = value;
                OnPropertyChanged(nameof(NearPositionSampleList));
            }
        }
        Dictionary<int, string> _nearPeakValueList;
        public Dictionary<int, string> NearPeakValueList
        {
            get { return _nearPeakValueList; }
            set
            {
                if (Object.Equals(_nearPeakValueList, value)) { return; }
                _nearPeakValueList = value;
                OnPropertyChanged(nameof(NearPeakValueList));
            }
        }
        Dictionary<int, string> _farPositionSampleList;
        public Dictionary<int, string> FarPositionSampleList
        {
            get { return _farPositionSampleList; }
            set
            {
                if (Object.Equals(_farPositionSampleList, value)) { return; }
                _farPositionSampleList = value;
                OnPropertyChanged(nameof(FarPositionSampleList));
            }
        }
        Dictionary<int, string> _farPeakValueList;
        public Dictionary<int, string> FarPeakValueList
        {
            get { return _farPeakValueList; }
            set
            {
                if (Object.Equals(_farPeakValueList, value)) { return; }
                _farPeakValueList = value;
                OnPropertyChanged(nameof(FarPeakValueList));
            }
        }
        Dictionary<int, string> _enableNoPeakCheckList;
        public Dictionary<int, string> EnableNoPeakCheckList
        {
            get { return _enableNoPeakCheckList; }
            set
            {
                if (Object.Equals(_enableNoPeakCheckList, value)) { return; }
                _enableNoPeakCheckList = value;
                OnPropertyChanged(nameof(EnableNoPeakCheckList));
            }
        }
        Dictionary<int, string> _crossTalkLevelList;
        public Dictionary<int, string> CrossTalkLevelList
        {
            get { return _crossTalkLevelList; }
            set
            {
                if (Object.Equals(_crossTalkLevelList, value)) { return; }
                _crossTalkLevelList = value;
                OnPropertyChanged(nameof(CrossTalkLevelList));
            }
        }
        Dictionary<int, string> _crossTalkCounterList;
        public Dictionary<int, string> CrossTalkCounterList
        {
            get { return _crossTalkCounterList; }
            set
            {
                if (Object.Equals(_crossTalkCounterList, value)) { return; }
                _crossTalkCounterList = value;
                OnPropertyChanged(nameof(CrossTalkCounterList));
            }
        } 


        /// <summary>
        /// Chart series start as empty lists from the constructor and are replaced by the option
        /// arrays in UpdateChart and UpdateChartPeak; only a different list reference counts as a
        /// change, so assigning the instance already held raises no notification.
        /// </summary>
        List<int> _nearPeakOutGraphsValues;
        public List<int> NearPeakOutGraphsValues
        {
            get { return _nearPeakOutGraphsValues; }
            set
            {
                if (Object.Equals(_nearPeakOutGraphsValues, value)) { return; }
                _nearPeakOutGraphsValues = value;
                OnPropertyChanged(nameof(NearPeakOutGraphsValues));
            }
        }
        List<int> _totalPeakOutGraphsValues;
        public List<int> TotalPeakOutGraphsValues
        {
            get { return _totalPeakOutGraphsValues; }
            set
            {
                if (Object.Equals(_totalPeakOutGraphsValues, value)) { return; }
                _totalPeakOutGraphsValues = value;
                OnPropertyChanged(nameof(TotalPeakOutGraphsValues));
            }
        }
        List<int> _peakMissedGraphsValues;
        public List<int> PeakMissedGraphsValues        
        {
            get { return _peakMissedGraphsValues; }
            set
            {
                if (Object.Equals(_peakMissedGraphsValues, value)) { return; }
                _peakMissedGraphsValues = value;
                OnPropertyChanged(nameof(PeakMissedGraphsValues));
            }
        }
        List<int> _totalPeakGraphsValues;
        public List<int> TotalPeakGraphsValues
        {
            get { return _totalPeakGraphsValues; }
            set
            {
                if (Object.Equals(_totalPeakGraphsValues, value)) { return; }
                _totalPeakGraphsValues = value;
                OnPropertyChanged(nameof(TotalPeakGraphsValues));
            }
        }
        List<int> _areaGraphsValues;
        public List<int> AreaGraphsValues
        {
            get { return _areaGraphsValues; }
            set
            {
                if (Object.Equals(_areaGraphsValues, value)) { return; }
                _areaGraphsValues = value;
                OnPropertyChanged(nameof(AreaGraphsValues));
            }
        }
        List<int> _statusGraphsValues;
        public List<int> StatusGraphsValues
        {
            get { return _statusGraphsValues; }
            set
            {
                if (Object.Equals(_statusGraphsValues, value)) { return; }
                _statusGraphsValues = value;
                OnPropertyChanged(nameof(StatusGraphsValues));
            }
        }
        /// <summary>
        /// Measure128, Reference128, Mask, Peak and CrossTalk series are filled from the option
        /// arrays whose names end in 128Array; the other six series are filled from the 32Array
        /// ones.
        /// </summary>
        List<int> _measure128GraphsValues;
        public List<int> Measure128GraphsValues
        {
            get { return _measure128GraphsValues; }
            set
            {
                if (Object.Equals(_measure128GraphsValues, value)) { return; }
                _measure128GraphsValues = value;
                OnPropertyChanged(nameof(Measure128GraphsValues));
            }
        }
        List<int> _reference128GraphsValues;
        public List<int> Reference128GraphsValues
        {
            get { return _reference128GraphsValues; }
            set
            {
                if (Object.Equals(_reference128GraphsValues, value)) { return; }
                _reference128GraphsValues = value;
                OnPropertyChanged(nameof(Reference128GraphsValues));
            }
        }
        List<int> _maskGraphsValues;
        public List<int> MaskGraphsValues
        {
            get { return _maskGraphsValues; }
            set
            {
                if (Object.Equals(_maskGraphsValues, value)) { return; }
                _maskGraphsValues = value;
                OnPropertyChanged(nameof(MaskGraphsValues));
            }
        }
        List<int> _peakGraphsValues;
        public List<int> PeakGraphsValues
        {
            get { return _peakGraphsValues; }
            set
            {
                if (Object.Equals(_peakGraphsValues, value)) { return; }
                _peakGraphsValues = value;
                OnPropertyChanged(nameof(PeakGraphsValues));
            }
        }
        List<int> _crossTalkGraphsValues;
        public List<int> CrossTalkGraphsValues
        {
            get { return _crossTalkGraphsValues; }
            set
            {
                if (Object.Equals(_crossTalkGraphsValues, value)) { return; }
                _crossTalkGraphsValues = value;
                OnPropertyChanged(nameof(CrossTalkGraphsValues));
            }
        }

        /// <summary>
        /// Diagnostic flags from the module; every opacity getter below reads them, so all eight
        /// are re-raised on a change.
        /// </summary>
        DiagnosticByteEnum _diagnostic;
        public DiagnosticByteEnum Diagnostic
        {
            get { return _diagnostic; }
            set
            {
                // An unchanged byte raises nothing, so repeated UpdateDiagnostic calls with the
                // same flags leave the opacity bindings alone.
                if (_diagnostic != value)
                {
                    _diagnostic = value;
                    OnPropertyChanged(nameof(Diagnostic));
                    OnPropertyChanged(nameof(OpacitySensorIsPresent));
                    OnPropertyChanged(nameof(OpacityPowVoltageDrop));
                    OnPropertyChanged(nameof(OpacityDuplineVoltageDrop));
                    OnPropertyChanged(nameof(OpacityBaseHolderFault));
                    OnPropertyChanged(nameof(OpacityLocalButtonFault));
                    OnPropertyChanged(nameof(OpacityCalibrationIsRequested));
                    OnPropertyChanged(nameof(OpacitySensorElementDamaged));
                    OnPropertyChanged(nameof(OpacityCrossTalkError));
                }
            }
        }

        /// <summary>
        /// Works the other way round from the fault opacities: 0.1 while SensorIsPresent is set and
        /// 1 when it is clear.
        /// </summary>
        public double OpacitySensorIsPresent
        {
            get
            {
                if (Diagnostic.HasFlag(DiagnosticByteEnum.SensorIsPresent))
                    return 0.1;
                return 1;
            }
        }
        /// <summary>
        /// Each fault opacity returns 0 while SensorIsPresent is set, hiding every fault mark;
        /// otherwise it returns 1 when its own flag is set and 0.2 when not. Example:
        /// PowVoltageDrop with CrossTalkError and no SensorIsPresent gives 1 here, 1 for
        /// CrossTalkError, 0.2 for the other faults and 1 for OpacitySensorIsPresent.
        /// </summary>
        public double OpacityPowVoltageDrop
        {
            get
            {
                if (Diagnostic.HasFlag(DiagnosticByteEnum.SensorIsPresent))
                    return 0;
                if (Diagnostic.HasFlag(DiagnosticByteEnum.PowVoltageDrop))
                    return 1;
                return 0.2;
            }
        }
        public double OpacityDuplineVoltageDrop
        {
            get
            {
                if (Diagnostic.HasFlag(DiagnosticByteEnum.SensorIsPresent))
                    return 0;
                if (Diagnostic.HasFlag(DiagnosticByteEnum.DuplineVoltageDrop))
                    return 1;
                return 0.2;
            }
        }
        public double OpacityBaseHolderFault
        {
            get
            {
                if (Diagnostic.HasFlag(DiagnosticByteEnum.SensorIsPresent))
                    return 0;
                if (Diagnostic.HasFlag(DiagnosticByteEnum.BaseAsBeenRemovedWithPowerOn))
                    return 1;
                return 0.2;
            }
        }
        /// <summary>
        /// Follows the IsCalibratingFailed flag; no flag matching the property's own name is read.
        /// </summary>
        public double OpacityLocalButtonFault
        {
            get
            {
                if (Diagnostic.HasFlag(DiagnosticByteEnum.SensorIsPresent))
                    return 0;
                if (Diagnostic.HasFlag(DiagnosticByteEnum.IsCalibratingFailed))
                    return 1;
                return 0.2;
            }
        }
        /// <summary>
        /// Reads the same CalibrationIsRequested flag that UpdateDiagnostic mirrors into the
        /// ShallBeCalibrated bit of SensorStatusFlag.
        /// </summary>
        public double OpacityCalibrationIsRequested
        {
            get
            {
                if (Diagnostic.HasFlag(DiagnosticByteEnum.SensorIsPresent))
                    return 0;
                if (Diagnostic.HasFlag(DiagnosticByteEnum.CalibrationIsRequested))
                    return 1;
                return 0.2;
            }
        }
        public double OpacitySensorElementDamaged
        {
            get
            {
                if (Diagnostic.HasFlag(DiagnosticByteEnum.SensorIsPresent))
                    return 0;
                if (Diagnostic.HasFlag(DiagnosticByteEnum.SensorElementDamaged))
                    return 1;
                return 0.2;
            }
        }
        public double OpacityCrossTalkError
        {
            get
            {
                if (Diagnostic.HasFlag(DiagnosticByteEnum.SensorIsPresent))
                    return 0;
                if (Diagnostic.HasFlag(DiagnosticByteEnum.CrossTalkError))
                    return 1;
                return 0.2;
            }
        }

        /// <summary>
        /// PowVoltageTxt, DupVoltageTxt and TemperatureTxt are filled by UpdateDiagnostic with a
        /// unit suffix and emptied by InitializeDiagnostic.
        /// </summary>
        string _powVoltageTxt;
        public string PowVoltageTxt
        {
            get { return _powVoltageTxt; }
            set
            {
                if (_powVoltageTxt != value)
                {
                    _powVoltageTxt = value;
                    OnPropertyChanged(nameof(PowVoltageTxt));
                }
            }
        }

        string _dupVoltageTxt;
        public string DupVoltageTxt
        {
            get { return _dupVoltageTxt; }
            set
            {
                if (_dupVoltageTxt != value)
                {
                    _dupVoltageTxt = value;
                    OnPropertyChanged(nameof(DupVoltageTxt));
                    OnPropertyChanged(nameof(PowVoltageTxt));
                }
            }
        }

        string _temperatureTxt;
        public string TemperatureTxt
        {
            get { return _temperatureTxt; }
            set
            {
                if (_temperatureTxt != value)
                {
                    _temperatureTxt = value;
                    OnPropertyChanged(nameof(TemperatureTxt));
                }
            }
        }

        /// <summary>
        /// Tburst, NumBurst, CalAmp, CalAmpTe, Tref and TADref are integer values copied from the
        /// options by UpdateChart; each setter only stores and notifies.
        /// </summary>
        int _tburst;
        public int Tburst
        {
            get { return _tburst; }
            set
            {
                if (_tburst == value)
                    return;
                _tburst = value;
                OnPropertyChanged(nameof(Tburst));
            }
        }
        int _numBurst;
        public int NumBurst
        {
            get { return _numBurst; }
            set
            {
                if (_numBurst == value)
                    return;
                _numBurst = value;
                OnPropertyChanged(nameof(NumBurst));
            }
        }
        int _calAmp;
        public int CalAmp
        {
            get { return _calAmp; }
            set
            {
                if (_calAmp == value)
                    return;
                _calAmp = value;
                OnPropertyChanged(nameof(CalAmp));
            }
        }
        int _calAmpTe;
        public int CalAmpTe
        {
            get { return _calAmpTe; }
            set
            {
                if (_calAmpTe == value)
                    return;
                _calAmpTe = value;
                OnPropertyChanged(nameof(CalAmpTe));
            }
        }
        int _tref;
        public int Tref
        {
            get { return _tref; }
            set
            {
                if (_tref == value)
                    return;
                _tref = value;
                OnPropertyChanged(nameof(Tref));
            }
        }
        int _tADref;
        public int TADref
        {
            get { return _tADref; }
            set
            {
                if (_tADref == value)
                    return;
                _tADref = value;
                OnPropertyChanged(nameof(TADref));
            }
        }

        /// <summary>
        /// Assigns the parent before anything else, so any later path into IsSelected or
        /// CheckDataChange has it. Notifications raised during construction reach only handlers
        /// that are already attached, which at this point cannot include a binding to this new row.
        /// </summary>
        public SensorData(UcCarPark8ViewModel ucCarPark8ViewModel)
        {
            this.UcCarPark8ViewModel = ucCarPark8ViewModel;

            SelectAllLocation = new SelectAllLocationCommand(ucCarPark8ViewModel);
            DeSelectAllLocation = new DeSelectAllLocationCommand(ucCarPark8ViewModel);

            // Empty lists rather than null, so a view that enumerates a series before the first
            // UpdateChart sees no points instead of a null.
            NearPeakOutGraphsValues = new List<int>();
            TotalPeakOutGraphsValues = new List<int>();
            PeakMissedGraphsValues = new List<int>();
            TotalPeakGraphsValues = new List<int>();
            AreaGraphsValues = new List<int>();
            StatusGraphsValues = new List<int>();
            Measure128GraphsValues = new List<int>();
            Reference128GraphsValues = new List<int>();
            MaskGraphsValues = new List<int>();
            PeakGraphsValues = new List<int>();
            CrossTalkGraphsValues = new List<int>();
        }

        /// <summary>
        /// Marks the row as modified or unmodified by comparing all 23 edited settings with the
        /// module's stored options. Any difference sets ReadyForCloseLoopPidCalibration, full
        /// agreement clears it, and the resulting DataStatus is written back to the options.
        /// Example: the model holds FilterMeas 2 and the user picks 3, so the bit is set and
        /// IsModuleModified shows; picking 2 again clears it if nothing else differs.
        /// </summary>
        void CheckDataChange()
        {
            // While the parent reports IsInitData, loaded values must not count as edits, so both
            // the comparison and the write-back are skipped.
            if (this.UcCarPark8ViewModel.IsInitData)
                return;

            // The cast yields null when the entry is not an IModule; then, as with null options
            // below, DataStatus is left as it is and nothing is written.
            var module = Installation.GetInstance()[Id] as Model.Interfaces.IModule;
            if (module != null)
            {
                var options = module.GetCarParkV8BaseOptions();
                if (options != null)
                {
                    // Compares against the Value of each option; the first mismatch short-circuits
                    // the remaining tests.
                    if (options.FilterMeas.Value != FilterMeasSelected ||
                        options.NearPeakOut.Value != NearPeakOutSelected ||
                        options.TotalPeakOut.Value != TotalPeakOutSelected ||
                        options.PeakMissed.Value != PeakMissedSelected ||
                        options.TotalPeak.Value != TotalPeakSelected ||
                        options.ForceNumSample.Value != ForceNumSampleSelected ||
                        options.ForceValue.Value != ForceValueSelected ||
                        options.MaskWidth.Value != MaskWidthSelected ||
                        options.NearPositionSample.Value != NearPositionSampleSelected ||
                        options.NearPeakValue.Value != NearPeakValueSelected ||
                        options.FarPositionSample.Value != FarPositionSampleSelected ||
                        options.FarPeakValue.Value != FarPeakValueSelected ||
                        options.EnableNoPeakCheck.Value != EnableNoPeakCheckSelected ||
                        options.CrossTalkLevel.Value != CrossTalkLevelSelected ||
                        options.CrossTalkCounter.Value != CrossTalkCounterSelected ||
                        options.DisableLed.Value != DisableLed ||
                        options.EnableLocalCal.Value != EnableLocalCal ||
                        options.EnableAutoCalAmp.Value != EnableAutoCalAmp ||
                        options.EnableLockLedOccupied.Value != EnableLockLedOccupied ||
                        options.EnableLockLedNotOccupied.Value != EnableLockLedNotOccupied ||
                        options.EnableLockStatusOccupied.Value != EnableLockStatusOccupied ||
                        options.EnableLockStatusNotOccupied.Value != EnableLockStatusNotOccupied ||
                        options.EnableDemoCaseMode.Value != EnableDemoCaseMode)
                    {
                        // Only this bit changes; the OR here and the AND-NOT below preserve every
                        // other DataStatus flag.
                        this.DataStatus |= DataStatusEnumV8.ReadyForCloseLoopPidCalibration;
                    }
                    else
                    {
                        this.DataStatus &= ~DataStatusEnumV8.ReadyForCloseLoopPidCalibration;
                    }
                    // Written back even when the bit did not change, so the options hold the row's
                    // current status after every edit.
                    options.DataStatus = DataStatus;
                }
            }
        }
        /// <summary>
        /// Copies the 23 edited settings into the module options, the reverse of
        /// UpdateViewModelData. It neither touches DataStatus nor calls CheckDataChange, so
        /// ReadyForCloseLoopPidCalibration stays set until the next edit or a status reload, even
        /// though the values now match. Nothing happens when Id yields no IModule or the module has
        /// no options.
        /// </summary>
        public void UpdateModelData()
        {
            var module = Installation.GetInstance()[Id] as Model.Interfaces.IModule;
            if (module != null)
            {
                var options = module.GetCarParkV8BaseOptions();
                if (options != null)
                {
                    // Each option is written through its Value, the same member CheckDataChange
                    // compares against.
                    options.FilterMeas.Value = FilterMeasSelected;
                    options.NearPeakOut.Value = NearPeakOutSelected;
                    options.TotalPeakOut.Value = TotalPeakOutSelected;
                    options.PeakMissed.Value = PeakMissedSelected;
                    options.TotalPeak.Value = TotalPeakSelected;
                    options.ForceNumSample.Value = ForceNumSampleSelected;
                    options.ForceValue.Value = ForceValueSelected;
                    options.MaskWidth.Value = MaskWidthSelected;
                    options.NearPositionSample.Value = NearPositionSampleSelected;
                    options.NearPeakValue.Value = NearPeakValueSelected;
                    options.FarPositionSample.Value = FarPositionSampleSelected;
                    options.FarPeakValue.Value = FarPeakValueSelected;
                    options.EnableNoPeakCheck.Value = EnableNoPeakCheckSelected;
                    options.CrossTalkLevel.Value = CrossTalkLevelSelected;
                    options.CrossTalkCounter.Value = CrossTalkCounterSelected;
                    options.DisableLed.Value = DisableLed;
                    options.EnableLocalCal.Value = EnableLocalCal;
                    options.EnableAutoCalAmp.Value = EnableAutoCalAmp;
                    options.EnableLockLedOccupied.Value = EnableLockLedOccupied;
                    options.EnableLockLedNotOccupied.Value = EnableLockLedNotOccupied;
                    options.EnableLockStatusOccupied.Value = EnableLockStatusOccupied;
                    options.EnableLockStatusNotOccupied.Value = EnableLockStatusNotOccupied;
                    options.EnableDemoCaseMode.Value = EnableDemoCaseMode;
                }
            }
        }
        /// <summary>
        /// Loads the 23 settings and the status from the options. Each assignment that changes a
        /// value goes through its setter, so while IsInitData is false CheckDataChange runs for
        /// that setting and may write DataStatus into the options; the final line then reads that
        /// status back.
        /// </summary>
        public void UpdateViewModelData()
        {
            var module = Installation.GetInstance()[Id] as Model.Interfaces.IModule;
            if (module != null)
            {
                var options = module.GetCarParkV8BaseOptions();
                if (options != null)
                {
                    FilterMeasSelected = options.FilterMeas.Value;
                    NearPeakOutSelected = options.NearPeakOut.Value;
                    TotalPeakOutSelected = options.TotalPeakOut.Value;
                    PeakMissedSelected = options.PeakMissed.Value;
                    TotalPeakSelected = options.TotalPeak.Value;
                    ForceNumSampleSelected = options.ForceNumSample.Value;
                    ForceValueSelected = options.ForceValue.Value;
                    MaskWidthSelected = options.MaskWidth.Value;
                    NearPositionSampleSelected = options.NearPositionSample.Value;
                    NearPeakValueSelected = options.NearPeakValue.Value;
                    FarPositionSampleSelected = options.FarPositionSample.Value;
                    FarPeakValueSelected = options.FarPeakValue.Value;
                    EnableNoPeakCheckSelected = options.EnableNoPeakCheck.Value;
                    CrossTalkLevelSelected = options.CrossTalkLevel.Value;
                    CrossTalkCounterSelected = options.CrossTalkCounter.Value;
                    DisableLed = options.DisableLed.Value;
                    EnableLocalCal = options.EnableLocalCal.Value;
                    EnableAutoCalAmp = options.EnableAutoCalAmp.Value;
                    EnableLockLedOccupied = options.EnableLockLedOccupied.Value;
                    EnableLockLedNotOccupied = options.EnableLockLedNotOccupied.Value;
                    EnableLockStatusOccupied = options.EnableLockStatusOccupied.Value;
                    EnableLockStatusNotOccupied = options.EnableLockStatusNotOccupied.Value;
                    EnableDemoCaseMode = options.EnableDemoCaseMode.Value;
                    // Read last, after every setting assignment, so it replaces whatever the
                    // setters above did to the local field.
                    DataStatus = options.DataStatus;
                }
            }
        }

        /// <summary>
        /// Puts the diagnostic display into its starting state: Diagnostic holds only
        /// SensorIsPresent, which sets OpacitySensorIsPresent to 0.1 and every fault opacity to 0,
        /// and all four texts become empty.
        /// </summary>
        public void InitializeDiagnostic()
        {
            Diagnostic = DiagnosticByteEnum.SensorIsPresent;
            PowVoltageTxt = string.Empty;
            DupVoltageTxt = string.Empty;
            TemperatureTxt = string.Empty;
            sensorTxt = string.Empty;
        }

        /// <summary>
        /// Refreshes diagnostic flags, the three readings and DataStatus from the options, then
        /// mirrors CalibrationIsRequested into the ShallBeCalibrated bit of SensorStatusFlag.
        /// Nothing happens when Id yields no IModule or the module has no options.
        /// </summary>
        public void UpdateDiagnostic()
        {
            var module = Installation.GetInstance()[Id] as Model.Interfaces.IModule;
            if (module != null)
            {
                var options = module.GetCarParkV8BaseOptions();
                if (options != null)
                {
                    // Assigning through the setter re-raises the eight opacity properties only
                    // when the byte differs from the one held.
                    Diagnostic = options.DiagnostcByte;
                    // Plain string concatenation, so each reading keeps its default text form; a
                    // value whose text is 24 becomes "24 V".
                    PowVoltageTxt = options.PowVoltage + " V";
                    DupVoltageTxt = options.DupVoltage + " V";
                    TemperatureTxt = options.Temperature + " °C";

                    // Read here as well, so the status indicators follow the model after each
                    // diagnostic refresh.
                    DataStatus = options.DataStatus;

                    // Only ShallBeCalibrated is changed. Example: with SensorStatusFlag at
                    // BayStatus and the request flag set, the flags become 0x05 and SensorStatus
                    // reports 3; when the request clears, it falls back to 1.
                    if (Diagnostic.HasFlag(DiagnosticByteEnum.CalibrationIsRequested))
                    {
                        SensorStatusFlag |= SensorStatusEnum.ShallBeCalibrated;
                    }
                    else
                    {
                        SensorStatusFlag &= ~SensorStatusEnum.ShallBeCalibrated;
                    }
                }
            }
        }

        /// <summary>
        /// Lighter refresh that copies only the status and peak series plus DataStatus, leaving
        /// settings, diagnostics and the other nine series as they are.
        /// </summary>
        public void UpdateChartPeak()
        {
            var module = Installation.GetInstance()[Id] as Model.Interfaces.IModule;
            if (module != null)
            {
                var options = module.GetCarParkV8BaseOptions();
                if (options != null)
                {
                    StatusGraphsValues = options.Status32Array;
                    PeakGraphsValues = options.Peak128Array;
                    DataStatus = options.DataStatus;
                }
            }
        }

        /// <summary>
        /// Full refresh. UpdateViewModelData and UpdateDiagnostic each look the module up again,
        /// then the scalar values and all eleven series are copied; DataStatus is read once more at
        /// the end, after the calls above may have changed it.
        /// </summary>
        public void UpdateChart()
        {
            var module = Installation.GetInstance()[Id] as Model.Interfaces.IModule;
            if (module != null)
            {
                var options = module.GetCarParkV8BaseOptions();
                if (options != null)
                {
                    // Runs first, so settings and status are loaded before the series; while
                    // IsInitData is false, this can run CheckDataChange once for each changed
                    // setting.
                    UpdateViewModelData();
                    UpdateDiagnostic();

                    sensorTxt = options.sensorTxt;
                    Tref = options.Tref;
                    TADref = options.TADref;
                    Tburst = options.Tburst;
                    NumBurst = options.NumBurst;
                    CalAmp = options.CalAmp;
                    CalAmpTe = options.CalAmpTe;

                    // Series take the lists the options return; each notification fires only when
                    // the returned reference differs from the one already held.
                    NearPeakOutGraphsValues = options.NearPeakOut32Array;
                    TotalPeakOutGraphsValues = options.TotalPeakOut32Array;
                    PeakMissedGraphsValues = options.PeakMissed32Array;
                    TotalPeakGraphsValues = options.TotalPeak32Array;
                    AreaGraphsValues = options.Area32Array;
                    StatusGraphsValues = options.Status32Array;
                    Measure128GraphsValues = options.Measure128Array;
                    Reference128GraphsValues = options.Reference128Array;
                    CrossTalkGraphsValues = options.CrossTalk128Array;
                    MaskGraphsValues = options.Mask128Array;
                    PeakGraphsValues = options.Peak128Array;
                    DataStatus = options.DataStatus;
                }
            }
        }
        /// <summary>
        /// Rows are equal when their Ids match, whatever else differs, so collection lookups such
        /// as Contains or IndexOf find a row by its Id.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument, or one that is not a SensorData, is never equal.
            if (obj == null) return false;
            SensorData other = obj as SensorData;
            if (other == null) return false;
            return this.Id == other.Id;
        }
        /// <summary>
        /// Consistent with Equals because equal Ids give equal codes; for example, Id 7 gives 70,
        /// since an int hashes to its own value. Id must not change while the row sits in a
        /// hash-based collection, or the row will be looked up under the wrong code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode() * 10;
        }
        /// <summary>
        /// The same instance, including two nulls, is equal. Casting to object for the null test
        /// avoids calling this operator again; otherwise only the Ids are compared, matching
        /// Equals.
        /// </summary>
        public static bool operator ==(SensorData a, SensorData b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (((object)a == null) || ((object)b == null)) return false;
            return (a.Id == b.Id);
        }
        /// <summary>
        /// Defined as the negation of ==, so the two operators always give opposite results.
        /// </summary>
        public static bool operator !=(SensorData obj1, SensorData obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
