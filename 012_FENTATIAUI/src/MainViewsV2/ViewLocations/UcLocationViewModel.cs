/*
 * Holds the state and commands behind a tree of rows, each of which is a location, a module or a
 * function. The rows live in an AsyncObservableCollection that is wrapped both by a
 * ListCollectionView and by a RowLocationCache, and a DevExpress filter criterion is built from
 * the filter toggles and text. Add-function commands are wrapped in CustomizableCommand objects
 * whose visibility comes from CustomizationManager, and the other actions are command objects
 * built with this view model. As a reactive observer the class gets configuration events and
 * installation changes through NotifyOther and live-data events through NotifyLiveData. The
 * _disableNotify flag is true from construction until a configuration event other than Begin
 * reloads all rows, and while it is set, installation changes, live-data handling and forwarded
 * reactive events are all held back.
 */
namespace FENTATIA.UI.MainViewsV2.ViewLocations
{
    using System;
    using FENTATIA.UI.Extensions;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using DevExpress.Data.Filtering;


    using Model.Customizations;
    using Model.Extensions;
    using Model.Helpers;
    using Model.Interfaces;
    using Model.Parameters.v2.Events;
    using Model.Reactive;

    using ObjectModel;
    using ObjectModel.CommonReference;

    using Common;
    using Controls;


    using MainViewsV2.ViewLocations.Commands;
    using MainViewsV2.ViewLocations.Commands.ContextMenu;
    using MainViewsV2.ViewLocations.Commands.ContextMenu.CopyAndPaste;
    using Commands.ContextMenu.Context;

    using FENTATIA;

    using FENTATIA.Events;

    public class UcLocationViewModel : MainViewModel, IReactiveObserver
    {
        #region USING DECLARATIONS

        #region RECEIVE EVENT DECLARATIONS

        /// <summary>
        /// WPF pack URIs into the UWP.UI resource assembly, paired as contains-submaster and
        /// not-contains-submaster images for the plain, wireless and dup variants of a location.
        /// Being const, they are compiled into any caller that references them, so changing a path
        /// also requires rebuilding those callers.
        /// </summary>
        public const string LocationContainSubmasterImg = "pack://application:,,,/UWP.UI;component/Resources/containsubmaster.png";
        public const string LocationNotContainSubmasterImg = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmaster.png";
        public const string LocationContainSubmasterWirelessImg = "pack://application:,,,/UWP.UI;component/Resources/containsubmasterwireless.png";
        public const string LocationNotContainSubmasterWirelessImg = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterwireless.png";
        public const string LocationContainSubmasterSimpleDupImg = "pack://application:,,,/UWP.UI;component/Resources/containsubmasterdup.png";
        public const string LocationNotContainSubmasterSimpleDupImg = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterdup.png";

        /// <summary>
        /// Pack URIs for the full and almost-full network images of the plain variant; the wireless
        /// and dup variants follow as separate pairs.
        /// </summary>
        public const string LocationNetworkFull = "pack://application:,,,/UWP.UI;component/Resources/networkfull.png";
        public const string LocationNetworkAlmostFull = "pack://application:,,,/UWP.UI;component/Resources/networkalmostfull.png";

        /// <summary>
        /// Wireless counterparts of the full and almost-full network images.
        /// </summary>
        public const string LocationNetworkWirelessFull = "pack://application:,,,/UWP.UI;component/Resources/networkwirelessfull.png";
        public const string LocationNetworkWirelessAlmostFull = "pack://application:,,,/UWP.UI;component/Resources/networkwirelessalmostfull.png";

        /// <summary>
        /// Dup counterparts of the full and almost-full network images.
        /// </summary>
        public const string LocationNetworkSimpleDupFull = "pack://application:,,,/UWP.UI;component/Resources/networkfulldup.png";
        public const string LocationNetworkSimpleDupAlmostFull = "pack://application:,,,/UWP.UI;component/Resources/networkalmostfulldup.png";
        #endregion

        #endregion

        #region FIELDS

        /// <summary>
        /// Returned by ObserverName, so this string is the name under which the instance is known
        /// as an observer. It is public, static and not readonly, so assigning it renames every
        /// instance at once.
        /// </summary>
        public static string Name = "MainViewsV2.UcLocationViewModel";

        /// <summary>
        /// Backing field for RowCache. It is set once, at the end of the constructor, over the same
        /// collection the view shows.
        /// </summary>
        private RowLocationCache _rowCache;
        /// <summary>
        /// The row cache is built over InstallationLocationListDataSource. Clear empties it, and
        /// UpdateLeafsIsChecked forwards a checked change only while the cache reports that
        /// notification is enabled.
        /// </summary>
        internal RowLocationCache RowCache
        {
            get { return _rowCache; }
            private set
            {
                // Equals on the cache objects stops a notification when the same instance is
                // assigned again.
                if (Equals(_rowCache, value)) return;
                _rowCache = value; OnPropertyChanged("RowCache");
            }
        }

        /// <summary>
        /// Each value is ANDed into the result of GetFilerCriteria after the fixed criteria, so
        /// every entry narrows the visible rows further. The int key plays no part in the filter.
        /// </summary>
        private readonly IDictionary<int, CriteriaOperator> _filterByLocationDictionary;

        public AllNodesInTreeExpander AllNodesInTreeExpand;

        /// <summary>
        /// Backing field for InstallationLocationListViewSource, the ListCollectionView built in
        /// the constructor over the row collection.
        /// </summary>
        private ListCollectionView _instInstallationLocationListViewSource;
        /// <summary>
        /// Backing field for InstallationLocationListDataSource, the row collection that the view,
        /// the cache and the loader all use.
        /// </summary>
        private AsyncObservableCollection<RowLocationViewModel> _instAsyncObservableCollection;
        /// <summary>
        /// Backing field for ShowLoadingPanel. It is only written through SetLoadingPanel on the
        /// dispatcher side.
        /// </summary>
        private bool _showLoadingPanel;
        /// <summary>
        /// Backing field for IsProcessingEvent. It is true while a live-data event is handled or
        /// while the loading panel is shown.
        /// </summary>
        private bool _isProcessingEvent;
        /// <summary>
        /// Backing field for SelectedItems, which starts as an empty list so readers never see null
        /// before a selection is made.
        /// </summary>
        private List<RowLocationViewModel> _selectedItems;

        //ADDED FUNCTIONS COMMAND
        private CustomizableCommand _addFxLight;
        /// <summary>
        /// Every add-function property from here to AddFxFastDisplay follows the same pattern. The
        /// constructor assigns it once from GetCustomizableCommand, and the setter raises a change
        /// only when a different instance is assigned. This one is built from the CmdLightOnOffFx
        /// system name.
        /// </summary>
        public CustomizableCommand AddFxLight
        {
            get { return _addFxLight; }
            set
            {
                if (Equals(_addFxLight, value)) return;
                _addFxLight = value; OnPropertyChanged("AddFxLight");
            }
        }

        private CustomizableCommand _addFxDimmer;
        /// <summary>
        /// Built from the CmdLightDimmableFx name, which GetBaseCommandBase turns into an
        /// AddFxDimmerCommand.
        /// </summary>
        public CustomizableCommand AddFxDimmer
        {
            get { return _addFxDimmer; }
            set
            {
                if (Equals(_addFxDimmer, value)) return;
                _addFxDimmer = value; OnPropertyChanged("AddFxDimmer");
            }
        }

        private CustomizableCommand _addFxConstant;
        /// <summary>
        /// Built from the CmdLightConstFx name.
        /// </summary>
        public CustomizableCommand AddFxConstant
        {
            get { return _addFxConstant; }
            set
            {
                if (Equals(_addFxConstant, value)) return;
                _addFxConstant = value; OnPropertyChanged("AddFxConstant");
            }
        }

        private CustomizableCommand _addFxDali;
        /// <summary>
        /// Built from the CmdLightDaliFx name.
        /// </summary>
        public CustomizableCommand AddFxDali
        {
            get { return _addFxDali; }
            set
            {
                if (Equals(_addFxDali, value)) return;
                _addFxDali = value; OnPropertyChanged("AddFxDali");
            }
        }

        private CustomizableCommand _addFxGroup;
        /// <summary>
        /// Built from the Controller namespace name CmdGroupLightFx, not from a Function name like
        /// most of its neighbours.
        /// </summary>
        public CustomizableCommand AddFxGroup
        {
            get { return _addFxGroup; }
            set
            {
                if (Equals(_addFxGroup, value)) return;
                _addFxGroup = value; OnPropertyChanged("AddFxGroup");
            }
        }

        private CustomizableCommand _addFxDuplineDimmer;
        /// <summary>
        /// The setter raises BindingVisibilityAddFxDuplineDimmer before its own name. That
        /// visibility getter reads this command's IsVisibile, so a newly assigned command would
        /// otherwise leave the bound visibility stale.
        /// </summary>
        public CustomizableCommand AddFxDuplineDimmer
        {
            get { return _addFxDuplineDimmer; }
            set
            {
                if (Equals(_addFxDuplineDimmer, value)) return;
                _addFxDuplineDimmer = value;
                // Raised first, so that bindings re-read the visibility that depends on the
                // command being assigned here.
                OnPropertyChanged("BindingVisibilityAddFxDuplineDimmer");
                OnPropertyChanged("AddFxDuplineDimmer");
            }
        }

        private CustomizableCommand _addFxRollerblindsNoTilt;
        /// <summary>
        /// Built from the CmdRollerblindNoTiltFx name.
        /// </summary>
        public CustomizableCommand AddFxRollerblindsNoTilt
        {
            get { return _addFxRollerblindsNoTilt; }
            set
            {
                if (Equals(_addFxRollerblindsNoTilt, value)) return;
                _addFxRollerblindsNoTilt = value; OnPropertyChanged("AddFxRollerblindsNoTilt");
            }
        }

