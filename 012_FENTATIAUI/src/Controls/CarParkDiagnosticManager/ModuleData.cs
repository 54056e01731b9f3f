/*
 * Holds the view-model state of one row in the car park diagnostic manager, which is either a car
 * park module or a location (ParentId of -1). Each option setting is kept twice: a live value
 * bound to the UI and a Db snapshot that UpdateModuleDataFromDBToVm loads from the installation's
 * module options. Setters on the live values call CheckIsOptionModuleChanged, which compares live
 * against snapshot, sets ModuleDataStatus and, when Modified, calls UpdateModuleDataFromVmToDb to
 * write the values back into the module options and mark the installation for compiling. The
 * owning UcCarParkDiagnosticManagerViewModel's IsInitData and IsNotifyLoked flags decide whether
 * these checks and write-backs run. Rows are equal when their Id values are equal.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Filters;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests;
using FENTATIA.UI.Extensions;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
	/// <summary>
	/// Most setters compare with the stored value first and return early, so they raise
	/// PropertyChanged and run their side effects only on a real change.
	/// </summary>
	public class ModuleData : BaseViewModel
    {
        #region Fields


        /// <summary>
        /// Owning view model, shared by every row it creates. It supplies the IsInitData and
        /// IsNotifyLoked flags and the chart collections, and it is the target of the
        /// selection-count thread started by IsChecked.
        /// </summary>
        private UcCarParkDiagnosticManagerViewModel _cpViewModel;
        private AcceptModuleChangeCommand _acceptModuleChange;
        private SelectAllLocationCommand _selectAllLocation;
        private DeSelectAllLocationCommand _deSelectAllLocation;

        private int _id;

        private int _parentId;

        private string _name;

        private string _partNumber;

        private string _sinAddress;

        private bool _isChecked;

        private bool _isFirstModule;

        private int _moduleDataStatus;

        private string _llp;

        private int _lane;

        private int _line;

        private int _position;

        private int _moduleStatus;

        private string _moduleWorkModeTxt;

        /// <summary>
        /// Mode choices for the row's combo box, keyed by the integer mode that SelectedMode holds.
        /// SetupComboData fills it according to the part number.
        /// </summary>
        private Dictionary<int, string> _availableModes;

        /// <summary>
        /// Filter choices keyed by integer, with the text to display as the value. SetupComboData
        /// fills it.
        /// </summary>
        private Dictionary<int, string> _availableFilters;

        private int _selectedMode;

        private bool _selectedBayWidth;

        private int _selectedFilters;

        private bool _mainPeak;

        private bool _calLimit;

        private bool _peaksZone;

        private bool _peaksLimit;

        private double _vacantDistance;

        private bool _colorTable;

        private double _occupiedThreshold;

        private double _maxDistance;

        private bool _isPowVoltageDropError;

        private bool _isDuplineVoltageDrop;

        private bool _isBaseHolderFault;

        private bool _isLocalButtonFault;

        private bool _isInCalibrationError;

        private bool _isSensorElementDamaged;

        private bool _isCrossTalkError;

        /// <summary>
        /// Snapshot of the option values as last loaded from the module options.
        /// CheckIsOptionModuleChanged compares each live field against its counterpart here to
        /// decide whether the row is Modified.
        /// </summary>
        private int _dbSelectedMode;

        private bool _dbSelectedBayWidth;

        private int _dbSelectedFilters;

        private bool _DbMainPeak;

        private bool _dbCalLimit;

        private bool _dbPeaksZone;

        private bool _dbPeaksLimit;

        private double _dbVacantDistance;

        private double _dbOccupiedThreshold;

        private double _dbMaxDistance;

        private bool _dbColorTable;
        

        #endregion

        /// <summary>
        /// Private, but it still raises PropertyChanged on change. The constructor sets it before
        /// the commands are built, because those commands receive the backing field.
        /// </summary>
        private UcCarParkDiagnosticManagerViewModel CpViewModel
        {
            get { return _cpViewModel; }
            set
            {
                if (Equals(_cpViewModel, value)) return;
                _cpViewModel = value;
                OnPropertyChanged();
            }
        }

        #region Construction

        /// <summary>
        /// Both dictionaries start empty and stay that way until SetupComboData is called after
        /// PartNumber is set.
        /// </summary>
        public ModuleData(UcCarParkDiagnosticManagerViewModel cpViewModel)
        {
            CpViewModel = cpViewModel;
            AvailableModes = new Dictionary<int, string>();

            AvailableFilters = new Dictionary<int, string>();
            ModuleDataStatus = (int) ModuleDataStatusEnum.Inizialized;

            AcceptModuleChange = new AcceptModuleChangeCommand(this);
            
            // These take _cpViewModel, which the CpViewModel assignment above has already filled.
            // Moving the commands above that assignment would pass them null.
            SelectAllLocation = new SelectAllLocationCommand(_cpViewModel, this);
            DeSelectAllLocation = new DeSelectAllLocationCommand(_cpViewModel, this);
        }

        #endregion
        #region CPParking Commands

        public AcceptModuleChangeCommand AcceptModuleChange
        {
            get { return _acceptModuleChange; }
            set
            {
                if (Equals(_acceptModuleChange, value)) return;
                _acceptModuleChange = value;
                OnPropertyChanged();
            }
        }

        public SelectAllLocationCommand SelectAllLocation
        {
            get { return _selectAllLocation; }
            set
            {
                if (Equals(_selectAllLocation, value)) return;
                _selectAllLocation = value;
                OnPropertyChanged();
            }
        }

        public DeSelectAllLocationCommand DeSelectAllLocation
        {
            get { return _deSelectAllLocation; }
            set
            {
                if (Equals(_deSelectAllLocation, value)) return;
                _deSelectAllLocation = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Both flags are recomputed from PartNumber on every read, and the PartNumber setter
        /// raises change notifications for both.
        /// </summary>
        public bool IsCounterModule => PartNumber.IsCarParkCounterModule();

        public bool IsLineModule => PartNumber.IsCarParkSensorModule();

        #endregion
        #region Public Methods

     

        /// <summary>
        /// PartNumber must be set before this is called, because the branch depends on it. The keys
        /// go in through Dictionary.Add, so a second call on the same instance throws
        /// ArgumentException on the first key that is already present. A part number that is
        /// neither kind leaves both dictionaries empty.
        /// </summary>
        public void SetupComboData()
        {
            if (PartNumber.IsCarParkCounterModule())
            {
                // Counter modules pair keys 0, 1, 10 and 11 with the labels "1" to "4". The sensor
                // branch below reuses the same keys with different labels.
                AvailableFilters.Add(0, "1");
                AvailableFilters.Add(1, "2");
                AvailableFilters.Add(10, "3");
                AvailableFilters.Add(11, "4");
                AvailableModes.Add(3, Keys.Function.Counter.FunctionType);
                // The assignment runs right to left. SelectedMode = 3 goes through the counter
                // branch of its setter, which stores 3, and then DbSelectedMode takes the same 3,
                // so live and snapshot match and the status does not turn Modified.
                DbSelectedMode = SelectedMode = 3;
                return;
            }

            if (PartNumber.IsCarParkSensorModule())
            {
                // Sensor modules offer mode 1 (the Lane label) and mode 0 (the AboveCar label). No
                // default is chosen here, so SelectedMode keeps whatever value it already has.
                AvailableModes.Add(1, UILabels.Lane.Localize());
                AvailableModes.Add(0, UILabels.AboveCar.Localize());

                AvailableFilters.Add(0, "1");
                AvailableFilters.Add(1, "8");
                AvailableFilters.Add(10, "16");
                AvailableFilters.Add(11, "32");
            }
        }

        #endregion
        #region Visibilita

        /// <summary>
        /// RowTooltip is computed from Id, because Id selects the installation element, so it is
        /// refreshed as well.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set
            {
                if (_id == value) return;
                _id = value;
                OnPropertyChanged("RowTooltip");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ParentId of -1 marks a location row. The three status icons, the check box and
        /// IsLocation all test this, so each of them is notified.
        /// </summary>
        public int ParentId
        {
            get { return _parentId; }
            set
            {
                if (_parentId == value) return;

                _parentId = value;
                OnPropertyChanged("IsModuleInizialized");
                OnPropertyChanged("IsModuleAlignByField");
                OnPropertyChanged("IsModuleModified");
                OnPropertyChanged("CheckBoxVisibility");
                OnPropertyChanged();
                OnPropertyChanged("IsLocation");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value) return;
                _name = value;
                OnPropertyChanged("RowTooltip");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The visibility properties derived from the part number are raised here, because bindings
        /// are not refreshed on their own when it changes.
        /// </summary>
        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                if (_partNumber == value) return;

                _partNumber = value;
           

                OnPropertyChanged("IsCounterModule");
                OnPropertyChanged("IsLineModule");
                OnPropertyChanged("IsModuleVisibility");
                OnPropertyChanged("IsLocationVisibility");
                OnPropertyChanged("IsModuleVisibilityAndDebugMode");

                OnPropertyChanged("IsModuleVisibilityDebugModeAndLineSensor");

                OnPropertyChanged("IsModuleVisibilityInDebugAndLaneModeOptionActive");
                OnPropertyChanged("IsModuleVisibilityLaneModeOptionActive");
                OnPropertyChanged("IsModuleVisibilityInDebugAndLaneOrCounterModeOptionActive");

                OnPropertyChanged();
                OnPropertyChanged("IsModule");
            }
        }

        /// <summary>
        /// This and IsLocationVisibility are exact opposites, so for a given part number exactly
        /// one of the two is Visible.
        /// </summary>
        public Visibility IsModuleVisibility
            =>  (_partNumber.IsCarParkModule()) ? Visibility.Visible : Visibility.Collapsed;

        public Visibility IsLocationVisibility
            => (_partNumber.IsCarParkModule()) ? Visibility.Collapsed : Visibility.Visible;

        /// <summary>
        /// Debug mode is read from the Installation singleton on each evaluation. Nothing here
        /// raises a notification when debug mode changes, so only the setters that notify this
        /// property refresh its binding.
        /// </summary>
        public Visibility IsModuleVisibilityAndDebugMode
            => ((_partNumber.IsCarParkModule()) && (Installation.GetInstance().IsDebugMode))
                    ? Visibility.Visible
                    : Visibility.Collapsed;


        public Visibility IsModuleVisibilityDebugModeAndLineSensor
            => ((_partNumber.IsCarParkSensorModule()) && (Installation.GetInstance().IsDebugMode))
                    ? Visibility.Visible
                    : Visibility.Collapsed;



        /// <summary>
        /// Visible only for a sensor module in debug mode with mode 1 selected, which is the entry
        /// SetupComboData labels Lane.
        /// </summary>
        public Visibility IsModuleVisibilityInDebugAndLaneModeOptionActive
            => ((_partNumber.IsCarParkSensorModule()) && (Installation.GetInstance().IsDebugMode)&& (SelectedMode==1))
                    ? Visibility.Visible
                    : Visibility.Collapsed;


        /// <summary>
        /// Depends only on the part number being a sensor module. Neither SelectedMode nor debug
        /// mode affects it.
        /// </summary>
        public Visibility IsModuleVisibilityLaneModeOptionActive
            => (_partNumber.IsCarParkSensorModule())
                    ? Visibility.Visible
                    : Visibility.Collapsed;


        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this reads as debug and mode 1, or debug and mode
        /// 3. Example: a counter module in debug mode always has mode 3 and shows. A sensor module
        /// in mode 0 does not.
        /// </summary>
        public Visibility IsModuleVisibilityInDebugAndLaneOrCounterModeOptionActive
          => ((_partNumber.IsCarParkModule()) && ((CurrInstallation.IsDebugMode)&&(SelectedMode == 1) || (CurrInstallation.IsDebugMode) && (SelectedMode == 3)))
                   ? Visibility.Visible
                   : Visibility.Collapsed;


        public string SinAddress
        {
            get { return _sinAddress; }
            set
            {
                if (_sinAddress == value) return;
                _sinAddress = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each real change starts a new thread that runs the owner's
        /// UpdateNumberOfSelectedModules. Mass updates therefore use SetIsCheckedWithoutNotify,
        /// which skips that thread.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value) return;
                _isChecked = value;
                OnPropertyChanged();
                //aggiorno la lista dei lable selezionati presenti nall'accordion.
                new System.Threading.Thread(_cpViewModel.UpdateNumberOfSelectedModules).Start();
            }
        }

        /// <summary>
        ///  Utilizzato quando le i check tra il parent e gli activities vanno aggiornati contemporaneamente in un altra procedura.
        ///  Evita il lancio del thread aggiorna numero modules.
        /// </summary>
        /// <param name="isChecked"></param>
        public void SetIsCheckedWithoutNotify(bool isChecked)
        {
            if (_isChecked == isChecked) return;

            _isChecked = isChecked;
            // The binding is still notified, so the check box redraws even though the selection
            // count is not recomputed.
            OnPropertyChanged("IsChecked");

        }


        public bool IsFirstModule
        {
            get { return _isFirstModule; }
            set
            {
                if (_isFirstModule == value) return;
                _isFirstModule = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The three icon properties derive from this status, so they are raised together with it.
        /// </summary>
        public int ModuleDataStatus
        {
            get { return _moduleDataStatus; }
            set
            {
                if (Equals(_moduleDataStatus, value)) return;


                _moduleDataStatus = value;

                OnPropertyChanged();
                OnPropertyChanged("IsModuleInizialized");
                OnPropertyChanged("IsModuleAlignByField");
                OnPropertyChanged("IsModuleModified");
            }
        }

        #endregion
        #region campi da visualizzare

        public string RowTooltip
        {
            get
            {
               // The element is looked up in the installation by Id on every read. Outside debug
               // mode, or when the element is not an IModule, only Name is shown.
               IElement element = CurrInstallation[Id];

                if (CurrInstallation.IsDebugMode)
                {
                    // In debug mode a module's tooltip has three lines: the formatted SIN followed
                    // by the name, the network address, and the module address as a byte.
                    if (element is IModule)
                    {
                        var module = element as IModule;

                        return $"{module.FormattedSin} {Name}" + Environment.NewLine +
                               $"Net: " + module.GetNetwork().NetworkAddress.ToString() + Environment.NewLine +
                               $"Mod address: " + module.AddressAsByte().ToString();
                    }
                    return Name;
                }

                return Name;
            }
        }


        /// <summary>
        /// Mostro l' icona se lo stato non è effettata nessuna modifica.
        /// </summary>
        public Visibility IsModuleInizialized
            =>
                (ParentId == -1)
                    ? Visibility.Collapsed
                    : ((ModuleDataStatus != (int) ModuleDataStatusEnum.Inizialized)
                            ? Visibility.Collapsed
                            : Visibility.Visible);


        /// <summary>
        /// Mostro l'icona se il numero delle modifche effettate è stato riportato a 0;
        /// </summary>
        public Visibility IsModuleAlignByField
            =>
                (ParentId == -1)
                    ? Visibility.Collapsed
                    : ((ModuleDataStatus != (int) ModuleDataStatusEnum.AlignByField)
                            ? Visibility.Collapsed
                            : Visibility.Visible);


        /// <summary>
        /// Like the two properties above, a location row always gets Collapsed. For a module row,
        /// only the icon that matches the current status is Visible.
        /// </summary>
        public Visibility IsModuleModified
            =>
                (ParentId == -1)
                    ? Visibility.Collapsed
                    : ((ModuleDataStatus != (int) ModuleDataStatusEnum.Modified)
                            ? Visibility.Collapsed
                            : Visibility.Visible);


        public string Llp
        {
            get { return _llp; }
            set
            {
                if (_llp == value) return;
                _llp = value;
                OnPropertyChanged();
            }
        }

        public int Lane
        {
            get { return _lane; }
            set
            {
                if (_lane == value) return;
                _lane = value;
                OnPropertyChanged();
            }
        }

        public int Line
        {
            get { return _line; }
            set
            {
                if (_line == value) return;
                _line = value;
                OnPropertyChanged();
            }
        }

        public int Position
        {
            get { return _position; }
            set
            {
                if (_position == value) return;
                _position = value;
                OnPropertyChanged();
            }
        }

        public int ModuleStatus
        {
            get { return _moduleStatus; }
            set
            {
                if (_moduleStatus == value) return;
                _moduleStatus = value;
                OnPropertyChanged();
            }
        }

        public string ModuleWorkModeTxt
        {
            get { return _moduleWorkModeTxt; }
            set
            {
                if (_moduleWorkModeTxt == value) return;
                _moduleWorkModeTxt = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Option            

        public Dictionary<int, string> AvailableModes
        {
            get { return _availableModes; }
            set
            {
                if (Equals(_availableModes, value)) return;
                _availableModes = value;
                OnPropertyChanged();
            }
        }

        public Dictionary<int, string> AvailableFilters
        {
            get { return _availableFilters; }
            set
            {
                if (Equals(_availableFilters, value)) return;
                _availableFilters = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Line modules accept the value and write it back to the module options. Counter modules
        /// always store 3, whatever value is passed. Any other part number drops the value without
        /// notifying.
        /// </summary>
        public int SelectedMode
        {
            get { return _selectedMode; }
            set
            {
                if (_selectedMode == value) return;

                // UpdateModuleDataFromVmToDb runs before the check and, unless notifications are
                // locked, sets the status to Modified. The check then also sees Modified and
                // writes back a second time.
                if (IsLineModule)
                {
                    _selectedMode = value;
                    OnPropertyChanged("IsModuleVisibilityInDebugAndLaneModeOptionActive");
                    UpdateModuleDataFromVmToDb();
                    CheckIsOptionModuleChanged();
                    OnPropertyChanged();
                    OnPropertyChanged("IsModuleVisibilityInDebugAndLaneOrCounterModeOptionActive");
                }
                else if (IsCounterModule)
                {
                    // A counter module has only mode 3, so a binding that pushes any other value
                    // is overwritten. Because the value may differ from the one passed in,
                    // PropertyChanged is raised so the UI re-reads it.
                    _selectedMode = 3;
                    OnPropertyChanged("IsModuleVisibilityInDebugAndLaneModeOptionActive");
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// As with SelectedMode, the value is written back directly and then passed through the
        /// change check.
        /// </summary>
        public bool SelectedBayWidth
        {
            get { return _selectedBayWidth; }
            set
            {
                if (_selectedBayWidth == value) return;
                _selectedBayWidth = value;
                UpdateModuleDataFromVmToDb();
                CheckIsOptionModuleChanged();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This setter and the ones below do not write back directly. They rely on
        /// CheckIsOptionModuleChanged to call UpdateModuleDataFromVmToDb once the status is
        /// Modified.
        /// </summary>
        public int SelectedFilters
        {
            get { return _selectedFilters; }
            set
            {
                if (_selectedFilters == value) return;
                _selectedFilters = value;
                OnPropertyChanged();
                CheckIsOptionModuleChanged();
            }
        }

        public bool MainPeak
        {
            get { return _mainPeak; }
            set
            {
                if (_mainPeak == value) return;
                _mainPeak = value;
                OnPropertyChanged();
                CheckIsOptionModuleChanged();
            }
        }

        public bool CalLimit
        {
            get { return _calLimit; }
            set
            {
                if (_calLimit == value) return;
                _calLimit = value;
                OnPropertyChanged();
                CheckIsOptionModuleChanged();
            }
        }

        public bool PeaksZone
        {
            get { return _peaksZone; }
            set
            {
                if (_peaksZone == value) return;
                _peaksZone = value;
                OnPropertyChanged();
                CheckIsOptionModuleChanged();
            }
        }

        public bool PeaksLimit
        {
            get { return _peaksLimit; }
            set
            {
                if (_peaksLimit == value) return;
                _peaksLimit = value;
                OnPropertyChanged();
                CheckIsOptionModuleChanged();
            }
        }

        public double VacantDistance
        {
            get { return _vacantDistance; }
            set
            {
                // Math.Abs of the difference equal to 0 is the same as exact equality. A NaN value
                // never passes this test, so assigning NaN always counts as a change.
                if (Math.Abs(_vacantDistance - value) == 0) return;
                _vacantDistance = value;
                OnPropertyChanged();
                CheckIsOptionModuleChanged();
                UpdateChartData();
            }
        }

        public bool ColorTable
        {
            get { return _colorTable; }
            set
            {
                if (_colorTable == value) return;
                _colorTable = value;
                OnPropertyChanged();
                CheckIsOptionModuleChanged();
            }
        }


        /// <summary>
        /// Only the row flagged IsFirstModule sends its vacant distance and occupied threshold to
        /// the owner's first-mask chart. Other rows change no chart.
        /// </summary>
        void UpdateChartData()
        {
            if (IsFirstModule)
            {
                CpViewModel.UpdateFirstMaskData(VacantDistance, OccupiedThreshold);
            }
        }


        public double OccupiedThreshold
        {
            get { return _occupiedThreshold; }
            set
            {
                if (Math.Abs(_occupiedThreshold - value) == 0) return;
                _occupiedThreshold = value;
                OnPropertyChanged();
                CheckIsOptionModuleChanged();
                UpdateChartData();
            }
        }

        public double MaxDistance
        {
            get { return _maxDistance; }
            set
            {
                if (Math.Abs(_maxDistance - value) == 0) return;
                _maxDistance = value;
                OnPropertyChanged();
                CheckIsOptionModuleChanged();
                UpdateChartMaxDistance();
            }
        }

        /// <summary>
        /// The max-distance series always ends up holding exactly one point, at MaxDistance with
        /// power 255 and both indices 0. For example, MaxDistance 4.5 gives a single point at
        /// distance 4.5.
        /// </summary>
        void UpdateChartMaxDistance()
        {
            if (IsFirstModule)
            {
                // The point is replaced rather than appended, so repeated edits do not pile up
                // points.
                CpViewModel.EchoMaskGraphsValuesMaxDistance.Clear();
                EchoData data = new EchoData
                {
                    Distance = MaxDistance,
                    EchoIndex = 0,
                    MaskIndex = 0,
                    Power = 255
                };

                CpViewModel.EchoMaskGraphsValuesMaxDistance.Add(data);
            }
        }

        /// <summary>
        /// The live fields are compared with the snapshot in a fixed order, and the first
        /// difference sets Modified. If nothing differs, the status is left as it was. Whenever the
        /// status ends up Modified, the values are written back to the module options.
        /// </summary>
        public void CheckIsOptionModuleChanged()
        {
            // While the owner is loading its initial data, every row is reset to Inizialized and
            // nothing is written back.
            if (CpViewModel.IsInitData)
            {
                ModuleDataStatus = (int) ModuleDataStatusEnum.Inizialized;
                return;
            }

            // Location rows, or any part number that is not a car park module, never count as
            // modified.
            if (!PartNumber.IsCarParkModule())
            {
                ModuleDataStatus = (int) ModuleDataStatusEnum.Inizialized;
                return;
            }



            // Example: with snapshot vacant distance 2.0 and a live value of 2.5, the first test
            // already sets Modified. The remaining tests are skipped, and the write-back below
            // runs.
            if (Math.Abs(_vacantDistance - _dbVacantDistance) != 0)
            {
                ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
            }
            else
                if (Math.Abs(_maxDistance - _dbMaxDistance) != 0)
                {
                    ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                }
                else if (_selectedMode != _dbSelectedMode)
                {
                    ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                }
                else if (_selectedBayWidth != _dbSelectedBayWidth)
                {
                    ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                }
                else if (_selectedFilters != _dbSelectedFilters)
                {
                    ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                }
                else if (_mainPeak != _DbMainPeak)
                {
                    ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                }
                else if (_calLimit != _dbCalLimit)
                {
                    ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                }
                else if (_peaksZone != _dbPeaksZone)
                {
                    ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                }
                else if (_peaksLimit != _dbPeaksLimit)
                {
                    ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                }
                else if (Math.Abs(_occupiedThreshold - _dbOccupiedThreshold) != 0)
                {
                    ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                }
                else if (Math.Abs(_maxDistance - _dbMaxDistance) != 0)
                {
                    ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                }
                else if (_colorTable != _dbColorTable)
                {
                    ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                }


            // This tests the current status, not only what the chain just set. A row that is
            // already Modified writes back again even when every field now matches its snapshot.
            if (ModuleDataStatus == (int)ModuleDataStatusEnum.Modified)
            {
                UpdateModuleDataFromVmToDb();
            }
            
            
        }

        /// <summary>
        /// Runs the same comparisons but returns at the first difference without writing back to
        /// the module. It is the only method in this class that sets AlignByField.
        /// </summary>
        public void CheckIsOptionModuleChangedColorTable()
        {
            if (CpViewModel.IsInitData)
            {
                ModuleDataStatus = (int) ModuleDataStatusEnum.Inizialized;
                return;
            }

            if (!PartNumber.IsCarParkModule())
            {
                ModuleDataStatus = (int) ModuleDataStatusEnum.Inizialized;
                return;
            }

            if (Math.Abs(_vacantDistance - _dbVacantDistance) != 0)
            {
                ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                return;
            }
            if (Math.Abs(_maxDistance - _dbMaxDistance) != 0)
            {
                ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                return;
            }
            if (_selectedMode != _dbSelectedMode)
            {
                ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                return;
            }
            if (_selectedBayWidth != _dbSelectedBayWidth)
            {
                ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
                return;
            }
            if (_selectedFilters != _dbSelectedFilters)
            {
                ModuleDataStatus = (int)ModuleDataStatusEnum.Modified;
                return;
            }
            if (_mainPeak != _DbMainPeak)
            {
                ModuleDataStatus = (int)ModuleDataStatusEnum.Modified;
                return;
            }
            if (_calLimit != _dbCalLimit)
            {
                ModuleDataStatus = (int)ModuleDataStatusEnum.Modified;
                return;
            }
            if (_peaksZone != _dbPeaksZone)
            {
                ModuleDataStatus = (int)ModuleDataStatusEnum.Modified;
                return;
            }
            if (_peaksLimit != _dbPeaksLimit)
            {
                ModuleDataStatus = (int)ModuleDataStatusEnum.Modified;
                return;
            }

            if (Math.Abs(_occupiedThreshold - _dbOccupiedThreshold) != 0)
            {
                ModuleDataStatus = (int)ModuleDataStatusEnum.Modified;
                return;
            }

            if (Math.Abs(_maxDistance - _dbMaxDistance) != 0)
            {
                ModuleDataStatus = (int)ModuleDataStatusEnum.Modified;
                return;
            }
            if (_colorTable != _dbColorTable)
            {
                ModuleDataStatus = (int)ModuleDataStatusEnum.Modified;
                return;
            }

            // Reached only when every live field equals its snapshot, that is, the values match
            // what was last loaded from the module.
            ModuleDataStatus = (int)ModuleDataStatusEnum.AlignByField;
        }

        #endregion

        #region Warning

        /// <summary>
        /// Each of these localized labels is looked up again on every read.
        /// </summary>
        public string TxtPowVoltageDropError => ModelLabels.PowVoltageDropError.Localize();

        public string TxtDuplineVoltageDrop => ModelLabels.DuplineVoltageDrop.Localize();

        public string TxtBaseHolderFault => ModelLabels.BaseHolderFault.Localize();

        public string TxtLocalButtonFault => ModelLabels.LocalButtonFault.Localize();

        public string TxtCalibrationError => ModelLabels.CalibrationError.Localize();

        public string TxtSensorElementDamaged => ModelLabels.SensorElementDamaged.Localize();

        public string TxtCrossTalkError => ModelLabels.CrossTalkError.Localize();

        /// <summary>
        /// If PowVoltageDrop =TRUE and DuplineVoltageDrop=TRUE then “Verify earthing impedance 
        /// and earthing quality”
        /// </summary>
        public bool IsPowVoltageDropError
        {
            get { return _isPowVoltageDropError; }
            set
            {
                if (_isPowVoltageDropError == value) return;
                _isPowVoltageDropError = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// If DuplineVoltageDrop = FALSE and SpareButtonStatus = TRUE then “Check wire integrity and local button position on module after duplineconnection” 
        /// </summary>
        public bool IsDuplineVoltageDrop
        {
            get { return _isDuplineVoltageDrop; }
            set
            {
                if (_isDuplineVoltageDrop == value) return;
                _isDuplineVoltageDrop = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// If BaseHolderState=FALSE and SpareButtonStatus=FALSE then “Check Module connection, check if module bite in the base correctly” 
        /// </summary>
        public bool IsBaseHolderFault
        {
            get { return _isBaseHolderFault; }
            set
            {
                if (_isBaseHolderFault == value) return;
                _isBaseHolderFault = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// If SpareButtonStatus=FALSE and BaseHolderState=TRUE and PowVoltageDrop = FALSE and DuplineVoltageDrop=TRUE then “Check Local Button Connector” 
        /// </summary>
        public bool IsLocalButtonFault
        {
            get { return _isLocalButtonFault; }
            set
            {
                if (_isLocalButtonFault == value) return;
                _isLocalButtonFault = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// If InCalibrationError = TRUE then “Clear the Parking areas, remove all the cars in the Parking area if present, wait 1 hour and reset the module or click Clear Parking *” 
        /// </summary>
        public bool IsInCalibrationError
        {
            get { return _isInCalibrationError; }
            set
            {
                if (_isInCalibrationError == value) return;
                _isInCalibrationError = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This flag and the one below have no derivation here. They are only stored and notified,
        /// and ResetDiagnostic clears them together with the other five.
        /// </summary>
        public bool IsSensorElementDamaged
        {
            get { return _isSensorElementDamaged; }
            set
            {
                if (_isSensorElementDamaged == value) return;
                _isSensorElementDamaged = value;
                OnPropertyChanged();
            }
        }

        public bool IsCrossTalkError
        {
            get { return _isCrossTalkError; }
            set
            {
                if (_isCrossTalkError == value) return;
                _isCrossTalkError = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Variabili release

        /// <summary>
        /// These setters only store and notify. They do not trigger a change check, so a change
        /// check later compares the live values against whatever was stored here.
        /// </summary>
        public int DbSelectedMode
        {
            get { return _dbSelectedMode; }
            set
            {
                if (_dbSelectedMode == value) return;
                _dbSelectedMode = value;
                OnPropertyChanged();
            }
        }

        public bool DbSelectedBayWidth
        {
            get { return _dbSelectedBayWidth; }
            set
            {
                if (_dbSelectedBayWidth == value) return;
                _dbSelectedBayWidth = value;
                OnPropertyChanged();
            }
        }

        public int DbSelectedFilters
        {
            get { return _dbSelectedFilters; }
            set
            {
                if (_dbSelectedFilters == value) return;
                _dbSelectedFilters = value;
                OnPropertyChanged();
            }
        }

        public bool DbMainPeak
        {
            get { return _DbMainPeak; }
            set
            {
                if (_DbMainPeak == value) return;
                _DbMainPeak = value;
                OnPropertyChanged();
            }
        }

        public bool DbCalLimit
        {
            get { return _dbCalLimit; }
            set
            {
                if (_dbCalLimit == value) return;
                _dbCalLimit = value;
                OnPropertyChanged();
            }
        }

        public bool DbPeaksZone
        {
            get { return _dbPeaksZone; }
            set
            {
                if (_dbPeaksZone == value) return;
                _dbPeaksZone = value;
                OnPropertyChanged();
            }
        }

        public bool DbPeaksLimit
        {
            get { return _dbPeaksLimit; }
            set
            {
                if (_dbPeaksLimit == value) return;
                _dbPeaksLimit = value;
                OnPropertyChanged();
            }
        }

        public double DbVacantDistance
        {
            get { return _dbVacantDistance; }
            set
            {
                if (_dbVacantDistance == value) return;
                _dbVacantDistance = value;
                OnPropertyChanged();
            }
        }

        public double DbOccupiedThreshold
        {
            get { return _dbOccupiedThreshold; }
            set
            {
                if (_dbOccupiedThreshold == value) return;
                _dbOccupiedThreshold = value;
                OnPropertyChanged();
            }
        }

        public double DbMaxDistance
        {
            get { return _dbMaxDistance; }
            set
            {
                if (_dbMaxDistance == value) return;
                _dbMaxDistance = value;
                OnPropertyChanged();
            }
        }

        public bool DbColorTable
        {
            get { return _dbColorTable; }
            set
            {
                if (_dbColorTable == value) return;
                _dbColorTable = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Accesso alla source

        /// <summary>
        /// Copies the live option values into the module's option object. Which fields are copied
        /// depends on whether the part number is a counter or a sensor module. Setters call it
        /// directly or through CheckIsOptionModuleChanged.
        /// </summary>
        public void UpdateModuleDataFromVmToDb()
        {
            // UpdateModuleDataFromDBToVm sets this lock while loading. Without it, every setter
            // fired during loading would write half-loaded values back into the module.
            if (CpViewModel.IsNotifyLoked) return;
            ModuleDataStatus = (int) ModuleDataStatusEnum.Modified;
            // The status is already Modified at this point. If Id does not resolve to an IModule,
            // the method returns with that status and without flagging the installation for
            // compiling.
            IModule module = FENTATIA.Model.Installation.Installation.GetInstance()[Id] as IModule;

            if (module == null) return;

            if (PartNumber.IsCarParkCounterModule())
            {
                CarParkCounterModuleOptions newOption = module.GetCarParkCounterModuleOptions();

                if (newOption != null)
                {
                    // The counter options use different names for the same settings: bay width
                    // goes to AlgorithmBit1, peaks zone to AlgorithmBit6, occupied threshold to
                    // DetectThreshold, max distance to PeakThreshold, and cal limit to Byte3Bit3.
                    // SelectedMode and MainPeak are not written for counters.
                    newOption.AlgorithmBit1.Value = SelectedBayWidth;
                    newOption.Filter.Value = SelectedFilters;
                    newOption.AlgorithmBit6.Value = PeaksZone;
                    newOption.PeaksLimit.Value = PeaksLimit;
                    newOption.VacantDistance.Value = VacantDistance;
                    newOption.DetectThreshold.Value = OccupiedThreshold;
                    newOption.PeakThreshold.Value = MaxDistance;
                    newOption.ColorTable.Value = ColorTable;
                    newOption.Byte3Bit3.Value = CalLimit;
                }
            }
            else if (PartNumber.IsCarParkSensorModule())
            {
                // The sensor options take the values in one UpdateData call, with the bay-width
                // bool sent as 1 or 0. ColorTable is set separately, and the owner then refreshes
                // its sensor data.
                CarParkLaneModuleOptions newOption = module.GetCarParkSensorModuleOptions();

                if (newOption != null)
                {
                    //modifico la versione aggreata delle opzioni sensore
                    newOption.UpdateData(SelectedMode, SelectedBayWidth ? 1 : 0, SelectedFilters, MainPeak, CalLimit, PeaksZone,
                        PeaksLimit, VacantDistance, OccupiedThreshold, MaxDistance);


                    newOption.ColorTable.Value = ColorTable;
                    //Provo ad aggiornare il grafico se stato modificato
                    CpViewModel.ReFreshSensorData(true);
                }
            }

            // Set only after a module was found, whether or not its option object was available.
            CurrInstallation.IsNecessaryCompiling = true;
        }

        /// <summary>
        /// Loads both the live values and the snapshot from the module options. While loading it
        /// holds the owner's IsNotifyLoked flag, so the setters' write-backs return immediately. It
        /// does nothing while the owner is in its initial-data phase.
        /// </summary>
        public void UpdateModuleDataFromDBToVm()
        {
            if (CpViewModel.IsInitData) return;
            // The lock is released on every return path shown here: the missing-module return and
            // the normal end.
            CpViewModel.IsNotifyLoked = true;


            IModule module = FENTATIA.Model.Installation.Installation.GetInstance()[Id] as IModule;

            // The lock must be cleared before this early return, or every later write-back in the
            // owner would stay suppressed.
            if (module == null)
            {
                CpViewModel.IsNotifyLoked = false;
                return;
            }

            if (PartNumber.IsCarParkCounterModule())
            {
                CarParkCounterModuleOptions newOption = module.GetCarParkCounterModuleOptions();

                if (newOption != null)
                {
                    // Assignments run right to left, so each snapshot field is updated before its
                    // live setter runs. The live setter's change check therefore finds that field
                    // equal, and only fields not yet loaded can still differ.
                    SelectedBayWidth = DbSelectedBayWidth = newOption.AlgorithmBit1.Value;
                    SelectedFilters = DbSelectedFilters = newOption.Filter.Value;
                    PeaksZone = DbPeaksZone = newOption.AlgorithmBit6.Value;
                    PeaksLimit = DbPeaksLimit = newOption.PeaksLimit.Value;
                    VacantDistance = DbVacantDistance = newOption.VacantDistance.Value;
                    OccupiedThreshold = DbOccupiedThreshold = newOption.DetectThreshold.Value;
                    MaxDistance = DbMaxDistance = newOption.PeakThreshold.Value;
                    ColorTable = DbColorTable = newOption.ColorTable.Value;
                    CalLimit = DbCalLimit = newOption.Byte3Bit3.Value;
                }
            }
            else  if (PartNumber.IsCarParkSensorModule())
            {
                CarParkLaneModuleOptions newOption = module.GetCarParkSensorModuleOptions();

                if (newOption != null)
                {
                    SelectedMode = DbSelectedMode = newOption.InstallationMode.Value;
                    // The sensor stores bay width as an integer, so the value 1 maps to true and
                    // anything else to false. This mirrors the 1 or 0 written by
                    // UpdateModuleDataFromVmToDb.
                    SelectedBayWidth = DbSelectedBayWidth = newOption.BayWidth.Value == 1;
                    SelectedFilters = DbSelectedFilters = newOption.Filter.Value;
                    MainPeak = DbMainPeak = newOption.MainPeak.Value;
                    CalLimit = DbCalLimit = newOption.CalLimit.Value;
                    PeaksZone = DbPeaksZone = newOption.PeaksZone.Value;
                    PeaksLimit = DbPeaksLimit = newOption.PeaksLimit.Value;
                    VacantDistance = DbVacantDistance = newOption.VacantDistance.Value;
                    OccupiedThreshold = DbOccupiedThreshold = newOption.OccupiedThreshold.Value;

                    MaxDistance = DbMaxDistance = newOption.MaxDistance.Value;
                    ColorTable = DbColorTable = newOption.ColorTable.Value;
                }
            }

            // The installation is flagged for compiling even though this path only reads option
            // values.
            CpViewModel.IsNotifyLoked = false;
            CurrInstallation.IsNecessaryCompiling = true;
        }


        /// <summary>
        /// Fetches the Installation singleton on each access rather than caching it.
        /// </summary>
        private Installation CurrInstallation => Model.Installation.Installation.GetInstance();

        #endregion
        #region Helper multiselect

        /// <summary>
        /// Only module rows show a selection check box. Location rows, with ParentId -1, hide it.
        /// </summary>
        public Visibility CheckBoxVisibility => (_parentId != -1) ? Visibility.Visible : Visibility.Collapsed;
            

        public bool IsLocation => (_parentId == -1);
        
        #endregion

        /// <summary>
        /// The chained assignment goes through every setter, so each of the seven flags that was
        /// set raises its own change notification.
        /// </summary>
        internal void ResetDiagnostic()
        {
            IsDuplineVoltageDrop = IsCrossTalkError = IsInCalibrationError = IsLocalButtonFault = IsPowVoltageDropError = IsBaseHolderFault = IsSensorElementDamaged = false;
        }

        /// <summary>
        /// Identity is the Id alone, matching GetHashCode and both operators, so two rows built for
        /// the same module compare equal.
        /// </summary>
        protected bool Equals(ModuleData other)
        {
            return Id == other.Id;
        }

        /// <summary>
        /// Hashing on Id keeps hash-based collections consistent with the Id-only equality.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Returns false for null and for objects that are not ModuleData. Otherwise only the Ids
        /// are compared.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // 'null' viene controllato.
            if (obj == null)
                return false;

            // Se l'oggetto non rappresenta  lo stesso tipo di riferimento, allora sono differenti.
            ModuleData pc = obj as ModuleData;
            if (pc == null)
                return false;

            // Il controllo dei campi avviene solo se l'oggetto  di tipo adeguato
            return Id == pc.Id;
        }

        /// <summary>
        /// Same reference, or both null, gives true. Exactly one null gives false. The casts to
        /// object below make those null tests use reference comparison instead of calling this
        /// operator again.
        /// </summary>
        public static bool operator ==(ModuleData a, ModuleData b)
        {
            // Si verifica che gli oggetti non siano lo stesso elemento.
            if (Object.ReferenceEquals(a, b))
                return true;

            // Si verifica che 'a' non sia 'null.'
            if (((object)a == null) || ((object)b == null))
                return false;

            return a.Id == b.Id;
        }



        /// <summary>
        /// Defined as the negation of ==, so the two operators always agree.
        /// </summary>
        public static bool operator !=(ModuleData obj1, ModuleData obj2)
        {
            return !(obj1 == obj2);
        }
    }

}
