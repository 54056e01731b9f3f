/*
 * Backs a WPF car park sensor panel. It builds one row per car park location and one per
 * qualifying sensor module from the installation, and keeps those rows both in a bindable list and
 * in an id-keyed dictionary. Task results and controller events arrive on the event service's
 * thread, are only enqueued there, and a background thread hands them one at a time to the UI
 * dispatcher, where ExecuteEvent routes them by type to handlers that refresh rows, charts, the
 * log and a progress bar. Live signal and module status arrive separately through
 * UpdateElementStatus. The constructor must build every collection and option list before
 * UpdateData runs, and ReleaseEventHandle must be called to write rows back, unsubscribe and stop
 * the worker thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using DevExpress.Data.Filtering;
using FENTATIA.Events;
using FENTATIA.IO.Events;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.LiveSignals;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.CarPark8Manager.Commands;
using FENTATIA.UI.Controls.CarPark8Manager.Commands.Filters;
using FENTATIA.UI.Controls.CarPark8Manager.Commands.Request;

namespace FENTATIA.UI.Controls.CarPark8Manager
{
    /// <summary>
    /// Exposes rows, command objects, option dictionaries and chart series as bindable properties.
    /// Each command class receives this instance in the constructor and works through its public
    /// members. Location rows carry ParentId -1, and every query that wants module rows filters
    /// that value out.
    /// </summary>
    public class UcCarPark8ViewModel : BaseViewModel, ILiveSubscriber
    {
        #region Members

        /// <summary>
        /// Id returned by the prefix subscription to sensor task events. ReleaseEventHandle passes
        /// it back to UnSubscribe, so it must keep the value obtained in the constructor.
        /// </summary>
        private int _sensorv8EventObserver;
        /// <summary>
        /// Backing field for ActivityStatus. Its PropertyChanged event is relayed to IsWorking,
        /// IsNotWorking and ActivityStatusText by OnActivityStatusPropertyChanged.
        /// </summary>
        private CarPark8ActivitiesStatus _activityStatus;
        private ChartDataText _chartDataText;
        /// <summary>
        /// Starts false in the constructor and is only changed through the IsDone setter, which
        /// raises a notification on real changes.
        /// </summary>
        private bool _isDone;

        /// <summary>
        /// Reads the manager singleton on every access instead of caching it. It is used only in
        /// UpdateData, to turn each module UId into its line-lane-position object.
        /// </summary>
        private CarParkLlpManager CpManager
        {
            get { return CarParkLlpManager.Instance; }
        }

        #endregion

        #region UpdateData

        /// <summary>
        /// Id of the exact-name subscription to controller connection events, released in
        /// ReleaseEventHandle next to the sensor event subscription.
        /// </summary>
        private int _observerIdControllerConnectionStatusEventModel;

        /// <summary>
        /// Index from row id to row, kept in step with SensorSources by AddItemsListRow and
        /// RemoveItemsListRow. Location rows use the location UId and module rows the module UId,
        /// so both kinds share one key space. Every event handler looks rows up here and skips
        /// modules that have no entry.
        /// </summary>
        public Dictionary<int, SensorData> DicItemsList;

        /// <summary>
        /// Fills SensorSources in two passes: car park locations first, then the sensor modules in
        /// the order of their line-lane-position objects. IsInitData is true for the whole pass and
        /// false afterwards, so bindings can tell a bulk load from user edits. It is called once
        /// from the constructor after every option dictionary exists, because module rows receive
        /// those dictionaries here.
        /// </summary>
        private void UpdateData()
        {
            IsInitData = true;
            SensorSources.Clear();

            var locations = CurrInstallation.AllLocations;
            foreach (var itemLocations in locations)
            {
                // Only locations of the car park family become rows. Locations of any other family
                // are skipped, and modules placed in them still point at their UId through
                // ParentId.
                if (itemLocations.Family == ElementFamilies.Carpark)
                {
                    var item = new SensorData(this);

                    // ParentId -1 marks a location row. CheckedModules, GetFirstSelectedModuleId
                    // and ReleaseEventHandle rely on it to exclude locations from module work.
                    item.ParentId = -1;
                    item.Id = itemLocations.UId;
                    item.Name = itemLocations.Name;
                    item.PartNumber = string.Empty;
                    item.IsLocation = true;
                    // Both cells are collapsed, so module-only and sensor-only columns stay hidden
                    // on location rows.
                    item.OnlyIfSensor = Visibility.Collapsed;
                    item.OnlyIfModule = Visibility.Collapsed;

                    AddItemsListRow(item);
                }
            }

            // The key's own comparison sets the order, so rows are added by line-lane-position
            // whatever the installation order is. SortedList.Add throws when two keys compare
            // equal, so each listed module needs a distinct position.
            SortedList<CarParkLlpObject, IModule> sortedModules = new SortedList<CarParkLlpObject, IModule>();
            // Keeps only modules whose part number passes the V8 sensor test and whose current
            // revision is above 7. A module at revision 7 or lower gets no row and is invisible to
            // every handler.
            var modules = CurrInstallation.AllModules.Where(p => p.PartNumber.IsCarParkSensorV8() && p.Revision.Current > 7);
            foreach (var currModule in modules)
            {
                // A module whose token cannot be resolved to a position object is skipped
                // entirely.
                CarParkLlpObject llp = CpManager.ProcessGetLlpElementTokenAsCarParkLlpObject(currModule.UId);
                if (llp == null)
                    continue;

                // Positions that convert to 0 or less are left out, so only modules with a
                // positive line-lane-position value are listed.
                if (llp.GetLineLanePositionToInt() > 0)
                {
                    sortedModules.Add(llp, currModule);
                }
            }

            // Enumerating the sorted list yields keys in ascending order, and that fixes the order
            // in which module rows enter the grid.
            foreach (var sensorToProcess in sortedModules)
            {
                CarParkLlpObject llp = sensorToProcess.Key;
                IModule currModule = sensorToProcess.Value;

                var item = new SensorData(this);

                // Points the module row at its location row by UId. That location row exists only
                // if the location belongs to the car park family.
                item.ParentId = currModule.CurrentLocation.UId;
                item.Id = currModule.UId;
                item.Name = currModule.Name;
                item.PartNumber = currModule.PartNumber;
                item.SinAddress = currModule.FormattedSin;
                item.IsLocation = false;
                item.OnlyIfModule = Visibility.Visible;
                // Counter modules keep the module cells visible but collapse the sensor-only
                // cells.
                item.OnlyIfSensor = currModule.PartNumber.IsCarParkCounterModule() ? Visibility.Collapsed : Visibility.Visible;
                item.Llp = llp.GetLineLanePositionToString();
                INetwork net = currModule.GetNetwork();
                // Label used as the chart header later on, built from SIN, line-lane-position, bus
                // network address and module address. For example, bus 2 and address 5 end the
                // text with " BUS=2 ADD=5".
                item.sensorHolderTxt = "SIN=" + item.SinAddress + " LLP=" + item.Llp + " BUS=" + net.NetworkAddress.ToString() + " ADD=" + currModule.AddressAsByte().ToString();
                #region UpdateViewModelData
                // When the module has no V8 base options, the row is still added, but without
                // DataStatus, option lists or the view model and diagnostic set-up below.
                var svBaseOptions = currModule.GetCarParkV8BaseOptions();
                if (svBaseOptions != null)
                {
                    item.DataStatus = svBaseOptions.DataStatus;
                    // The same label is also written onto the options object, next to the copy
                    // kept on the row.
                    svBaseOptions.sensorHolderTxt = item.sensorHolderTxt;

                    // Each row receives references to the view model's shared dictionaries, not
                    // copies. All rows therefore read the same index-to-label tables built in the
                    // constructor.
                    item.FilterMeasList = FilterMeasList;
                    item.NearPeakOutList = NearPeakOutList;
                    item.TotalPeakOutList = TotalPeakOutList;
                    item.PeakMissedList = PeakMissedList;
                    item.TotalPeakList = TotalPeakList;
                    item.AreaNumSampleList = AreaNumSampleList;
                    item.AreaMinDiffValueList = AreaMinDiffValueList;
                    item.MaskWidthList = MaskWidthList;
                    item.NearPositionSampleList = NearPositionSampleList;
                    item.NearPeakValueList = NearPeakValueList;
                    item.FarPositionSampleList = FarPositionSampleList;
                    item.FarPeakValueList = FarPeakValueList;
                    item.EnableNoPeakCheckList = EnableNoPeakCheckList;
                    item.CrossTalkLevelList = CrossTalkLevelList;
                    item.CrossTalkCounterList = CrossTalkCounterList;

                    // Runs after the lists are assigned. It then prepares the row's diagnostic
                    // state, and both steps are members of the row itself.
                    item.UpdateViewModelData();
                    item.InitializeDiagnostic();
                }
                #endregion

                // A new id enters both the dictionary and SensorSources, and so becomes visible in
                // the grid.
                AddItemsListRow(item);
            }

            // Cleared only after both passes, so a listener sees a single true-to-false transition
            // for the whole load.
            IsInitData = false;
        }

        /// <summary>
        /// Handles a finished settings read. Each listed module that has a row reloads its view
        /// model data from the model, and modules without a row are ignored. The reading flag is
        /// then cleared, and StopProgressBar hides the bar and resets the activity status if it is
        /// still in progress.
        /// </summary>
        private void UpdateDataReadCompletedEventModel(FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.DataReadCompletedEventModel evt)
        {
            foreach (var module in evt.ModuleRead)
            {
                SensorData sensor = GetItemsListRow(module.UId);
                if (sensor != null)
                {
                    sensor.UpdateViewModelData();
                }
            }
            ActivityStatus.IsReadingSettings = false;
            StopProgressBar();
        }

        /// <summary>
        /// Handles a finished write. It copies each module's DataStatus from its V8 options onto
        /// its row, skipping modules that lack either, then clears the writing flag and stops the
        /// progress bar.
        /// </summary>
        private void UpdateDataWriteEventModel(FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.DataWriteEventModel evt)
        {
            foreach (var module in evt.ModuleWrite)
            {
                SensorData sensor = GetItemsListRow(module.UId);
                CarParkBaseOptions options = module.GetCarParkV8BaseOptions();
                // Both the options and the row are required; a module missing either keeps its
                // previous status on screen.
                if (options != null && sensor != null)
                {
                    sensor.DataStatus = options.DataStatus;
                }
            }
            ActivityStatus.IsWritingSettings = false;
            StopProgressBar();
        }

        /// <summary>
        /// Handles calibration progress. Rows whose options report CalibrationStarted get the
        /// IsCalibrating bit added without touching their other bits. If no module in the event has
        /// started, the progress bar stops at once. Otherwise it keeps running, and the bits are
        /// cleared later by StopProgressBar, which removes IsCalibrating from every row while
        /// ActivityStatus.IsCalibrating is set.
        /// </summary>
        private void UpdateCalibrateSensorEventModel(FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.CalibrateSensorEventModel evt)
        {
            bool calibStarted = false;
            foreach (var module in evt.ModuleCalibrated)
            {
                SensorData sensor = GetItemsListRow(module.UId);
                CarParkBaseOptions options = module.GetCarParkV8BaseOptions();
                if (options != null && sensor != null)
                {
                    sensor.DataStatus = options.DataStatus;
                    if (options.CalibrationStarted)
                    {
                        calibStarted = true;
                        sensor.SensorStatusFlag |= SensorData.SensorStatusEnum.IsCalibrating;
                    }
                }
            }
            // Example: of three modules reported, one with CalibrationStarted keeps the bar
            // running; with none started the bar stops here.
            if (calibStarted == false)
            {
                StopProgressBar();
            }
        }

        /// <summary>
        /// Handles a finished diagnostic read. Each listed row refreshes its diagnostic from the
        /// model, then the reading flag is cleared and the bar stopped.
        /// </summary>
        private void UpdateReadDiagnosticEventModel(FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ReadDiagnosticEventModel evt)
        {
            foreach (var module in evt.ModuleRead)
            {
                SensorData sensor = GetItemsListRow(module.UId);
                if (sensor != null)
                {
                    sensor.UpdateDiagnostic();
                }
            }
            ActivityStatus.IsReadingDiagnostic = false;
            StopProgressBar();
        }

        /// <summary>
        /// When true, every peak result immediately starts another peak read for the same module,
        /// so reading repeats until the flag is cleared. When false, the next result ends the peak
        /// activity.
        /// </summary>
        public bool IsReadPeakContinuos = false;
        /// <summary>
        /// While true, each chart result starts the read for the next id in
        /// RequestedGraphRowIdList. Once it is false, the next chart result ends the sequence.
        /// </summary>
        public bool IsReadChart = false;
        /// <summary>
        /// Refreshes the peak data of the reporting module's row and redraws only the status and
        /// peak series from it. It then ends or restarts the read according to IsReadPeakContinuos.
        /// </summary>
        private void UpdateReadPeakDataEventModel(FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ReadPeakDataEventModel evt)
        {
            // A result for a module without a row draws nothing but still goes through the
            // end-or-restart step below.
            var sensor = GetItemsListRow(evt.ModuleRead.UId);
            if (sensor != null)
            {
                sensor.UpdateChartPeak();
                PopulateChartPeak(sensor);
            }

            if (IsReadPeakContinuos == false)
            {
                ActivityStatus.IsReadingPeak = false;
                StopProgressBar();
            }
            else
            {
                // Builds start parameters for the same module and starts the task again.
                // IsReadingPeak stays true, so the activity status keeps showing a peak read.
                var parameters =
                    TaskParameterFactory.GetStartParametersV8ReadPeakData(evt.ModuleRead);
                TasksHolder.Instance.RemoteSmart.Start(parameters);
                ActivityStatus.IsReadingPeak = true;
            }
        }
        /// <summary>
        /// Only ends the frame activity and stops the progress bar; the reply's content is not read
        /// here.
        /// </summary>
        private void UpdateSmartDuplineEventModel(FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.SmartDuplineReplayEventModel evt)
        {

            ActivityStatus.IsSmartDuplineFrame = false;
            StopProgressBar();
        }
        /// <summary>
        /// Handles one chart result and drives a chained read over RequestedGraphRowIdList. The
        /// result is drawn; then, while IsReadChart is set and ids remain, the front id is read
        /// next and removed. Example: with ids [7, 9], one result starts module 7 and leaves [9]
        /// with RemainingModules 1. The next starts 9 and leaves [] with 0, and the third takes the
        /// else branch and resets the text, the flag and the bar.
        /// </summary>
        private void UpdateReadChartEventModel(FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ReadChartDataEventModel evt)
        {
            var sensor = GetItemsListRow(evt.ChartDataRead.UId);
            if (sensor != null)
            {
                sensor.UpdateChart();
                PopulateChart(sensor);
            }

            if ((RequestedGraphRowIdList.Count > 0)&&(IsReadChart))
            {

                // If the front id does not resolve to a module with V8 options, no task is started
                // and the id stays at the front of the list.
                if (CurrInstallation[RequestedGraphRowIdList[0]] is IModule selectedModule)
                {
                    CarParkBaseOptions svBaseOptions = selectedModule.GetCarParkV8BaseOptions();
                    if (svBaseOptions != null)
                    {
                        // The requested chart type is the OR of the selected chart flags, as
                        // computed by the ChartSelected getter.
                        svBaseOptions.ChartDatTypeRequested = ChartSelected;

                        var parameters = TaskParameterFactory.GetStartParametersV8ReadChartData(selectedModule);
                        TasksHolder.Instance.RemoteSmart.Start(parameters);
                        // The id is removed only after its task has started, and RemainingModules
                        // then mirrors the ids still waiting.
                        RequestedGraphRowIdList.RemoveAt(0);
                        RemainingModules = RequestedGraphRowIdList.Count;
                    }
                }
            }
            else
            {
                // Restores the read-all button label and ends the chart activity, whether the list
                // emptied or IsReadChart was cleared.
                IsReadChart = false;
                ReadChartText = Carpark.CommandV8.ReadAllChartSelected;
                ActivityStatus.IsReadingChart = false;
                StopProgressBar();
            }
        }

        /// <summary>
        /// Refreshes only the status and peak series and leaves the other charts as they were. Each
        /// series is cleared before refilling, so old points never mix with new ones.
        /// </summary>
        private void PopulateChartPeak(SensorData sensor)
        {
            StatusGraphValues.Clear();
            StatusGraphValues.AddRange(LoadChartData(sensor.StatusGraphsValues));

            PeakGraphValues.Clear();
            PeakGraphValues.AddRange(LoadChartData(sensor.PeakGraphsValues));
        }

        /// <summary>
        /// Copies all of a row's chart buffers into the bound series and sets the two header texts.
        /// Each series is cleared, then refilled with one point per buffer entry. The last block
        /// builds a synthetic far-analysis trace from the row's near and far position selections.
        /// </summary>
        private void PopulateChart(SensorData sensor)
        {
            SensorHolderDescription = sensor.sensorHolderTxt;
            SensorDescription = sensor.sensorTxt;

            NearPeakOutGraphValues.Clear();
            PeakMissedGraphValues.Clear();
            TotalPeakOutGraphValues.Clear();
            TotalPeakGraphValues.Clear();
            AreaGraphValues.Clear();
            // StatusGraphValues is cleared and refilled here as well as in PopulateChartPeak, so
            // either call leaves it holding the row's latest status buffer.
            StatusGraphValues.Clear();

            NearPeakOutGraphValues.AddRange(LoadChartData(sensor.NearPeakOutGraphsValues));
            PeakMissedGraphValues.AddRange(LoadChartData(sensor.PeakMissedGraphsValues));
            TotalPeakOutGraphValues.AddRange(LoadChartData(sensor.TotalPeakOutGraphsValues));
            TotalPeakGraphValues.AddRange(LoadChartData(sensor.TotalPeakGraphsValues));
            AreaGraphValues.AddRange(LoadChartData(sensor.AreaGraphsValues));
            StatusGraphValues.AddRange(LoadChartData(sensor.StatusGraphsValues));

            MeasureGraphValues.Clear();
            ReferenceGraphValues.Clear();
            MaskGraphValues.Clear();
            PeakGraphValues.Clear();
            CrossTalkGraphValues.Clear();

            MeasureGraphValues.AddRange(LoadChartData(sensor.Measure128GraphsValues));
            ReferenceGraphValues.AddRange(LoadChartData(sensor.Reference128GraphsValues));
            MaskGraphValues.AddRange(LoadChartData(sensor.MaskGraphsValues));
            PeakGraphValues.AddRange(LoadChartData(sensor.PeakGraphsValues));
            CrossTalkGraphValues.AddRange(LoadChartData(sensor.CrossTalkGraphsValues));

            // Builds a 0/255 step trace marking the window between the near and far positions. A
            // selection s maps to sample (s + 1) * 8. Example: near 2 and far 5 give 24 and 48, so
            // indexes 0 to 23 are 0, indexes 24 to 47 are 255 and indexes 48 to 128 are 0, 129
            // points in all. A selection of 15 puts its boundary at 128, the last index.
            List<int> buffer = new List<int>();
            int nearPosition = (sensor.NearPositionSampleSelected + 1) * 8;
            int farPosition = (sensor.FarPositionSampleSelected + 1) * 8;
            for (int z = 0; z < nearPosition; z++)
            {
                buffer.Add(0);
            }
            for (int z = nearPosition; z < farPosition; z++)
            {
                buffer.Add(255);
            }
            for (int z = farPosition; z < 129; z++)
            {
                buffer.Add(0);
            }
            FarAnalysisGraphValues.Clear();
            FarAnalysisGraphValues.AddRange(LoadChartData(buffer));
        }

        private void CalculateGraphReferenceLimits()
        {
        }

        /// <summary>
        /// Converts a buffer into chart points whose Index is the buffer position and whose Value
        /// is the entry. An empty buffer gives no points and so an empty series.
        /// </summary>
        private HashSet<ChartData> LoadChartData(List<int> buffer)
        {
            var points = new HashSet<ChartData>();
            for (int i = 0; i < buffer.Count; i++)
            {
                points.Add(new ChartData { Index = i, Value = buffer[i] });
            }
            return points;
        }
        #endregion

        #region UpdateStatus
        /// <summary>
        /// Applies one live sample to the matching row. Signal samples change the row's BayStatus
        /// bit; module samples for V8 sensors rebuild the diagnostic byte on the module's options
        /// and refresh the row's diagnostic. Samples without a live object id, or for objects that
        /// have no row, change nothing.
        /// </summary>
        public void UpdateElementStatus(LiveSignalData lvData)
        {
            // A sample that carries no live information is ignored.
            LiveSignalInfo lvInfo = lvData.GetLiveSignalInformation();
            if (lvInfo == null)
                return;

            if (!lvInfo.LiveObjectUid.HasValue)
                return;

            if (lvInfo is FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfo_Signal)
            {
                FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfo_Signal lvSig = lvInfo as FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfo_Signal;
                if (lvSig.LiveObjectUid.HasValue)
                {
                    // The signal must still exist in the installation and be of signal type;
                    // otherwise the cast yields null and the sample is dropped.
                    ISignal sig = CurrInstallation[lvSig.LiveObjectUid.Value] as ISignal;
                    // Only signals in the car park work mode whose provider is a module can
                    // change a row's bay flag.
                    if (sig != null && sig.CurrentWorkMode == SignalModalities.In_Real_Digital_Carpark && sig.Provider is IModule)
                    {
                        var sensorModule = sig.Provider as IModule;
                        if (sensorModule.PartNumber.IsCarParkModule())
                        {
                            SensorData sensor = GetItemsListRow(sensorModule.UId);
                            if (sensor != null)
                            {
                                // Any state above zero sets the bay flag, and zero or below clears
                                // it. The OR and AND-NOT keep every other flag bit as it was.
                                if (lvSig.LiveObjectState > 0)
                                {
                                    sensor.SensorStatusFlag |= SensorData.SensorStatusEnum.BayStatus;
                                }
                                else
                                {
                                    sensor.SensorStatusFlag &= ~SensorData.SensorStatusEnum.BayStatus;
                                }
                            }
                        }
                    }
                }
            }
            if (lvInfo is FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfo_Module)
            {
                FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfo_Module lvModule = lvInfo as FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfo_Module;
                // Looks the module up by the live object id. A missing or non-V8 module, or one
                // with no row or options, is skipped.
                IModule sensorModule = CurrInstallation[lvModule.LiveObjectUid.Value] as IModule;
                if (sensorModule != null && sensorModule.PartNumber.IsCarParkSensorV8())
                {
                    SensorData sensor = GetItemsListRow(sensorModule.UId);
                    CarParkBaseOptions options = sensorModule.GetCarParkV8BaseOptions();
                    if (options != null && sensor != null)
                    {
                        // Starts from zero on every sample, so the byte written reflects only this
                        // sample and no earlier diagnostic bit is carried over. Each AND-NOT
                        // branch therefore leaves its bit at zero.
                        DiagnosticByteEnum diagnostic = 0;
                        // SensorPresent is raised when the module reports it is absent and left
                        // clear when it is present. Example: an absent module with a power drop
                        // yields SensorPresent | Power.
                        if (lvModule.IsModulePresent)
                        {
                            diagnostic &= ~DiagnosticByteEnum.SensorPresent;
                        }
                        else
                        {
                            diagnostic |= DiagnosticByteEnum.SensorPresent;
                        }
                        if (lvModule.PowVoltageDrop)
                        {
                            diagnostic |= DiagnosticByteEnum.Power;
                        }
                        else
                        {
                            diagnostic &= ~DiagnosticByteEnum.Power;
                        }
                        if (lvModule.DVoltageDrop)
                        {
                            diagnostic |= DiagnosticByteEnum.PowerD;
                        }
                        else
                        {
                            diagnostic &= ~DiagnosticByteEnum.PowerD;
                        }
                        if (lvModule.BaseHolderFault)
                        {
                            diagnostic |= DiagnosticByteEnum.BaseHolder;
                        }
                        else
                        {
                            diagnostic &= ~DiagnosticByteEnum.BaseHolder;
                        }
                        if (lvModule.LocalButtonFault)
                        {
                            diagnostic |= DiagnosticByteEnum.Buttom;
                        }
                        else
                        {
                            diagnostic &= ~DiagnosticByteEnum.Buttom;
                        }
                        if (lvModule.CalibrationError)
                        {
                            diagnostic |= DiagnosticByteEnum.CalError;
                        }
                        else
                        {
                            diagnostic &= ~DiagnosticByteEnum.CalError;
                        }
                        if (lvModule.SensorError)
                        {
                            diagnostic |= DiagnosticByteEnum.SensorError;
                        }
                        else
                        {
                            diagnostic &= ~DiagnosticByteEnum.SensorError;
                        }
                        if (lvModule.CrossTalk)
                        {
                            diagnostic |= DiagnosticByteEnum.CrossTalk;
                        }
                        else
                        {
                            diagnostic &= ~DiagnosticByteEnum.CrossTalk;
                        }

                        // Written to the options before UpdateDiagnostic, which refreshes the
                        // row's diagnostic display.
                        options.DiagnostcByte = diagnostic;
                        sensor.UpdateDiagnostic();
                    }
                }
            }
        }

        /// <summary>
        /// Appends a task log line numbered by the log's current count. With two entries already
        /// present, the text "Done" becomes "2:  Done". The bool marks error lines.
        /// </summary>
        private void UpdateLogEventModel(FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.LogEventModel evt)
        {
            KeyValuePair<bool, string> newitem = new KeyValuePair<bool, string>(evt.IsErrorLog, string.Format("{0}:  {1}", LogText.Count, evt.LogText));
            LogText.Add(newitem);
        }

        /// <summary>
        /// The expected time counts seconds, because the progress timer advances one unit per
        /// one-second tick.
        /// </summary>
        private void UpdateProgressBarEventModel(FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ProgressBarEventModel evt)
        {
            StartProgressBar(evt.ExpectedTime);
        }

        /// <summary>
        /// Public entry point with the same numbered format as task log events; lines are not
        /// marked as errors unless asked.
        /// </summary>
        public void AddElementToStatusLog(string textToAdd, bool isErrorLog = false)
        {
            KeyValuePair<bool, string> newitem = new KeyValuePair<bool, string>(isErrorLog, string.Format("{0}:  {1}", LogText.Count, textToAdd));
            LogText.Add(newitem);
        }

        /// <summary>
        /// Only the Connected status yields true; any other status marks the controller as
        /// disconnected.
        /// </summary>
        private void UpdateControllerStatus(ControllerConnectionStatusEventModel controllerConnectionStatusEventModel)
        {
            IsControllerConnected = controllerConnectionStatusEventModel.ControllerStatus == ControllerConnectionStatusEventModel.ControllerConnectionStatus.Connected;
        }
        #endregion

        #region Items managmet

        /// <summary>
        /// Returns null for unknown ids, and every event handler checks for that before touching a
        /// row.
        /// </summary>
        public SensorData GetItemsListRow(int id)
        {
            if (DicItemsList.ContainsKey(id))
                return DicItemsList[id];
            else
                return null;

        }
        /// <summary>
        /// A new id goes into both the dictionary and SensorSources. For an id already present,
        /// only the dictionary entry is replaced while SensorSources keeps the earlier row object,
        /// so lookups and the grid then hold different instances for that id.
        /// </summary>
        public void AddItemsListRow(SensorData rowToAdd)
        {
            if (!DicItemsList.ContainsKey(rowToAdd.Id))
            {
                DicItemsList.Add(rowToAdd.Id, rowToAdd);
                SensorSources.Add(rowToAdd);
            }
            else
            {
                DicItemsList[rowToAdd.Id] = rowToAdd;
            }
        }

        /// <summary>
        /// Removes the row from both structures; an unknown id is ignored.
        /// </summary>
        public void RemoveItemsListRow(int id)
        {
            if (DicItemsList.ContainsKey(id))
            {
                SensorSources.Remove(DicItemsList[id]);
                DicItemsList.Remove(id);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resolves the installation singleton on each access. Every lookup by UId in this class
        /// goes through it.
        /// </summary>
        public Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here. Status objects, the queue, row collections and option dictionaries
        /// must exist before UpdateData, which fills rows and hands them the dictionaries.
        /// Subscriptions come after the rows exist and before the worker thread starts, and events
        /// raised in between wait in the queue. The timer must exist before StopProgressBar, which
        /// stops it.
        /// </summary>
        public UcCarPark8ViewModel()
        {
            LockEventsForCheckedModuels = false;
            // Created first because IsWorking, ActivityStatusText and StopProgressBar all read it.
            ActivityStatus = new CarPark8ActivitiesStatus(this);
            ChartDataText = new ChartDataText(this);

            _queueEvent = new ConcurrentQueue<IEventModel>();
            IsDone = false;

            // Each collection gets its default view, and the view binds to that view object rather
            // than to the raw collection.
            SensorSources = new AsyncObservableCollection<SensorData>();
            SensorSourcesViewSource = CollectionViewSource.GetDefaultView(SensorSources);
            SelectedSensors = new List<SensorData>();
            DicItemsList = new Dictionary<int, SensorData>();
            LogText = new AsyncObservableCollection<KeyValuePair<bool, string>>();
            LogTextViewSource = CollectionViewSource.GetDefaultView(LogText);

            // Every command receives this view model. Those listed in ReleaseEventHandle have
            // their events deregistered there.
            SelectAll = new SelectAllCommand(this);
            DeSelectAll = new DeSelectAllCommand(this);
            ReadSettings = new ReadSensorSettingsCommand(this);
            ReadDiagnostic = new ReadSensorDiagnosticCommand(this);
            WriteSettings = new WriteSensorSettingsCommand(this);
            UpdateChartValue = new UpdateChartValueCommand(this);
            CalibrateSensor = new CalibrateSensorCommand(this);
            ReadPeakData = new ReadPeakCommand(this);
            ReadAllChartSelected = new ReadAllChartSelectedCommand(this);
            ClearLogs = new ClearLogsCommand(this);
            CopyLogsToClipboard = new CopyLogsToClipboardCommand(this);
            CopyChartToClipboard = new CopyChartToClipboard(this);
            CopyChartToFile = new CopyChartToFile(this);
            SendSmartDupline1 = new SendSmartDuplineCommand1(this);
            SendSmartDupline2 = new SendSmartDuplineCommand2(this);
            SendReferenceGraphValue = new SendReferenceGraphValueCommand(this);
            ConfirmCommand = new ConfirmCommand(this);

            NearPeakOutGraphValues = new AsyncObservableCollection<ChartData>();
            NearPeakOutGraphValuesViewSource = CollectionViewSource.GetDefaultView(NearPeakOutGraphValues);

            PeakMissedGraphValues = new AsyncObservableCollection<ChartData>();
            PeakMissedGraphValuesViewSource = CollectionViewSource.GetDefaultView(PeakMissedGraphValues);

            TotalPeakOutGraphValues = new AsyncObservableCollection<ChartData>();
            TotalPeakOutGraphValuesViewSource = CollectionViewSource.GetDefaultView(TotalPeakOutGraphValues);

            TotalPeakGraphValues = new AsyncObservableCollection<ChartData>();
            TotalPeakGraphValuesViewSource = CollectionViewSource.GetDefaultView(TotalPeakGraphValues);

            AreaGraphValues = new AsyncObservableCollection<ChartData>();
            AreaGraphValuesViewSource = CollectionViewSource.GetDefaultView(AreaGraphValues);

            StatusGraphValues = new AsyncObservableCollection<ChartData>();
            StatusGraphValuesViewSource = CollectionViewSource.GetDefaultView(StatusGraphValues);

            MeasureGraphValues = new AsyncObservableCollection<ChartData>();
            MeasureGraphViewSource = CollectionViewSource.GetDefaultView(MeasureGraphValues);

            ReferenceGraphValues = new AsyncObservableCollection<ChartData>();
            ReferenceGraphViewSource = CollectionViewSource.GetDefaultView(ReferenceGraphValues);
            // Only the reference series is sorted by Index in its view; the other series show
            // points in the order they were added.
            ReferenceGraphViewSource.SortDescriptions.Add(new SortDescription("Index", ListSortDirection.Ascending));

            MaskGraphValues = new AsyncObservableCollection<ChartData>();
            MaskGraphValuesViewSource = CollectionViewSource.GetDefaultView(MaskGraphValues);

            PeakGraphValues = new AsyncObservableCollection<ChartData>();
            PeakGraphValuesViewSource = CollectionViewSource.GetDefaultView(PeakGraphValues);

            CrossTalkGraphValues = new AsyncObservableCollection<ChartData>();
            CrossTalkGraphValuesViewSource = CollectionViewSource.GetDefaultView(CrossTalkGraphValues);

            FarAnalysisGraphValues = new AsyncObservableCollection<ChartData>();
            FarAnalysisGraphValuesViewSource = CollectionViewSource.GetDefaultView(FarAnalysisGraphValues);

            SensorHolderDescription = "";

            // ChartList must exist before ChartSelected is assigned, because the setter clears and
            // refills it.
            ChartCollection = new ObservableCollection<ChartItem>();
            ChartList = new List<Object>();
            ChartCollection.Add(new ChartItem() { Key = ChartDataTypeEnum.P1Measure128, Text = Carpark.ChartList.P1_Measure128 });
            ChartCollection.Add(new ChartItem() { Key = ChartDataTypeEnum.P2Reference128, Text = Carpark.ChartList.P2_Reference128 });
            ChartCollection.Add(new ChartItem() { Key = ChartDataTypeEnum.P3CrossTalk, Text = Carpark.ChartList.P3_CrossTalk });
            ChartCollection.Add(new ChartItem() { Key = ChartDataTypeEnum.P4History, Text = Carpark.ChartList.P4_History });
            // Assigning All stores each of the four chart flags that All contains, and the getter
            // afterwards reports their OR.
            ChartSelected = ChartDataTypeEnum.All;

            // Each option dictionary maps a setting index to its display label, with keys running
            // contiguously from 0. Labels join fixed numbers with localized words; here index 0
            // uses the FilterMeas0 label and the other indexes use FilterMeas1.
            FilterMeasList = new Dictionary<int, string>();
            FilterMeasList.Add(0, "1 " + Carpark.ComboLabelParameterV8.FilterMeas0);
            FilterMeasList.Add(1, "2 " + Carpark.ComboLabelParameterV8.FilterMeas1);
            FilterMeasList.Add(2, "4 " + Carpark.ComboLabelParameterV8.FilterMeas1);
            FilterMeasList.Add(3, "8 " + Carpark.ComboLabelParameterV8.FilterMeas1);
            FilterMeasList.Add(4, "16 " + Carpark.ComboLabelParameterV8.FilterMeas1);
            FilterMeasList.Add(5, "24 " + Carpark.ComboLabelParameterV8.FilterMeas1);
            FilterMeasList.Add(6, "32 " + Carpark.ComboLabelParameterV8.FilterMeas1);
            FilterMeasList.Add(7, "48 " + Carpark.ComboLabelParameterV8.FilterMeas1);

            // The four peak-count lists share keys 0 to 3. In PeakMissedList and TotalPeakList,
            // index 3 holds the Disable label instead of a count.
            NearPeakOutList = new Dictionary<int, string>();
            NearPeakOutList.Add(0, "1 " + Carpark.ComboLabelParameterV8.Peak0);
            NearPeakOutList.Add(1, "2 " + Carpark.ComboLabelParameterV8.Peak1);
            NearPeakOutList.Add(2, "3 " + Carpark.ComboLabelParameterV8.Peak1);
            NearPeakOutList.Add(3, "4 " + Carpark.ComboLabelParameterV8.Peak1);

            TotalPeakOutList = new Dictionary<int, string>();
            TotalPeakOutList.Add(0, "1 " + Carpark.ComboLabelParameterV8.Peak0);
            TotalPeakOutList.Add(1, "2 " + Carpark.ComboLabelParameterV8.Peak1);
            TotalPeakOutList.Add(2, "3 " + Carpark.ComboLabelParameterV8.Peak1);
            TotalPeakOutList.Add(3, "4 " + Carpark.ComboLabelParameterV8.Peak1);

            PeakMissedList = new Dictionary<int, string>();
            PeakMissedList.Add(0, "1 " + Carpark.ComboLabelParameterV8.Peak0);
            PeakMissedList.Add(1, "2 " + Carpark.ComboLabelParameterV8.Peak1);
            PeakMissedList.Add(2, "3 " + Carpark.ComboLabelParameterV8.Peak1);
            PeakMissedList.Add(3, Carpark.ComboLabelParameterV8.Disable);

            TotalPeakList = new Dictionary<int, string>();
            TotalPeakList.Add(0, "1 " + Carpark.ComboLabelParameterV8.Peak0);
            TotalPeakList.Add(1, "2 " + Carpark.ComboLabelParameterV8.Peak1);
            TotalPeakList.Add(2, "3 " + Carpark.ComboLabelParameterV8.Peak1);
            TotalPeakList.Add(3, Carpark.ComboLabelParameterV8.Disable);

            // Keys 0 to 6 step by five samples from 25 to 55, and key 7 holds the Disable label.
            AreaNumSampleList = new Dictionary<int, string>();
            AreaNumSampleList.Add(0, "25 " + Carpark.ComboLabelParameterV8.Samples);
            AreaNumSampleList.Add(1, "30 " + Carpark.ComboLabelParameterV8.Samples);
            AreaNumSampleList.Add(2, "35 " + Carpark.ComboLabelParameterV8.Samples);
            AreaNumSampleList.Add(3, "40 " + Carpark.ComboLabelParameterV8.Samples);
            AreaNumSampleList.Add(4, "45 " + Carpark.ComboLabelParameterV8.Samples);
            AreaNumSampleList.Add(5, "50 " + Carpark.ComboLabelParameterV8.Samples);
            AreaNumSampleList.Add(6, "55 " + Carpark.ComboLabelParameterV8.Samples);
            AreaNumSampleList.Add(7, Carpark.ComboLabelParameterV8.Disable);

            // Keys 0 to 6 step by five points from 20 to 50.
            AreaMinDiffValueList = new Dictionary<int, string>();
            AreaMinDiffValueList.Add(0, "20 " + Carpark.ComboLabelParameterV8.Points);
            AreaMinDiffValueList.Add(1, "25 " + Carpark.ComboLabelParameterV8.Points);
            AreaMinDiffValueList.Add(2, "30 " + Carpark.ComboLabelParameterV8.Points);
            AreaMinDiffValueList.Add(3, "35 " + Carpark.ComboLabelParameterV8.Points);
            AreaMinDiffValueList.Add(4, "40 " + Carpark.ComboLabelParameterV8.Points);
            AreaMinDiffValueList.Add(5, "45 " + Carpark.ComboLabelParameterV8.Points);
            AreaMinDiffValueList.Add(6, "50 " + Carpark.ComboLabelParameterV8.Points);
            AreaMinDiffValueList.Add(7, "55 " + Carpark.ComboLabelParameterV8.Disable);

            // Four mask widths, one to four percent, for keys 0 to 3.
            MaskWidthList = new Dictionary<int, string>();
            MaskWidthList.Add(0, "1 " + MeasureUnit.Symbol.Percentage);
            MaskWidthList.Add(1, "2 " + MeasureUnit.Symbol.Percentage);
            MaskWidthList.Add(2, "3 " + MeasureUnit.Symbol.Percentage);
            MaskWidthList.Add(3, "4 " + MeasureUnit.Symbol.Percentage);

            // Sixteen position labels for keys 0 to 15; FarPositionSampleList repeats the same
            // set. PopulateChart maps a near or far selection s to sample (s + 1) * 8, so
            // selections 0 to 15 give samples 8 to 128.
            NearPositionSampleList = new Dictionary<int, string>();
            NearPositionSampleList.Add(0, "0.41" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(1, "0.68" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(2, "0.95" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(3, "1.23" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(4, "1.50" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(5, "1.77" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(6, "2.04" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(7, "2.32" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(8, "2.59" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(9, "2.86" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(10, "3.14" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(11, "3.41" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(12, "3.68" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(13, "3.95" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(14, "4.23" + MeasureUnit.Symbol.Meter);
            NearPositionSampleList.Add(15, "4.50" + MeasureUnit.Symbol.Meter);

            // Key 0 disables the check, and keys 1 to 7 rise by ten points from 10 to 70.
            // FarPeakValueList below uses the same table.
            NearPeakValueList = new Dictionary<int, string>();
            NearPeakValueList.Add(0, Carpark.ComboLabelParameterV8.Disable);
            NearPeakValueList.Add(1, "10 " + Carpark.ComboLabelParameterV8.Points);
            NearPeakValueList.Add(2, "20 " + Carpark.ComboLabelParameterV8.Points);
            NearPeakValueList.Add(3, "30 " + Carpark.ComboLabelParameterV8.Points);
            NearPeakValueList.Add(4, "40 " + Carpark.ComboLabelParameterV8.Points);
            NearPeakValueList.Add(5, "50 " + Carpark.ComboLabelParameterV8.Points);
            NearPeakValueList.Add(6, "60 " + Carpark.ComboLabelParameterV8.Points);
            NearPeakValueList.Add(7, "70 " + Carpark.ComboLabelParameterV8.Points);

            FarPositionSampleList = new Dictionary<int, string>();
            FarPositionSampleList.Add(0, "0.41" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(1, "0.68" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(2, "0.95" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(3, "1.23" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(4, "1.50" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(5, "1.77" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(6, "2.04" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(7, "2.32" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(8, "2.59" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(9, "2.86" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(10, "3.14" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(11, "3.41" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(12, "3.68" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(13, "3.95" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(14, "4.23" + MeasureUnit.Symbol.Meter);
            FarPositionSampleList.Add(15, "4.50" + MeasureUnit.Symbol.Meter);

            FarPeakValueList = new Dictionary<int, string>();
            FarPeakValueList.Add(0, Carpark.ComboLabelParameterV8.Disable);
            FarPeakValueList.Add(1, "10 " + Carpark.ComboLabelParameterV8.Points);
            FarPeakValueList.Add(2, "20 " + Carpark.ComboLabelParameterV8.Points);
            FarPeakValueList.Add(3, "30 " + Carpark.ComboLabelParameterV8.Points);
            FarPeakValueList.Add(4, "40 " + Carpark.ComboLabelParameterV8.Points);
            FarPeakValueList.Add(5, "50 " + Carpark.ComboLabelParameterV8.Points);
            FarPeakValueList.Add(6, "60 " + Carpark.ComboLabelParameterV8.Points);
            FarPeakValueList.Add(7, "70 " + Carpark.ComboLabelParameterV8.Points);

            // Two-entry list: 0 is the Disable label and 1 the Enable label.
            EnableNoPeakCheckList = new Dictionary<int, string>();
            EnableNoPeakCheckList.Add(0, Carpark.ComboLabelParameterV8.Disable);
            EnableNoPeakCheckList.Add(1, Carpark.ComboLabelParameterV8.Enable);

            // Cross-talk levels from 5 to 20 points in steps of five for keys 0 to 3.
            CrossTalkLevelList = new Dictionary<int, string>();
            CrossTalkLevelList.Add(0, "5 " + Carpark.ComboLabelParameterV8.Points);
            CrossTalkLevelList.Add(1, "10 " + Carpark.ComboLabelParameterV8.Points);
            CrossTalkLevelList.Add(2, "15 " + Carpark.ComboLabelParameterV8.Points);
            CrossTalkLevelList.Add(3, "20 " + Carpark.ComboLabelParameterV8.Points);


            // Keys 0 to 2 give one to three measures, and key 3 holds the Disable label.
            CrossTalkCounterList = new Dictionary<int, string>();
            CrossTalkCounterList.Add(0, "1 " + Carpark.ComboLabelParameterV8.Measures);
            CrossTalkCounterList.Add(1, "2 " + Carpark.ComboLabelParameterV8.Measures);
            CrossTalkCounterList.Add(2, "3 " + Carpark.ComboLabelParameterV8.Measures);
            CrossTalkCounterList.Add(3, Carpark.ComboLabelParameterV8.Disable);

            // Both repeating modes start off, so the first peak or chart result ends its activity.
            // The button texts start at their read labels.
            IsReadPeakContinuos = false;
            ReadPeakText = Carpark.CommandV8.ReadPeakData;

            IsReadChart = false;
            ReadChartText = Carpark.CommandV8.ReadAllChartSelected;

            // Both smart Dupline network numbers start at 1; the data values keep their default of
            // 0.
            SdNetwork1 = 1;
            SdNetwork2 = 1;

            // Starts empty, so RemainingModules is 0 and RemainingModulesVisibility is Hidden.
            RequestedGraphRowIdList = new List<int>();
            RequestedGraphRowIdList1 = new List<int>();
            RequestedGraphRowIdList.Clear();
            RemainingModules = RequestedGraphRowIdList.Count;

            UpdateData();

            // Prefix subscription: any event whose name starts with this text reaches
            // ObservedEvent, which only enqueues it.
            _sensorv8EventObserver = EvtService.Subscribe(
                ObservedEvent,
                "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.",
				BaseEventFilter.FilterRules.StartsWith);

            // Exact-name subscription for controller connection changes, routed through the same
            // queue and worker.
            _observerIdControllerConnectionStatusEventModel = EvtService.Subscribe(
                ObservedEvent,
                ControllerConnectionStatusEventModel.Name,
                BaseEventFilter.FilterRules.Match);

            // A background thread does not keep the process alive on its own. NotifyIsRunning must
            // be true before Start, or the loop would exit on its first check.
            _tUpdate = new Thread(CheckDequeue) {IsBackground = true};
            NotifyIsRunning = true;
            _tUpdate.Start();

            // Relays activity changes to the derived properties the view binds to.
            ActivityStatus.PropertyChanged += OnActivityStatusPropertyChanged;

            // One-second ticks at Render priority. Each tick counts as one second of the expected
            // time passed to StartProgressBar.
            _progressBarTimer = new DispatcherTimer(DispatcherPriority.Render);
            _progressBarTimer.Interval = new TimeSpan(0, 0, 0, 1);
            _progressBarTimer.Tick += OnInputDelayTimerTick;

            // Puts the bar in its idle state: hidden, "0 %" and timer stopped.
            StopProgressBar();
            // Initial connection state; later changes arrive as connection events.
            IsControllerConnected = CurrInstallation.CommunicationManager.IsConnected;
        }

        #endregion

        #region Activity Status

        /// <summary>
        /// Relays every ActivityStatus property change except IsInProgress to IsWorking,
        /// IsNotWorking and ActivityStatusText.
        /// </summary>
        private void OnActivityStatusPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!e.PropertyName.Equals("IsInProgress"))
            {
                OnPropertyChanged("IsWorking");
                OnPropertyChanged("IsNotWorking");
                OnPropertyChanged("ActivityStatusText");
            }
        }

        /// <summary>
        /// Private setter, assigned once in the constructor. Assigning it raises the derived
        /// properties as well as ActivityStatus itself.
        /// </summary>
        public CarPark8ActivitiesStatus ActivityStatus
        {
            get
            {
                return _activityStatus;
            }
            private set
            {
                if (Equals(_activityStatus, value))
                    return;

                _activityStatus = value;

                OnPropertyChanged("IsWorking");
                OnPropertyChanged("IsNotWorking");
                OnPropertyChanged("ActivityStatusText");
                OnPropertyChanged("ActivityStatus");
            }
        }

        public ChartDataText ChartDataText
        {
            get
            {
                return _chartDataText;
            }
            private set
            {
                if (Equals(_chartDataText, value))
                    return;

                _chartDataText = value;

                OnPropertyChanged("ChartDataText");
            }
        }

        public bool IsDone
        {
            get
            {
                return _isDone;
            }
            set
            {
                if (_isDone == value)
                    return;

                _isDone = value;
                OnPropertyChanged("IsDone");
            }
        }

        /// <summary>
        /// Built anew on each access as a list of selected module rows. Location rows never count,
        /// even when selected. A caller that reads it twice, such as UpdateNumberOfCheckedModules,
        /// evaluates it twice.
        /// </summary>
        public IList<SensorData> CheckedModules
        {
            get
            {
                return SensorSources.Where(p => (p.ParentId != -1) && p.IsSelected).ToList();
            }
        }

        /// <summary>
        /// True only while UpdateData is filling rows.
        /// </summary>
        private bool _isInitData = false;

        public bool IsInitData
        {
            get
            {
                return _isInitData;
            }
            set
            {
                if (_isInitData == value)
                    return;

                _isInitData = value;
                OnPropertyChanged("IsInitData");
            }
        }

        /// <summary>
        /// Each log entry pairs an error flag with its numbered text. Numbering relies on Count, so
        /// entries are only ever appended.
        /// </summary>
        private AsyncObservableCollection<KeyValuePair<bool, string>> _logText;
        public AsyncObservableCollection<KeyValuePair<bool, string>> LogText
        {
            get
            {
                return _logText;
            }
            set
            {
                if (Equals(_logText, value))
                    return;

                _logText = value;

                OnPropertyChanged("LogText");
            }
        }

        private ICollectionView _logTextViewSource;
        public ICollectionView LogTextViewSource
        {
            get
            {
                return _logTextViewSource;
            }
            set
            {
                if (Equals(_logTextViewSource, value))
                    return;

                _logTextViewSource = value;

                OnPropertyChanged("LogTextViewSource");
            }
        }

        #endregion

        #region Events and queue management

        /// <summary>
        /// Hands events from the event service's thread to the worker thread. ConcurrentQueue
        /// allows enqueue and dequeue on different threads without an explicit lock.
        /// </summary>
        private readonly ConcurrentQueue<IEventModel> _queueEvent;
        /// <summary>
        /// Worker running CheckDequeue; ReleaseEventHandle joins it.
        /// </summary>
        private readonly Thread _tUpdate;
        private bool _notifyIsRunning;
        /// <summary>
        /// Resolved through the factory on each access; subscribe and unsubscribe both go through
        /// it.
        /// </summary>
        public IEventService EvtService
        {
            get
            {
                return FactoryEventService.GetEventService();
            }
        }
        /// <summary>
        /// Loop condition for CheckDequeue, cleared in ReleaseEventHandle to end the thread.
        /// </summary>
        private bool NotifyIsRunning
        {
            get
            {
                return _notifyIsRunning;
            }
            set
            {
                if (_notifyIsRunning == value)
                    return;

                _notifyIsRunning = value;

                OnPropertyChanged("NotifyIsRunning");
            }
        }

        /// <summary>
        /// Polls the queue until NotifyIsRunning is cleared. An empty queue sleeps 50 ms, a
        /// dequeued event is passed to the application dispatcher through InvokeIfRequired at
        /// Normal priority, and a failed dequeue sleeps 10 ms. Events are taken one at a time in
        /// arrival order.
        /// </summary>
        private void CheckDequeue()
        {
            while (NotifyIsRunning)
            {
                if (_queueEvent.Any() == false)
                {
                    Thread.Sleep(50);
                    continue;
                }

                IEventModel evtToSend = null;

                if (_queueEvent.TryDequeue(out evtToSend))
                {
                    System.Windows.Application.Current.Dispatcher.InvokeIfRequired(() =>
                    {
                        ExecuteEvent(evtToSend);
                    }, DispatcherPriority.Normal);
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Runs on whatever thread the event service raises on and only enqueues, so no row or UI
        /// state is touched on that thread.
        /// </summary>
        private void ObservedEvent(IEventArgs ea)
        {
            _queueEvent.Enqueue(ea.Event);
        }

        /// <summary>
        /// Routes an event to its handler by runtime type. The first matching test wins, and types
        /// not listed are dropped without effect.
        /// </summary>
        private void ExecuteEvent(IEventModel arg)
        {
            if (arg is FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.DataReadCompletedEventModel)
                UpdateDataReadCompletedEventModel(arg as FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.DataReadCompletedEventModel);
            else if (arg is FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.DataWriteEventModel)
                UpdateDataWriteEventModel(arg as FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.DataWriteEventModel);
            else if (arg is FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ReadDiagnosticEventModel)
                UpdateReadDiagnosticEventModel(arg as FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ReadDiagnosticEventModel);
            else if (arg is FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ReadPeakDataEventModel)
                UpdateReadPeakDataEventModel(arg as FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ReadPeakDataEventModel);
            else if (arg is FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.CalibrateSensorEventModel)
                UpdateCalibrateSensorEventModel(arg as FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.CalibrateSensorEventModel);
            else if (arg is FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ReadChartDataEventModel)
                UpdateReadChartEventModel(arg as FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ReadChartDataEventModel);
            else if (arg is FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.SmartDuplineReplayEventModel)
                UpdateSmartDuplineEventModel(arg as FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.SmartDuplineReplayEventModel);
            else if (arg is FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.LogEventModel)
                UpdateLogEventModel(arg as FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.LogEventModel);
            else if (arg is FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ProgressBarEventModel)
                UpdateProgressBarEventModel(arg as FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ProgressBarEventModel);
            else if (arg is FENTATIA.IO.Events.ControllerConnectionStatusEventModel)
                UpdateControllerStatus(arg as FENTATIA.IO.Events.ControllerConnectionStatusEventModel);

        }

        /// <summary>
        /// Shutdown sequence. It first writes each module row back to the model with
        /// UpdateModelData, then detaches handlers, unsubscribes both observers and deregisters the
        /// commands. It clears rows, the log and several series, stops the worker with Join, stops
        /// the timer and empties the queue. A stopped thread cannot be started again, so the
        /// instance is not reusable afterwards.
        /// </summary>
        internal void ReleaseEventHandle()
        {
            // Location rows are skipped; only module rows carry model data to write back.
            foreach (SensorData sensor in SensorSources)
            {
                if (sensor.ParentId != -1)
                {
                    sensor.UpdateModelData();
                }
            }

            // Detached before the collections are cleared, so later status changes no longer reach
            // this instance.
            ActivityStatus.PropertyChanged -= OnActivityStatusPropertyChanged;

            EvtService.UnSubscribe(_sensorv8EventObserver);
            EvtService.UnSubscribe(_observerIdControllerConnectionStatusEventModel);
            SelectAll.DeregisterEvents();
            DeSelectAll.DeregisterEvents();
            ReadSettings.DeregisterEvents();
            ReadDiagnostic.DeregisterEvents();
            WriteSettings.DeregisterEvents();
            CalibrateSensor.DeregisterEvents();
            ReadPeakData.DeregisterEvents();
            ReadAllChartSelected.DeregisterEvents();
            SendSmartDupline1.DeregisterEvents();
            SendSmartDupline2.DeregisterEvents();
            SendReferenceGraphValue.DeregisterEvents();
            ClearLogs.DeregisterEvents();
            CopyLogsToClipboard.DeregisterEvents();
            CopyChartToClipboard.DeregisterEvents();
            CopyChartToFile.DeregisterEvents();

            NearPeakOutGraphValues.Clear();
            PeakMissedGraphValues.Clear();
            TotalPeakOutGraphValues.Clear();
            TotalPeakGraphValues.Clear();
            CrossTalkGraphValues.Clear();

            SensorSources.Clear();
            SelectedSensors.Clear();
            DicItemsList.Clear();
            LogText.Clear();

            // Clearing the flag ends the loop at its next check, and Join blocks the caller until
            // the worker has returned.
            NotifyIsRunning = false;
            _tUpdate.Join();

            _progressBarTimer.Stop();
            _progressBarTimer.Tick -= OnInputDelayTimerTick;

            IEventModel evtToSend = null;
            // Any events still queued at this point are discarded without being executed.
            while (_queueEvent.Any())
            {
                if (!_queueEvent.TryDequeue(out evtToSend))
                {
                    Thread.Sleep(10);
                    continue;
                }
            }
        }
        #endregion

        public const int ModuleInizialized = 10;
        public const int ModuleAlignByField = 11;
        public const int ModuleModified = 12;
        public const int ModuleAlignByFieldError = 12;

        private bool _isControllerConnected;
        /// <summary>
        /// Set in the constructor from the communication manager and afterwards by
        /// UpdateControllerStatus.
        /// </summary>
        public bool IsControllerConnected
        {
            get
            {
                return _isControllerConnected;
            }
            set
            {
                if (_isControllerConnected == value)
                    return;

                _isControllerConnected = value;

                OnPropertyChanged("IsControllerConnected");
            }
        }
        /// <summary>
        /// Two sets of smart Dupline inputs, suffixes 1 and 2, each with a network number and five
        /// data values bound to the view.
        /// </summary>
        private int _sdNetwork1;
        private int _sdData11;
        private int _sdData12;
        private int _sdData13;
        private int _sdData14;
        private int _sdData15;

        private int _sdNetwork2;
        private int _sdData21;
        private int _sdData22;
        private int _sdData23;
        private int _sdData24;
        private int _sdData25;
        public int SdData11
        {
            get
            {
                return _sdData11;
            }
            set
            {
                if (_sdData11 == value)
                    return;

                _sdData11 = value;

                OnPropertyChanged("SdData11");
            }
        }

        public int SdData12
        {
            get
            {
                return _sdData12;
            }
            set
            {
                if (_sdData12 == value)
                    return;

                _sdData12 = value;

                OnPropertyChanged("SdData12");
            }
        }

        public int SdData13
        {
            get
            {
                return _sdData13;
            }
            set
            {
                if (_sdData13 == value)
                    return;

                _sdData13 = value;

                OnPropertyChanged("SdData13");
            }
        }

        public int SdData14
        {
            get
            {
                return _sdData14;
            }
            set
            {
                if (_sdData14 == value)
                    return;

                _sdData14 = value;

                OnPropertyChanged("SdData14");
            }
        }

        public int SdData15
        {
            get
            {
                return _sdData15;
            }
            set
            {
                if (_sdData15 == value)
                    return;

                _sdData15 = value;

                OnPropertyChanged("SdData15");
            }
        }

        public int SdNetwork1
        {
            get
            {
                return _sdNetwork1;
            }
            set
            {
                if (_sdNetwork1 == value)
                    return;

                _sdNetwork1 = value;

                OnPropertyChanged("SdNetwork1");
            }
        }

        public int SdData21
        {
            get
            {
                return _sdData21;
            }
            set
            {
                if (_sdData21 == value)
                    return;

                _sdData21 = value;

                OnPropertyChanged("SdData21");
            }
        }

        public int SdData22
        {
            get
            {
                return _sdData22;
            }
            set
            {
                if (_sdData22 == value)
                    return;

                _sdData22 = value;

                OnPropertyChanged("SdData22");
            }
        }

        public int SdData23
        {
            get
            {
                return _sdData23;
            }
            set
            {
                if (_sdData23 == value)
                    return;

                _sdData23 = value;

                OnPropertyChanged("SdData23");
            }
        }

        public int SdData24
        {
            get
            {
                return _sdData24;
            }
            set
            {
                if (_sdData24 == value)
                    return;

                _sdData24 = value;

                OnPropertyChanged("SdData24");
            }
        }

        public int SdData25
        {
            get
            {
                return _sdData25;
            }
            set
            {
                if (_sdData25 == value)
                    return;

                _sdData25 = value;

                OnPropertyChanged("SdData25");
            }
        }

        public int SdNetwork2
        {
            get
            {
                return _sdNetwork2;
            }
            set
            {
                if (_sdNetwork2 == value)
                    return;

                _sdNetwork2 = value;

                OnPropertyChanged("SdNetwork2");
            }
        }


        /// <summary>
        /// The setter also raises CheckedModules and NumberOfSelectedModules, because both are
        /// computed from this collection.
        /// </summary>
        private AsyncObservableCollection<SensorData> _sensorSources;
        public AsyncObservableCollection<SensorData> SensorSources
        {
            get
            {
                return _sensorSources;
            }
            set
            {
                if (Equals(_sensorSources, value))
                    return;

                _sensorSources = value;

                OnPropertyChanged("CheckedModules");
                OnPropertyChanged("NumberOfSelectedModules");
                OnPropertyChanged("SensorSources");
            }
        }
        private ICollectionView _sensorSourcesViewSource;
        public ICollectionView SensorSourcesViewSource
        {
            get
            {
                return _sensorSourcesViewSource;
            }
            set
            {
                if (Equals(_sensorSourcesViewSource, value))
                    return;

                _sensorSourcesViewSource = value;

                OnPropertyChanged("SensorSourcesViewSource");
            }
        }

        /// <summary>
        /// Also raises CurrentSelectedRowProperty, whose text depends on whether a row is selected;
        /// the comparison is by reference.
        /// </summary>
        private SensorData _selectedSensor;
        public SensorData SelectedSensor
        {
            get
            {
                return _selectedSensor;
            }
            set
            {
                if (_selectedSensor == value)
                    return;

                _selectedSensor = value;

                OnPropertyChanged("CurrentSelectedRowProperty");
                OnPropertyChanged("SelectedSensor");
            }
        }

        /// <summary>
        /// Created empty in the constructor and cleared in ReleaseEventHandle.
        /// </summary>
        private List<SensorData> _selectedSensors;
        public List<SensorData> SelectedSensors
        {
            get
            {
                return _selectedSensors;
            }
            set
            {
                if (Equals(_selectedSensors, value))
                    return;

                _selectedSensors = value;

                OnPropertyChanged("SelectedSensors");
            }
        }

        /// <summary>
        /// Command properties are set once in the constructor; the setters only guard against
        /// reassigning the same instance.
        /// </summary>
        private SelectAllCommand _selectAll;
        public SelectAllCommand SelectAll
        {
            get
            {
                return _selectAll;
            }
            set
            {
                if (Equals(_selectAll, value))
                    return;

                _selectAll = value;

                OnPropertyChanged("SelectAll");
            }
        }
        private DeSelectAllCommand _deSelectAll;
        public DeSelectAllCommand DeSelectAll
        {
            get
            {
                return _deSelectAll;
            }
            set
            {
                if (Equals(_deSelectAll, value))
                    return;

                _deSelectAll = value;

                OnPropertyChanged("DeSelectAll");
            }
        }
        private ReadSensorSettingsCommand _readSettings;
        public ReadSensorSettingsCommand ReadSettings
        {
            get
            {
                return _readSettings;
            }
            set
            {
                if (Equals(_readSettings, value))
                    return;

                _readSettings = value;

                OnPropertyChanged("ReadSettings");
            }
        }
        private ReadSensorDiagnosticCommand _readDiagnostic;
        public ReadSensorDiagnosticCommand ReadDiagnostic
        {
            get
            {
                return _readDiagnostic;
            }
            set
            {
                if (Equals(_readDiagnostic, value))
                    return;

                _readDiagnostic = value;

                OnPropertyChanged("ReadDiagnostic");
            }
        }
        private WriteSensorSettingsCommand _writeSettings;
        public WriteSensorSettingsCommand WriteSettings
        {
            get
            {
                return _writeSettings;
            }
            set
            {
                if (Equals(_writeSettings, value))
                    return;

                _writeSettings = value;

                OnPropertyChanged("WriteSettings");
            }
        }
        private UpdateChartValueCommand _updateChartValue;
        public UpdateChartValueCommand UpdateChartValue
        {
            get
            {
                return _updateChartValue;
            }
            set
            {
                if (Equals(_updateChartValue, value))
                    return;

                _updateChartValue = value;

                OnPropertyChanged("UpdateChartValue");
            }
        }
        private CalibrateSensorCommand _calibrateSensor;
        public CalibrateSensorCommand CalibrateSensor
        {
            get
            {
                return _calibrateSensor;
            }
            set
            {
                if (Equals(_calibrateSensor, value))
                    return;

                _calibrateSensor = value;

                OnPropertyChanged("CalibrateSensor");
            }
        }
        private ReadPeakCommand _readPeakData;
        public ReadPeakCommand ReadPeakData
        {
            get
            {
                return _readPeakData;
            }
            set
            {
                if (Equals(_readPeakData, value))
                    return;

                _readPeakData = value;

                OnPropertyChanged("ReadPeakData");
            }
        }
        private ReadAllChartSelectedCommand _readAllChartSelected;
        public ReadAllChartSelectedCommand ReadAllChartSelected
        {
            get
            {
                return _readAllChartSelected;
            }
            set
            {
                if (Equals(_readAllChartSelected, value))
                    return;

                _readAllChartSelected = value;

                OnPropertyChanged("ReadAllChartSelected");
            }
        }
        private SendSmartDuplineCommand1 _sendSmartDupline1;
        public SendSmartDuplineCommand1 SendSmartDupline1
        {
            get
            {
                return _sendSmartDupline1;
            }
            set
            {
                if (Equals(_sendSmartDupline1, value))
                    return;

                _sendSmartDupline1 = value;

                OnPropertyChanged("SendSmartDupline1");
            }
        }
        private SendSmartDuplineCommand2 _sendSmartDupline2;
        public SendSmartDuplineCommand2 SendSmartDupline2
        {
            get
            {
                return _sendSmartDupline2;
            }
            set
            {
                if (Equals(_sendSmartDupline2, value))
                    return;

                _sendSmartDupline2 = value;

                OnPropertyChanged("SendSmartDupline2");
            }
        }
        private SendReferenceGraphValueCommand _sendReferenceGraphValue;
        public SendReferenceGraphValueCommand SendReferenceGraphValue
        {
            get
            {
                return _sendReferenceGraphValue;
            }
            set
            {
                if (Equals(_sendReferenceGraphValue, value))
                    return;

                _sendReferenceGraphValue = value;

                OnPropertyChanged("SendReferenceGraphValue");
            }
        }
        private ClearLogsCommand _clearLogs;
        public ClearLogsCommand ClearLogs
        {
            get
            {
                return _clearLogs;
            }
            set
            {
                if (Equals(_clearLogs, value))
                    return;

                _clearLogs = value;

                OnPropertyChanged("ClearLogs");
            }
        }
        private CopyLogsToClipboardCommand _copyLogsToClipboard;
        public CopyLogsToClipboardCommand CopyLogsToClipboard
        {
            get
            {
                return _copyLogsToClipboard;
            }
            set
            {
                if (Equals(_copyLogsToClipboard, value))
                    return;

                _copyLogsToClipboard = value;

                OnPropertyChanged("CopyLogsToClipboard");
            }
        }
        private CopyChartToClipboard _copyChartToClipboard;
        public CopyChartToClipboard CopyChartToClipboard
        {
            get
            {
                return _copyChartToClipboard;
            }
            set
            {
                if (Equals(_copyChartToClipboard, value))
                    return;

                _copyChartToClipboard = value;

                OnPropertyChanged("CopyChartToClipboard");
            }
        }
        private CopyChartToFile _copyChartToFile;
        public CopyChartToFile CopyChartToFile
        {
            get
            {
                return _copyChartToFile;
            }
            set
            {
                if (Equals(_copyChartToFile, value))
                    return;

                _copyChartToFile = value;

                OnPropertyChanged("CopyChartToFile");
            }
        }
        private ConfirmCommand _confirmCommand;
        public ConfirmCommand ConfirmCommand
        {
            get
            {
                return _confirmCommand;
            }
            set
            {
                if (Equals(_confirmCommand, value))
                    return;

                _confirmCommand = value;

                OnPropertyChanged("ConfirmCommand");
            }
        }

        /// <summary>
        /// Read live from the installation each time. No change notification is raised for this
        /// property or for IsDebugModeVisibility.
        /// </summary>
        public bool IsDebugMode
        {
            get
            {
                return Installation.GetInstance().IsDebugMode;
            }
        }

        public Visibility IsDebugModeVisibility
        {
            get
            {
                return Installation.GetInstance().IsDebugMode ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Mirrors ActivityStatus.IsInProgress. The setter stores nothing; it only raises
        /// IsNotWorking and IsWorking when the given value differs from the current one.
        /// </summary>
        public bool IsWorking
        {
            get
            {
                return ActivityStatus.IsInProgress;
            }
            set
            {
                if (IsWorking == value)
                    return;

                OnPropertyChanged("IsNotWorking");
                OnPropertyChanged("IsWorking");
            }
        }

        private string _readPeakText;
        public string ReadPeakText
        {
            get
            {
                return _readPeakText;
            }
            set
            {
                if (_readPeakText != value)
                {
                    _readPeakText = value;
                    OnPropertyChanged("ReadPeakText");
                }
            }
        }

        private string _readChartText;
        public string ReadChartText
        {
            get
            {
                return _readChartText;
            }
            set
            {
                if (_readChartText != value)
                {
                    _readChartText = value;
                    OnPropertyChanged("ReadChartText");
                }
            }
        }

        /// <summary>
        /// Also raises FilterCriteriaProperty, so the grid rebuilds its filter whenever the text
        /// changes.
        /// </summary>
        private string _filterText;
        public string FilterText
        {
            get
            {
                return _filterText;
            }
            set
            {
                if (_filterText != value)
                {
                    _filterText = value;
                    OnPropertyChanged("FilterText");
                    OnPropertyChanged("FilterCriteriaProperty");
                }
            }
        }

        public CriteriaOperator FilterCriteriaProperty
        {
            get
            {
                return GetFilerCriteria();
            }
        }

        /// <summary>
        /// Returns null for null or empty text, meaning no filter. Otherwise a row matches when
        /// Name, SinAddress, Llp or PartNumber contains the text; for example "12" matches a row
        /// whose LLP string holds "12" even if its name does not. The loop ANDs every list entry,
        /// starting from null, and with the single entry built here the result is that OR
        /// expression.
        /// </summary>
        private CriteriaOperator GetFilerCriteria()
        {
            var list = new List<CriteriaOperator>();

            if (!string.IsNullOrEmpty(FilterText))
            {
                list.Add(new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Name"), new OperandValue(FilterText)) |
                         new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("SinAddress"), new OperandValue(FilterText)) |
                         new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Llp"), new OperandValue(FilterText)) |
                         new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("PartNumber"), new OperandValue(FilterText)));
            }
            CriteriaOperator filter = null;

            foreach (CriteriaOperator crit in list)
            {
                filter = filter & crit;
            }

            return filter;
        }

        /// <summary>
        /// Always the inverse of IsWorking and raised alongside it.
        /// </summary>
        public bool IsNotWorking
        {
            get
            {
                return !IsWorking;
            }
        }

        /// <summary>
        /// Shared with every module row in UpdateData. Replacing a dictionary here does not reach
        /// rows already built, because they keep the reference they were given.
        /// </summary>
        private Dictionary<int, string> _filterMeasList;
        public Dictionary<int, string> FilterMeasList
        {
            get
            {
                return _filterMeasList;
            }
            set
            {
                if (Equals(_filterMeasList, value))
                    return;

                _filterMeasList = value;

                OnPropertyChanged("FilterMeasList");
            }
        }

        private Dictionary<int, string> _nearPeakOutList;
        public Dictionary<int, string> NearPeakOutList
        {
            get
            {
                return _nearPeakOutList;
            }
            set
            {
                if (Equals(_nearPeakOutList, value))
                    return;

                _nearPeakOutList = value;

                OnPropertyChanged("NearPeakOutList");
            }
        }

        private Dictionary<int, string> _totalPeakOutList;
        public Dictionary<int, string> TotalPeakOutList
        {
            get
            {
                return _totalPeakOutList;
            }
            set
            {
                if (Equals(_totalPeakOutList, value))
                    return;

                _totalPeakOutList = value;

                OnPropertyChanged("TotalPeakOutList");
            }
        }

        private Dictionary<int, string> _peakMissedList;
        public Dictionary<int, string> PeakMissedList
        {
            get
            {
                return _peakMissedList;
            }
            set
            {
                if (Equals(_peakMissedList, value))
                    return;

                _peakMissedList = value;

                OnPropertyChanged("PeakMissedList");
            }
        }

        private Dictionary<int, string> _totalPeakList;
        public Dictionary<int, string> TotalPeakList
        {
            get
            {
                return _totalPeakList;
            }
            set
            {
                if (Equals(_totalPeakList, value))
                    return;

                _totalPeakList = value;

                OnPropertyChanged("TotalPeakList");
            }
        }

        private Dictionary<int, string> _areaNumSampleList;
        public Dictionary<int, string> AreaNumSampleList
        {
            get
            {
                return _areaNumSampleList;
            }
            set
            {
                if (Equals(_areaNumSampleList, value))
                    return;

                _areaNumSampleList = value;

                OnPropertyChanged("AreaNumSampleList");
            }
        }

        private Dictionary<int, string> _areaMinDiffValueList;
        public Dictionary<int, string> AreaMinDiffValueList
        {
            get
            {
                return _areaMinDiffValueList;
            }
            set
            {
                if (Equals(_areaMinDiffValueList, value))
                    return;

                _areaMinDiffValueList = value;

                OnPropertyChanged("AreaMinDiffValueList");
            }
        }

        private Dictionary<int, string> _maskWidthList;
        public Dictionary<int, string> MaskWidthList
        {
            get
            {
                return _maskWidthList;
            }
            set
            {
                if (Equals(_maskWidthList, value))
                    return;

                _maskWidthList = value;

                OnPropertyChanged("MaskWidthList");
            }
        }

        private Dictionary<int, string> _nearPositionSampleList;
        public Dictionary<int, string> NearPositionSampleList
        {
            get
            {
                return _nearPositionSampleList;
            }
            set
            {
                if (Equals(_nearPositionSampleList, value))
                    return;

                _nearPositionSampleList = value;

                OnPropertyChanged("NearPositionSampleList");
            }
        }

        private Dictionary<int, string> _nearPeakValueList;
        public Dictionary<int, string> NearPeakValueList
        {
            get
            {
                return _nearPeakValueList;
            }
            set
            {
                if (Equals(_nearPeakValueList, value))
                    return;

                _nearPeakValueList = value;

                OnPropertyChanged("NearPeakValueList");
            }
        }

        private Dictionary<int, string> _farPeakValueList;
        public Dictionary<int, string> FarPeakValueList
        {
            get
            {
                return _farPeakValueList;
            }
            set
            {
                if (Equals(_farPeakValueList, value))
                    return;

                _farPeakValueList = value;

                OnPropertyChanged("FarPeakValueList");
            }
        }

        private Dictionary<int, string> _farPositionSampleList;
        public Dictionary<int, string> FarPositionSampleList
        {
            get
            {
                return _farPositionSampleList;
            }
            set
            {
                if (Equals(_farPositionSampleList, value))
                    return;

                _farPositionSampleList = value;

                OnPropertyChanged("FarPositionSampleList");
            }
        }

        private Dictionary<int, string> _enableNoPeakCheckList;
        public Dictionary<int, string> EnableNoPeakCheckList
        {
            get
            {
                return _enableNoPeakCheckList;
            }
            set
            {
                if (Equals(_enableNoPeakCheckList, value))
                    return;

                _enableNoPeakCheckList = value;

                OnPropertyChanged("EnableNoPeakCheckList");
            }
        }

        private Dictionary<int, string> _crossTalkLevelList;
        public Dictionary<int, string> CrossTalkLevelList
        {
            get
            {
                return _crossTalkLevelList;
            }
            set
            {
                if (Equals(_crossTalkLevelList, value))
                    return;

                _crossTalkLevelList = value;

                OnPropertyChanged("CrossTalkLevelList");
            }
        }

        private Dictionary<int, string> _crossTalkCounterList;
        public Dictionary<int, string> CrossTalkCounterList
        {
            get
            {
                return _crossTalkCounterList;
            }
            set
            {
                if (Equals(_crossTalkCounterList, value))
                    return;

                _crossTalkCounterList = value;

                OnPropertyChanged("CrossTalkCounterList");
            }
        }

        /// <summary>
        /// Bound chart series. Each collection and its view are created in the constructor and
        /// refilled by PopulateChart or PopulateChartPeak.
        /// </summary>
        private AsyncObservableCollection<ChartData> _nearPeakOutGraphValues;
        public AsyncObservableCollection<ChartData> NearPeakOutGraphValues
        {
            get
            {
                return _nearPeakOutGraphValues;
            }
            set
            {
                if (Equals(_nearPeakOutGraphValues, value))
                    return;

                _nearPeakOutGraphValues = value;

                OnPropertyChanged("NearPeakOutGraphValues");
            }
        }
        private ICollectionView _nearPeakOutGraphValuesViewSource;
        public ICollectionView NearPeakOutGraphValuesViewSource
        {
            get
            {
                return _nearPeakOutGraphValuesViewSource;
            }
            set
            {
                if (Equals(_nearPeakOutGraphValuesViewSource, value))
                    return;

                _nearPeakOutGraphValuesViewSource = value;

                OnPropertyChanged("NearPeakOutGraphValuesViewSource");
            }
        }

        private AsyncObservableCollection<ChartData> _peakMissedGraphValues;
        public AsyncObservableCollection<ChartData> PeakMissedGraphValues
        {
            get
            {
                return _peakMissedGraphValues;
            }
            set
            {
                if (Equals(_peakMissedGraphValues, value))
                    return;

                _peakMissedGraphValues = value;

                OnPropertyChanged("PeakMissedGraphValues");
            }
        }
        private ICollectionView _peakMissedGraphValuesViewSource;
        public ICollectionView PeakMissedGraphValuesViewSource
        {
            get
            {
                return _peakMissedGraphValuesViewSource;
            }
            set
            {
                if (Equals(_peakMissedGraphValuesViewSource, value))
                    return;

                _peakMissedGraphValuesViewSource = value;

                OnPropertyChanged("PeakMissedGraphValuesViewSource");
            }
        }

        private AsyncObservableCollection<ChartData> _totalPeakOutGraphValues;
        public AsyncObservableCollection<ChartData> TotalPeakOutGraphValues
        {
            get
            {
                return _totalPeakOutGraphValues;
            }
            set
            {
                if (Equals(_totalPeakOutGraphValues, value))
                    return;

                _totalPeakOutGraphValues = value;

                OnPropertyChanged("TotalPeakOutGraphValues");
            }
        }
        private ICollectionView _totalPeakOutGraphValuesViewSource;
        public ICollectionView TotalPeakOutGraphValuesViewSource
        {
            get
            {
                return _totalPeakOutGraphValuesViewSource;
            }
            set
            {
                if (Equals(_totalPeakOutGraphValuesViewSource, value))
                    return;

                _totalPeakOutGraphValuesViewSource = value;

                OnPropertyChanged("TotalPeakOutGraphValuesViewSource");
            }
        }

        private AsyncObservableCollection<ChartData> _totalPeakGraphValues;
        public AsyncObservableCollection<ChartData> TotalPeakGraphValues
        {
            get
            {
                return _totalPeakGraphValues;
            }
            set
            {
                if (Equals(_totalPeakGraphValues, value))
                    return;

                _totalPeakGraphValues = value;

                OnPropertyChanged("TotalPeakGraphValues");
            }
        }
        private ICollectionView _totalPeakGraphValuesViewSource;
        public ICollectionView TotalPeakGraphValuesViewSource
        {
            get
            {
                return _totalPeakGraphValuesViewSource;
            }
            set
            {
                if (Equals(_totalPeakGraphValuesViewSource, value))
                    return;

                _totalPeakGraphValuesViewSource = value;

                OnPropertyChanged("TotalPeakGraphValuesViewSource");
            }
        }

        private AsyncObservableCollection<ChartData> _areaGraphValues;
        public AsyncObservableCollection<ChartData> AreaGraphValues
        {
            get
            {
                return _areaGraphValues;
            }
            set
            {
                if (Equals(_areaGraphValues, value))
                    return;

                _areaGraphValues = value;

                OnPropertyChanged("AreaGraphValues");
            }
        }
        private ICollectionView _areaGraphValuesViewSource;
        public ICollectionView AreaGraphValuesViewSource
        {
            get
            {
                return _areaGraphValuesViewSource;
            }
            set
            {
                if (Equals(_areaGraphValuesViewSource, value))
                    return;

                _areaGraphValuesViewSource = value;

                OnPropertyChanged("AreaGraphValuesViewSource");
            }
        }

        private AsyncObservableCollection<ChartData> _statusGraphValues;
        public AsyncObservableCollection<ChartData> StatusGraphValues
        {
            get
            {
                return _statusGraphValues;
            }
            set
            {
                if (Equals(_statusGraphValues, value))
                    return;

                _statusGraphValues = value;

                OnPropertyChanged("StatusGraphValues");
            }
        }
        private ICollectionView _statusGraphValuesViewSource;
        public ICollectionView StatusGraphValuesViewSource
        {
            get
            {
                return _statusGraphValuesViewSource;
            }
            set
            {
                if (Equals(_statusGraphValuesViewSource, value))
                    return;

                _statusGraphValuesViewSource = value;

                OnPropertyChanged("StatusGraphValuesViewSource");
            }
        }

        private AsyncObservableCollection<ChartData> _measureGraphValues;
        public AsyncObservableCollection<ChartData> MeasureGraphValues
        {
            get
            {
                return _measureGraphValues;
            }
            set
            {
                if (Equals(_measureGraphValues, value))
                    return;

                _measureGraphValues = value;

                OnPropertyChanged("MeasureGraphValues");
            }
        }
        private ICollectionView _measureGraphViewSource;
        public ICollectionView MeasureGraphViewSource
        {
            get
            {
                return _measureGraphViewSource;
            }
            set
            {
                if (Equals(_measureGraphViewSource, value))
                    return;

                _measureGraphViewSource = value;

                OnPropertyChanged("MeasureGraphViewSource");
            }
        }

        private AsyncObservableCollection<ChartData> _referenceGraphValues;
        public AsyncObservableCollection<ChartData> ReferenceGraphValues
        {
            get
            {
                return _referenceGraphValues;
            }
            set
            {
                if (Equals(_referenceGraphValues, value))
                    return;

                _referenceGraphValues = value;

                OnPropertyChanged("ReferenceGraphValues");
            }
        }
        private ICollectionView _referenceGraphViewSource;
        public ICollectionView ReferenceGraphViewSource
        {
            get
            {
                return _referenceGraphViewSource;
            }
            set
            {
                if (Equals(_referenceGraphViewSource, value))
                    return;

                _referenceGraphViewSource = value;

                OnPropertyChanged("ReferenceGraphViewSource");
            }
        }

        private AsyncObservableCollection<ChartData> _maskGraphValues;
        public AsyncObservableCollection<ChartData> MaskGraphValues
        {
            get
            {
                return _maskGraphValues;
            }
            set
            {
                if (Equals(_maskGraphValues, value))
                    return;

                _maskGraphValues = value;

                OnPropertyChanged("MaskGraphValues");
            }
        }
        private ICollectionView _maskGraphValuesViewSource;
        public ICollectionView MaskGraphValuesViewSource
        {
            get
            {
                return _maskGraphValuesViewSource;
            }
            set
            {
                if (Equals(_maskGraphValuesViewSource, value))
                    return;

                _maskGraphValuesViewSource = value;

                OnPropertyChanged("MaskGraphValuesViewSource");
            }
        }

        private AsyncObservableCollection<ChartData> _peakGraphValues;
        public AsyncObservableCollection<ChartData> PeakGraphValues
        {
            get
            {
                return _peakGraphValues;
            }
            set
            {
                if (Equals(_peakGraphValues, value))
                    return;

                _peakGraphValues = value;

                OnPropertyChanged("PeakGraphValues");
            }
        }
        private ICollectionView _peakGraphValuesViewSource;
        public ICollectionView PeakGraphValuesViewSource
        {
            get
            {
                return _peakGraphValuesViewSource;
            }
            set
            {
                if (Equals(_peakGraphValuesViewSource, value))
                    return;

                _peakGraphValuesViewSource = value;

                OnPropertyChanged("PeakGraphValuesViewSource");
            }
        }

        private AsyncObservableCollection<ChartData> _crossTalkGraphValues;
        public AsyncObservableCollection<ChartData> CrossTalkGraphValues
        {
            get
            {
                return _crossTalkGraphValues;
            }
            set
            {
                if (Equals(_crossTalkGraphValues, value))
                    return;

                _crossTalkGraphValues = value;

                OnPropertyChanged("CrossTalkGraphValues");
            }
        }
        private ICollectionView _crossTalkGraphValuesViewSource;
        public ICollectionView CrossTalkGraphValuesViewSource
        {
            get
            {
                return _crossTalkGraphValuesViewSource;
            }
            set
            {
                if (Equals(_crossTalkGraphValuesViewSource, value))
                    return;

                _crossTalkGraphValuesViewSource = value;

                OnPropertyChanged("CrossTalkGraphValuesViewSource");
            }
        }

        /// <summary>
        /// Holds the synthetic near-to-far window trace built in PopulateChart, not data read from
        /// a sensor.
        /// </summary>
        private AsyncObservableCollection<ChartData> _farAnalysisGraphValues;
        public AsyncObservableCollection<ChartData> FarAnalysisGraphValues
        {
            get
            {
                return _farAnalysisGraphValues;
            }
            set
            {
                if (Equals(_farAnalysisGraphValues, value))
                    return;

                _farAnalysisGraphValues = value;

                OnPropertyChanged("FarAnalysisGraphValues");
            }
        }
        private ICollectionView _farAnalysisGraphValuesViewSource;
        public ICollectionView FarAnalysisGraphValuesViewSource
        {
            get
            {
                return _farAnalysisGraphValuesViewSource;
            }
            set
            {
                if (Equals(_farAnalysisGraphValuesViewSource, value))
                    return;

                _farAnalysisGraphValuesViewSource = value;

                OnPropertyChanged("FarAnalysisGraphValuesViewSource");
            }
        }

        private List<int> _requestedGraphRowIdList1;
        public List<int> RequestedGraphRowIdList1
        {
            get
            {
                return _requestedGraphRowIdList1;
            }
            set
            {
                if (Equals(_requestedGraphRowIdList1, value))
                    return;

                _requestedGraphRowIdList1 = value;

                OnPropertyChanged("RequestedGraphRowIdList1");
            }
        }

        /// <summary>
        /// Module ids waiting for a chained chart read. While IsReadChart is true,
        /// UpdateReadChartEventModel starts the front id after each chart result and then removes
        /// it.
        /// </summary>
        private List<int> _requestedGraphRowIdList;
        public List<int> RequestedGraphRowIdList
        {
            get
            {
                return _requestedGraphRowIdList;
            }
            set
            {
                if (Equals(_requestedGraphRowIdList, value))
                    return;

                _requestedGraphRowIdList = value;

                OnPropertyChanged("RequestedGraphRowIdList");
            }
        }

        /// <summary>
        /// Chart header text; PopulateChart sets it from the row's holder label.
        /// </summary>
        private string _graphSensorRelatedDescription;
        public string SensorHolderDescription
        {
            get
            {
                return _graphSensorRelatedDescription;
            }
            set
            {
                if (_graphSensorRelatedDescription != value)
                {
                    _graphSensorRelatedDescription = value;
                    OnPropertyChanged("SensorHolderDescription");
                }
            }
        }

        /// <summary>
        /// Set from the row's sensorTxt in PopulateChart.
        /// </summary>
        private string _graphSensorRelatedSerialNumber;
        public string SensorDescription
        {
            get
            {
                return _graphSensorRelatedSerialNumber;
            }
            set
            {
                if (_graphSensorRelatedSerialNumber != value)
                {
                    _graphSensorRelatedSerialNumber = value;
                    OnPropertyChanged("SensorDescription");
                }
            }
        }

        /// <summary>
        /// Computed from ChartList: the getter ORs every entry, so [P1Measure128, P3CrossTalk]
        /// reads as P1Measure128 | P3CrossTalk, and a null list reads as 0. The setter rebuilds the
        /// list, in fixed order, from the four chart flags the value contains. Entries must be
        /// ChartDataTypeEnum values, because the foreach casts each object to that type.
        /// </summary>
        public ChartDataTypeEnum ChartSelected
        {
            get
            {
                ChartDataTypeEnum ctb = 0;
                if (ChartList == null)
                {
                    return ctb;
                }
                foreach (ChartDataTypeEnum ct in ChartList)
                {
                    ctb |= ct;
                }
                return ctb;
            }
            set
            {
                if (ChartSelected == value)
                {
                    return;
                }
                ChartList.Clear();
                if (value.HasFlag(ChartDataTypeEnum.P1Measure128))
                    ChartList.Add(ChartDataTypeEnum.P1Measure128);
                if (value.HasFlag(ChartDataTypeEnum.P2Reference128))
                    ChartList.Add(ChartDataTypeEnum.P2Reference128);
                if (value.HasFlag(ChartDataTypeEnum.P3CrossTalk))
                    ChartList.Add(ChartDataTypeEnum.P3CrossTalk);
                if (value.HasFlag(ChartDataTypeEnum.P4History))
                    ChartList.Add(ChartDataTypeEnum.P4History);

                OnPropertyChanged("ChartSelected");
            }
        }

        /// <summary>
        /// A plain object list. Replacing it raises ChartSelected as well, since that is derived
        /// from it; the ChartSelected setter changes it in place and raises ChartSelected only.
        /// </summary>
        private List<Object> _chartList;
        public List<Object> ChartList
        {
            get
            {
                return _chartList;
            }
            set
            {
                if (Equals(_chartList, value))
                {
                    return;
                }
                _chartList = value;
                OnPropertyChanged("ChartSelected");
                OnPropertyChanged("ChartList");
            }
        }

        private ObservableCollection<ChartItem> _chartCollection;
        public ObservableCollection<ChartItem> ChartCollection
        {
            get { return _chartCollection; }
            set
            {
                if (_chartCollection != value)
                {
                    _chartCollection = value;
                    OnPropertyChanged("ChartCollection");
                }
            }
        }
        /// <summary>
        /// One choice for the chart selector: a chart flag and its localized label.
        /// </summary>
        public class ChartItem
        {
            public String Text { get; set; }
            public ChartDataTypeEnum Key { get; set; }
        }

        #region Progress Bar
        /// <summary>
        /// Each one-second tick adds one to the elapsed count and shows the integer percent and the
        /// seconds left. Example: with 20 expected, after 5 ticks value = 500 / 20 = 25 and the
        /// text is "25%  ... 15sec". At 100 or more the timer stops and the bar stays at 100 %,
        /// unless calibration is running, in which case StopProgressBar also clears the calibration
        /// flags.
        /// </summary>
        private void OnInputDelayTimerTick(object sender, EventArgs e)
        {
            ActualProgressBarValue++;
            // A zero or negative expected time would divide by zero below, so the bar is stopped
            // at once instead.
            if (MaxProgressValueBarValue <= 0)
            {
                StopProgressBar();
                return;
            }

            var value = 100 * ActualProgressBarValue / MaxProgressValueBarValue;

            System.Windows.Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                ProgressValue = value;
                ProgressString = value.ToString() + "%  ... " + (MaxProgressValueBarValue - ActualProgressBarValue).ToString() + "sec";
                ProgressVisibility = Visibility.Visible;
            }, DispatcherPriority.Normal);

            if (value >= 100)
            {
                _progressBarTimer.Stop();
                if (ActivityStatus.IsCalibrating)
                    StopProgressBar();
            }
        }

        private int _actualProgressBarValue;
        private int ActualProgressBarValue
        {
            get { return _actualProgressBarValue; }
            set
            {
                if (_actualProgressBarValue == value)
                    return;

                _actualProgressBarValue = value;

                OnPropertyChanged("ActualProgressBarValue");
            }
        }
        private int _maxProgressValueBarValue;
        private int MaxProgressValueBarValue
        {
            get { return _maxProgressValueBarValue; }
            set
            {
                if (_maxProgressValueBarValue == value)
                    return;

                _maxProgressValueBarValue = value;

                OnPropertyChanged("MaxProgressValueBarValue");
            }
        }

        /// <summary>
        /// Resets the count, stores the expected seconds, shows "0 %" and starts the timer. Calling
        /// it while the bar is running restarts it from zero.
        /// </summary>
        public void StartProgressBar(int expectedTime)
        {
            ActualProgressBarValue = 0;
            MaxProgressValueBarValue = expectedTime;
            ProgressString = "0 %";
            ProgressVisibility = Visibility.Visible;
            _progressBarTimer.Start();
        }
        /// <summary>
        /// Returns the bar to idle and ends the current activity: timer stopped, value 0, bar
        /// hidden. During calibration it also removes the IsCalibrating bit from every row and
        /// clears the flag, then resets the activity status if anything is still in progress. Task
        /// event handlers call it when their operation finishes.
        /// </summary>
        public void StopProgressBar()
        {
            _progressBarTimer.Stop();
            ProgressValue = 0;
            ProgressString = "0 %";
            ProgressVisibility = Visibility.Collapsed;
            _progressBarTimer.Stop();
            if (ActivityStatus.IsCalibrating)
            {
                foreach (SensorData sensor in SensorSources)
                {
                    sensor.SensorStatusFlag &= ~SensorData.SensorStatusEnum.IsCalibrating;
                }
                ActivityStatus.IsCalibrating = false;
            }

            if (ActivityStatus.IsInProgress)
                ActivityStatus.Reset(false);
        }

        /// <summary>
        /// While true, UpdateNumberOfCheckedModules returns at once, so no selection notifications
        /// or chart refresh happen until it is cleared.
        /// </summary>
        private bool _lockEventsForCheckedModuels;
        public bool LockEventsForCheckedModuels
        {
            get
            {
                return _lockEventsForCheckedModuels;
            }
            set
            {
                if (_lockEventsForCheckedModuels == value)
                    return;

                _lockEventsForCheckedModuels = value;

                OnPropertyChanged("LockEventsForCheckedModuels");
            }
        }

        /// <summary>
        /// Raises CheckedModules and NumberOfSelectedModules, and when exactly one module row is
        /// checked draws its charts with PopulateChart. With zero or several rows checked, the
        /// charts stay as they are.
        /// </summary>
        public void UpdateNumberOfCheckedModules()
        {
            if (LockEventsForCheckedModuels)
                return;

            OnPropertyChanged("CheckedModules");
            OnPropertyChanged("NumberOfSelectedModules");
            if (CheckedModules.Count == 1)
            {
                PopulateChart(CheckedModules[0]);
            }
        }

        private readonly DispatcherTimer _progressBarTimer;
        private string _progressString;

        public string ProgressString
        {
            get
            {
                return _progressString;
            }
            set
            {
                if (string.Equals(_progressString, value, StringComparison.Ordinal))
                    return;

                _progressString = value;

                OnPropertyChanged("ProgressString");
            }
        }
        private Visibility _progressVisibility;

        public Visibility ProgressVisibility
        {
            get
            {
                return _progressVisibility;
            }
            set
            {
                if (_progressVisibility == value)
                    return;

                _progressVisibility = value;

                OnPropertyChanged("ProgressVisibility");
            }
        }

        private int _progressValue;
        public int ProgressValue
        {
            get
            {
                return _progressValue;
            }
            set
            {
                if (_progressValue == value)
                    return;

                _progressValue = value;

                OnPropertyChanged("ProgressValue");
            }
        }
        #endregion


        /// <summary>
        /// Counts checked module rows; location rows never count.
        /// </summary>
        public int NumberOfSelectedModules
        {
            get
            {
                return CheckedModules.Count;
            }
        }

        public string ActivityStatusText
        {
            get { return ActivityStatus.ActivityStatusString(); }
        }

        /// <summary>
        /// Also raises RemainingModulesVisibility, which is derived from it.
        /// </summary>
        private int _remainingModules;
        public int RemainingModules
        {
            get
            {
                return _remainingModules;
            }
            set
            {
                if (_remainingModules != value)
                {
                    _remainingModules = value;
                    OnPropertyChanged("RemainingModules");
                    OnPropertyChanged("RemainingModulesVisibility");
                }
            }
        }

        /// <summary>
        /// Hidden keeps the element's layout space, unlike Collapsed, so the layout does not shift
        /// when the count reaches zero.
        /// </summary>
        public Visibility RemainingModulesVisibility
        {
            get
            {
                if (RemainingModules > 0)
                    return Visibility.Visible;
                else
                    return Visibility.Hidden;
            }
        }

        private int _lastSensorIdUpdate;
        private int LastSensorIdUpdate
        {
            get
            {
                return _lastSensorIdUpdate;
            }
            set
            {
                if (_lastSensorIdUpdate == value)
                    return;

                _lastSensorIdUpdate = value;

                OnPropertyChanged("LastSensorIdUpdate");
            }
        }

        /// <summary>
        /// Sorts rows by Lane, then Line, then Position, keeps the selected module rows and returns
        /// the first one's id. It returns -1 when there are no rows or none qualify; this -1 means
        /// "none" and is separate from the ParentId marker.
        /// </summary>
        public int GetFirstSelectedModuleId()
        {
            if (SensorSources.Any())
            {
                var selectedSensors = SensorSources.OrderBy(c => c.Lane).ThenBy(c => c.Line).ThenBy(c => c.Position).Where(p => (p.ParentId != -1) && p.IsSelected).ToList();
                if (selectedSensors.Any())
                {
                    var firstSensor = selectedSensors.FirstOrDefault();
                    if (firstSensor != null)
                        return firstSensor.Id;
                }
            }
            return -1;
        }

        /// <summary>
        /// Ids of all module rows, returned as a fresh list so later row changes do not alter it.
        /// </summary>
        public IEnumerable<int> GetIdsToSubscribe()
        {
            return SensorSources.Where(s => !s.IsLocation).Select(s => s.Id).ToList();
        }

        private string _currentGraphDataInReading;

        /// <summary>
        /// Prefixes the stored name with "Current reading: " and gives an empty string while
        /// nothing is set.
        /// </summary>
        public string CurrentGraphDataInReading
        {
            get
            {
                if (string.IsNullOrEmpty(_currentGraphDataInReading))
                {
                    return string.Empty;
                }
                return "Current reading: " + _currentGraphDataInReading;
            }

            set
            {
                if (_currentGraphDataInReading != value)
                {
                    _currentGraphDataInReading = value;
                    OnPropertyChanged("CurrentGraphDataInReading");
                }
            }
        }

        /// <summary>
        /// "--" while a row is selected, otherwise empty; SelectedSensor raises its change
        /// notification.
        /// </summary>
        public string CurrentSelectedRowProperty
        {
            get
            {
                if (SelectedSensor != null)
                {
                    return "--";
                }
                return string.Empty;
            }
        }

    }
}