        private CustomizableCommand _addFxRollerblinds;
        /// <summary>
        /// Built from the CmdRollerblindFx name.
        /// </summary>
        public CustomizableCommand AddFxRollerblinds
        {
            get { return _addFxRollerblinds; }
            set
            {
                if (Equals(_addFxRollerblinds, value)) return;
                _addFxRollerblinds = value; OnPropertyChanged("AddFxRollerblinds");
            }
        }

        private CustomizableCommand _addFxWindow;
        /// <summary>
        /// Built from the CmdWindowControlFx name.
        /// </summary>
        public CustomizableCommand AddFxWindow
        {
            get { return _addFxWindow; }
            set
            {
                if (Equals(_addFxWindow, value)) return;
                _addFxWindow = value; OnPropertyChanged("AddFxWindow");
            }
        }

        private CustomizableCommand _addFxDuplineRollerblind;
        /// <summary>
        /// Like AddFxDuplineDimmer, the setter refreshes its BindingVisibility property as well,
        /// because that getter reads this command's IsVisibile.
        /// </summary>
        public CustomizableCommand AddFxDuplineRollerblind
        {
            get { return _addFxDuplineRollerblind; }
            set
            {
                if (Equals(_addFxDuplineRollerblind, value)) return;
                _addFxDuplineRollerblind = value;
                // Raised before the command's own name, so the visibility tied to this command is
                // re-read.
                OnPropertyChanged("BindingVisibilityAddFxDuplineRollerblind");
                OnPropertyChanged("AddFxDuplineRollerblind");
            }
        }

        private CustomizableCommand _addFxDuplineWindowControl;
        /// <summary>
        /// The setter also refreshes BindingVisibilityAddFxDuplineWindowControl, which combines
        /// compatibility mode with this command's IsVisibile.
        /// </summary>
        public CustomizableCommand AddFxDuplineWindowControl
        {
            get { return _addFxDuplineWindowControl; }
            set
            {
                if (Equals(_addFxDuplineWindowControl, value)) return;
                _addFxDuplineWindowControl = value;
                OnPropertyChanged("BindingVisibilityAddFxDuplineWindowControl");
                OnPropertyChanged("AddFxDuplineWindowControl");
            }
        }

        private CustomizableCommand _addFxTemperatureZone;
        /// <summary>
        /// Built from the CmdTemperatureZoneFx name.
        /// </summary>
        public CustomizableCommand AddFxTemperatureZone
        {
            get { return _addFxTemperatureZone; }
            set
            {
                if (Equals(_addFxTemperatureZone, value)) return;
                _addFxTemperatureZone = value; OnPropertyChanged("AddFxTemperatureZone");
            }
        }

        private CustomizableCommand _addFxTemperatureSystemHeat;
        /// <summary>
        /// Built from the CmdTempSysHeatFx name.
        /// </summary>
        public CustomizableCommand AddFxTemperatureSystemHeat
        {
            get { return _addFxTemperatureSystemHeat; }
            set
            {
                if (Equals(_addFxTemperatureSystemHeat, value)) return;
                _addFxTemperatureSystemHeat = value; OnPropertyChanged("AddFxTemperatureSystemHeat");
            }
        }

        private CustomizableCommand _addFxTemperatureSystemCool;
        /// <summary>
        /// Built from the CmdTempSysCoolFx name.
        /// </summary>
        public CustomizableCommand AddFxTemperatureSystemCool
        {
            get { return _addFxTemperatureSystemCool; }
            set
            {
                if (Equals(_addFxTemperatureSystemCool, value)) return;
                _addFxTemperatureSystemCool = value; OnPropertyChanged("AddFxTemperatureSystemCool");
            }
        }

        private CustomizableCommand _addFxDuplineTemperatureControl;
        /// <summary>
        /// Built from the CmdTemperatureRegulationFx name. The setter also refreshes
        /// BindingVisibilityAddFxDuplineTemperatureControl, which reads this command's IsVisibile.
        /// </summary>
        public CustomizableCommand AddFxDuplineTemperatureControl
        {
            get { return _addFxDuplineTemperatureControl; }
            set
            {
                if (Equals(_addFxDuplineTemperatureControl, value)) return;
                _addFxDuplineTemperatureControl = value;
                OnPropertyChanged("BindingVisibilityAddFxDuplineTemperatureControl");
                OnPropertyChanged("AddFxDuplineTemperatureControl");
            }
        }

        private CustomizableCommand _addFxDigitalThermostat;
        /// <summary>
        /// Built from the CmdDigitalThermostatCompatibilityFx name, and like the other
        /// compatibility commands it refreshes its BindingVisibility property when replaced.
        /// </summary>
        public CustomizableCommand AddFxDigitalThermostat
        {
            get { return _addFxDigitalThermostat; }
            set
            {
                if (Equals(_addFxDigitalThermostat, value)) return;
                _addFxDigitalThermostat = value;
                OnPropertyChanged("BindingVisibilityAddFxDigitalThermostat");
                OnPropertyChanged("AddFxDigitalThermostat");
            }
        }

        private CustomizableCommand _addFxIntruderAlarmGroup;
        /// <summary>
        /// Built from the CmdIntruderMainFx name, which maps to AddFxIntruderAlarmGroupCommand.
        /// </summary>
        public CustomizableCommand AddFxIntruderAlarmGroup
        {
            get { return _addFxIntruderAlarmGroup; }
            set
            {
                if (Equals(_addFxIntruderAlarmGroup, value)) return;
                _addFxIntruderAlarmGroup = value; OnPropertyChanged("AddFxIntruderAlarmGroup");
            }
        }

        private CustomizableCommand _addFxIntruderAlarmZone;
        /// <summary>
        /// Built from the CmdIntruderSecondaryFx name, which maps to AddFxIntruderAlarmZoneCommand.
        /// </summary>
        public CustomizableCommand AddFxIntruderAlarmZone
        {
            get { return _addFxIntruderAlarmZone; }
            set
            {
                if (Equals(_addFxIntruderAlarmZone, value)) return;
                _addFxIntruderAlarmZone = value; OnPropertyChanged("AddFxIntruderAlarmZone");
            }
        }

        private CustomizableCommand _addFxSmokeAlarmFunction;
        /// <summary>
        /// Built from the CmdSmokeAlarmFx name.
        /// </summary>
        public CustomizableCommand AddFxSmokeAlarmFunction
        {
            get { return _addFxSmokeAlarmFunction; }
            set
            {
                if (Equals(_addFxSmokeAlarmFunction, value)) return;
                _addFxSmokeAlarmFunction = value; OnPropertyChanged("AddFxSmokeAlarmFunction");
            }
        }

        private CustomizableCommand _addFxWaterAlarmFunction;
        /// <summary>
        /// Built from the CmdWaterAlarmFx name.
        /// </summary>
        public CustomizableCommand AddFxWaterAlarmFunction
        {
            get { return _addFxWaterAlarmFunction; }
            set
            {
                if (Equals(_addFxWaterAlarmFunction, value)) return;
                _addFxWaterAlarmFunction = value; OnPropertyChanged("AddFxWaterAlarmFunction");
            }
        }

        private CustomizableCommand _addFxAlarmSiren;
        /// <summary>
        /// Built from the CmdIntruderSirenFx name, which maps to AddFxAlarmSirenCommand.
        /// </summary>
        public CustomizableCommand AddFxAlarmSiren
        {
            get { return _addFxAlarmSiren; }
            set
            {
                if (Equals(_addFxAlarmSiren, value)) return;
                _addFxAlarmSiren = value; OnPropertyChanged("AddFxAlarmSiren");
            }
        }

        private CustomizableCommand _addFxScheduler;
        /// <summary>
        /// Built from the Controller namespace name CmdSchedulerFx.
        /// </summary>
        public CustomizableCommand AddFxScheduler
        {
            get { return _addFxScheduler; }
            set
            {
                if (Equals(_addFxScheduler, value)) return;
                _addFxScheduler = value; OnPropertyChanged("AddFxScheduler");
            }
        }

        private CustomizableCommand _addFxSequence;
        /// <summary>
        /// Built from the CmdSequenceFx name.
        /// </summary>
        public CustomizableCommand AddFxSequence
        {
            get { return _addFxSequence; }
            set
            {
                if (Equals(_addFxSequence, value)) return;
                _addFxSequence = value; OnPropertyChanged("AddFxSequence");
            }
        }

        private CustomizableCommand _addFxDimmerSequence;
        /// <summary>
        /// Built from the CmdDimmerSequenceFx name.
        /// </summary>
        public CustomizableCommand AddFxDimmerSequence
        {
            get { return _addFxDimmerSequence; }
            set
            {
                if (Equals(_addFxDimmerSequence, value)) return;
                _addFxDimmerSequence = value; OnPropertyChanged("AddFxDimmerSequence");
            }
        }

        private CustomizableCommand _addFxTimer1;
        /// <summary>
        /// Built from the CmdTimerDelayFx name. The three timer properties are numbered 1 to 3 for
        /// the delay, recycling and interval names in that order.
        /// </summary>
        public CustomizableCommand AddFxTimer1
        {
            get { return _addFxTimer1; }
            set
            {
                if (Equals(_addFxTimer1, value)) return;
                _addFxTimer1 = value; OnPropertyChanged("AddFxTimer1");
            }
        }

        private CustomizableCommand _addFxTimer2;
        /// <summary>
        /// Built from the CmdTimerRecyclingFx name.
        /// </summary>
        public CustomizableCommand AddFxTimer2
        {
            get { return _addFxTimer2; }
            set
            {
                if (Equals(_addFxTimer2, value)) return;
                _addFxTimer2 = value; OnPropertyChanged("AddFxTimer2");
            }
        }

        private CustomizableCommand _addFxTimer3;
        /// <summary>
        /// Built from the CmdTimerIntervalFx name.
        /// </summary>
        public CustomizableCommand AddFxTimer3
        {
            get { return _addFxTimer3; }
            set
            {
                if (Equals(_addFxTimer3, value)) return;
                _addFxTimer3 = value; OnPropertyChanged("AddFxTimer3");
            }
        }

