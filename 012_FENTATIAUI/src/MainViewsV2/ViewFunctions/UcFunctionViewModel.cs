/*
 * Backs the functions list view: it holds one row view model per installation function, the
 * toolbar commands that add each kind of function, the context-menu commands that act on the
 * selected rows, and the filter criteria the grid applies to those rows. As a reactive observer it
 * receives configuration, installation, reactive and live-data events. A configuration operation
 * that begins sets _disableNotify and shows the loading panel. When the operation ends,
 * UcFunctionViewModelHelper reloads every row, and only after that do changes and live data reach
 * the helper again. FilterCriteriaProperty is rebuilt on each read from FilterInContext,
 * FilterText, SelectedPartNumber and the per-location criteria dictionary, so each of those inputs
 * raises a change for it when it changes. The toolbar commands are built once in the constructor
 * from system names; each name selects both a customization setting and the concrete add command.
 */
using System.Windows.Threading;
using FENTATIA.UI.Extensions;
using DevExpress.Data.Filtering;
using FENTATIA.IO.Events;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Filter;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;


    using Common;
    using FENTATIA.Model.Configurations;
    using FENTATIA.Model.Customizations;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Interfaces;
    using Model;
    using Model.Reactive;
    using ObjectModel.CommonReference;
    using FENTATIA.ObjectModel.ConfigurationSettings;
    using FENTATIA.Model.Parameters.v2.Events;
    using FENTATIA.Events;

    /// <summary>
    /// Reads the installation, its document and its flags through MainViewModel.CurrInstallation,
    /// and subscribes to their PropertyChanged events during construction, so both must exist
    /// before an instance is created. From construction until the first configuration event that is
    /// not a Begin triggers LoadAllFunctions, _disableNotify stays true. During that time live
    /// data, installation changes and reactive events are all ignored, and Forward emits nothing.
    /// </summary>
    public class UcFunctionViewModel : MainViewModel, IReactiveObserver
    {
        #region Fields

        /// <summary>
        /// Rows bound to the grid. The constructor creates this list before RowCache, because
        /// RowCache is built from it.
        /// </summary>
        private AsyncObservableCollection<RowFunctionViewModel> installationFunctionList;
        /// <summary>
        /// Built once in the constructor from InstallationFunctionList; the private RowCache setter
        /// is the only writer.
        /// </summary>
        private RowFunctionCache _rowFunctionCache;
        /// <summary>
        /// Location criteria keyed by an int; GetFilerCriteria ANDs every value into the grid
        /// filter. The field is readonly, and FilterByLocationDictionary together with the three
        /// numbered FilterByLocationDictionary properties all return this same instance.
        /// </summary>
        private readonly IDictionary<int, CriteriaOperator> _filterByLocationDictionary;
        
        /// <summary>
        /// True while NotifyLiveData hands an event to the helper, and while SetLoadingPanel(true)
        /// is in effect during a configuration load.
        /// </summary>
        private bool _isProcessingEvent;
        
        /// <summary>
        /// Returned by ObserverName, so this text is the name this instance reports as a reactive
        /// observer.
        /// </summary>
        public static string Name = "MainViewsV2.UcFucntionsViewModel";

        /// <summary>
        /// Toolbar command that clears data; built with this instance in the constructor.
        /// </summary>
        private ClearDataCommand _clearDataCommand;

        /// <summary>
        /// Row reorder commands, each created in the constructor with this instance.
        /// </summary>
        private MoveDownCommand _moveDown;
        private MoveUpCommand _moveUp;

        /// <summary>
        /// Backing fields for the toolbar add commands. Blank lines split them into groups that
        /// follow the same order as their assignments in the constructor. Each field is filled once
        /// by GetCustomizableCommand and exposed through a property; the light command's property
        /// is named AddFxLight although its field is _addFxLigth.
        /// </summary>
        private CustomizableCommand _addFxLigth;
        private CustomizableCommand _addFxDimmer;
        private CustomizableCommand _addFxConstant;
        private CustomizableCommand _addFxDali;
        private CustomizableCommand _addFxGroup;
        private CustomizableCommand _addFxDuplineDimmer;
        private CustomizableCommand _addFxRollerblindsNoTilt;
        private CustomizableCommand _addFxRollerblinds;
        private CustomizableCommand _addFxWindow;
        private CustomizableCommand _addFxDuplineRollerblind;
        private CustomizableCommand _addFxDuplineWindowControl;

        private CustomizableCommand _addFxTemperatureZone;
        private CustomizableCommand _addFxTemperatureSystemHeat;
        private CustomizableCommand _addFxTemperatureSystemCool;
        private CustomizableCommand _addFxDuplineTemperatureControl;
        private CustomizableCommand _addFxDigitalThermostat;

        private CustomizableCommand _addFxIntruderAlarmGroup;
        private CustomizableCommand _addFxIntruderAlarmZone;
        private CustomizableCommand _addFxSmokeAlarmFunction;
        private CustomizableCommand _addFxWaterAlarmFunction;
        private CustomizableCommand _addFxAlarmSiren;

        private CustomizableCommand _addFxScheduler;
        private CustomizableCommand _addFxSequence;
        private CustomizableCommand _addFxDimmerSequence;
        private CustomizableCommand _addFxTimer1;
        private CustomizableCommand _addFxTimer2;
        private CustomizableCommand _addFxTimer3;
        private CustomizableCommand _addFxCounter;
        private CustomizableCommand _addFxMultigate;
        private CustomizableCommand _addFxAnalogueComparator;
        private CustomizableCommand _addFxMathAnalogue;
        private CustomizableCommand _addFxModbusOutputBridge;
        private CustomizableCommand _addFxModbusTcpOutputBridge;
        private CustomizableCommand _addFxRemoteModbusVariable;
        private CustomizableCommand _addFxAnaloguePid;
        private CustomizableCommand _addFxAnalogueOutput;
        private CustomizableCommand _addFxTwinAnalogueOutput;
        private CustomizableCommand _addFxTwinDigitalOutput;
        private CustomizableCommand _addFxTwinAnalogueOutputGroup;
        private CustomizableCommand _addFxTwinDigitalOutputGroup;
        private CustomizableCommand _addFxHourCounting;
        private CustomizableCommand _addFxAstronomicalClock;
        private CustomizableCommand _addFxSwitch;
        private CustomizableCommand _addFxProgram;
        private CustomizableCommand _addFxPlayBack;
        private CustomizableCommand _addFxSms;
        private CustomizableCommand _addFxMail;
        private CustomizableCommand _addFxCarHeating;
        private CustomizableCommand _addFxDpo;
        private CustomizableCommand _addFxMzc;
        private CustomizableCommand _addFxIndicator;
        private CustomizableCommand _addFxFastDisplay;

        /// <summary>
        /// Backing fields for the context-menu commands. Each command is created in the constructor
        /// with this instance passed in. The first three are declared as FunctionViewCommand but
        /// hold the more specific create, add and remove context commands.
        /// </summary>
        private FunctionViewCommand _createContext;
        private FunctionViewCommand _addToContext;
        private FunctionViewCommand _removeToContext;
        private CopyFunctionCommand _copyFunction;
        private PasteFunctionCommand _pasteFunction;
        private DeleteFunctionCommand _deleteFunction;
        private ChangeLocationCommand _changeLocation;
        private ForceSelectedItemCommand _forceSelectedItem;

        /// <summary>
        /// _selectedItem is the single row with focus and the only row whose IsRowSelected is
        /// managed by SelectedItem; _selectedItems holds the multi-selection and starts as an empty
        /// list.
        /// </summary>
        private RowFunctionViewModel _selectedItem;
        private List<RowFunctionViewModel> _selectedItems;

        /// <summary>
        /// Criterion IsSignalVisible = true; only UpdateFilterCriteriaProperty and the constructor
        /// assign it.
        /// </summary>
        private CriteriaOperator _functionStatesFilterCriteriaProperty;

        /// <summary>
        /// Criterion IsSignalVisible = true AND IsFunctionState = false, built in the constructor
        /// and again by UpdateFilterCriteriaProperty.
        /// </summary>
        private CriteriaOperator _liveStateFilterCriteriaProperty;

        private bool _showLoadingPanel;

        private bool _filterInContext;

        private string _filterText;

        /// <summary>
        /// Mirrors the grouping toggle; UpdateGroupIndex turns it into LocationGroupIndex.
        /// </summary>
        private bool _isGroupingByLocationEnable;

        /// <summary>
        /// -1 while grouping by location is off, 0 while it is on.
        /// </summary>
        private int _locationGroupIndex;

        /// <summary>
        /// Part-number choices are filled by UcFunctionViewModelHelper in the constructor.
        /// _selectedPartNumber holds the current choice, and the text "NONE" means that no
        /// part-number criterion is added.
        /// </summary>
        private ObservableCollection<KeyValuePair<string, string>> _dicFunctionsPartNumbers;
        private string _selectedPartNumber;

        /// <summary>
        /// Null until SetReactiveEmitter is called; while it is null, Forward sends nothing.
        /// </summary>
        private IReactiveEmitter _reactiveEmitter;

        /// <summary>
        /// Gate for event handling. It is true from construction and again from each configuration
        /// Begin until LoadAllFunctions finishes. While it is true, NotifyLiveData returns at once,
        /// installation and reactive events are dropped, and Forward emits nothing.
        /// </summary>
        private bool _disableNotify;

        #endregion Fields

        #region Constructors
        public UcFunctionViewModel()
        {
            // Set before anything else, so no event reaches the row handling before the first full
            // load; LoadAllFunctions is the only place that clears it.
            _disableNotify = true;

            ViewModelName = "UcFunctionViewModel";
            
            // The list must exist before RowCache is built from it further down, and before any
            // binding reads it.
            InstallationFunctionList = new AsyncObservableCollection<RowFunctionViewModel>();

            // Starts empty rather than null, so code reading SelectedItems needs no null check
            // before the first selection.
            SelectedItems = new List<RowFunctionViewModel>();
            
            // Same two criteria that UpdateFilterCriteriaProperty builds. Example: a row with
            // IsSignalVisible true and IsFunctionState true passes
            // FunctionStatesFilterCriteriaProperty but is excluded by
            // LiveStateFilterCriteriaProperty.
            FunctionStatesFilterCriteriaProperty = new BinaryOperator("IsSignalVisible", true,BinaryOperatorType.Equal);
            var tempStates = new BinaryOperator("IsSignalVisible", true, BinaryOperatorType.Equal);
            LiveStateFilterCriteriaProperty = tempStates && new BinaryOperator("IsFunctionState", false, BinaryOperatorType.Equal);

            // The choices are filled before SelectedPartNumber is set to "NONE", which is the
            // value GetFilerCriteria reads as "no part filter".
            DicFunctionsPartNumbers = new ObservableCollection<KeyValuePair<string, string>>();
            UcFunctionViewModelHelper.UpdateFunctionPartNumber(DicFunctionsPartNumbers);
            SelectedPartNumber = "NONE";

            // Both handlers only re-raise computed properties: compatibility-mode changes refresh
            // the BindingVisibility properties, and installation flag changes refresh the Execute
            // properties.
            MainViewModel.CurrInstallation.Document.PropertyChanged += DocumentOnPropertyChanged;
            MainViewModel.CurrInstallation.PropertyChanged += CurrInstallation_PropertyChanged;

            // Grouping starts off, and -1 is how UpdateGroupIndex represents that state.
            LocationGroupIndex = -1;

            // Built only after InstallationFunctionList has been assigned, because the cache is
            // constructed from that list.
            RowCache = new RowFunctionCache(InstallationFunctionList);

            // Assigned here because the field is readonly. It starts empty, so at first no
            // location criterion reaches the filter.
            _filterByLocationDictionary = new Dictionary<int, CriteriaOperator>();
            ClearData = new ClearDataCommand(this);

            // Each system name does two jobs: GetCustomizableCommand uses it to look up the
            // customization setting, and GetBaseCommandBase maps it to the concrete add command.
            // Every name passed in this block has a matching case in that switch. A name without a
            // case would give a CustomizableCommand wrapping a null base command.
            AddFxLight = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightOnOffFx");
            AddFxDimmer = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableFx");
            AddFxConstant = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightConstFx");
            AddFxDali = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDaliFx");
            AddFxGroup = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdGroupLightFx");
            AddFxDuplineDimmer = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableCompatibilityFx");
            AddFxRollerblindsNoTilt = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindNoTiltFx");
            AddFxRollerblinds = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindFx");
            AddFxWindow = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowControlFx");
            AddFxDuplineRollerblind = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindCompatibilityFx");
            AddFxDuplineWindowControl = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowCompatibilityFx");
            AddFxTemperatureZone = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureZoneFx");
            AddFxTemperatureSystemHeat = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysHeatFx");
            AddFxTemperatureSystemCool = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysCoolFx");
            AddFxDuplineTemperatureControl = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureRegulationFx");
            AddFxDigitalThermostat = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdDigitalThermostatCompatibilityFx");
            AddFxIntruderAlarmGroup = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderMainFx");
            AddFxIntruderAlarmZone = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSecondaryFx");
            AddFxSmokeAlarmFunction = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmokeAlarmFx");
            AddFxWaterAlarmFunction = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdWaterAlarmFx");
            AddFxAlarmSiren = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSirenFx");
            AddFxScheduler = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSchedulerFx");
            AddFxSequence = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdSequenceFx");
            AddFxDimmerSequence = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdDimmerSequenceFx");
            AddFxTimer1 = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerDelayFx");
            AddFxTimer2 = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerRecyclingFx");
            AddFxTimer3 = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerIntervalFx");
            AddFxCounter = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCounterFx");
            AddFxMultigate = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdMultigateFx");
            AddFxAnalogueComparator = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogComparatorFx");
            AddFxMathAnalogue = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdMathAnalogFx");
            AddFxModbusOutputBridge = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusOutputBridgeFx");
            AddFxModbusTcpOutputBridge = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusTcpOutputBridgeFx");
            AddFxRemoteModbusVariable = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdRemoteModbusVariableFx");
            AddFxAnaloguePid = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogPidFx");
            AddFxAnalogueOutput = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogueOutputFx");
            AddFxTwinAnalogueOutput = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputFx");
            AddFxTwinDigitalOutput = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputFx");
            AddFxTwinAnalogueOutputGroup = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputGroupFx");
            AddFxTwinDigitalOutputGroup = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputGroupFx");
            AddFxHourCounting = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdHourCountingFx");
            AddFxAstronomicalClock = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdAstronomicalClockFx");
            AddFxSwitch = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdSwitchFx");
            AddFxProgram = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdProgramFx");
            AddFxPlayBack = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdSimulatedHabitationFx");
            AddFxSms = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmsFunctionFx");
            AddFxMail = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdMailFunctionFx");
            AddFxCarHeating = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdCarHeatingFx");
            AddFxDpo = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdDpoFx");
            AddFxMzc = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdMzcFx");
            AddFxIndicator = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdIndicatorFx");
            AddFxFastDisplay = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdFastDisplayFx");


            // Context-menu and reorder commands are plain instances with this view model passed
            // in, unlike the toolbar commands, which go through customization.
            CreateContext = new CreateContextCommand(this);
            AddToContext = new AddToContextCommand(this);
            RemoveToContext = new RemoveToContextCommand(this);
            CopyFunction = new CopyFunctionCommand(this);
            PasteFunction = new PasteFunctionCommand(this);
            DeleteFunction = new DeleteFunctionCommand(this);
            ChangeLocation = new ChangeLocationCommand(this);
            ForceSelectedItem = new ForceSelectedItemCommand(this);

            MoveDown = new MoveDownCommand(this);
            MoveUp = new MoveUpCommand(this);


            
        }
        #endregion Constructors

        #region Properties

        #region ViewModel Properties

        /// <summary>
        /// Gets or sets the row function list.
        /// </summary>
        public AsyncObservableCollection<RowFunctionViewModel> InstallationFunctionList
        {
            // The getter hands out the instance held in the field; rows are added to or removed
            // from this collection rather than replacing it.
            get => installationFunctionList;

            set
            {
                // A change is raised only when the new list is not Equal to the current one, so
                // assigning the same instance raises nothing.
                if (Equals(installationFunctionList, value))
                {
                    return;
                }

                installationFunctionList = value;
                OnPropertyChanged(nameof(InstallationFunctionList));
            }
        }

        /// <summary>
        /// Internal, and assigned only in the constructor through the private setter.
        /// </summary>
        internal RowFunctionCache RowCache
        {
            get => _rowFunctionCache;
            private set
            {
                if (Equals(_rowFunctionCache,value))
                {
                    return;
                }

                _rowFunctionCache = value;
                OnPropertyChanged(nameof(RowCache));
            }
        }

        /// <summary>
        /// Callers that add or remove entries must then call UpdateFilterCriteria, because the grid
        /// re-reads FilterCriteriaProperty only when a change notification is raised for it.
        /// </summary>
        internal IDictionary<int, CriteriaOperator> FilterByLocationDictionary => _filterByLocationDictionary;

        /// <summary>
        /// Single instance from ContextHelper.GetInstance. SelectedItem and
        /// ForceSelectedItemFromGotFocus write its LastSelectedElement, and ExecuteFx reads its
        /// LastSelectedLocation.
        /// </summary>
        public static ContextHelper Context => ContextHelper.GetInstance();

        /// <summary>
        /// Current sub-project settings; GetFilerCriteria reads their EnableSimpleLive flag each
        /// time it builds the filter.
        /// </summary>
        private static SubProjectSettingsModel CurrSubProjSettings => ConfigurationModel.Instance.CurrentSubProjectSettings;


        /// <summary>
        /// True only when live data is off, no task is in progress, and the last selected location
        /// is neither a line location nor a lane location. Example: with live data on, the result
        /// is false whatever location is selected. CurrInstallation_PropertyChanged re-raises this
        /// property when one of the installation flags changes.
        /// </summary>
        public bool ExecuteFx => !MainViewModel.CurrInstallation.IsLiveDataEnabled && !MainViewModel.CurrInstallation.IsTaskInProgress
                                                                                   && !Context.LastSelectedLocation.IsLineLocation()
                                                                                   && !Context.LastSelectedLocation.IsLaneLocation();

        /// <summary>
        /// Keeps ExecuteFx's live-data and task checks but drops the location check, and adds a
        /// check that no mail function has been added yet; ExecuteFxSms does the same with the SMS
        /// flag.
        /// </summary>
        public bool ExecuteFxMail => !MainViewModel.CurrInstallation.IsLiveDataEnabled && !MainViewModel.CurrInstallation.IsTaskInProgress
                                                                                        && !MainViewModel.CurrInstallation.IsMailAlreadyAdded;

        public bool ExecuteFxSms => !MainViewModel.CurrInstallation.IsLiveDataEnabled && !MainViewModel.CurrInstallation.IsTaskInProgress
                                                                                       && !MainViewModel.CurrInstallation.IsSmsAlreadyAdded;

        /// <summary>
        /// Static; Visible only for the CarPark tool type. The instance property
        /// CarparkToolVisibility below also accepts Kiosk.
        /// </summary>
        public static Visibility CarParkVisibility
            => MainViewModel.CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.CarPark
                ? Visibility.Visible
                : Visibility.Collapsed;


        /// <summary>
        /// Private setter; it is set only by SetLoadingPanel and NotifyLiveData, and raises a
        /// change only when the value actually differs.
        /// </summary>
        public bool IsProcessingEvent
        {
            get => _isProcessingEvent;

            private set
            {
                if (_isProcessingEvent == value)
                {
                    return;
                }

                _isProcessingEvent = value;
                OnPropertyChanged(nameof(IsProcessingEvent));
            }
        }

        #endregion ViewModel Properties

        #region Toolbar Properties
        /// <summary>
        /// The toolbar command properties below all follow one pattern: the setter skips a value
        /// Equal to the current one, stores the new value, then raises a change for its own name.
        /// </summary>
        public ClearDataCommand ClearData
        {
            get => _clearDataCommand;
            set
            {
                if (Equals(_clearDataCommand,value))
                {
                    return;
                }

                _clearDataCommand = value;
                OnPropertyChanged(nameof(ClearData));
            }
        }

        public MoveDownCommand MoveDown
        {
            get => _moveDown;
            set
            {
                if (Equals(_moveDown, value))
                {
                    return;
                }

                _moveDown = value;
                OnPropertyChanged(nameof(MoveDown));
            }
        }

        public MoveUpCommand MoveUp
        {
            get => _moveUp;
            set
            {
                if (Equals(_moveUp, value))
                {
                    return;
                }

                _moveUp = value;
                OnPropertyChanged(nameof(MoveUp));
            }
        }

        /// <summary>
        /// Exposes the _addFxLigth field; because the property and field names differ, a text
        /// search for one will not find the other.
        /// </summary>
        public CustomizableCommand AddFxLight
        {
            get => _addFxLigth;
            set
            {
                if (Equals(_addFxLigth, value))
                {
                    return;
                }
                _addFxLigth = value;
                OnPropertyChanged(nameof(AddFxLight));
            }
        }

        public CustomizableCommand AddFxDimmer
        {
            get => _addFxDimmer;
            set
            {
                if (Equals(_addFxDimmer, value))
                {
                    return;
                }
                _addFxDimmer = value;
                OnPropertyChanged(nameof(AddFxDimmer));
            }
        }

        public CustomizableCommand AddFxConstant
        {
            get => _addFxConstant;
            set
            {
                if (Equals(_addFxConstant, value))
                {
                    return;
                }
                _addFxConstant = value;
                OnPropertyChanged(nameof(AddFxConstant));
            }
        }

        public CustomizableCommand AddFxDali
        {
            get => _addFxDali;
            set
            {
                if (Equals(_addFxDali, value))
                {
                    return;
                }
                _addFxDali = value;
                OnPropertyChanged(nameof(AddFxDali));
            }
        }

        public CustomizableCommand AddFxGroup
        {
            get => _addFxGroup;
            set
            {
                if (Equals(_addFxGroup, value))
                {
                    return;
                }
                _addFxGroup = value;
                OnPropertyChanged(nameof(AddFxGroup));
            }
        }

        public CustomizableCommand AddFxDuplineDimmer
        {
            get => _addFxDuplineDimmer;
            set
            {
                if (Equals(_addFxDuplineDimmer, value))
                {
                    return;
                }
                _addFxDuplineDimmer = value;
                // The Dupline and digital thermostat command setters raise their BindingVisibility
                // property as well as their own name, because that visibility reads IsVisibile
                // from the command just stored in the field.
                OnPropertyChanged(nameof(BindingVisibilityAddFxDuplineDimmer));
                OnPropertyChanged(nameof(AddFxDuplineDimmer));
            }
        }

        public CustomizableCommand AddFxRollerblindsNoTilt
        {
            get => _addFxRollerblindsNoTilt;
            set
            {
                if (Equals(_addFxRollerblindsNoTilt, value))
                {
                    return;
                }
                _addFxRollerblindsNoTilt = value;
                OnPropertyChanged(nameof(AddFxRollerblindsNoTilt));
            }
        }

        public CustomizableCommand AddFxRollerblinds
        {
            get => _addFxRollerblinds;
            set
            {
                if (Equals(_addFxRollerblinds, value))
                {
                    return;
                }
                _addFxRollerblinds = value;
                OnPropertyChanged(nameof(AddFxRollerblinds));
            }
        }

        public CustomizableCommand AddFxWindow
        {
            get => _addFxWindow;
            set
            {
                if (Equals(_addFxWindow, value))
                {
                    return;
                }
                _addFxWindow = value;
                OnPropertyChanged(nameof(AddFxWindow));
            }
        }

        public CustomizableCommand AddFxDuplineRollerblind
        {
            get => _addFxDuplineRollerblind;
            set
            {
                if (Equals(_addFxDuplineRollerblind, value))
                {
                    return;
                }
                _addFxDuplineRollerblind = value;
                OnPropertyChanged(nameof(BindingVisibilityAddFxDuplineRollerblind));
                OnPropertyChanged(nameof(AddFxDuplineRollerblind));
            }
        }

        public CustomizableCommand AddFxDuplineWindowControl
        {
            get => _addFxDuplineWindowControl;
            set
            {
                if (Equals(_addFxDuplineWindowControl, value))
                {
                    return;
                }
                _addFxDuplineWindowControl = value;
                OnPropertyChanged(nameof(BindingVisibilityAddFxDuplineWindowControl));
                OnPropertyChanged(nameof(AddFxDuplineWindowControl));
            }
        }

        public CustomizableCommand AddFxTemperatureZone
        {
            get => _addFxTemperatureZone;
            set
            {
                if (Equals(_addFxTemperatureZone, value))
                {
                    return;
                }
                _addFxTemperatureZone = value;
                OnPropertyChanged(nameof(AddFxTemperatureZone));
            }
        }

        public CustomizableCommand AddFxTemperatureSystemHeat
        {
            get => _addFxTemperatureSystemHeat;
            set
            {
                if (Equals(_addFxTemperatureSystemHeat, value))
                {
                    return;
                }
                _addFxTemperatureSystemHeat = value;
                OnPropertyChanged(nameof(AddFxTemperatureSystemHeat));
            }
        }
        public CustomizableCommand AddFxTemperatureSystemCool
        {
            get => _addFxTemperatureSystemCool;
            set
            {
                if (Equals(_addFxTemperatureSystemCool, value))
                {
                    return;
                }
                _addFxTemperatureSystemCool = value;
                OnPropertyChanged(nameof(AddFxTemperatureSystemCool));
            }
        }

        public CustomizableCommand AddFxDuplineTemperatureControl
        {
            get => _addFxDuplineTemperatureControl;
            set
            {
                if (Equals(_addFxDuplineTemperatureControl, value))
                {
                    return;
                }
                _addFxDuplineTemperatureControl = value;
                OnPropertyChanged(nameof(BindingVisibilityAddFxDuplineTemperatureControl));
                OnPropertyChanged(nameof(AddFxDuplineTemperatureControl));
            }
        }
        
        public CustomizableCommand AddFxDigitalThermostat
        {
            get => _addFxDigitalThermostat;
            set
            {
                if (Equals(_addFxDigitalThermostat, value))
                {
                    return;
                }
                _addFxDigitalThermostat = value;
                OnPropertyChanged(nameof(BindingVisibilityAddFxDigitalThermostat));
                OnPropertyChanged(nameof(AddFxDigitalThermostat));
            }
        }

        public CustomizableCommand AddFxIntruderAlarmGroup
        {
            get => _addFxIntruderAlarmGroup;
            set
            {
                if (Equals(_addFxIntruderAlarmGroup, value))
                {
                    return;
                }
                _addFxIntruderAlarmGroup = value;
                OnPropertyChanged(nameof(AddFxIntruderAlarmGroup));
            }
        }

        public CustomizableCommand AddFxIntruderAlarmZone
        {
            get => _addFxIntruderAlarmZone;
            set
            {
                if (Equals(_addFxIntruderAlarmZone, value))
                {
                    return;
                }
                _addFxIntruderAlarmZone = value;
                OnPropertyChanged(nameof(AddFxIntruderAlarmZone));
            }
        }

        public CustomizableCommand AddFxSmokeAlarmFunction
        {
            get => _addFxSmokeAlarmFunction;
            set
            {
                if (Equals(_addFxSmokeAlarmFunction, value))
                {
                    return;
                }
                _addFxSmokeAlarmFunction = value;
                OnPropertyChanged(nameof(AddFxSmokeAlarmFunction));
            }
        }

        public CustomizableCommand AddFxWaterAlarmFunction
        {
            get => _addFxWaterAlarmFunction;
            set
            {
                if (Equals(_addFxWaterAlarmFunction, value))
                {
                    return;
                }
                _addFxWaterAlarmFunction = value;
                OnPropertyChanged(nameof(AddFxWaterAlarmFunction));
            }
        }

        public CustomizableCommand AddFxAlarmSiren
        {
            get => _addFxAlarmSiren;
            set
            {
                if (Equals(_addFxAlarmSiren, value))
                {
                    return;
                }
                _addFxAlarmSiren = value;
                OnPropertyChanged(nameof(AddFxAlarmSiren));
            }
        }

        public CustomizableCommand AddFxScheduler
        {
            get => _addFxScheduler;
            set
            {
                if (Equals(_addFxScheduler, value))
                {
                    return;
                }
                _addFxScheduler = value;
                OnPropertyChanged(nameof(AddFxScheduler));
            }
        }

        public CustomizableCommand AddFxSequence
        {
            get => _addFxSequence;
            set
            {
                if (Equals(_addFxSequence, value))
                {
                    return;
                }
                _addFxSequence = value;
                OnPropertyChanged(nameof(AddFxSequence));
            }
        }

        public CustomizableCommand AddFxDimmerSequence
        {
            get => _addFxDimmerSequence;
            set
            {
                if (Equals(_addFxDimmerSequence, value))
                {
                    return;
                }
                _addFxDimmerSequence = value;
                OnPropertyChanged(nameof(AddFxDimmerSequence));
            }
        }

        public CustomizableCommand AddFxTimer1
        {
            get => _addFxTimer1;
            set
            {
                if (Equals(_addFxTimer1, value))
                {
                    return;
                }
                _addFxTimer1 = value;
                OnPropertyChanged(nameof(AddFxTimer1));
            }
        }

        public CustomizableCommand AddFxTimer2
        {
            get => _addFxTimer2;
            set
            {
                if (Equals(_addFxTimer2, value))
                {
                    return;
                }
                _addFxTimer2 = value;
                OnPropertyChanged(nameof(AddFxTimer2));
            }
        }

        public CustomizableCommand AddFxTimer3
        {
            get => _addFxTimer3;
            set
            {
                if (Equals(_addFxTimer3, value))
                {
                    return;
                }
                _addFxTimer3 = value;
                OnPropertyChanged(nameof(AddFxTimer3));
            }
        }

        public CustomizableCommand AddFxCounter
        {
            get => _addFxCounter;
            set
            {
                if (Equals(_addFxCounter, value))
                {
                    return;
                }
                _addFxCounter = value;
                OnPropertyChanged(nameof(AddFxCounter));
            }
        }

        public CustomizableCommand AddFxMultigate
        {
            get => _addFxMultigate;
            set
            {
                if (Equals(_addFxMultigate, value))
                {
                    return;
                }
                _addFxMultigate = value;
                OnPropertyChanged(nameof(AddFxMultigate));
            }
        }

        public CustomizableCommand AddFxAnalogueComparator
        {
            get => _addFxAnalogueComparator;
            set
            {
                if (Equals(_addFxAnalogueComparator, value))
                {
                    return;
                }
                _addFxAnalogueComparator = value;
                OnPropertyChanged(nameof(AddFxAnalogueComparator));
            }
        }

        public CustomizableCommand AddFxMathAnalogue
        {
            get => _addFxMathAnalogue;
            set
            {
                if (Equals(_addFxMathAnalogue, value))
                {
                    return;
                }
                _addFxMathAnalogue = value;
                OnPropertyChanged(nameof(AddFxMathAnalogue));
            }
        }

        public CustomizableCommand AddFxModbusOutputBridge
        {
            get => _addFxModbusOutputBridge;
            set
            {
                if (Equals(_addFxModbusOutputBridge, value))
                {
                    return;
                }
                _addFxModbusOutputBridge = value;
                OnPropertyChanged(nameof(AddFxModbusOutputBridge));
            }
        }

        public CustomizableCommand AddFxModbusTcpOutputBridge
        {
            get => _addFxModbusTcpOutputBridge;
            set
            {
                if (Equals(_addFxModbusTcpOutputBridge, value))
                {
                    return;
                }
                _addFxModbusTcpOutputBridge = value;
                OnPropertyChanged(nameof(AddFxModbusTcpOutputBridge));
            }
        }

        public CustomizableCommand AddFxRemoteModbusVariable
        {
            get => _addFxRemoteModbusVariable;
            set
            {
                if (Equals(_addFxRemoteModbusVariable, value))
                {
                    return;
                }
                _addFxRemoteModbusVariable = value;
                OnPropertyChanged(nameof(AddFxRemoteModbusVariable));
            }
        }

        public CustomizableCommand AddFxAnaloguePid
        {
            get => _addFxAnaloguePid;
            set
            {
                if (Equals(_addFxAnaloguePid, value))
                {
                    return;
                }
                _addFxAnaloguePid = value;
                OnPropertyChanged(nameof(AddFxAnaloguePid));
            }
        }

        public CustomizableCommand AddFxAnalogueOutput
        {
            get => _addFxAnalogueOutput;
            set
            {
                if (Equals(_addFxAnalogueOutput, value))
                {
                    return;
                }
                _addFxAnalogueOutput = value;
                OnPropertyChanged(nameof(AddFxAnalogueOutput));
            }
        }

        public CustomizableCommand AddFxTwinAnalogueOutput
        {
            get => _addFxTwinAnalogueOutput;
            set
            {
                if (Equals(_addFxTwinAnalogueOutput, value))
                {
                    return;
                }
                _addFxTwinAnalogueOutput = value;
                OnPropertyChanged(nameof(AddFxTwinAnalogueOutput));
            }
        }

        public CustomizableCommand AddFxTwinDigitalOutput
        {
            get => _addFxTwinDigitalOutput;
            set
            {
                if (Equals(_addFxTwinDigitalOutput, value))
                {
                    return;
                }
                _addFxTwinDigitalOutput = value;
                OnPropertyChanged(nameof(AddFxTwinDigitalOutput));
            }
        }

        public CustomizableCommand AddFxTwinAnalogueOutputGroup
        {
            get => _addFxTwinAnalogueOutputGroup;
            set
            {
                if (Equals(_addFxTwinAnalogueOutputGroup, value))
                {
                    return;
                }
                _addFxTwinAnalogueOutputGroup = value;
                OnPropertyChanged(nameof(AddFxTwinAnalogueOutputGroup));
            }
        }

        public CustomizableCommand AddFxTwinDigitalOutputGroup
        {
            get => _addFxTwinDigitalOutputGroup;
            set
            {
                if (Equals(_addFxTwinDigitalOutputGroup, value))
                {
                    return;
                }
                _addFxTwinDigitalOutputGroup = value;
                OnPropertyChanged(nameof(AddFxTwinDigitalOutputGroup));
            }
        }

        public CustomizableCommand AddFxHourCounting
        {
            get => _addFxHourCounting;
            set
            {
                if (Equals(_addFxHourCounting, value))
                {
                    return;
                }
                _addFxHourCounting = value;
                OnPropertyChanged(nameof(AddFxHourCounting));
            }
        }

        public CustomizableCommand AddFxAstronomicalClock
        {
            get => _addFxAstronomicalClock;
            set
            {
                if (Equals(_addFxAstronomicalClock, value))
                {
                    return;
                }
                _addFxAstronomicalClock = value;
                OnPropertyChanged(nameof(AddFxAstronomicalClock));
            }
        }

        public CustomizableCommand AddFxSwitch
        {
            get => _addFxSwitch;
            set
            {
                if (Equals(_addFxSwitch, value))
                {
                    return;
                }
                _addFxSwitch = value;
                OnPropertyChanged(nameof(AddFxSwitch));
            }
        }

        public CustomizableCommand AddFxProgram
        {
            get => _addFxProgram;
            set
            {
                if (Equals(_addFxProgram, value))
                {
                    return;
                }
                _addFxProgram = value;
                OnPropertyChanged(nameof(AddFxProgram));
            }
        }

        public CustomizableCommand AddFxPlayBack
        {
            get => _addFxPlayBack;
            set
            {
                if (Equals(_addFxPlayBack, value))
                {
                    return;
                }
                _addFxPlayBack = value;
                OnPropertyChanged(nameof(AddFxPlayBack));
            }
        }

        public CustomizableCommand AddFxSms
        {
            get => _addFxSms;
            set
            {
                if (Equals(_addFxSms, value))
                {
                    return;
                }
                _addFxSms = value;
                OnPropertyChanged(nameof(AddFxSms));
            }
        }

        public CustomizableCommand AddFxMail
        {
            get => _addFxMail;
            set
            {
                if (Equals(_addFxMail, value))
                {
                    return;
                }
                _addFxMail = value;
                OnPropertyChanged(nameof(AddFxMail));
            }
        }

        public CustomizableCommand AddFxCarHeating
        {
            get => _addFxCarHeating;
            set
            {
                if (Equals(_addFxCarHeating, value))
                {
                    return;
                }
                _addFxCarHeating = value;
                OnPropertyChanged(nameof(AddFxCarHeating));
            }
        }

        public CustomizableCommand AddFxDpo
        {
            get => _addFxDpo;
            set
            {
                if (Equals(_addFxDpo, value))
                {
                    return;
                }
                _addFxDpo = value;
                OnPropertyChanged(nameof(AddFxDpo));
            }
        }

        public CustomizableCommand AddFxMzc
        {
            get => _addFxMzc;
            set
            {
                if (Equals(_addFxMzc, value))
                {
                    return;
                }
                _addFxMzc = value;
                OnPropertyChanged(nameof(AddFxMzc));
            }
        }

        public CustomizableCommand AddFxIndicator
        {
            get => _addFxIndicator;
            set
            {
                if (Equals(_addFxIndicator, value))
                {
                    return;
                }
                _addFxIndicator = value;
                OnPropertyChanged(nameof(AddFxIndicator));
            }
        }

        public CustomizableCommand AddFxFastDisplay
        {
            get => _addFxFastDisplay;
            set
            {
                if (Equals(_addFxFastDisplay, value))
                {
                    return;
                }
                _addFxFastDisplay = value;
                OnPropertyChanged(nameof(AddFxFastDisplay));
            }
        }

        #endregion Toolbar Properties

        #region Contextual Menu Properties
        /// <summary>
        /// Context-menu command properties use the same compare, store and notify pattern as the
        /// toolbar properties.
        /// </summary>
        public FunctionViewCommand CreateContext
        {
            get => _createContext;

            set
            {
                if (Equals(_createContext, value))
                {
                    return;
                }

                _createContext = value;
                OnPropertyChanged(nameof(CreateContext));
            }
        }

        public FunctionViewCommand AddToContext
        {
            get => _addToContext;

            set
            {
                if (Equals(_addToContext, value))
                {
                    return;
                }
                _addToContext = value;
                OnPropertyChanged(nameof(AddToContext));
            }
        }

        public FunctionViewCommand RemoveToContext
        {
            get => _removeToContext;

            set
            {
                if (Equals(_removeToContext, value))
                {
                    return;
                }
                _removeToContext = value;
                OnPropertyChanged(nameof(RemoveToContext));
            }
        }

        public CopyFunctionCommand CopyFunction
        {
            get => _copyFunction;

            set
            {
                if (Equals(_copyFunction, value))
                {
                    return;
                }
                _copyFunction = value;
                OnPropertyChanged(nameof(CopyFunction));
            }
        }

        public PasteFunctionCommand PasteFunction
        {
            get => _pasteFunction;

            set
            {
                if (Equals(_pasteFunction, value))
                {
                    return;
                }
                _pasteFunction = value;
                OnPropertyChanged(nameof(PasteFunction));
            }
        }

        public DeleteFunctionCommand DeleteFunction
        {
            get => _deleteFunction;

            set
            {
                if (Equals(_deleteFunction, value))
                {
                    return;
                }
                _deleteFunction = value;
                OnPropertyChanged(nameof(DeleteFunction));
            }
        }

        public ChangeLocationCommand ChangeLocation
        {
            get => _changeLocation;

            set
            {
                if (Equals(_changeLocation, value))
                {
                    return;
                }
                _changeLocation = value;
                OnPropertyChanged(nameof(ChangeLocation));
            }
        }

        public ForceSelectedItemCommand ForceSelectedItem
        {
            get => _forceSelectedItem;

            set
            {
                if (Equals(_forceSelectedItem, value))
                {
                    return;
                }
                _forceSelectedItem = value;
                OnPropertyChanged(nameof(ForceSelectedItem));
            }
        }
        #endregion Contextual Menu Properties

        /// <summary>
        /// Besides storing the row, the setter moves the IsRowSelected mark from the old row to the
        /// new one and updates the shared context's last selected element.
        /// </summary>
        public RowFunctionViewModel SelectedItem
        {
            get => _selectedItem;

            set
            {
                // Returns early when the same row is set again, so the side effects are not
                // repeated; ForceSelectedItemFromGotFocus repeats them for the current row.
                if (_selectedItem == value)
                {
                    return;
                }
                // old line selected false
                if (_selectedItem != null)
                {
                    // The previous row is unmarked first, so this setter leaves at most one row
                    // with IsRowSelected set.
                    _selectedItem.IsRowSelected = false;
                }

                if (_selectedItem != value)
                {
                    _selectedItem = value;

                    if (_selectedItem != null)
                    {
                        // context for the variables manager
                        if (MainViewModel.CurrInstallation[_selectedItem.FxId] is IFunction element)
                        {
                            Context.LastSelectedElement = element;
                        }

                        // new selected line selected true
                        _selectedItem.IsRowSelected = true;
                    }

                    // Also raised when the value is null. Clearing the selection therefore unmarks
                    // the old row and notifies listeners, while LastSelectedElement keeps its
                    // previous value.
                    OnPropertyChanged(nameof(SelectedItem));
                }
            }
        }

        public List<RowFunctionViewModel> SelectedItems
        {
            get => _selectedItems;
            set
            {
                // Only assigning a different list raises a change; adding items to the current
                // list raises nothing from here.
                if (Equals(_selectedItems, value))
                {
                    return;
                }

                _selectedItems = value;
                OnPropertyChanged(nameof(SelectedItems));
            }
        }


        public CriteriaOperator FunctionStatesFilterCriteriaProperty
        {
            get => _functionStatesFilterCriteriaProperty;

            // Private setter; a value Equal to the current one is ignored, which is why
            // UpdateFilterCriteriaProperty passes through null first.
            private set
            {
                if (Equals(_functionStatesFilterCriteriaProperty,value))
                {
                    return;
                }

                _functionStatesFilterCriteriaProperty = value;
                OnPropertyChanged(nameof(FunctionStatesFilterCriteriaProperty));
            }
        }

        public CriteriaOperator LiveStateFilterCriteriaProperty
        {
            get => _liveStateFilterCriteriaProperty;

            private set
            {
                if (Equals(_liveStateFilterCriteriaProperty,value))
                {
                    return;
                }

                _liveStateFilterCriteriaProperty = value;
                OnPropertyChanged(nameof(LiveStateFilterCriteriaProperty));
            }
        }

        /// <summary>
        /// SetLoadingPanel writes this property through the application dispatcher.
        /// </summary>
        public bool ShowLoadingPanel
        {
            get => _showLoadingPanel;
            set
            {
                if (_showLoadingPanel == value)
                {
                    return;
                }

                _showLoadingPanel = value;
                OnPropertyChanged(nameof(ShowLoadingPanel));
            }
        }

        /// <summary>
        /// Visible for the CarPark and Kiosk tool types and collapsed for all others; it is read on
        /// each get, and no change is raised for it in this class.
        /// </summary>
        public Visibility CarparkToolVisibility
            => MainViewModel.CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.CarPark || 
               MainViewModel.CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Kiosk
                ? Visibility.Visible
                : Visibility.Collapsed;

        /// <summary>
        /// Computed on each read, so every get builds new operators. The grid sees a change only
        /// when PropertyChanged is raised for this name, which FilterInContext, FilterText,
        /// SelectedPartNumber, UpdateGroupIndex and UpdateFilterCriteria do.
        /// </summary>
        public CriteriaOperator FilterCriteriaProperty => GetFilerCriteria();

        
        /// <summary>
        /// Collects zero or more optional criteria plus the IsVisible criterion, then folds them
        /// with AND into one operator.
        /// </summary>
        private CriteriaOperator GetFilerCriteria()
        {

            List<CriteriaOperator> criteriaContext = new List<CriteriaOperator>();
            // With FilterInContext on, only rows whose IsInContext is true remain.
            if(FilterInContext) criteriaContext.Add(new BinaryOperator("IsInContext", true, BinaryOperatorType.Equal));
            // Simple live mode with live data on also limits the grid to in-context rows. If
            // FilterInContext is on as well, the same condition is added twice, and ANDing it
            // twice gives the same result.
            if (CurrSubProjSettings.EnableSimpleLive.Value && MainViewModel.CurrInstallation.IsLiveDataEnabled)
            {
                criteriaContext.Add(new BinaryOperator("IsInContext", true, BinaryOperatorType.Equal));
            }

            // Always added, so the list is never empty and the method never returns null.
            criteriaContext.Add(new BinaryOperator("IsVisible", true, BinaryOperatorType.Equal));

            // "NONE" means no part filter. Otherwise FxPartNumber must contain the selected text
            // as a substring, so selecting "X1" also keeps rows whose part number is "X12".
            if (SelectedPartNumber != "NONE")
            {
                criteriaContext.Add(new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("FxPartNumber"),
                    new OperandValue(SelectedPartNumber)));
            }

            // Null or empty text adds nothing. Otherwise a row passes when the text appears in
            // either its FxName or its FxLocationName.
            if (!string.IsNullOrEmpty(FilterText))
            {
                criteriaContext.Add(new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("FxName"), new OperandValue(FilterText)) | new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("FxLocationName"), new OperandValue(FilterText)));
            }

            // Every location criterion is appended. Order does not affect the result, since all
            // criteria are joined with AND.
            var locationListCriterias = _filterByLocationDictionary.Values.ToList();
            criteriaContext.AddRange(locationListCriterias);
            // Starts at null, and the DevExpress & operator with a null side yields the other
            // side, so the first pass gives the first criterion. Example: FilterInContext true,
            // part number "NONE", FilterText "hall" and no location entries give IsInContext =
            // true AND IsVisible = true AND (FxName contains 'hall' OR FxLocationName contains
            // 'hall').
            CriteriaOperator result = null;
            foreach (var fill in criteriaContext)
            {
                result = result & fill;
            }

            return result;
        }

        public bool FilterInContext
        {
            get => _filterInContext;

            set
            {
                // Raises both its own name and FilterCriteriaProperty, so the grid rebuilds the
                // filter at once.
                if (_filterInContext != value)
                {
                    _filterInContext = value;
                    OnPropertyChanged(nameof(FilterInContext));
                    OnPropertyChanged(nameof(FilterCriteriaProperty));
                }
            }
        }

        public string FilterText
        {
            get => _filterText;

            set
            {
                // Every keystroke that changes the text raises FilterCriteriaProperty, so the grid
                // re-filters on each change.
                if (_filterText != value)
                {
                    _filterText = value;
                    OnPropertyChanged(nameof(FilterText));
                    OnPropertyChanged(nameof(FilterCriteriaProperty));
                }
            }
        }

        public bool IsGroupingByLocationEnable
        {
            get => _isGroupingByLocationEnable;
            set
            {
                if (_isGroupingByLocationEnable != value)
                {
                    _isGroupingByLocationEnable = value;
                    OnPropertyChanged(nameof(IsGroupingByLocationEnable));
                    // Recomputes LocationGroupIndex and raises FilterCriteriaProperty only when
                    // the toggle actually changes.
                    UpdateGroupIndex();
                }
            }
        }

        public int LocationGroupIndex
        {
            get => _locationGroupIndex;
            set
            {
                // The equality check is what lets UpdateGroupIndex write -1 first without raising
                // a change when the index is already -1.
                if (_locationGroupIndex == value)
                {
                    return;
                }

                _locationGroupIndex = value;
                OnPropertyChanged(nameof(LocationGroupIndex));
            }
        }


        public ObservableCollection<KeyValuePair<string, string>> DicFunctionsPartNumbers
        {
            get => _dicFunctionsPartNumbers;

            set
            {
                // Replacing the collection raises a change; adding entries to it relies on the
                // collection's own notifications.
                if (Equals(_dicFunctionsPartNumbers, value))
                {
                    return;
                }

                _dicFunctionsPartNumbers = value;
                OnPropertyChanged(nameof(DicFunctionsPartNumbers));
            }
        }

        /// <summary>
        /// Sets the index to -1 and then to 0 when grouping is on. Example: enabling grouping moves
        /// the index from -1 to 0, with the first write skipped as equal. Disabling it moves the
        /// index from 0 to -1. The method also raises FilterCriteriaProperty.
        /// </summary>
        private void UpdateGroupIndex()
        {
            LocationGroupIndex = -1;
            if (_isGroupingByLocationEnable)
            {
                LocationGroupIndex = 0;
            }
            OnPropertyChanged(nameof(FilterCriteriaProperty));
        }
        public string SelectedPartNumber
        {
            get => _selectedPartNumber;

            set
            {
                // Compared with ordinal equality, so "none" in lower case is treated as a real
                // part number and filters by it.
                if (string.Equals(_selectedPartNumber, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _selectedPartNumber = value;
                // FilterCriteriaProperty is raised before the property's own name, so a listener
                // on SelectedPartNumber already sees the new filter.
                OnPropertyChanged(nameof(FilterCriteriaProperty));
                OnPropertyChanged(nameof(SelectedPartNumber));
            }
        }

        /// <summary>
        /// Only EnableCompatibilityMode matters here. Each BindingVisibility property ANDs that
        /// flag with its command's IsVisibile, so all five are refreshed together.
        /// </summary>
        private void DocumentOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Dispatcher.CurrentDispatcher belongs to the thread raising the event, and the work
            // goes through the InvokeIfRequired extension on that dispatcher.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.InvokeIfRequired(() =>
                                                          {
                                                              switch (e.PropertyName)
                                                              {
                                                                  case nameof(MainViewModel.CurrInstallation.Document.EnableCompatibilityMode):
                                                                      OnPropertyChanged(nameof(BindingVisibilityAddFxDuplineDimmer));
                                                                      OnPropertyChanged(nameof(BindingVisibilityAddFxDuplineRollerblind));
                                                                      OnPropertyChanged(nameof(BindingVisibilityAddFxDuplineWindowControl));
                                                                      OnPropertyChanged(nameof(BindingVisibilityAddFxDuplineTemperatureControl));
                                                                      OnPropertyChanged(nameof(BindingVisibilityAddFxDigitalThermostat));
                                                                      break;
                                                              }
                                                          });
        }

        /// <summary>
        /// Turns the installation's flag changes into change notifications for the computed Execute
        /// properties.
        /// </summary>
        private void CurrInstallation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            System.Windows.Threading.Dispatcher.CurrentDispatcher.InvokeIfRequired(() =>
                                                          {
                                                              switch (e.PropertyName)
                                                              {
                                                                    // Any of the four flags re-raises all three Execute
                                                                    // properties, because each of those properties reads
                                                                    // two or three of these flags.
                                                                    case nameof(MainViewModel.CurrInstallation.IsLiveDataEnabled):
                                                                    case nameof(MainViewModel.CurrInstallation.IsTaskInProgress):                                                                    
                                                                    case nameof(MainViewModel.CurrInstallation.IsMailAlreadyAdded):
                                                                    case nameof(MainViewModel.CurrInstallation.IsSmsAlreadyAdded):
                                                                      OnPropertyChanged(nameof(ExecuteFx));
                                                                      OnPropertyChanged(nameof(ExecuteFxMail));
                                                                      OnPropertyChanged(nameof(ExecuteFxSms));
                                                                      break;
                                                              }
                                                          });

        }

        /// <summary>
        /// Rebuilds both sub-filters with the same criteria the constructor uses; the nameof below
        /// yields the string "IsFunctionState".
        /// </summary>
        internal void UpdateFilterCriteriaProperty()
        {
            var binaryOperator = new BinaryOperator("IsSignalVisible", true, BinaryOperatorType.Equal);

            var binaryOperator2 = new BinaryOperator(nameof(SubRowFunctionStateBaseViewModel.IsFunctionState), false,
                BinaryOperatorType.Equal);

            // Each setter ignores a value Equal to the current one. Assigning null first means the
            // second assignment always differs from the stored value, so a change is raised and
            // bindings re-apply the filter.
            FunctionStatesFilterCriteriaProperty = null;
            FunctionStatesFilterCriteriaProperty = binaryOperator;

            LiveStateFilterCriteriaProperty = null;
            LiveStateFilterCriteriaProperty = binaryOperator & binaryOperator2;
        }

        /// <summary>
        /// Maps a system name to a new add command bound to this instance.
        /// </summary>
        private CommandBase GetBaseCommandBase(string systemName)
        {
            CommandBase baseCommand;
            switch (systemName)
            {
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightOnOffFx":
                    baseCommand = new AddFxLightCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableFx":
                    baseCommand = new AddFxDimmerCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightConstFx":
                    baseCommand = new AddFxConstantCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdGroupLightFx":
                    baseCommand = new AddFxGroupCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDaliFx":
                    baseCommand = new AddFxDaliCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableCompatibilityFx":
                    baseCommand = new AddFxDuplineDimmerCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindNoTiltFx":
                    baseCommand = new AddFxRollerblindsNoTiltCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindFx":
                    baseCommand = new AddFxRollerblindsCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowControlFx":
                    baseCommand = new AddFxWindowCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindCompatibilityFx":
                    baseCommand = new AddFxDuplineRollerblindCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowCompatibilityFx":
                    baseCommand = new AddFxDuplineWindowControlCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureZoneFx":
                    baseCommand = new AddFxTemperatureZoneCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysHeatFx":
                    baseCommand = new AddFxTemperatureSystemHeatCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysCoolFx":
                    baseCommand = new AddFxTemperatureSystemCoolCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureRegulationFx":
                    baseCommand = new AddFxDuplineTemperatureControlCommand(this);
                    break;
                
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDigitalThermostatCompatibilityFx":
                    baseCommand = new AddFxDigitalThermostatCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderMainFx":
                    baseCommand = new AddFxIntruderAlarmGroupCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSecondaryFx":
                    baseCommand = new AddFxIntruderAlarmZoneCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmokeAlarmFx":
                    baseCommand = new AddFxSmokeAlarmFunctionCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWaterAlarmFx":
                    baseCommand = new AddFxWaterAlarmFunctionCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSirenFx":
                    baseCommand = new AddFxAlarmSirenCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSchedulerFx":
                    baseCommand = new AddFxSchedulerCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSequenceFx":
                    baseCommand = new AddFxSequenceCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDimmerSequenceFx":
                    baseCommand = new AddFxDimmerSequenceCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerDelayFx":
                    baseCommand = new AddFxTimer1Command(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerRecyclingFx":
                    baseCommand = new AddFxTimer2Command(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerIntervalFx":
                    baseCommand = new AddFxTimer3Command(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCounterFx":
                    baseCommand = new AddFxCounterCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMultigateFx":
                    baseCommand = new AddFxMultigateCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogComparatorFx":
                    baseCommand = new AddFxAnalogueComparatorCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMathAnalogFx":
                    baseCommand = new AddFxMathAnalogueCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusOutputBridgeFx":
                    baseCommand = new AddFxModbusOutputBridgeCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusTcpOutputBridgeFx":
                    baseCommand = new AddFxModbusTcpOutputBridgeCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRemoteModbusVariableFx":
                    baseCommand = new AddFxRemoteModbusVariableCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogPidFx":
                    baseCommand = new AddFxAnaloguePidCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogueOutputFx":
                    baseCommand = new AddFxAnalogueOutputCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputFx":
                    baseCommand = new AddFxTwinAnalogueOutputCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputFx":
                    baseCommand = new AddFxTwinDigitalOutputCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputGroupFx":
                    baseCommand = new AddFxTwinAnalogueOutputGroupCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputGroupFx":
                    baseCommand = new AddFxTwinDigitalOutputGroupCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdHourCountingFx":
                    baseCommand = new AddFxHourCountingCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAstronomicalClockFx":
                    baseCommand = new AddFxAstronomicalClockCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSwitchFx":
                    baseCommand = new AddFxSwitchCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdProgramFx":
                    baseCommand = new AddFxProgramCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSimulatedHabitationFx":
                    baseCommand = new AddFxPlayBackCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmsFunctionFx":
                    baseCommand = new AddFxSmsCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMailFunctionFx":
                    baseCommand = new AddFxMailCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdCarHeatingFx":
                    baseCommand = new AddFxCarHeatingCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDpoFx":
                    baseCommand = new AddFxDpoCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMzcFx":
                    baseCommand = new AddFxMzcCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIndicatorFx":
                    baseCommand = new AddFxIndicatorCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdFastDisplayFx":
                    baseCommand = new AddFxFastDisplayCommand(this);
                    break;

                // An unlisted name returns null, and GetCustomizableCommand then wraps null.
                default:
                    baseCommand = null;
                    break;
            }

            return baseCommand;



        }

        /// <summary>
        /// Builds a toolbar command from a system name: the customization setting supplies the name
        /// passed to the command and decides whether it is available, while GetBaseCommandBase
        /// supplies the action.
        /// </summary>
        private CustomizableCommand GetCustomizableCommand(string systemName)
        {
            var setting = CustomizationManager.Instance.GetCustomizationInfo(systemName);
            // The command receives setting.SystemName rather than the argument; setting is read
            // directly, so a null result from GetCustomizationInfo would throw here.
            var customizableCmd = new CustomizableCommand(GetBaseCommandBase(systemName),setting.SystemName)
                          {
                              IsVisibile = setting.IsAvailable
                          };
            // CmdVisibility is derived once from IsVisibile at creation; this line does not track
            // later changes to IsVisibile.
            customizableCmd.CmdVisibility = customizableCmd.IsVisibile?Visibility.Visible:Visibility.Collapsed;
            return customizableCmd;

        }

        /// <summary>
        /// Visible only when the document's compatibility mode is on and the command is available.
        /// Example: compatibility mode on but the command unavailable gives Collapsed. These five
        /// properties are refreshed by DocumentOnPropertyChanged and by their command setters.
        /// </summary>
        public Visibility BindingVisibilityAddFxDuplineDimmer => MainViewModel.CurrInstallation.Document.EnableCompatibilityMode && AddFxDuplineDimmer.IsVisibile
            ? Visibility.Visible
            : Visibility.Collapsed;

        public Visibility BindingVisibilityAddFxDuplineRollerblind => MainViewModel.CurrInstallation.Document.EnableCompatibilityMode && AddFxDuplineRollerblind.IsVisibile
            ? Visibility.Visible
            : Visibility.Collapsed;

        public Visibility BindingVisibilityAddFxDuplineWindowControl => MainViewModel.CurrInstallation.Document.EnableCompatibilityMode && AddFxDuplineWindowControl.IsVisibile
            ? Visibility.Visible
            : Visibility.Collapsed;

        public Visibility BindingVisibilityAddFxDuplineTemperatureControl => MainViewModel.CurrInstallation.Document.EnableCompatibilityMode && AddFxDuplineTemperatureControl.IsVisibile
            ? Visibility.Visible
            : Visibility.Collapsed;

        public Visibility BindingVisibilityAddFxDigitalThermostat => MainViewModel.CurrInstallation.Document.EnableCompatibilityMode && AddFxDigitalThermostat.IsVisibile
            ? Visibility.Visible
            : Visibility.Collapsed;

        #endregion Properties

        #region Implementation IReactiveObserver

        /// <summary>
        /// The observer name is the static Name field.
        /// </summary>
        public string ObserverName => Name;

        /// <summary>
        /// All three numbered properties return the same dictionary as FilterByLocationDictionary,
        /// so a write through any of them changes the single filter source.
        /// </summary>
        public IDictionary<int, CriteriaOperator> FilterByLocationDictionary1 => _filterByLocationDictionary;

        public IDictionary<int, CriteriaOperator> FilterByLocationDictionary2 => _filterByLocationDictionary;

        public IDictionary<int, CriteriaOperator> FilterByLocationDictionary3 => _filterByLocationDictionary;

        /// <summary>
        /// Live-data events are dropped while _disableNotify is set; otherwise IsProcessingEvent is
        /// true for the duration of the helper call.
        /// </summary>
        public void NotifyLiveData(LiveDataOptionBaseEvent liveDataBaseEvent)
        {
            if (_disableNotify)
            {
                return;
            }

            IsProcessingEvent = true;
            UcFunctionViewModelHelper.ManageNotifyLiveData(this, liveDataBaseEvent);
            IsProcessingEvent = false;
        }

        /// <summary>
        /// Controller status events cause no action in this view model.
        /// </summary>
        public void NotifyControllerStatus(ControllerStatusInfoEventModel controllerStatus)
        {
        }

        /// <summary>
        /// The collector hands every observer the installation's changes, the configuration events
        /// and the reactive events the other panes forward. A configuration's load, creation, import
        /// or sub-project change shows the loading panel when it begins and loads the rows again
        /// when it ends (a save or a compile changes no row); changes update the loaded rows.
        /// </summary>
        public void NotifyOther(IEventModel eventModel)
        {
            // A type switch takes the first matching case, so Save and Compiled must stay above
            // the broader ConfigurationEventBase case. If they are configuration events, this
            // placement keeps them from triggering a reload.
            switch (eventModel)
            {
                case FENTATIA.Model.Configurations.Events.Save _:
                case FENTATIA.Model.Configurations.Events.Compiled _:
                    break;
                case ConfigurationEventBase configurationEvent:
                    // Begin blocks event handling and shows the panel before any rows change.
                    if (configurationEvent.State == ConfigurationEventBase.States.Begin)
                    {
                        _disableNotify = true;
                        SetLoadingPanel(true);
                    }
                    else
                    {
                        // Any state other than Begin is treated as the end of the operation and
                        // triggers a full reload of the rows.
                        LoadAllFunctions();
                    }
                    break;
                case FENTATIA.Model.Installation.Events.InstallationChanged installationChanged:
                    // Installation changes that arrive before the first load or during a
                    // configuration load are dropped, since the full reload will rebuild the rows
                    // anyway.
                    if (!_disableNotify)
                        this.ManageInstallationChanged(installationChanged);
                    break;
                case IReactiveEventModel reactiveEvent:
                    // Reactive events forwarded by other panes follow the same rule and are
                    // ignored while _disableNotify is set.
                    if (!_disableNotify)
                        this.ManageReactiveEvent(reactiveEvent);
                    break;
            }
        }

        public IList<string> GetOtherMessageNamesToSubscribe()
        {
            // A new empty list on each call, so this observer asks for no extra message names.
            return new List<string>();
        }

        public void SetReactiveEmitter(IReactiveEmitter emitter)
        {
            // Stored for Forward; a later call replaces the previous emitter.
            _reactiveEmitter = emitter;
        }

        #endregion

        /// <summary>
        /// IsProcessingEvent is set on the calling thread, while ShowLoadingPanel is set through
        /// Application.Current's dispatcher, so Application.Current must exist.
        /// </summary>
        public void SetLoadingPanel(bool isVisible)
        {
            IsProcessingEvent = isVisible;
            Application.Current.Dispatcher.InvokeIfRequired(() =>
                                                                           ShowLoadingPanel = isVisible);
        }

        public void Forward(IReactiveEventModel evtToForward)
        {
            // Emits only when an emitter has been set and event handling is enabled; otherwise the
            // event is discarded without notice.
            if (_reactiveEmitter != null && !_disableNotify)
            {
                _reactiveEmitter.Emit(evtToForward);
            }
        }
        
        public void UpdateFilterCriteria()
        {
            // Raises FilterCriteriaProperty through the application dispatcher, making the grid
            // rebuild the filter after criteria such as the location dictionary change outside the
            // property setters.
            Application.Current.Dispatcher.InvokeIfRequired(() =>
                                                                           {
                                                                               OnPropertyChanged(nameof(FilterCriteriaProperty));
                                                                           });
        }

        /// <summary>
        /// Repeats the side effects of SelectedItem for the current row without changing it:
        /// restores LastSelectedElement and the IsRowSelected mark. It does nothing when no row is
        /// selected.
        /// </summary>
        internal void ForceSelectedItemFromGotFocus()
        {
            if (_selectedItem == null)
            {
                return;
            }

            if (MainViewModel.CurrInstallation[_selectedItem.FxId] is IFunction element)
            {
                Context.LastSelectedElement = element;
            }

            _selectedItem.IsRowSelected = true;
        }

        /// <summary>
        /// Rows are loaded first, then the panel is hidden, and only then is event handling
        /// enabled, so no live data or change is applied to a list that is still being built.
        /// </summary>
        private void LoadAllFunctions()
        {
            UcFunctionViewModelHelper.LoadAllFunctions(this);
            SetLoadingPanel(false);
            _disableNotify = false;

        }
    }
}
