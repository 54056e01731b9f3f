/*
 * Sets up and tears down the car park diagnostic view model. The constructor creates an event
 * queue and starts a background thread on CheckDequeue. It builds the sensor, diagnostic and echo
 * chart collections and creates every command object bound to this instance. It routes fifteen
 * event names to ObservedEvent, hooks CommunicationChanged, starts the UpdateData thread, applies
 * default settings and creates two 150 ms debounce timers. ReleaseEventHandle reverses this: it
 * asks the controller to drop live functions for the shown modules, unhooks every subscription,
 * stops the timers, empties the collections, deregisters and nulls the commands, and finally
 * drains the queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FENTATIA.Events;
using FENTATIA.IO;
using FENTATIA.IO.Events;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Events;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ApplyCounter;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ApplyLine;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ChartManagement;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Filters;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests;
using FENTATIA.UI.Extensions;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Threading;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    public partial class UcCarParkDiagnosticManagerViewModel : BaseViewModel, ILiveSubscriber
    {
        // Backing fields of the properties below.
        private bool _isUpdating;
        /// <summary>
        /// Backing store of the private _queueEvent property; the constructor and
        /// ReleaseEventHandle reach it only through that property.
        /// </summary>
        private ConcurrentQueue<IEventModel> _lstKeyPairs;

        #region Constructor
        /// <summary>
        /// Конструктор.
        /// </summary>
        public UcCarParkDiagnosticManagerViewModel()
        {
            IsDone = false;
            // The queue is assigned before the CheckDequeue thread starts and before any
            // subscription below exists, so it is already in place when either of them runs.
            _queueEvent = new ConcurrentQueue<IEventModel>();
            // The thread reference is kept in _tUpdate; nothing in this file joins or stops it
            // directly.
            _tUpdate = new Thread(CheckDequeue);
            // Set before Start so the flag is already true when the thread begins;
            // ReleaseEventHandle sets it back to false.
            NotifyIsRunning = true;
            _tUpdate.Start();

            // The collections must exist before the commands and the ListCollectionView wrappers
            // further down are created, because those are built over them.
            _checkedModules = new List<ModuleData>();
            SensorsSource = new AsyncObservableCollection<ModuleData>();
            _selectedSensors = new ObservableCollection<ModuleData>();
            DiagnosticErrorSource = new AsyncObservableCollection<DiagnosticModuleData>();

            //Array
            EchoArrayGraphsValues = new AsyncObservableCollection<EchoData>();

            //Image
            EchoImageGraphsValues = new AsyncObservableCollection<EchoData>();

            //Mask
            EchoMaskGraphsValuesA = new AsyncObservableCollection<EchoData>();
            // The mask chart keeps one series per letter A to G plus Height, MaxDistance and Main,
            // ten collections in all.
            EchoMaskGraphsValuesB = new AsyncObservableCollection<EchoData>();
            EchoMaskGraphsValuesC = new AsyncObservableCollection<EchoData>();
            EchoMaskGraphsValuesD = new AsyncObservableCollection<EchoData>();
            EchoMaskGraphsValuesE = new AsyncObservableCollection<EchoData>();
            EchoMaskGraphsValuesF = new AsyncObservableCollection<EchoData>();
            EchoMaskGraphsValuesG = new AsyncObservableCollection<EchoData>();
            EchoMaskGraphsValuesHeight = new AsyncObservableCollection<EchoData>();
            EchoMaskGraphsValuesMaxDistance = new AsyncObservableCollection<EchoData>();
            EchoMaskGraphsValuesMain = new AsyncObservableCollection<EchoData>();

            // Raw chart data keyed by int with int values, one dictionary per chart type.
            EchoImageGraphsRaw = new Dictionary<int, int>();
            EchoMaskGraphsRaw = new Dictionary<int, int>();
            EchoArrayGraphsRaw = new Dictionary<int, int>();

            // Every command takes this view model in its constructor, so each one is created only
            // after the collections above exist.
            Confirm = new ConfirmCommand(this);
            StartAutoCalibration = new StartAutoCalibrationCommand(this);
            RefreshData = new RefreshDataCommand(this);
            CmdEchoArray = new EchoArrayCommand(this);
            CmdEchoMask = new EchoMaskCommand(this);
            CmdEchoImage = new EchoImageCommand(this);
            CmdGenerateAllGraphs = new GenerateAllGraphsImageCommand(this);
            EnableLocalButton = new EnableLocalButtonCommand(this);
            OverrideVacantDistanceCommand = new OverrideVacantDistanceCommand(this);
            StartAutoCalibration = new StartAutoCalibrationCommand(this);
            SelectAll = new SelectAllCommand(this);
            DeSelectAll = new DeSelectAllCommand(this);
            ApplyFilters = new ApplyFiltersCommand(this);
            UpdateDiagnostic = new RefreshModuleDiagnosticCommand(this);
            ColorTable = new ColorTableCommand(this);
            ClearDiagnosticData = new ClearModuleInErrorListCommand(this);
            AddInErrorSelectedModules = new AddInErrorSelectedModulesCommand(this);
            ApplyFiltersDiagnostic = new ApplyFiltersDiagnosticCommand(this);

            CmdClearChartData = new ClearChartDataCommand(this);
            CmdUpdateEchoMask = new UpdateEchoMaskCommand(this);
            CmdUpdateCustomEchoMask = new GetCustomEchoMaskCommand(this);
            CmdSetCustomEchoMask = new SetCustomEchoMaskCommand(this);
            CmdOverrideContextMenuVacantDistanceCommand = new OverrideContextMenuCurrentVacantDistanceCommand(this);
            SetGlobalVacantDistance = new SetGlobalVacantDistanceCommand(this);
            CmdCopyToClipboard = new CopyToClipboard(this);
            WriteData = new WriteDataCommand(this);

            ApplyLineSelectedMode = new ApplyLineSelectedModeCommand(this);
            ApplyLineSelectedBayWidth = new ApplyLineSelectedBayWidthCommand(this);
            ApplyLineMainPeak = new ApplyLineMainPeakCommand(this);
            ApplyLineCalLimit = new ApplyLineCalLimitCommand(this);
            ApplyLineSelectedFilters = new ApplyLineSelectedFiltersCommand(this);
            ApplyLinePeaksZone = new ApplyLinePeaksZoneCommand(this);
            ApplyLinePeaksLimit = new ApplyLinePeaksLimitCommand(this);
            ApplyLineVacantDistance = new ApplyLineVacantDistanceCommand(this);
            ApplyLineOccupiedThreshold = new ApplyLineOccupiedThresholdCommand(this);
            ApplyLineMaxDistance = new ApplyLineMaxDistanceCommand(this);
            ApplyLineSettingsToAll = new ApplyLineSettingsToAllCommand(this);
            ApplyLineColorTable = new ApplyLineColorTableCommand(this);
            ClearDuplineRequestData = new ClearDuplineRequestDataCommand(this);

            ApplyCounterSelectedFilters = new ApplyCounterSelectedFiltersCommand(this);
            ApplyCounterPeaksLimit = new ApplyCounterPeaksLimitCommand(this);
            ApplyCounterVacantDistance = new ApplyCounterVacantDistanceCommand(this);
            ApplyCounterColorTable = new ApplyCounterColorTableCommand(this);
            ApplyCounterOccupiedThreshold = new ApplyCounterOccupiedThresholdCommand(this);
            ApplyCounterSettingsToAll = new ApplyCounterSettingsToAllCommand(this);
            ApplyCounterMaxDistance = new ApplyCounterMaxDistanceCommand(this);
            ApplyCounterSelectedBayWidth = new ApplyCounterSelectedBayWidthCommand(this);
            ApplyCounterPeaksZone = new ApplyCounterPeaksZoneCommand(this);
            ApplyCounterCalLimit = new ApplyCounterCalLimitCommand(this);
            ApplyCounterMainPeak = new ApplyCounterMainPeakCommand(this);

            SendSmartDupline = new SendSmartDuplineCommand(this);
            CmdLoadFromExcel = new LoadFromExcelCommand(this);
            CmdGenerateChartsFile = new GenerateChartsFileCommand(this);

            // Only the initial connection state is read here; later changes arrive through
            // OnCommunicationChanged, which is hooked further down.
            IsControllerConnected = CurrInstallation.CommunicationManager.IsConnected;
            ObsWorkMode = new ObservableCollection<AvailableWorkMode>();
            // SelectedWorkMode must be created before InitFilterData runs, because that method
            // adds the default keys to it.
            SelectedWorkMode = new List<object>();
            InitFilterData();
            Locals = new Localization();
            LocalizeComponent();
            // The views wrap the same instances that the DiagnosticErrorSource and SensorsSource
            // properties were given above, so items added to those collections show through the
            // views.
            DiagnosticSourceViewSource = new ListCollectionView(_diagnosticErrorSource);
            SensorsSourceViewSource = new ListCollectionView(_sensorsSource);

            // Every subscription sends its event to the single handler ObservedEvent and stores
            // the returned id; ReleaseEventHandle passes each of these fifteen ids to UnSubscribe.
            _observerIdModulePropertyUpdateEventModel =
                EvtService.Subscribe(ObservedEvent, ModulePropertyUpdateEventModel.Name);
            _observerIdEchoArrayUpdateEventModel =
                EvtService.Subscribe(ObservedEvent, EchoArrayUpdateEventModel.Name);
            _observerIdEchoImageUpdateEventModel =
                EvtService.Subscribe(ObservedEvent, EchoImageUpdateEventModel.Name);
            _observerIdEchoMaskUpdateEventModel =
                EvtService.Subscribe(ObservedEvent, EchoMaskUpdateEventModel.Name);
            _observerIdControllerConnectionStatusEventModel =
                EvtService.Subscribe(ObservedEvent, ControllerConnectionStatusEventModel.Name);
            _observerIdControllerIsWorkingEventModel =
                EvtService.Subscribe(ObservedEvent, ControllerIsWorkingEventModel.Name);
            _observerIdCheckedChangedEventModel =
                EvtService.Subscribe(ObservedEvent, CheckedChangedEventModel.Name);
            _observerIdModuleCpInErrorEventModel =
                EvtService.Subscribe(ObservedEvent, ModuleCpInErrorEventModel.Name);
            _observerIdModuleCarparkStatusEventModel =
                EvtService.Subscribe(ObservedEvent, ModuleCarparkStatusEventModel.Name);
            _observerIdStartCalculateNeighboursEventModel =
                EvtService.Subscribe(ObservedEvent, StartCalculateNeighboursEventModel.Name);

            _observerIdSmartDuplineCommandRequestEventModel =
               EvtService.Subscribe(ObservedEvent, SmartDuplineCommandRequestEventModel.Name);
            _observerIdSendSmartDuplineEventModel =
               EvtService.Subscribe(ObservedEvent, SendSmartDuplineEventModel.Name);
            _observerIdSmartDuplineCommandResponseEventModel =
               EvtService.Subscribe(ObservedEvent, SmartDuplineCommandResponseEventModel.Name);
            _observerIdEchoAllFileGenerationEventModel =
              EvtService.Subscribe(ObservedEvent, EchoAllFileGenerationEventModel.Name);
            _observerIdLaneSensorAboveModeEventModel = EvtService.Subscribe(ObservedEvent, LaneSensorAboveModeEventModel.Name);

            // The communication manager holds a reference to this handler until ReleaseEventHandle
            // removes it, which keeps this view model reachable for that time.
            CurrInstallation.CommunicationManager.CommunicationChanged += OnCommunicationChanged;
            // IsWorking is set before the UpdateData thread starts so the thread sees it as true;
            // that thread object is not stored anywhere.
            IsWorking = true;
            new Thread(UpdateData).Start();
            // Defaults are applied after the subscriptions, so events that are already flowing can
            // arrive before these values are set.
            InitDefaultData();
            // A DispatcherTimer ticks on the dispatcher of the thread that runs this constructor.
            // Each tick handler stops its own timer, so one Start produces exactly one tick 150 ms
            // later.
            _inputDelayTimer = new DispatcherTimer();
            _inputDelayTimer.Tick += OnInputDelayTimerTick;
            _inputDelayTimer.Interval = TimeSpan.FromMilliseconds(150);

            _inputDelayDiagnosticTimer = new DispatcherTimer();
            _inputDelayDiagnosticTimer.Tick += OnInputDelayDiagnosticTimerTick;
            _inputDelayDiagnosticTimer.Interval = TimeSpan.FromMilliseconds(150);
        }

        private void InitDefaultData()
        {
            // Chained assignment: VacantDistance and GlobalVacantDistance both start at 2.00.
            VacantDistance = GlobalVacantDistance = 2.00;

            // Maps each sensor mode to its localized display text; Lane is the default selection.
            LineAvailableModes = new Dictionary<AvailableModeSensor, string>();
            LineAvailableModes.Add(AvailableModeSensor.Lane, UILabels.Lane.Localize());
            LineAvailableModes.Add(AvailableModeSensor.Car, UILabels.AboveCar.Localize());

            LineSelectedMode = AvailableModeSensor.Lane;

            // The line table and the counter table use the same AvailableFilter keys with
            // different string values, so a lookup has to use the table for the side it is
            // applying to.
            LineAvailableFilters = new Dictionary<AvailableFilter, string>();
            LineAvailableFilters.Add(AvailableFilter.None, "1");
            LineAvailableFilters.Add(AvailableFilter.Median, "8");
            LineAvailableFilters.Add(AvailableFilter.Low, "16");
            LineAvailableFilters.Add(AvailableFilter.High, "32");

            LineSelectedFilters = AvailableFilter.High;

            CounterAvailableFilters = new Dictionary<AvailableFilter, string>();
            CounterAvailableFilters.Add(AvailableFilter.None, "1");
            CounterAvailableFilters.Add(AvailableFilter.Median, "2");
            CounterAvailableFilters.Add(AvailableFilter.Low, "3");
            CounterAvailableFilters.Add(AvailableFilter.High, "4");

            CounterSelectedFilters = AvailableFilter.None;
            LineVacantDistance = 2.25;
            CounterVacantDistance = 2.25;
            LineOccupiedThreshold = 0.2;
            CounterOccupiedThreshold = 0.2;
            // Chained assignment: both maximum distances start at 2.25, the same as the vacant
            // distances.
            LineMaxDistance = CounterMaxDistance = 2.25;
            SdNetwork = 1;
            // Called last with a null argument, after every default above has been assigned.
            ManageEchoMaskByFwRevision(null);

        }

        /// <summary>
        /// Populate collection box work mode
        /// </summary>
        private void InitFilterData()
        {
            // Only ObsWorkMode is cleared here; entries already in SelectedWorkMode are kept, and
            // the loop below adds to them.
            ObsWorkMode.Clear();
            ObsWorkMode.Add(new AvailableWorkMode { AvailableWorkModeKey = CpAvailableWorkMode.AboveCar, AvailableWorkModeText = UILabels.AboveCar.Localize() });
            ObsWorkMode.Add(new AvailableWorkMode { AvailableWorkModeKey = CpAvailableWorkMode.Lane, AvailableWorkModeText = UILabels.Lane.Localize() });
            // The Counter text is the localization key cast to string, not the result of
            // Localize() as used for the other two entries.
            ObsWorkMode.Add(new AvailableWorkMode { AvailableWorkModeKey = CpAvailableWorkMode.Counter, AvailableWorkModeText = (string)FENTATIA.Localization.Keys.Function.Counter.FunctionType });

            // Select works modes by default
            foreach (AvailableWorkMode mode in ObsWorkMode)
            {
                // Every mode starts selected. After one call on an empty list, SelectedWorkMode
                // holds the keys AboveCar, Lane and Counter as boxed objects, in that order.
                SelectedWorkMode.Add(mode.AvailableWorkModeKey);
            }
        }

        private void OnInputDelayTimerTick(object sender, EventArgs e)
        {
            // The timer is stopped first so this handler runs once per Start. It then refreshes
            // the bound filter text and applies the filters.
            _inputDelayTimer.Stop();
            OnPropertyChanged(nameof(FilterObjectText));
            RaiseApplyFiltersCommand();
        }

        /// <summary>
        /// Applies the filters.
        /// </summary>
        private void RaiseApplyFiltersCommand()
        {
            // The filter command runs only when CanExecute allows it; otherwise the tick has no
            // effect on the filtered view.
            if (ApplyFilters.CanExecute(null))
            {
                ApplyFilters.Execute(null);
            }
        }
        /// <summary>
        /// Works the same way as OnInputDelayTimerTick, but for the diagnostic filter text and the
        /// diagnostic filter command.
        /// </summary>
        private void OnInputDelayDiagnosticTimerTick(object sender, EventArgs e)
        {
            _inputDelayDiagnosticTimer.Stop();
            OnPropertyChanged(nameof(FilterDiagnosticObjectText));
            RaiseApplyFiltersDiagnosticCommand();
        }

        /// <summary>
        /// Applies the filters diagnostic.
        /// </summary>
        private void RaiseApplyFiltersDiagnosticCommand()
        {
            // Execute is skipped when CanExecute returns false.
            if (ApplyFiltersDiagnostic.CanExecute(null))
            {
                ApplyFiltersDiagnostic.Execute(null);
            }
        }
        #endregion Constructor

        #region Dispose

        /// <summary>
        /// deregister events
        /// </summary>
        internal void ReleaseEventHandle()
        {
            // The closing flag is set before any other step, so it is already true when
            // SensorsSource is cleared further down.
            SensorsSource.IsClosing = true;

            // With no sensors, no removal command is sent to the controller.
            if (SensorsSource.Any())
            {
                List<int> listUid = new List<int>();
                // Location entries are skipped. ToList takes a snapshot, so changes to
                // SensorsSource during the loop do not affect the enumeration.
                foreach (ModuleData moduleData in SensorsSource.Where(s => !s.IsLocation).ToList())
                {
                    // An id that does not resolve to an IModule is skipped without error.
                    IModule module = CurrInstallation[moduleData.Id] as IModule;
                    if (module != null)
                    {
                        listUid.Add(module.UId);
                        // The module's own UId is followed by the UIds of its input signals. A
                        // module with UId 10 and inputs 11 and 12 adds 10, 11 and 12.
                        listUid.AddRange(module.ProvidedSignals[SignalDirections.Input].Select((p) => p.UId));
                    }
                }

                // One command carries every collected id. If every entry is a location, the list
                // is empty and the command is still sent.
                CurrInstallation.CommunicationManager.SendCommand(
                    CommunicationManagerFactory.GetCommand_LiveFunctionsRemove(listUid));
            }

            //Link Events
            CurrInstallation.CommunicationManager.CommunicationChanged -=
                OnCommunicationChanged;

            // Each stored id from the constructor is released here, in a different order from the
            // one used to subscribe.
            EvtService.UnSubscribe(_observerIdControllerConnectionStatusEventModel);
            EvtService.UnSubscribe(_observerIdModulePropertyUpdateEventModel);
            EvtService.UnSubscribe(_observerIdEchoArrayUpdateEventModel);
            EvtService.UnSubscribe(_observerIdEchoImageUpdateEventModel);
            EvtService.UnSubscribe(_observerIdEchoMaskUpdateEventModel);
            EvtService.UnSubscribe(_observerIdControllerIsWorkingEventModel);
            EvtService.UnSubscribe(_observerIdCheckedChangedEventModel);
            EvtService.UnSubscribe(_observerIdModuleCpInErrorEventModel);
            EvtService.UnSubscribe(_observerIdModuleCarparkStatusEventModel);
            EvtService.UnSubscribe(_observerIdStartCalculateNeighboursEventModel);
            EvtService.UnSubscribe(_observerIdSmartDuplineCommandRequestEventModel);
            EvtService.UnSubscribe(_observerIdSendSmartDuplineEventModel);
            EvtService.UnSubscribe(_observerIdSmartDuplineCommandResponseEventModel);
            EvtService.UnSubscribe(_observerIdEchoAllFileGenerationEventModel);
            EvtService.UnSubscribe(_observerIdLaneSensorAboveModeEventModel);

            // This reverses the true value set in the constructor before the update thread
            // started.
            NotifyIsRunning = false;
            _inputDelayTimer.Stop();
            _inputDelayDiagnosticTimer.Stop();
            // The timer of the current CmdEchoArray is stopped before that command is replaced
            // with a fresh instance below.
            CmdEchoArray.StopTimer();
            // The collections are cleared after IsClosing was set at the start of this method.
            SensorsSource.Clear();
            DiagnosticErrorSource.Clear();

            //Array
            EchoArrayGraphsValues.Clear();
            //Image
            EchoImageGraphsValues.Clear();
            //Mask   
            EchoMaskGraphsValuesA.Clear();
            EchoMaskGraphsValuesB.Clear();
            EchoMaskGraphsValuesC.Clear();
            EchoMaskGraphsValuesD.Clear();
            EchoMaskGraphsValuesE.Clear();
            EchoMaskGraphsValuesHeight.Clear();
            EchoMaskGraphsValuesMaxDistance.Clear();
            EchoImageGraphsRaw.Clear();

            //remove the elements of combobox 
            ObsWorkMode.Clear();
            SelectedWorkMode.Clear();
            // These commands are replaced with fresh instances bound to this view model instead of
            // being deregistered and set to null.
            Confirm = new ConfirmCommand(this);
            StartAutoCalibration = new StartAutoCalibrationCommand(this);
            RefreshData = new RefreshDataCommand(this);
            CmdEchoArray = new EchoArrayCommand(this);
            CmdEchoMask = new EchoMaskCommand(this);
            CmdEchoImage = new EchoImageCommand(this);
            CmdGenerateAllGraphs = new GenerateAllGraphsImageCommand(this);
            EnableLocalButton = new EnableLocalButtonCommand(this);
            OverrideVacantDistanceCommand = new OverrideVacantDistanceCommand(this);
            StartAutoCalibration = new StartAutoCalibrationCommand(this);
            SelectAll = new SelectAllCommand(this);
            DeSelectAll = new DeSelectAllCommand(this);
            // DeregisterEvents is called on each remaining command before its property is set to
            // null, so the command detaches its own hooks while it is still referenced.
            ApplyFilters.DeregisterEvents();
            UpdateDiagnostic.DeregisterEvents();
            ClearDiagnosticData.DeregisterEvents();
            AddInErrorSelectedModules.DeregisterEvents();
            ApplyFiltersDiagnostic.DeregisterEvents();

            CmdClearChartData.DeregisterEvents();
            CmdUpdateEchoMask.DeregisterEvents();
            CmdUpdateCustomEchoMask.DeregisterEvents();
            CmdSetCustomEchoMask.DeregisterEvents();
            CmdOverrideContextMenuVacantDistanceCommand.DeregisterEvents();
            SetGlobalVacantDistance.DeregisterEvents();
            CmdCopyToClipboard.DeregisterEvents();
            WriteData.DeregisterEvents();

            ApplyLineSelectedMode.DeregisterEvents();
            ApplyLineSelectedBayWidth.DeregisterEvents();
            ApplyLineMainPeak.DeregisterEvents();
            ApplyLineCalLimit.DeregisterEvents();
            ApplyLineSelectedFilters.DeregisterEvents();
            ApplyLinePeaksZone.DeregisterEvents();
            ApplyLinePeaksLimit.DeregisterEvents();
            ApplyLineVacantDistance.DeregisterEvents();
            ApplyLineOccupiedThreshold.DeregisterEvents();
            ApplyLineMaxDistance.DeregisterEvents();
            ApplyLineSettingsToAll.DeregisterEvents();
            ClearDuplineRequestData.DeregisterEvents();

            ApplyCounterSelectedFilters.DeregisterEvents();
            ApplyCounterPeaksLimit.DeregisterEvents();
            ApplyCounterVacantDistance.DeregisterEvents();
            ApplyCounterOccupiedThreshold.DeregisterEvents();
            ApplyCounterSettingsToAll.DeregisterEvents();

            SendSmartDupline.DeregisterEvents();
            CmdGenerateChartsFile.DeregisterEvents();

            // These properties are null from here on, so any later access through them must check
            // for null.
            ApplyFilters = null;
            UpdateDiagnostic = null;
            ClearDiagnosticData = null;
            AddInErrorSelectedModules = null;
            ApplyFiltersDiagnostic = null;

            CmdClearChartData = null;
            CmdUpdateEchoMask = null;
            CmdUpdateCustomEchoMask = null;
            CmdSetCustomEchoMask = null;
            CmdOverrideContextMenuVacantDistanceCommand = null;
            SetGlobalVacantDistance = null;
            CmdCopyToClipboard = null;
            WriteData = null;

            ApplyLineSelectedMode = null;
            ApplyLineSelectedBayWidth = null;
            ApplyLineMainPeak = null;
            ApplyLineCalLimit = null;
            ApplyLineSelectedFilters = null;
            ApplyLinePeaksZone = null;
            ApplyLinePeaksLimit = null;
            ApplyLineVacantDistance = null;
            ApplyLineOccupiedThreshold = null;
            ApplyLineMaxDistance = null;
            ApplyLineSettingsToAll = null;
            ClearDuplineRequestData = null;

            ApplyCounterSelectedFilters = null;
            ApplyCounterPeaksLimit = null;
            ApplyCounterVacantDistance = null;
            ApplyCounterOccupiedThreshold = null;
            ApplyCounterSettingsToAll = null;

            SendSmartDupline = null;
            // The dequeued items are discarded; dummy only receives them.
            IEventModel dummy = default(IEventModel);
            // Empties the queue before returning. TryDequeue returns false when the queue turns
            // empty between Any and the call, and the loop then sleeps for ModuleInizialized
            // before checking again.
            while (_queueEvent.Any())
            {
                if (!_queueEvent.TryDequeue(out dummy))
                {
                    Thread.Sleep(ModuleInizialized);
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether [is Module Upgrading].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is Module Upgrading]; otherwise, <c>false</c>.
        /// </value>
        public bool IsUpdating
        {
            // Returns the backing field without any side effect.
            get
            {
                return _isUpdating;
            }
            set
            {
                // An unchanged value returns early, so PropertyChanged is raised only on a real
                // change.
                if (_isUpdating == value)
                {
                    return;
                }

                _isUpdating = value;
                OnPropertyChanged(nameof(IsUpdating));
            }
        }

        /// <summary>
        /// Private wrapper around _lstKeyPairs. ConcurrentQueue does not override Equals, so the
        /// setter compares by reference and raises PropertyChanged under the name "_queueEvent"
        /// only when a different queue instance is assigned.
        /// </summary>
        private ConcurrentQueue<IEventModel> _queueEvent
        {
            get
            {
                return _lstKeyPairs;
            }
            set
            {
                if (Equals(_lstKeyPairs, value))
                {
                    return;
                }

                _lstKeyPairs = value;
                OnPropertyChanged(nameof(_queueEvent));
            }
        }
        #endregion
    }
}