        private CustomizableCommand _addFxCounter;
        /// <summary>
        /// Built from the Controller namespace name CmdCounterFx.
        /// </summary>
        public CustomizableCommand AddFxCounter
        {
            get { return _addFxCounter; }
            set
            {
                if (Equals(_addFxCounter, value)) return;
                _addFxCounter = value; OnPropertyChanged("AddFxCounter");
            }
        }

        private CustomizableCommand _addFxMultigate;
        /// <summary>
        /// Built from the CmdMultigateFx name.
        /// </summary>
        public CustomizableCommand AddFxMultigate
        {
            get { return _addFxMultigate; }
            set
            {
                if (Equals(_addFxMultigate, value)) return;
                _addFxMultigate = value; OnPropertyChanged("AddFxMultigate");
            }
        }

        private CustomizableCommand _addFxAnalogueComparator;
        /// <summary>
        /// Built from the CmdAnalogComparatorFx name.
        /// </summary>
        public CustomizableCommand AddFxAnalogueComparator
        {
            get { return _addFxAnalogueComparator; }
            set
            {
                if (Equals(_addFxAnalogueComparator, value)) return;
                _addFxAnalogueComparator = value; OnPropertyChanged("AddFxAnalogueComparator");
            }
        }

        private CustomizableCommand _addFxMathAnalogue;
        /// <summary>
        /// Built from the CmdMathAnalogFx name.
        /// </summary>
        public CustomizableCommand AddFxMathAnalogue
        {
            get { return _addFxMathAnalogue; }
            set
            {
                if (Equals(_addFxMathAnalogue, value)) return;
                _addFxMathAnalogue = value; OnPropertyChanged("AddFxMathAnalogue");
            }
        }

        private CustomizableCommand _addFxModbusOutputBridge;
        /// <summary>
        /// Built from the CmdModbusOutputBridgeFx name.
        /// </summary>
        public CustomizableCommand AddFxModbusOutputBridge
        {
            get { return _addFxModbusOutputBridge; }
            set
            {
                if (Equals(_addFxModbusOutputBridge, value)) return;
                _addFxModbusOutputBridge = value; OnPropertyChanged("AddFxModbusOutputBridge");
            }
        }

        private CustomizableCommand _addFxModbusTcpOutputBridge;
        /// <summary>
        /// Built from the CmdModbusTcpOutputBridgeFx name.
        /// </summary>
        public CustomizableCommand AddFxModbusTcpOutputBridge
        {
            get { return _addFxModbusTcpOutputBridge; }
            set
            {
                if (Equals(_addFxModbusTcpOutputBridge, value)) return;
                _addFxModbusTcpOutputBridge = value; OnPropertyChanged("AddFxModbusTcpOutputBridge");
            }
        }

        private CustomizableCommand _addFxRemoteModbusVariable;
        /// <summary>
        /// Built from the CmdRemoteModbusVariableFx name.
        /// </summary>
        public CustomizableCommand AddFxRemoteModbusVariable
        {
            get { return _addFxRemoteModbusVariable; }
            set
            {
                if (Equals(_addFxRemoteModbusVariable, value)) return;
                _addFxRemoteModbusVariable = value; OnPropertyChanged("AddFxRemoteModbusVariable");
            }
        }

        private CustomizableCommand _addFxAnaloguePid;
        /// <summary>
        /// Built from the CmdAnalogPidFx name.
        /// </summary>
        public CustomizableCommand AddFxAnaloguePid
        {
            get { return _addFxAnaloguePid; }
            set
            {
                if (Equals(_addFxAnaloguePid, value)) return;
                _addFxAnaloguePid = value; OnPropertyChanged("AddFxAnaloguePid");
            }
        }

        private CustomizableCommand _addFxAnalogueOutput;
        /// <summary>
        /// Built from the CmdAnalogueOutputFx name.
        /// </summary>
        public CustomizableCommand AddFxAnalogueOutput
        {
            get { return _addFxAnalogueOutput; }
            set
            {
                if (Equals(_addFxAnalogueOutput, value)) return;
                _addFxAnalogueOutput = value; OnPropertyChanged("AddFxAnalogueOutput");
            }
        }

        private CustomizableCommand _addFxTwinAnalogueOutput;
        /// <summary>
        /// Built from the CmdTwinAnalogueOutputFx name.
        /// </summary>
        public CustomizableCommand AddFxTwinAnalogueOutput
        {
            get { return _addFxTwinAnalogueOutput; }
            set
            {
                if (Equals(_addFxTwinAnalogueOutput, value)) return;
                _addFxTwinAnalogueOutput = value; OnPropertyChanged("AddFxTwinAnalogueOutput");
            }
        }

        private CustomizableCommand _addFxTwinDigitalOutput;
        /// <summary>
        /// Built from the CmdTwinDigitalOutputFx name.
        /// </summary>
        public CustomizableCommand AddFxTwinDigitalOutput
        {
            get { return _addFxTwinDigitalOutput; }
            set
            {
                if (Equals(_addFxTwinDigitalOutput, value)) return;
                _addFxTwinDigitalOutput = value; OnPropertyChanged("AddFxTwinDigitalOutput");
            }
        }

        private CustomizableCommand _addFxTwinAnalogueOutputGroup;
        /// <summary>
        /// Built from the CmdTwinAnalogueOutputGroupFx name.
        /// </summary>
        public CustomizableCommand AddFxTwinAnalogueOutputGroup
        {
            get { return _addFxTwinAnalogueOutputGroup; }
            set
            {
                if (Equals(_addFxTwinAnalogueOutputGroup, value)) return;
                _addFxTwinAnalogueOutputGroup = value; OnPropertyChanged("AddFxTwinAnalogueOutputGroup");
            }
        }

        private CustomizableCommand _addFxTwinDigitalOutputGroup;
        /// <summary>
        /// Built from the CmdTwinDigitalOutputGroupFx name.
        /// </summary>
        public CustomizableCommand AddFxTwinDigitalOutputGroup
        {
            get { return _addFxTwinDigitalOutputGroup; }
            set
            {
                if (Equals(_addFxTwinDigitalOutputGroup, value)) return;
                _addFxTwinDigitalOutputGroup = value; OnPropertyChanged("AddFxTwinDigitalOutputGroup");
            }
        }

        private CustomizableCommand _addFxHourCounting;
        /// <summary>
        /// Built from the CmdHourCountingFx name.
        /// </summary>
        public CustomizableCommand AddFxHourCounting
        {
            get { return _addFxHourCounting; }
            set
            {
                if (Equals(_addFxHourCounting, value)) return;
                _addFxHourCounting = value; OnPropertyChanged("AddFxHourCounting");
            }
        }

        private CustomizableCommand _addFxAstronomicalClock;
        /// <summary>
        /// Built from the CmdAstronomicalClockFx name.
        /// </summary>
        public CustomizableCommand AddFxAstronomicalClock
        {
            get { return _addFxAstronomicalClock; }
            set
            {
                if (Equals(_addFxAstronomicalClock, value)) return;
                _addFxAstronomicalClock = value; OnPropertyChanged("AddFxAstronomicalClock");
            }
        }

        private CustomizableCommand _addFxSwitch;
        /// <summary>
        /// Built from the CmdSwitchFx name.
        /// </summary>
        public CustomizableCommand AddFxSwitch
        {
            get { return _addFxSwitch; }
            set
            {
                if (Equals(_addFxSwitch, value)) return;
                _addFxSwitch = value; OnPropertyChanged("AddFxSwitch");
            }
        }

        private CustomizableCommand _addFxProgram;
        /// <summary>
        /// Built from the CmdProgramFx name.
        /// </summary>
        public CustomizableCommand AddFxProgram
        {
            get { return _addFxProgram; }
            set
            {
                if (Equals(_addFxProgram, value)) return;
                _addFxProgram = value; OnPropertyChanged("AddFxProgram");
            }
        }

        private CustomizableCommand _addFxPlayBack;
        /// <summary>
        /// Built from the CmdSimulatedHabitationFx name, which GetBaseCommandBase maps to
        /// AddFxPlayBackCommand.
        /// </summary>
        public CustomizableCommand AddFxPlayBack
        {
            get { return _addFxPlayBack; }
            set
            {
                if (Equals(_addFxPlayBack, value)) return;
                _addFxPlayBack = value; OnPropertyChanged("AddFxPlayBack");
            }
        }

        private CustomizableCommand _addFxSms;
        /// <summary>
        /// Built from the CmdSmsFunctionFx name. Whether it may run is exposed separately through
        /// ExecuteFxSms.
        /// </summary>
        public CustomizableCommand AddFxSms
        {
            get { return _addFxSms; }
            set
            {
                if (Equals(_addFxSms, value)) return;
                _addFxSms = value; OnPropertyChanged("AddFxSms");
            }
        }

        private CustomizableCommand _addFxMail;
        /// <summary>
        /// Built from the CmdMailFunctionFx name. Whether it may run is exposed separately through
        /// ExecuteFxMail.
        /// </summary>
        public CustomizableCommand AddFxMail
        {
            get { return _addFxMail; }
            set
            {
                if (Equals(_addFxMail, value)) return;
                _addFxMail = value; OnPropertyChanged("AddFxMail");
            }
        }

        private CustomizableCommand _addFxCarHeating;
        /// <summary>
        /// Built from the CmdCarHeatingFx name.
        /// </summary>
        public CustomizableCommand AddFxCarHeating
        {
            get { return _addFxCarHeating; }
            set
            {
                if (Equals(_addFxCarHeating, value)) return;
                _addFxCarHeating = value; OnPropertyChanged("AddFxCarHeating");
            }
        }

