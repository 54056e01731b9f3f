/*
 * Builds the car park diagnostic list and lets the user check module rows in bulk. UpdateData
 * clears pending remote requests and refills SensorsSource with one row per car park location
 * (ParentId -1), followed by one row per sensor or counter module, each linked to its location by
 * ParentId. Each module row takes its values from the module's option block and its lane, line and
 * position from the car park LLP manager. Once the list is filled, a single command asks the
 * communication manager to start live functions for every module and its output signals.
 * CheckAllModules then runs on a background thread over the same SensorsSource, using ParentId to
 * decide which rows to check, and clears IsWorking when it finishes.
 */
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Threading;
    using FENTATIA.Assets;
    using FENTATIA.Events;
    using FENTATIA.IO;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Management.CarParkLlpManager;
    using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
    using FENTATIA.Model.Tasks;
    using FENTATIA.Model.Tasks.V2;
    using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;
    using FENTATIA.ObjectModel;
    using FENTATIA.ObjectModel.OptionModels.CarParkModels;
    using FENTATIA.Localization;
    using FENTATIA.Localization.Keys;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands;
    using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ApplyCounter;
    using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ApplyLine;
    using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ChartManagement;
    using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Filters;
    using FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests;
    using FENTATIA.UI.Controls.CarParkDiagnosticManager.Events;
    using FENTATIA.UI.Extensions;

    public partial class UcCarParkDiagnosticManagerViewModel : BaseViewModel, ILiveSubscriber
    {
        #region Consts
        /// <summary>
        /// Status code written into ModuleDataStatus on every location and module row that
        /// UpdateData builds; ModuleModified is a separate code with a different value.
        /// </summary>
        public const Int32 ModuleInizialized = 10;
        public const Int32 ModuleModified = 12;
        #endregion

        #region Fields
        private Boolean _initDateTime;
        #endregion

        #region Commands
        #region Requests
        private ConfirmCommand _confirmCommand;
        private EnableLocalButtonCommand _enableLocalButtonCommand;
        private OverrideVacantDistanceCommand _overrideVacandDistanceCommand;
        private StartAutoCalibrationCommand _startAutoCalibrationCommand;
        private RefreshDataCommand _refreshDataCommand;
        private EchoArrayCommand _echoArrayCommand;
        private EchoMaskCommand _echoMaskCommand;
        private EchoImageCommand _echoImageCommand;
        private GenerateAllGraphsImageCommand _generatAllGraphsImageCommand;
        private SelectAllCommand _selectAllCommand;
        private DeSelectAllCommand _deSelectAllCommand;
        private ApplyFiltersCommand _applyFiltersCommand;
        private RefreshModuleDiagnosticCommand _refreshModuleDiagnosticCommand;
        private ColorTableCommand _dataColorCommand;
        private ClearModuleInErrorListCommand _clearModuleInErrorListcommand;
        private AddInErrorSelectedModulesCommand _addInErrorSelectedModulesCommand;
        private ApplyFiltersDiagnosticCommand _applyFiltersDiagnosticCommand;
        private ClearChartDataCommand _clearChartDataCommand;
        private UpdateEchoMaskCommand _updateEchoMaskCommand;
        private GetCustomEchoMaskCommand _getCustomEchoMaskCommand;
        private SetCustomEchoMaskCommand _setCustomEchoMaskCommand;
        private OverrideContextMenuCurrentVacantDistanceCommand _overrideContextMenuCurrentVacantDistanceCommand;
        private SetGlobalVacantDistanceCommand _setGlobalVacantDistanceCommand;
        private CopyToClipboard _copyToClipboard;
        private WriteDataCommand _writeDataCommand;

        #region Apply Line
        private ApplyLineSelectedModeCommand _applyLineSelectedModeCommand;
        private ApplyLineSelectedBayWidthCommand _applyLineSelectedBayWidthCommand;
        private ApplyLineMainPeakCommand _applyLineMainPeakCommand;
        private ApplyLineCalLimitCommand _applyLineCalLimitCommand;
        private ApplyLineSelectedFiltersCommand _applyLineSelectedFiltersCommand;
        private ApplyLinePeaksZoneCommand _applyLinePeaksZoneCommand;
        private ApplyLinePeaksLimitCommand _applyLinePeaksLimitCommand;
        private ApplyLineVacantDistanceCommand _applyLineVacantDistanceCommand;
        private ApplyLineOccupiedThresholdCommand _applyLineOccupiedThresholdCommand;
        private ApplyLineMaxDistanceCommand _applyLineMaxDistanceCommand;
        private ApplyLineColorTableCommand _applyLineColorTableCommand;
        private ApplyLineSettingsToAllCommand _applyLineSettingsToAllCommand;
        #endregion
        #region Apply Counter
        private ClearDuplineRequestDataCommand _clearDuplineRequestDataCommand;
        private ApplyCounterSelectedFiltersCommand _applyCounterSelectedFiltersCommand;
        private ApplyCounterPeaksLimitCommand _applyCounterPeaksLimitCommand;
        private ApplyCounterVacantDistanceCommand _applyCounterVacantDistanceCommand;
        private ApplyCounterOccupiedThresholdCommand _applyCounterOccupiedThresholdCommand;
        private ApplyCounterColorTableCommand _applyCounterColorTableCommand;
        private ApplyCounterSettingsToAllCommand _applyCounterSettingsToAllCommand;
        private ApplyCounterMaxDistanceCommand _applyCounterMaxDistanceCommand;
        private ApplyCounterSelectedBayWidthCommand _applyCounterSelectedBayWidthCommand;
        private ApplyCounterPeaksZoneCommand _applyCounterPeaksZoneCommand;
        private ApplyCounterCalLimitCommand _applyCounterCalLimitCommand;
        private ApplyCounterMainPeakCommand _applyCounterMainPeakCommand;

        #endregion
        private SendSmartDuplineCommand _sendSmartDuplineCommand;
        private LoadFromExcelCommand _loadFromExcelCommand;
        private GenerateChartsFileCommand _generatChartsFileCommand;
        #endregion
        #endregion

        #region Fields

        #region Private Collections
        private AsyncObservableCollection<EchoData> _echoArrayDataSource;
        private AsyncObservableCollection<EchoData> _customMaskDataSource;
        private AsyncObservableCollection<EchoData> _echoMask1DataSource;
        private AsyncObservableCollection<EchoData> _echoMask2DataSource;
        private AsyncObservableCollection<EchoData> _echoMask3DataSource;
        private AsyncObservableCollection<EchoData> _echoMask4DataSource;
        private AsyncObservableCollection<EchoData> _echoMask5DataSource;
        private AsyncObservableCollection<EchoData> _echoMask6DataSource;
        private AsyncObservableCollection<EchoData> _echoMask7DataSource;
        private AsyncObservableCollection<EchoData> _echoMask8DataSource;
        private AsyncObservableCollection<EchoData> _echoMask9DataSource;
        private AsyncObservableCollection<EchoData> _echoMask10DataSource;
        private IDictionary<Int32, Int32> _moduleAndCleanSignalUId;
        private IDictionary<Int32, Int32> _moduleAndOccupiedUId;
        private IDictionary<Int32, Int32> _moduleAndLaneSensorUId;
        private Boolean _sendingDuplineSignal;
        private ConcurrentQueue<IEventModel> _modulesEventQueue;
        private Thread _modulesEventThread;
        private bool _isAnormalModule;
        #endregion

        #region Events Observer Id
        private Int32 _observerIdModulePropertyUpdateEventModel;
        private Int32 _observerIdEchoArrayUpdateEventModel;
        private Int32 _observerIdEchoImageUpdateEventModel;
        private Int32 _observerIdEchoMaskUpdateEventModel;
        private Int32 _observerIdControllerConnectionStatusEventModel;
        private Int32 _observerIdControllerIsWorkingEventModel;
        private Int32 _observerIdCheckedChangedEventModel;
        private Int32 _observerIdModuleCpInErrorEventModel;
        private Int32 _observerIdModuleCarparkStatusEventModel;
        private Int32 _observerIdStartCalculateNeighboursEventModel;
        private Int32 _observerIdSmartDuplineCommandRequestEventModel;
        private Int32 _observerIdSendSmartDuplineEventModel;
        private Int32 _observerIdSmartDuplineCommandResponseEventModel;
        private Int32 _observerIdEchoAllFileGenerationEventModel;
        private Int32 _observerIdLaneSensorAboveModeEventModel;
        #endregion

        private Boolean _isAboveMode;
        private Boolean _isIn42ChDriver;
        private Localization _loc;
        private ListCollectionView _diactiveItems;
        /// <summary>
        /// Backing store for SensorsSource, one flat list that holds both row kinds: location rows
        /// have ParentId -1 and module rows have ParentId set to their location's UId; the
        /// check-all logic and the live activation step both tell the kinds apart this way.
        /// </summary>
        private AsyncObservableCollection<ModuleData> _sensorsSource;
        private ListCollectionView _diagnosticErrorItems;
        private AsyncObservableCollection<DiagnosticModuleData> _diagnosticErrorSource;
        /// <summary>
        /// Recomputed by CheckAllModulesThread as the number of non-location rows that are checked,
        /// counted across the whole list rather than one location.
        /// </summary>
        private Int32 _numberOfSelectedModule;
        private List<ModuleData> _checkedModules;
        private Visibility _firstModuleRevisionMax4;
        private Visibility _firstModuleRevision5;
        private Visibility _firstModuleRevision6;
        private Visibility _firstModuleRevision6AboveMode;
        private Boolean _isDone;
        private Boolean _isControllerConnected;
        private Boolean _isWorking;
        private Boolean _isNotifyLoked;
        private Boolean _isChartFileCreationIsExecution;
        private Boolean _tabChartSelected;
        private String _chartTitle;
        private String _additionalChartLabel;

        private String _textBlockDuplineCommands;
        private String _smartDuplineErrorCount;

        private readonly DispatcherTimer _inputDelayTimer;
        private String _filterObjectText;

        private readonly DispatcherTimer _inputDelayDiagnosticTimer;
        private Int32 _selectedDiagnosticInErrorIndex;
        #region Smartdupline

        #endregion

        #region Apply

        #region Fields
        private Dictionary<AvailableModeSensor, String> _comboLineSelected;
        private Dictionary<AvailableFilter, String> _laneFilters;
        private Dictionary<AvailableFilter, String> _counterFilters;
        #endregion

        #region Apply Line
        #endregion

        #region Apply Counter
        #endregion

        #endregion

        #region ProgressBarVisibility
        #endregion

        #region Echo Array Field
        #endregion

        #endregion

        #region Method

        #region private methods
        /// <summary>
        /// Rebuilds SensorsSource from the current installation and then starts live monitoring for
        /// the modules it added; the busy and notify flags are raised at the start and lowered only
        /// after the rows are built and activation has been sent.
        /// </summary>
        private void UpdateData()
        {
            IsInitData = true;
            IsNotifyLoked = true;

            // Pending requests on the remote smart task are cleared before the list is rebuilt,
            // which keeps queued work from targeting rows that are about to be replaced.
            BaseTaskParameters remoteParams = TaskParameterFactory.ClearAllRequests();
            TasksHolder.Instance.RemoteSmart.Start(remoteParams);

            // Clearing first means a repeated call replaces the rows instead of appending a second
            // copy of every location and module.
            this.SensorsSource.Clear();

            // Locations
            foreach (Model.Interfaces.ILocation location in CurrInstallation.AllLocations)
            {
                // Only car park locations get a row; any other family is skipped, and its modules
                // still get rows that point to its UId through ParentId.
                if (location.Family != ElementFamilies.Carpark)
                {
                    continue;
                }

                // ParentId -1 marks a top-level location row, and CheckAllModulesThread relies on
                // that value to leave locations out when owner is -1; the module-only fields are
                // filled with empty strings or zeros.
                ModuleData loc = new ModuleData(this)
                {
                    ParentId = -1,
                    Id = location.UId,
                    SinAddress = string.Empty,
                    Name = location.Name,
                    Llp = string.Empty,
                    DbVacantDistance = 0, VacantDistance = 0,
                    ModuleWorkModeTxt = string.Empty,
                    PartNumber = location.Family.Localize(),
                    Lane = 0,
                    Line = 0,
                    Position = 0,
                    ModuleStatus = 0
                };
                // Combo data is set up before the row is added to the list, so the row is complete
                // by the time it appears.
                loc.SetupComboData();

                loc.ModuleDataStatus = ModuleInizialized;
                this.SensorsSource.Add(loc);
            }

            // Modules            
            foreach (Model.Interfaces.IModule module in CurrInstallation.AllModules.Where(p => (p.PartNumber.IsCarParkSensorModule() || p.PartNumber.IsCarParkCounterModule()) && p.Revision.Current <= 7))
            {
                if (module.PartNumber.IsCarParkSensorModule() || module.PartNumber.IsCarParkCounterModule())
                {
                    // Get Llp
                    String formattedLlpString = String.Empty;
                    Int32 lane = 0;
                    Int32 line = 0;
                    Int32 position = 0;
                    // The LLP lookup goes through a token request; the `as` cast yields null when
                    // the response is of another type, and the null check below then covers that
                    // case.
                    GetLlpElementTokenResponse getLlpElemResp = CarParkLlpManager.Instance.ProcessToken(TokenFactory.GetLlpElementTokenRequest(module.UId)) as GetLlpElementTokenResponse;

                    // Without an LLP object the row keeps an empty Llp string and lane, line and
                    // position of 0.
                    if (getLlpElemResp != null && getLlpElemResp.CarParkLlpObj != null)
                    {
                        formattedLlpString = getLlpElemResp.CarParkLlpObj.Lane + "," + getLlpElemResp.CarParkLlpObj.Line + "," + getLlpElemResp.CarParkLlpObj.Position;
                        lane = getLlpElemResp.CarParkLlpObj.Lane;
                        line = getLlpElemResp.CarParkLlpObj.Line;
                        position = getLlpElemResp.CarParkLlpObj.Position;
                    }

                    if (module.PartNumber.IsCarParkSensorModule())
                    {
                        CarParkLaneModuleOptions opts = module.GetCarParkSensorModuleOptions();
                        // A sensor whose option block is null gets no row at all, so it is also
                        // left out of live activation below.
                        if (opts != null)
                        {
                            String modeDescription = String.Empty;
                            // Only the above-vehicle and lane modes get a localized description;
                            // any other mode value leaves ModuleWorkModeTxt empty.
                            if (opts.InstallationMode.Value == (Int32)AvailableModeSensor.AboveVehicle)
                            {
                                modeDescription = UILabels.AboveCar.Localize();
                            }
                            else if (opts.InstallationMode.Value == (Int32)AvailableModeSensor.Lane)
                            {
                                modeDescription = UILabels.Lane.Localize();
                            }

                            var sensorModule = new ModuleData(this)
                            {
                                PartNumber = module.PartNumber.ToUserString()
                            };
                            sensorModule.SetupComboData();
                            // ParentId is the module's current location UId, which places the
                            // module under that location's row.
                            sensorModule.ParentId = module.CurrentLocation.UId;
                            sensorModule.Id = module.UId;
                            sensorModule.SinAddress = module.FormattedSin;
                            sensorModule.Name = module.Name;
                            // Each Db value and its editable value are set from the same option in
                            // a single assignment, so every newly loaded row starts with the two
                            // equal.
                            sensorModule.DbColorTable = sensorModule.ColorTable = opts.ColorTable.Value;
                            sensorModule.DbSelectedMode = sensorModule.SelectedMode = opts.InstallationMode.Value;
                            // BayWidth is turned into a flag: only the option value 1 gives true,
                            // and 0 or any other value gives false.
                            sensorModule.DbSelectedBayWidth = sensorModule.SelectedBayWidth = opts.BayWidth.Value == 1;
                            sensorModule.DbSelectedFilters = sensorModule.SelectedFilters = opts.Filter.Value;
                            sensorModule.DbMainPeak = sensorModule.MainPeak = opts.MainPeak.Value;
                            sensorModule.DbCalLimit = sensorModule.CalLimit = opts.CalLimit.Value;
                            sensorModule.DbPeaksZone = sensorModule.PeaksZone = opts.PeaksZone.Value;
                            sensorModule.DbPeaksLimit = sensorModule.PeaksLimit = opts.PeaksLimit.Value;
                            sensorModule.DbVacantDistance = sensorModule.VacantDistance = opts.VacantDistance.Value;
                            sensorModule.DbOccupiedThreshold = sensorModule.OccupiedThreshold = opts.OccupiedThreshold.Value;
                            sensorModule.DbMaxDistance = sensorModule.MaxDistance = opts.MaxDistance.Value;
                            sensorModule.ModuleWorkModeTxt = modeDescription;
                            sensorModule.Llp = formattedLlpString;
                            sensorModule.Lane = lane;
                            sensorModule.Line = line;
                            sensorModule.Position = position;
                            sensorModule.ModuleStatus = 0;
                            sensorModule.ModuleDataStatus = ModuleInizialized;
                            this.SensorsSource.Add(sensorModule);
                        }
                    }
                    else if (module.PartNumber.IsCarParkCounterModule())
                    {
                        // Counter options have different names from the sensor options and are
                        // mapped onto the same ModuleData fields. DetectThreshold becomes
                        // OccupiedThreshold, PeakThreshold becomes MaxDistance, and Byte3Bit3,
                        // AlgorithmBit1, DpoBit and AlgorithmBit6 fill CalLimit, SelectedBayWidth,
                        // MainPeak and PeaksZone.
                        CarParkCounterModuleOptions opts = module.GetCarParkCounterModuleOptions();
                        if (opts != null)
                        {
                            var counterModule = new ModuleData(this)
                            {
                                ParentId = module.CurrentLocation.UId,
                                PartNumber = module.PartNumber.ToUserString()
                            };
                            counterModule.SetupComboData();
                            counterModule.Id = module.UId;
                            counterModule.SinAddress = module.FormattedSin;
                            counterModule.Name = module.Name;
                            counterModule.DbVacantDistance = counterModule.VacantDistance = opts.VacantDistance.Value;
                            counterModule.DbOccupiedThreshold = counterModule.OccupiedThreshold = opts.DetectThreshold.Value;
                            counterModule.DbMaxDistance = counterModule.MaxDistance = opts.PeakThreshold.Value;
                            counterModule.DbSelectedFilters = counterModule.SelectedFilters = opts.Filter.Value;
                            counterModule.DbColorTable = counterModule.ColorTable = opts.ColorTable.Value;
                            counterModule.DbCalLimit = counterModule.CalLimit = opts.Byte3Bit3.Value;
                            counterModule.DbSelectedBayWidth = counterModule.SelectedBayWidth = opts.AlgorithmBit1.Value;
                            counterModule.DbMainPeak = counterModule.MainPeak = opts.DpoBit.Value;
                            counterModule.DbPeaksZone = counterModule.PeaksZone = opts.AlgorithmBit6.Value;
                            counterModule.DbPeaksLimit = counterModule.PeaksLimit = opts.PeaksLimit.Value;
                            // Counter rows show the counter function type as their work mode,
                            // whereas sensor rows show a localized mode label.
                            counterModule.ModuleWorkModeTxt = Function.Counter.FunctionType;
                            counterModule.Llp = formattedLlpString;
                            counterModule.Lane = lane;
                            counterModule.Line = line;
                            counterModule.Position = position;
                            counterModule.ModuleStatus = 0;
                            counterModule.ModuleDataStatus = ModuleInizialized;
                            this.SensorsSource.Add(counterModule);
                        }
                    }

                }

            }

            // Activation runs whenever any row exists; if only location rows were added, the
            // command is still sent, with an empty id list.
            if (this.SensorsSource.Any())
            {
                // Activate the modules
                var toActivateIds = new List<Int32>();
                // Location rows are excluded through IsLocation, and the list is copied first so
                // the loop reads a fixed set of rows.
                foreach (ModuleData modData in this.SensorsSource.Where(s => !s.IsLocation).ToList())
                {
                    // The installation indexer looks the row id up again; when nothing is found,
                    // or the element is not a module, the cast gives null and the row adds no ids.
                    Model.Interfaces.IModule module = CurrInstallation[modData.Id] as Model.Interfaces.IModule;
                    if (module != null)
                    {
                        toActivateIds.Add(module.UId);
                        // Each module adds its own UId followed by the UIds of its output signals,
                        // so a module with two outputs adds three ids.
                        toActivateIds.AddRange(module.ProvidedSignals[Model.Common.SignalDirections.Output].Select(p => p.UId));
                    }
                }
                // All collected ids go out in one live-functions-add command instead of one
                // command per module.
                CurrInstallation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_LiveFunctionsAdd(toActivateIds));
            }

            IsInitData = false;
            IsWorking = false;
            IsNotifyLoked = false;
            // The tree expand request is published only after the busy and notify flags are
            // cleared, so the expand comes after the list has been rebuilt.
            EvtService.Publish(new ExpandAllNodesEventModel());
        }

        /// <summary>
        /// Returns as soon as the worker thread has started; IsWorking is raised here and cleared
        /// by CheckAllModulesThread when it finishes.
        /// </summary>
        public void CheckAllModules(Int32 owner)
        {
            this.IsWorking = true;

            Thread thread = new Thread(() => CheckAllModulesThread(owner));

            thread.Start();
        }

        private void CheckAllModulesThread(Int32 owner)
        {
            // Owner -1 selects every module row in the list; any other value selects only the
            // modules whose ParentId equals that location UId, so owner 17 checks just the modules
            // under location 17.
            if (owner == -1)
            {
                // Rows that are already checked are filtered out, so only rows that actually
                // change state are touched.
                List<ModuleData> notCheckedModules = this.SensorsSource.Where(p => p.ParentId != -1 && p.IsChecked == false).ToList();
                foreach (var item in notCheckedModules)
                    item.SetIsCheckedWithoutNotify(true);
            }
            else
            {
                List<ModuleData> notCheckedModules = this.SensorsSource.Where(p => p.ParentId == owner && p.IsChecked == false).ToList();
                foreach (var item in notCheckedModules)
                    item.SetIsCheckedWithoutNotify(true);

            }
            // The count covers all module rows, not just those under owner: with 3 modules already
            // checked elsewhere and 4 checked here, the result is 7.
            this.NumberOfSelectedModule = this.SensorsSource.Where(p => p.ParentId != -1 && p.IsChecked == true).Count();
            // The count is refreshed after NumberOfSelectedModule is set and before IsWorking is
            // cleared.
            this.UpdateNumberOfSelectedModules();
            this.IsWorking = false;
        }

        /// <summary>
        /// Mirrors CheckAllModules: it raises IsWorking, hands the work to a new thread running
        /// UnCheckAllModulesThread with the same owner, and returns at once.
        /// </summary>
        public void UnCheckAllModules(Int32 owner)
        {
            this.IsWorking = true;

            Thread thread = new Thread(() => UnCheckAllModulesThread(owner));

            thread.Start();
        }
        #endregion

        #endregion

    }
}