        private CustomizableCommand _addFxDpo;
        /// <summary>
        /// Built from the CmdDpoFx name.
        /// </summary>
        public CustomizableCommand AddFxDpo
        {
            get { return _addFxDpo; }
            set
            {
                if (Equals(_addFxDpo, value)) return;
                _addFxDpo = value; OnPropertyChanged("AddFxDpo");
            }
        }

        private CustomizableCommand _addFxMzc;
        /// <summary>
        /// Built from the CmdMzcFx name.
        /// </summary>
        public CustomizableCommand AddFxMzc
        {
            get { return _addFxMzc; }
            set
            {
                if (Equals(_addFxMzc, value)) return;
                _addFxMzc = value; OnPropertyChanged("AddFxMzc");
            }
        }

        private CustomizableCommand _addFxIndicator;
        /// <summary>
        /// Built from the CmdIndicatorFx name.
        /// </summary>
        public CustomizableCommand AddFxIndicator
        {
            get { return _addFxIndicator; }
            set
            {
                if (Equals(_addFxIndicator, value)) return;
                _addFxIndicator = value; OnPropertyChanged("AddFxIndicator");
            }
        }

        private CustomizableCommand _addFxFastDisplay;
        /// <summary>
        /// Built from the CmdFastDisplayFx name. This is the last of the add-function commands that
        /// go through the customization lookup.
        /// </summary>
        public CustomizableCommand AddFxFastDisplay
        {
            get { return _addFxFastDisplay; }
            set
            {
                if (Equals(_addFxFastDisplay, value)) return;
                _addFxFastDisplay = value; OnPropertyChanged("AddFxFastDisplay");
            }
        }

        //ADDED FUNCTIONS COMMAND

        private AddFxQuickIndicatorCommand _addFxQuickIndicator;
        /// <summary>
        /// Unlike the AddFx commands above, this command is constructed directly with this view
        /// model and is not wrapped in a CustomizableCommand. No customization lookup therefore
        /// decides its visibility.
        /// </summary>
        public AddFxQuickIndicatorCommand AddFxQuickIndicator
        {
            get { return _addFxQuickIndicator; }
            set
            {
                if (Equals(_addFxQuickIndicator, value)) return;
                _addFxQuickIndicator = value; OnPropertyChanged("AddFxQuickIndicator");
            }
        }

        //LOCATION COMMAND
        private AddLocationCommand _addLocation;
        /// <summary>
        /// Location commands are constructed directly with this view model as their argument. The
        /// same pattern holds for the module and copy-and-paste commands below.
        /// </summary>
        public AddLocationCommand AddLocation
        {
            get { return _addLocation; }
            set
            {
                if (Equals(_addLocation, value)) return;
                _addLocation = value; OnPropertyChanged("AddLocation");
            }
        }

        private AddLocationToContextCommand _addLocationToContext;
        /// <summary>
        /// Constructed with this view model in the constructor; the WithNested variant below is a
        /// separate command object.
        /// </summary>
        public AddLocationToContextCommand AddLocationToContext
        {
            get { return _addLocationToContext; }
            set
            {
                if (Equals(_addLocationToContext, value)) return;
                _addLocationToContext = value; OnPropertyChanged("AddLocationToContext");
            }
        }

        private AddLocationToContextWithNestedCommand _addLocationToContextWithNested;
        /// <summary>
        /// A separate command object from AddLocationToContext, also constructed with this view
        /// model.
        /// </summary>
        public AddLocationToContextWithNestedCommand AddLocationToContextWithNested
        {
            get { return _addLocationToContextWithNested; }
            set
            {
                if (Equals(_addLocationToContextWithNested, value)) return;
                _addLocationToContextWithNested = value; OnPropertyChanged("AddLocationToContextWithNested");
            }
        }

        private ContextLocationCommand _contextLocation;
        /// <summary>
        /// Constructed with this view model; its WithNested counterpart follows.
        /// </summary>
        public ContextLocationCommand ContextLocation
        {
            get { return _contextLocation; }
            set
            {
                if (Equals(_contextLocation, value)) return;
                _contextLocation = value; OnPropertyChanged("ContextLocation");
            }
        }

        private ContextLocationWithNestedCommand _contextLocationWithNested;
        /// <summary>
        /// A separate command object from ContextLocation, also constructed with this view model.
        /// </summary>
        public ContextLocationWithNestedCommand ContextLocationWithNested
        {
            get { return _contextLocationWithNested; }
            set
            {
                if (Equals(_contextLocationWithNested, value)) return;
                _contextLocationWithNested = value; OnPropertyChanged("ContextLocationWithNested");
            }
        }

        private RemoveContextLocationCommand _removeContextLocation;
        /// <summary>
        /// Constructed with this view model, alongside the two context-location commands above.
        /// </summary>
        public RemoveContextLocationCommand RemoveContextLocation
        {
            get { return _removeContextLocation; }
            set
            {
                if (Equals(_removeContextLocation, value)) return;
                _removeContextLocation = value; OnPropertyChanged("RemoveContextLocation");
            }
        }

        //MODULE COMMAND
        private AddModuleCommand _addModule;
        /// <summary>
        /// Module commands, constructed directly with this view model like the location commands.
        /// </summary>
        public AddModuleCommand AddModule
        {
            get { return _addModule; }
            set
            {
                if (Equals(_addModule, value)) return;
                _addModule = value; OnPropertyChanged("AddModule");
            }
        }

        private ShowDriverModuleCommand _showDriverModule;
        /// <summary>
        /// Constructed with this view model in the constructor.
        /// </summary>
        public ShowDriverModuleCommand ShowDriverModule
        {
            get { return _showDriverModule; }
            set
            {
                if (Equals(_showDriverModule, value)) return;
                _showDriverModule = value; OnPropertyChanged("ShowDriverModule");
            }
        }

        private ExportLoRaFileCommand _exportLoRaFile;
        /// <summary>
        /// Constructed with this view model in the constructor.
        /// </summary>
        public ExportLoRaFileCommand ExportLoRaFile
        {
            get { return _exportLoRaFile; }
            set
            {
                if (Equals(_exportLoRaFile, value)) return;
                _exportLoRaFile = value; OnPropertyChanged("ExportLoRaFile");
            }
        }

        private ReplaceModuleLoRaCommand _replaceModuleLoRa;
        /// <summary>
        /// Constructed with this view model in the constructor.
        /// </summary>
        public ReplaceModuleLoRaCommand ReplaceModuleLoRa
        {
            get { return _replaceModuleLoRa; }
            set
            {
                if (Equals(_replaceModuleLoRa, value)) return;
                _replaceModuleLoRa = value; OnPropertyChanged("ReplaceModuleLoRa");
            }
        }

        private AddCarParkMasterGeneratorCommand _addCarParkMasterGenerator;
        /// <summary>
        /// The master-generator commands from here to AddWi2DuplineMasterGenerator are each
        /// constructed with this view model. Whether car-park items show is exposed through
        /// CarParkVisibility.
        /// </summary>
        public AddCarParkMasterGeneratorCommand AddCarParkMasterGenerator
        {
            get { return _addCarParkMasterGenerator; }
            set
            {
                if (Equals(_addCarParkMasterGenerator, value)) return;
                _addCarParkMasterGenerator = value; OnPropertyChanged("AddCarParkMasterGenerator");
            }
        }

        private AddSimpleDuplineMasterGeneratorCommand _addSimpleDuplineMasterGenerator;
        /// <summary>
        /// Constructed with this view model; SimpleDuplineVisibility exposes the compatibility-mode
        /// flag that governs the simple Dupline items.
        /// </summary>
        public AddSimpleDuplineMasterGeneratorCommand AddSimpleDuplineMasterGenerator
        {
            get { return _addSimpleDuplineMasterGenerator; }
            set
            {
                if (Equals(_addSimpleDuplineMasterGenerator, value)) return;
                _addSimpleDuplineMasterGenerator = value; OnPropertyChanged("AddSimpleDuplineMasterGenerator");
            }
        }

        private AddSmartDuplineMasterGeneratorCommand _addSmartDuplineMasterGenerator;
        /// <summary>
        /// Constructed with this view model in the constructor.
        /// </summary>
        public AddSmartDuplineMasterGeneratorCommand AddSmartDuplineMasterGenerator
        {
            get { return _addSmartDuplineMasterGenerator; }
            set
            {
                if (Equals(_addSmartDuplineMasterGenerator, value)) return;
                _addSmartDuplineMasterGenerator = value; OnPropertyChanged("AddSmartDuplineMasterGenerator");
            }
        }

        private AddWi1DuplineMasterGeneratorCommand _addWi1DuplineMasterGenerator;
        /// <summary>
        /// Constructed with this view model in the constructor.
        /// </summary>
        public AddWi1DuplineMasterGeneratorCommand AddWi1DuplineMasterGenerator
        {
            get { return _addWi1DuplineMasterGenerator; }
            set
            {
                if (Equals(_addWi1DuplineMasterGenerator, value)) return;
                _addWi1DuplineMasterGenerator = value; OnPropertyChanged("AddWi1DuplineMasterGenerator");
            }
        }

        private AddWi2DuplineMasterGeneratorCommand _addWi2DuplineMasterGenerator;
        /// <summary>
        /// Constructed with this view model in the constructor.
        /// </summary>
        public AddWi2DuplineMasterGeneratorCommand AddWi2DuplineMasterGenerator
        {
            get { return _addWi2DuplineMasterGenerator; }
            set
            {
                if (Equals(_addWi2DuplineMasterGenerator, value)) return;
                _addWi2DuplineMasterGenerator = value; OnPropertyChanged("AddWi2DuplineMasterGenerator");
            }
        }

        //COPY AND PASTE COMMAND
        private CopyCommand _copy;
        /// <summary>
        /// Copy-and-paste commands, each constructed with this view model.
        /// </summary>
        public CopyCommand Copy
        {
            get { return _copy; }
            set
            {
                if (Equals(_copy, value)) return;
                _copy = value; OnPropertyChanged("Copy");
            }
        }

        private DeleteCommand _delete;
        /// <summary>
        /// Constructed with this view model in the constructor.
        /// </summary>
        public DeleteCommand Delete
        {
            get { return _delete; }
            set
            {
                if (Equals(_delete, value)) return;
                _delete = value; OnPropertyChanged("Delete");
            }
        }

        private DeleteLocationButKeepObjectsCommnad _deleteLocationButKeepObjects;
        /// <summary>
        /// The type name is spelled Commnad and must stay that way wherever the type is referenced.
        /// </summary>
        public DeleteLocationButKeepObjectsCommnad DeleteLocationButKeepObjects
        {
            get { return _deleteLocationButKeepObjects; }
            set
            {
                if (Equals(_deleteLocationButKeepObjects, value)) return;
                _deleteLocationButKeepObjects = value; OnPropertyChanged("DeleteLocationButKeepObjects");
            }
        }

        private PasteCommand _paste;
        /// <summary>
        /// Constructed with this view model in the constructor.
        /// </summary>
        public PasteCommand Paste
        {
            get { return _paste; }
            set
            {
                if (Equals(_paste, value)) return;
                _paste = value; OnPropertyChanged("Paste");
            }
        }

        private PasteLocationsOnlyCommand _pasteLocationsOnly;
        /// <summary>
        /// Constructed with this view model in the constructor.
        /// </summary>
        public PasteLocationsOnlyCommand PasteLocationsOnly
        {
            get { return _pasteLocationsOnly; }
            set
            {
                if (Equals(_pasteLocationsOnly, value)) return;
                _pasteLocationsOnly = value; OnPropertyChanged("PasteLocationsOnly");
            }
        }

        public UcLocationViewModel()
        {
            // IsInit is set true before anything else.
            IsInit = true;
            ViewModelName = "UcLocationViewModel";

            // The row collection must exist before the view that wraps it, and before the
            // RowLocationCache created at the end of the constructor.
            InstallationLocationListDataSource = new AsyncObservableCollection<RowLocationViewModel>();
            // The ListCollectionView wraps the same collection instance, so rows added to the data
            // source appear through the view.
            InstallationLocationListViewSource = new ListCollectionView(InstallationLocationListDataSource);

            // The dictionary starts empty, so at first only the fixed criteria make up the filter.
            _filterByLocationDictionary = new Dictionary<int, CriteriaOperator>();
            // Both toggles start true, so GetFilerCriteria initially takes the branch that keeps
            // function, location and module rows together.
            FilterIsShowFunctionsChecked = FilterIsShowModulesChecked = true;

            // Subscribes to the current installation's document so that a change to
            // EnableCompatibilityMode refreshes the Dupline-related visibilities.
            // MainViewModel.CurrInstallation and its Document must therefore be set before this
            // view model is created.
            MainViewModel.CurrInstallation.Document.PropertyChanged += DocumentOnPropertyChanged;

            // An empty list rather than null, so SelectedItems can be read at once.
            SelectedItems = new List<RowLocationViewModel>();
            // All twenty-one Dupline visibility flags, seven each for the smart, wireless and
            // simple families, start false. Clear resets the same set.
            SmartDupline1Visibility = SmartDupline2Visibility = SmartDupline3Visibility =
                SmartDupline4Visibility = SmartDupline5Visibility = SmartDupline6Visibility = SmartDupline7Visibility =
                WiDupline1Visibility = WiDupline2Visibility = WiDupline3Visibility = WiDupline4Visibility =
                WiDupline5Visibility = WiDupline6Visibility = WiDupline7Visibility =
                SimpleDupline1Visibility = SimpleDupline2Visibility = SimpleDupline3Visibility =
                SimpleDupline4Visibility = SimpleDupline5Visibility = SimpleDupline6Visibility = SimpleDupline7Visibility = false;

            //ADDED FUNCTIONS COMMAND
            AddFxLight = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightOnOffFx");
            // Each add-function command is created through the customization lookup with its full
            // system name, and the same string must appear as a case in GetBaseCommandBase. An
            // unknown name yields a CustomizableCommand wrapping null.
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

            //ADDED FUNCTIONS COMMAND

            AddFxQuickIndicator = new AddFxQuickIndicatorCommand(this);

            //LOCATION COMMAND
            AddLocation = new AddLocationCommand(this);
            // Location-related commands each take this view model as their only argument.
            AddLocationToContext = new AddLocationToContextCommand(this);
            AddLocationToContextWithNested = new AddLocationToContextWithNestedCommand(this);
            ContextLocation = new ContextLocationCommand(this);
            ContextLocationWithNested = new ContextLocationWithNestedCommand(this);
            RemoveContextLocation = new RemoveContextLocationCommand(this);

            //MODULE COMMAND
            AddModule = new AddModuleCommand(this);
            // Module commands each take this view model as their only argument.
            ShowDriverModule = new ShowDriverModuleCommand(this);
            ExportLoRaFile = new ExportLoRaFileCommand(this);
            ReplaceModuleLoRa = new ReplaceModuleLoRaCommand(this);
            AddCarParkMasterGenerator = new AddCarParkMasterGeneratorCommand(this);
            AddSimpleDuplineMasterGenerator = new AddSimpleDuplineMasterGeneratorCommand(this);
            AddSmartDuplineMasterGenerator = new AddSmartDuplineMasterGeneratorCommand(this);
            AddWi1DuplineMasterGenerator = new AddWi1DuplineMasterGeneratorCommand(this);
            AddWi2DuplineMasterGenerator = new AddWi2DuplineMasterGeneratorCommand(this);

            //COPY AND PASTE COMMAND
            Copy = new CopyCommand(this);
            // Copy, delete and paste commands each take this view model as their only argument.
            Delete = new DeleteCommand(this);
            DeleteLocationButKeepObjects = new DeleteLocationButKeepObjectsCommnad(this);
            Paste = new PasteCommand(this);
            PasteLocationsOnly = new PasteLocationsOnlyCommand(this);

            // Created last, over the collection built above. The setter raises RowCache even
            // during construction, which does no harm before any binding exists.
            RowCache = new RowLocationCache(InstallationLocationListDataSource);
        }

        #endregion

        #region PROPERTIES

        #region STANDARD VS2 - TREEVIEW

        /// <summary>
        /// The view that shows the rows. The constructor creates it over
        /// InstallationLocationListDataSource; assigning a new view raises a change only when the
        /// instance differs.
        /// </summary>
        public ListCollectionView InstallationLocationListViewSource
        {
            get { return _instInstallationLocationListViewSource; }
            set
            {
                if (Equals(_instInstallationLocationListViewSource, value)) return;
                _instInstallationLocationListViewSource = value;
                OnPropertyChanged("InstallationLocationListViewSource");
            }
        }

        /// <summary>
        /// The row collection shared by the view and the cache. Replacing it through this setter
        /// leaves the ListCollectionView and RowCache built over the earlier instance.
        /// </summary>
        public AsyncObservableCollection<RowLocationViewModel> InstallationLocationListDataSource
        {
            get { return _instAsyncObservableCollection; }
            set
            {
                if (Equals(_instAsyncObservableCollection, value)) return;
                _instAsyncObservableCollection = value;
                OnPropertyChanged("InstallationLocationListDataSource");
            }
        }

        /// <summary>
        /// Only classes in this assembly can set it, and SetLoadingPanel sets it through the
        /// dispatcher helper.
        /// </summary>
        public bool ShowLoadingPanel
        {
            get { return _showLoadingPanel; }
            internal set
            {
                // A same-value assignment returns early, so repeated SetLoadingPanel calls raise
                // no extra notifications.
                if (_showLoadingPanel == value) return;
                _showLoadingPanel = value;
                OnPropertyChanged("ShowLoadingPanel");
            }
        }

        /// <summary>
        /// Written only from inside this class: around live-data handling in NotifyLiveData and by
        /// SetLoadingPanel, which sets it to the panel's visibility.
        /// </summary>
        public bool IsProcessingEvent
        {
            get { return _isProcessingEvent; }
            private set
            {
                if (_isProcessingEvent == value) return;
                _isProcessingEvent = value;
                OnPropertyChanged("IsProcessingEvent");
            }
        }

        private RowLocationViewModel _selectedItem;

        /// <summary>
        /// Besides storing the row, the setter copies the bound model object into the shared
        /// ContextHelper, so that commands read the last selection from there rather than from this
        /// view model.
        /// </summary>
        public RowLocationViewModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // A reference comparison, so selecting the same row again neither notifies nor
                // touches the context.
                if (_selectedItem == value) return;

                _selectedItem = value; OnPropertyChanged("SelectedItem");

                #region LINK LOCATION FIELDS

                // A null selection leaves LastSelectedElement and LastSelectedLocation as they
                // were, so the context keeps the previous choice after a deselection.
                if (_selectedItem != null)
                {
                    // A location row updates both the element and the location. ExecuteCommand
                    // later tests the location to refuse line and lane locations.
                    if (_selectedItem.IsLocation)
                    {
                        Context.LastSelectedElement = _selectedItem.BoundLocation;
                        Context.LastSelectedLocation = _selectedItem.BoundLocation;
                    }
                    else if (_selectedItem.IsModule)
                    {
                        // A module row updates only the element, so LastSelectedLocation keeps the
                        // last location chosen before it.
                        Context.LastSelectedElement = _selectedItem.BoundModule;
                    }
                    else if (_selectedItem.IsFunction)
                    {
                        // A function row updates only the element too. A row that is none of the
                        // three changes nothing.
                        Context.LastSelectedElement = _selectedItem.BoundFunction;
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// The multi-selection list. Only a different list instance raises a change, so adding to
        /// or removing from the same list notifies nothing.
        /// </summary>
        public List<RowLocationViewModel> SelectedItems
        {
            get { return _selectedItems; }
            set
            {
                if (Equals(_selectedItems, value)) return;
                _selectedItems = value; OnPropertyChanged("SelectedItems");
            }
        }

        #endregion

        #region DOCUMENT PROPERTY

        /// <summary>
        /// Handler for the document's PropertyChanged events, attached in the constructor. Other
        /// property names fall through without any notification.
        /// </summary>
        private void DocumentOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                // SimpleDuplineVisibility and the Dupline add-function visibilities are refreshed on a
                // compatibility-mode change.
                if (e.PropertyName.Equals("EnableCompatibilityMode"))
                {
                    OnPropertyChanged("SimpleDuplineVisibility");
                    OnPropertyChanged("BindingVisibilityAddFxDuplineDimmer");
                    OnPropertyChanged("BindingVisibilityAddFxDuplineRollerblind");
                    OnPropertyChanged("BindingVisibilityAddFxDuplineWindowControl");
                    OnPropertyChanged("BindingVisibilityAddFxDuplineTemperatureControl");
                    OnPropertyChanged("BindingVisibilityAddFxDigitalThermostat");
                }
            });
        }

        #endregion

        #region CONTROLLER CONTEXT

        /// <summary>
        /// Every read calls ContextHelper.GetInstance, so the selection written by SelectedItem and
        /// the location read by ExecuteCommand both go through that shared accessor.
        /// </summary>
        public ContextHelper Context
        {
            get { return ContextHelper.GetInstance(); }
        }

        #endregion

        #region DUPLINE VISIBILITY

        /// <summary>
        /// The Dupline visibility flags are plain change-notifying booleans. In this class they are
        /// set false only in the constructor and in Clear, and their public setters let other code
        /// turn them on.
        /// </summary>
        private bool _smartDupline1Visibility;
        public bool SmartDupline1Visibility
        {
            get { return _smartDupline1Visibility; }
            set
            {
                if (_smartDupline1Visibility == value) return;
                _smartDupline1Visibility = value; OnPropertyChanged("SmartDupline1Visibility");
            }
        }

        private bool _smartDupline2Visibility;
        public bool SmartDupline2Visibility
        {
            get { return _smartDupline2Visibility; }
            set
            {
                if (_smartDupline2Visibility == value) return;
                _smartDupline2Visibility = value; OnPropertyChanged("SmartDupline2Visibility");
            }
        }

        private bool _smartDupline3Visibility;
        public bool SmartDupline3Visibility
        {
            get { return _smartDupline3Visibility; }
            set
            {
                if (_smartDupline3Visibility == value) return;
                _smartDupline3Visibility = value; OnPropertyChanged("SmartDupline3Visibility");
            }
        }

        private bool _smartDupline4Visibility;
        public bool SmartDupline4Visibility
        {
            get { return _smartDupline4Visibility; }
            set
            {
                if (_smartDupline4Visibility == value) return;
                _smartDupline4Visibility = value; OnPropertyChanged("SmartDupline4Visibility");
            }
        }

        private bool _smartDupline5Visibility;
        public bool SmartDupline5Visibility
        {
            get { return _smartDupline5Visibility; }
            set
            {
                if (_smartDupline5Visibility == value) return;
                _smartDupline5Visibility = value; OnPropertyChanged("SmartDupline5Visibility");
            }
        }

        private bool _smartDupline6Visibility;
        public bool SmartDupline6Visibility
        {
            get { return _smartDupline6Visibility; }
            set
            {
                if (_smartDupline6Visibility == value) return;
                _smartDupline6Visibility = value; OnPropertyChanged("SmartDupline6Visibility");
            }
        }

        private bool _smartDupline7Visibility;
        public bool SmartDupline7Visibility
        {
            get { return _smartDupline7Visibility; }
            set
            {
                if (_smartDupline7Visibility == value) return;
                _smartDupline7Visibility = value; OnPropertyChanged("SmartDupline7Visibility");
            }
        }

        private bool _wiDupline1Visibility;
        public bool WiDupline1Visibility
        {
            get { return _wiDupline1Visibility; }
            set
            {
                if (_wiDupline1Visibility == value) return;
                _wiDupline1Visibility = value; OnPropertyChanged("WiDupline1Visibility");
            }
        }

        private bool _wiDupline2Visibility;
        public bool WiDupline2Visibility
        {
            get { return _wiDupline2Visibility; }
            set
            {
                if (_wiDupline2Visibility == value) return;
                _wiDupline2Visibility = value; OnPropertyChanged("WiDupline2Visibility");
            }
        }

        private bool _wiDupline3Visibility;
        public bool WiDupline3Visibility
        {
            get { return _wiDupline3Visibility; }
            set
            {
                if (_wiDupline3Visibility == value) return;
                _wiDupline3Visibility = value; OnPropertyChanged("WiDupline3Visibility");
            }
        }

        private bool _wiDupline4Visibility;
        public bool WiDupline4Visibility
        {
            get { return _wiDupline4Visibility; }
            set
            {
                if (_wiDupline4Visibility == value) return;
                _wiDupline4Visibility = value; OnPropertyChanged("WiDupline4Visibility");
            }
        }

        private bool _wiDupline5Visibility;
        public bool WiDupline5Visibility
        {
            get { return _wiDupline5Visibility; }
            set
            {
                if (_wiDupline5Visibility == value) return;
                _wiDupline5Visibility = value; OnPropertyChanged("WiDupline5Visibility");
            }
        }

        private bool _wiDupline6Visibility;
        public bool WiDupline6Visibility
        {
            get { return _wiDupline6Visibility; }
            set
            {
                if (_wiDupline6Visibility == value) return;
                _wiDupline6Visibility = value; OnPropertyChanged("WiDupline6Visibility");
            }
        }

        private bool _wiDupline7Visibility;
        public bool WiDupline7Visibility
        {
            get { return _wiDupline7Visibility; }
            set
            {
                if (_wiDupline7Visibility == value) return;
                _wiDupline7Visibility = value; OnPropertyChanged("WiDupline7Visibility");
            }
        }

        private bool _simpleDupline1Visibility;
        public bool SimpleDupline1Visibility
        {
            get { return _simpleDupline1Visibility; }
            set
            {
                if (_simpleDupline1Visibility == value) return;
                _simpleDupline1Visibility = value; OnPropertyChanged("SimpleDupline1Visibility");
            }
        }

        private bool _simpleDupline2Visibility;
        public bool SimpleDupline2Visibility
        {
            get { return _simpleDupline2Visibility; }
            set
            {
                if (_simpleDupline2Visibility == value) return;
                _simpleDupline2Visibility = value; OnPropertyChanged("SimpleDupline2Visibility");
            }
        }

        private bool _simpleDupline3Visibility;
        public bool SimpleDupline3Visibility
        {
            get { return _simpleDupline3Visibility; }
            set
            {
                if (_simpleDupline3Visibility == value) return;
                _simpleDupline3Visibility = value; OnPropertyChanged("SimpleDupline3Visibility");
            }
        }

        private bool _simpleDupline4Visibility;
        public bool SimpleDupline4Visibility
        {
            get { return _simpleDupline4Visibility; }
            set
            {
                if (_simpleDupline4Visibility == value) return;
                _simpleDupline4Visibility = value; OnPropertyChanged("SimpleDupline4Visibility");
            }
        }

        private bool _simpleDupline5Visibility;
        public bool SimpleDupline5Visibility
        {
            get { return _simpleDupline5Visibility; }
            set
            {
                if (_simpleDupline5Visibility == value) return;
                _simpleDupline5Visibility = value; OnPropertyChanged("SimpleDupline5Visibility");
            }
        }

        private bool _simpleDupline6Visibility;
        public bool SimpleDupline6Visibility
        {
            get { return _simpleDupline6Visibility; }
            set
            {
                if (_simpleDupline6Visibility == value) return;
                _simpleDupline6Visibility = value; OnPropertyChanged("SimpleDupline6Visibility");
            }
        }

        private bool _simpleDupline7Visibility;
        public bool SimpleDupline7Visibility
        {
            get { return _simpleDupline7Visibility; }
            set
            {
                if (_simpleDupline7Visibility == value) return;
                _simpleDupline7Visibility = value; OnPropertyChanged("SimpleDupline7Visibility");
            }
        }

        #endregion

        #region GET SIMPLECOMMANDBASE

        /// <summary>
        /// Maps a system name to the CommandBase that CustomizableCommand wraps, passing this view
        /// model to each command. The switch compares strings exactly, so a name differing only in
        /// case falls to default.
        /// </summary>
        private CommandBase GetBaseCommandBase(string systemName)
        {
            switch (systemName)
            {
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightOnOffFx":
                    return new AddFxLightCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableFx":
                    return new AddFxDimmerCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightConstFx":
                    return new AddFxConstantCommand(this);
                // Group lighting and the scheduler and counter below use the Controller namespace
                // in their names, while the rest use Function. Each case must match the string
                // passed in the constructor.
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdGroupLightFx":
                    return new AddFxGroupCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDaliFx":
                    return new AddFxDaliCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableCompatibilityFx":
                    return new AddFxDuplineDimmerCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindNoTiltFx":
                    return new AddFxRollerblindsNoTiltCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindFx":
                    return new AddFxRollerblindsCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowControlFx":
                    return new AddFxWindowCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindCompatibilityFx":
                    return new AddFxDuplineRollerblindCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowCompatibilityFx":
                    return new AddFxDuplineWindowControlCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureZoneFx":
                    return new AddFxTemperatureZoneCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysHeatFx":
                    return new AddFxTemperatureSystemHeatCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysCoolFx":
                    return new AddFxTemperatureSystemCoolCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureRegulationFx":
                    return new AddFxDuplineTemperatureControlCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDigitalThermostatCompatibilityFx":
                    return new AddFxDigitalThermostatCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderMainFx":
                    return new AddFxIntruderAlarmGroupCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSecondaryFx":
                    return new AddFxIntruderAlarmZoneCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmokeAlarmFx":
                    return new AddFxSmokeAlarmFunctionCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWaterAlarmFx":
                    return new AddFxWaterAlarmFunctionCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSirenFx":
                    return new AddFxAlarmSirenCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSchedulerFx":
                    return new AddFxSchedulerCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSequenceFx":
                    return new AddFxSequenceCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDimmerSequenceFx":
                    return new AddFxDimmerSequenceCommand(this);
                // Delay, recycling and interval map to timer commands 1, 2 and 3 in that order.
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerDelayFx":
                    return new AddFxTimer1Command(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerRecyclingFx":
                    return new AddFxTimer2Command(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerIntervalFx":
                    return new AddFxTimer3Command(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCounterFx":
                    return new AddFxCounterCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMultigateFx":
                    return new AddFxMultigateCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogComparatorFx":
                    return new AddFxAnalogueComparatorCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMathAnalogFx":
                    return new AddFxMathAnalogueCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusOutputBridgeFx":
                    return new AddFxModbusOutputBridgeCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusTcpOutputBridgeFx":
                    return new AddFxModbusTcpOutputBridgeCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRemoteModbusVariableFx":
                    return new AddFxRemoteModbusVariableCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogPidFx":
                    return new AddFxAnaloguePidCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogueOutputFx":
                    return new AddFxAnalogueOutputCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputFx":
                    return new AddFxTwinAnalogueOutputCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputFx":
                    return new AddFxTwinDigitalOutputCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputGroupFx":
                    return new AddFxTwinAnalogueOutputGroupCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputGroupFx":
                    return new AddFxTwinDigitalOutputGroupCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdHourCountingFx":
                    return new AddFxHourCountingCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAstronomicalClockFx":
                    return new AddFxAstronomicalClockCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSwitchFx":
                    return new AddFxSwitchCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdProgramFx":
                    return new AddFxProgramCommand(this);
                // The simulated-habitation name maps to AddFxPlayBackCommand, matching the
                // AddFxPlayBack property.
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSimulatedHabitationFx":
                    return new AddFxPlayBackCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmsFunctionFx":
                    return new AddFxSmsCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMailFunctionFx":
                    return new AddFxMailCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdCarHeatingFx":
                    return new AddFxCarHeatingCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDpoFx":
                    return new AddFxDpoCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMzcFx":
                    return new AddFxMzcCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIndicatorFx":
                    return new AddFxIndicatorCommand(this);
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdFastDisplayFx":
                    return new AddFxFastDisplayCommand(this);
                // An unmatched name yields null, which GetCustomizableCommand still wraps, so the
                // caller gets a command with no base behind it rather than an error here.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Combines the customization entry for a system name with the command from
        /// GetBaseCommandBase. The entry's availability becomes both the boolean IsVisibile and the
        /// Visibility used in the view.
        /// </summary>
        private CustomizableCommand GetCustomizableCommand(string systemName)
        {
            // The info object is read without a null check, so the manager is expected to return
            // an entry for every name the constructor passes.
            CustomizationInfo info = CustomizationManager.Instance.GetCustomizationInfo(systemName);
            // The wrapper takes info.SystemName, not the argument, as its name. IsVisibile
            // (spelled this way on CustomizableCommand) comes straight from IsAvailable.
            CustomizableCommand cmd = new CustomizableCommand(GetBaseCommandBase(systemName), info.SystemName) { IsVisibile = info.IsAvailable };
            // Translates the flag for the view. For example, IsAvailable false gives IsVisibile
            // false and CmdVisibility Collapsed, and for the compatibility commands it also forces
            // their BindingVisibility getters to Collapsed.
            cmd.CmdVisibility = cmd.IsVisibile ? Visibility.Visible : Visibility.Collapsed;
            return cmd;
        }

        #endregion

        #region CONTEXT MENU VISIBILITY

        /// <summary>
        /// Gate for running commands from this tree, recomputed on every read and raising no change
        /// notification of its own.
        /// </summary>
        public bool ExecuteCommand
        {
            get
            {
                // True only when live data is off, no task is in progress, and the last selected
                // location is neither a line nor a lane location. For example, with live data on
                // it is false whatever is selected.
                return !MainViewModel.CurrInstallation.IsLiveDataEnabled
                       && MainViewModel.CurrInstallation.IsTaskInProgress == false
                       && !Context.LastSelectedLocation.IsLineLocation()
                       && !Context.LastSelectedLocation.IsLaneLocation();
            }
        }

        /// <summary>
        /// Adds to ExecuteCommand that the installation must not already hold a mail function.
        /// </summary>
        public bool ExecuteFxMail
        {
            get
            {
                return ExecuteCommand && !MainViewModel.CurrInstallation.IsMailAlreadyAdded;
            }
        }

        /// <summary>
        /// Adds to ExecuteCommand that the installation must not already hold an SMS function.
        /// </summary>
        public bool ExecuteFxSms
        {
            get
            {
                return ExecuteCommand && !MainViewModel.CurrInstallation.IsSmsAlreadyAdded;
            }
        }

        /// <summary>
        /// Recomputed on each read from the current tool version.
        /// </summary>
        public Visibility CarParkVisibility
        {
            get
            {
                // Visible only when the tool type is Smart or Simple; any other type collapses the
                // car-park entries.
                if (MainViewModel.CurrInstallation.CurrentToolVersion.ToolType !=
                    ToolVersionType.Smart && MainViewModel.CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.Simple)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Follows the document's EnableCompatibilityMode flag. DocumentOnPropertyChanged raises
        /// this name when that flag changes.
        /// </summary>
        public  Visibility SimpleDuplineVisibility
        {
            get
            {
                if (MainViewModel.CurrInstallation.Document.EnableCompatibilityMode)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Shown only when compatibility mode is on and the customization made the command
        /// available. For example, mode on with IsAvailable false still gives Collapsed.
        /// </summary>
        public Visibility BindingVisibilityAddFxDuplineDimmer
        {
            get
            {
                // Reads AddFxDuplineDimmer, so the constructor must assign that command before any
                // binding evaluates this getter.
                if (MainViewModel.CurrInstallation.Document.EnableCompatibilityMode && AddFxDuplineDimmer.IsVisibile)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// The same rule as the dimmer: compatibility mode and the rollerblind command's IsVisibile
        /// must both be true.
        /// </summary>
        public Visibility BindingVisibilityAddFxDuplineRollerblind
        {
            get
            {
                if (MainViewModel.CurrInstallation.Document.EnableCompatibilityMode && AddFxDuplineRollerblind.IsVisibile)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Visible only when compatibility mode is on and the window-control command is available.
        /// </summary>
        public Visibility BindingVisibilityAddFxDuplineWindowControl
        {
            get
            {
                if (MainViewModel.CurrInstallation.Document.EnableCompatibilityMode && AddFxDuplineWindowControl.IsVisibile)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Visible only when compatibility mode is on and the temperature-control command is
        /// available.
        /// </summary>
        public Visibility BindingVisibilityAddFxDuplineTemperatureControl
        {
            get
            {
                if (MainViewModel.CurrInstallation.Document.EnableCompatibilityMode && AddFxDuplineTemperatureControl.IsVisibile)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Visible only when compatibility mode is on and the digital-thermostat command is
        /// available.
        /// </summary>
        public Visibility BindingVisibilityAddFxDigitalThermostat
        {
            get
            {
                if (MainViewModel.CurrInstallation.Document.EnableCompatibilityMode && AddFxDigitalThermostat.IsVisibile)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        #endregion

        #region HIGLIGHT BY LOCATION PROPERTIES

        /// <summary>
        /// Each filter setter raises FilterCriteriaProperty as well as its own name, so a binding
        /// to the criterion re-reads GetFilerCriteria whenever a toggle or the text changes.
        /// </summary>
        private bool _filterIsShowFunctionsChecked;
        public bool FilterIsShowFunctionsChecked
        {
            get { return _filterIsShowFunctionsChecked; }
            set
            {
                if (_filterIsShowFunctionsChecked == value) return;
                _filterIsShowFunctionsChecked = value;
                // The criterion is announced before the toggle itself, and both depend only on the
                // backing field that has already been set.
                OnPropertyChanged("FilterCriteriaProperty");
                OnPropertyChanged("FilterIsShowFunctionsChecked");
            }
        }

        /// <summary>
        /// Together with the functions toggle this picks one of four branches in GetFilerCriteria;
        /// both start true from the constructor.
        /// </summary>
        private bool _filterIsShowModulesChecked;
        public bool FilterIsShowModulesChecked
        {
            get { return _filterIsShowModulesChecked; }
            set
            {
                if (_filterIsShowModulesChecked == value) return;
                _filterIsShowModulesChecked = value;
                OnPropertyChanged("FilterCriteriaProperty");
                OnPropertyChanged("FilterIsShowModulesChecked");
            }
        }

        private bool _filterInContext;
        /// <summary>
        /// When true, GetFilerCriteria adds IsInContext = true, so only rows marked as in context
        /// survive the filter.
        /// </summary>
        public bool FilterInContext
        {
            get { return _filterInContext; }
            set
            {
                if (_filterInContext == value) return;
                _filterInContext = value;
                OnPropertyChanged("FilterCriteriaProperty");
                OnPropertyChanged("FilterInContext");
            }
        }

        private string _filterText;
        public string FilterText
        {
            get { return _filterText; }
            set
            {
                // An ordinal, case-sensitive comparison, so changing only the letter case counts
                // as a change and rebuilds the criterion.
                if (String.Equals(_filterText, value, StringComparison.Ordinal)) return;
                _filterText = value;
                OnPropertyChanged("FilterCriteriaProperty");
                OnPropertyChanged("FilterText");
            }
        }

        private bool _isInit;
        /// <summary>
        /// Set true in the constructor. Same-value assignments raise nothing.
        /// </summary>
        public bool IsInit
        {
            get { return _isInit; }
            set
            {
                if (_isInit == value) return;
                _isInit = value;
                OnPropertyChanged("IsInit");
            }
        }

        /// <summary>
        /// Rebuilt on every read with no caching, so each notification makes the binding get a
        /// fresh criterion from the current toggles, text and per-location entries.
        /// </summary>
        public CriteriaOperator FilterCriteriaProperty
        {
            get { return GetFilerCriteria(); }
        }

        /// <summary>
        /// Collects the active conditions in a list and ANDs them together. For example, with text
        /// "kit", both toggles on and context off, the result is (Name, Tooltip or Family contains
        /// "kit") AND (IsFunction OR IsLocation OR IsModule) AND IsVisible.
        /// </summary>
        private CriteriaOperator GetFilerCriteria()
        {
            List<CriteriaOperator> filterCriteria = new List<CriteriaOperator>();
            // Restricts the rows to those whose IsInContext property is true.
            if (FilterInContext) { filterCriteria.Add(new BinaryOperator("IsInContext", true)); }
            // A null or empty text adds nothing. Otherwise a row passes when any of Name, Tooltip
            // or Family contains the text.
            if (!String.IsNullOrEmpty(FilterText))
            { filterCriteria.Add(new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Name"), FilterText) | new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Tooltip"), FilterText) | new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Family"), FilterText)); }
            // With both toggles on, every function, location and module row is kept.
            if (FilterIsShowFunctionsChecked && FilterIsShowModulesChecked) { filterCriteria.Add(new BinaryOperator("IsFunction", true) | new BinaryOperator("IsLocation", true) | new BinaryOperator("IsModule", true)); }
            else
            {
                // With only functions on, location rows stay alongside functions, so the tree
                // keeps its locations while modules drop out.
                if (FilterIsShowFunctionsChecked) { filterCriteria.Add(new BinaryOperator("IsFunction", true) | new BinaryOperator("IsLocation", true)); }
                // With only modules on, location rows stay alongside modules.
                if (FilterIsShowModulesChecked) { filterCriteria.Add(new BinaryOperator("IsModule", true) | new BinaryOperator("IsLocation", true)); }
                // With both toggles off, only rows that are neither functions nor modules remain,
                // which leaves the locations.
                if (!FilterIsShowModulesChecked && !FilterIsShowFunctionsChecked) { filterCriteria.Add(new BinaryOperator("IsFunction", true, BinaryOperatorType.NotEqual) & new BinaryOperator("IsModule", true, BinaryOperatorType.NotEqual)); }
            }
            // Always added, so the list is never empty and rows whose IsVisible is not true are
            // always excluded.
            filterCriteria.Add(new BinaryOperator("IsVisible", true));
            // The per-location criteria are appended after the fixed ones and ANDed like the rest.
            List<CriteriaOperator> byLocation = _filterByLocationDictionary.Values.ToList();
            filterCriteria.AddRange(byLocation);
            // Starting from null, the first &= with DevExpress operators yields just that
            // criterion, and each later one is joined with AND.
            CriteriaOperator result = null;
            // The list order sets the nesting of the AND groups but not the set of rows that pass.
            foreach (CriteriaOperator criteria in filterCriteria) { result &= criteria; }
            return result;
        }

        #endregion

        #endregion

        #region OBSERVER INTERFACE IMPLEMENTATION

        /// <summary>
        /// Reads the static Name, so every instance reports the same observer name.
        /// </summary>
        public string ObserverName
        {
            get { return Name; }
        }

        /// <summary>
        /// The collector hands every observer the installation's changes, the configuration events
        /// and the other panes' reactive events (none concerns the locations). A load, creation, import
        /// or sub-project change shows the loading panel when it begins and loads the rows again
        /// when it ends (a save changes no row); changes update the loaded rows.
        /// </summary>
        public void NotifyOther(IEventModel eventModel)
        {
            // The cases are tried in order. Any event that matches none of them is ignored.
            switch (eventModel)
            {
                // Matched before the general configuration case, so a save neither shows the panel
                // nor reloads the rows, even if it is also a configuration event.
                case FENTATIA.Model.Configurations.Events.Save _:
                    break;
                // Any other configuration event is split by its state: Begin suspends
                // notifications, and any other state reloads.
                case FENTATIA.Model.Configurations.ConfigurationEventBase configurationEvent:
                    if (configurationEvent.State == FENTATIA.Model.Configurations.ConfigurationEventBase.States.Begin)
                    {
                        // Set before the panel is shown, so installation changes, live data and
                        // forwarding are all held back while the configuration runs.
                        _disableNotify = true;
                        SetLoadingPanel(true);
                    }
                    else
                    {
                        // Any state other than Begin reloads every row; LoadAllLocations then
                        // hides the panel and re-enables notifications.
                        LoadAllLocations();
                    }
                    break;
                // Installation changes reach the rows only while notifications are enabled. Those
                // that arrive between a Begin and the reload are dropped, because the reload
                // rebuilds the rows anyway.
                case FENTATIA.Model.Installation.Events.InstallationChanged installationChanged:
                    if (!_disableNotify)
                        this.ManageInstallationChanged(installationChanged);
                    break;
            }
        }

        /// <summary>
        /// Returns a new empty list on each call, so this observer asks for no extra named
        /// messages.
        /// </summary>
        public IList<string> GetOtherMessageNamesToSubscribe()
        {
            return new List<string>();
        }

        /// <summary>
        /// NEED TO UPDATE TREEVIEW
        /// </summary>
        /// <param name="liveDataBaseEvent"></param>
        public void NotifyLiveData(LiveDataOptionBaseEvent liveDataBaseEvent)
        {
            // Live data is ignored until the first reload has finished, and again between a
            // configuration's Begin and its reload.
            if (_disableNotify) return;
            // IsProcessingEvent is true only for the duration of the helper call and is reset
            // right after it returns.
            IsProcessingEvent = true;
            UcLocationViewModelHelper.ManageNotifyLiveData(this, liveDataBaseEvent);
            IsProcessingEvent = false;
        }

        #endregion

        #region IREACTIVEOBSERVER IMPLEMENTATION / PROPERTIES

        /// <summary>
        /// Sends a checked-state change for the location with the given id to the other panes.
        /// Nothing is sent while the cache has notification turned off.
        /// </summary>
        public void UpdateLeafsIsChecked(int id, bool checkedValue)
        {
            // First gate: the row cache's own notification flag. Forward adds a second gate on the
            // emitter and on _disableNotify.
            if (RowCache.IsNotificationEnabled)
            {
                // The id is passed to the event's constructor and the checked value is set on it
                // before it is forwarded.
                var reactEvt = new ReactiveEvents.ReactiveLocationCheckedChanged(id);
                reactEvt.IsChecked = checkedValue;
                Forward(reactEvt);
            }
        }

        /// <summary>
        /// Null until SetReactiveEmitter is called, and Forward sends nothing while it stays null.
        /// </summary>
        private IReactiveEmitter _reactiveEmitter = null;
        /// <summary>
        /// Stores the emitter used by Forward. Passing null turns forwarding off.
        /// </summary>
        public void SetReactiveEmitter(IReactiveEmitter emitter)
        {
            _reactiveEmitter = emitter;
        }

        /// <summary>
        /// Shows or hides the loading panel. IsProcessingEvent is set directly on the calling
        /// thread, and ShowLoadingPanel is set through the dispatcher helper.
        /// </summary>
        public void SetLoadingPanel(bool isVisible)
        {
            // Mirrors the panel, so IsProcessingEvent stays true for as long as the loading panel
            // is shown.
            IsProcessingEvent = isVisible;
            // The bound ShowLoadingPanel property is changed through Application.Current's
            // dispatcher helper.
            Application.Current.Dispatcher.InvokeIfRequired(
                () =>
                {
                    ShowLoadingPanel = isVisible;
                }
            );
        }

        /// <summary>
        /// The single exit point for reactive events from this view model.
        /// </summary>
        public void Forward(IReactiveEventModel evtToForward)
        {
            // An event is emitted only when an emitter is set and notifications are enabled. For
            // example, a checked change made before the first reload is dropped.
            if (_reactiveEmitter != null && _disableNotify == false)
            {
                _reactiveEmitter.Emit(evtToForward);
            }
        }

        #endregion

        // We want to prevent the treeview update when installation data are refreshed
        private bool _disableNotify = true;

        #region METHODS

        /// <summary>
        /// Empties the row cache and turns every Dupline visibility flag off, which brings those
        /// flags back to their state after construction.
        /// </summary>
        internal void Clear()
        {
            // Clears the cache built over the row collection, before the visibility flags are
            // reset.
            RowCache.Clear();
            SmartDupline1Visibility = SmartDupline2Visibility = SmartDupline3Visibility =
                SmartDupline4Visibility = SmartDupline5Visibility = SmartDupline6Visibility = SmartDupline7Visibility =
                WiDupline1Visibility = WiDupline2Visibility = WiDupline3Visibility = WiDupline4Visibility =
                WiDupline5Visibility = WiDupline6Visibility = WiDupline7Visibility =
                SimpleDupline1Visibility = SimpleDupline2Visibility = SimpleDupline3Visibility =
                SimpleDupline4Visibility = SimpleDupline5Visibility = SimpleDupline6Visibility = SimpleDupline7Visibility = false;
        }

        /// <summary>
        /// The reload step that ends a configuration. The helper rebuilds the rows first, then the
        /// panel is hidden and notifications are turned back on.
        /// </summary>
        private void LoadAllLocations()
        {
            // The helper receives this view model and rebuilds the rows from the current
            // installation.
            UcLocationViewModelHelper.LoadAllLocations(this);
            // The panel is hidden only after the rows are loaded. This also resets
            // IsProcessingEvent to false.
            SetLoadingPanel(false);
            // Notifications come back on last, so no installation change or live data is applied
            // while the rows are being rebuilt.
            _disableNotify = false;
        }

        #endregion
    }
}
