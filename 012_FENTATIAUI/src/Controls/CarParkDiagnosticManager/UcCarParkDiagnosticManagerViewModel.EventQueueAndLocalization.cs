/*
 * Events received from the live event service are queued by ObservedEvent and drained by the
 * CheckDequeue loop, which passes each one to the WPF dispatcher. On that thread, ExecuteEvent
 * picks an update method by the event's concrete type. The queue and the NotifyIsRunning flag are
 * the state shared between the producer side and that loop, and clearing the flag is what ends the
 * loop. The rest of the class fills the Locals label object and rebuilds the first selected
 * module's echo-mask chart data. It also picks which firmware-revision panel is visible and
 * exposes change-notifying properties for the views.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.IO.Events;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events;
using FENTATIA.UI.Controls.CarParkDiagnosticManager.Events;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.TcpClients;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    public partial class UcCarParkDiagnosticManagerViewModel : BaseViewModel, ILiveSubscriber
    {
        // Backing fields of the properties below.
        private Thread ijq;
        private bool ijr;
        private bool ijs;
        private bool ijt;
        private Localization iju;
        private ListCollectionView ijv;
        private ListCollectionView ijw;
        private bool ijx;

        /// <summary>
        /// Holds a thread reference. The setter compares with Equals, so assigning the same
        /// instance raises no change notification.
        /// </summary>
        private Thread _tUpdate
        {
            get => ijq;
            set
            {
                if (Equals(ijq, value))
                {
                    return;
                }

                ijq = value;
                OnPropertyChanged(nameof(_tUpdate));
            }
        }

        /// <summary>
        /// This is the loop condition of CheckDequeue. Setting it to false ends the loop only after
        /// the current pass finishes, which may include a pending sleep.
        /// </summary>
        private bool NotifyIsRunning
        {
            get => ijr;
            set
            {
                if (ijr == value)
                {
                    return;
                }

                ijr = value;
                OnPropertyChanged(nameof(NotifyIsRunning));
            }
        }

        /// <summary>
        /// Runs until NotifyIsRunning is false and takes at most one event per pass, so events
        /// leave the queue in the order they were enqueued. When the queue is empty, the pass
        /// sleeps instead of spinning.
        /// </summary>
        private void CheckDequeue()
        {
            while (NotifyIsRunning)
            {
                // Declared inside the loop body, so each dispatched lambda captures its own
                // variable and not one shared across passes.
                IEventModel evtToSend = null;
                if (_queueEvent.TryDequeue(out evtToSend))
                {
                    // Handlers change bound collections and properties, so they are marshalled to
                    // the application dispatcher at Normal priority and not run on the polling
                    // thread.
                    System.Windows.Application.Current.Dispatcher.InvokeIfRequired(() =>
                    {
                        ExecuteEvent(evtToSend);
                    }, DispatcherPriority.Normal);
                }
                else
                {
                    // Without this pause, an empty queue would make the loop spin at full CPU; the
                    // wait length is ModuleInizialized.
                    Thread.Sleep(ModuleInizialized);
                }
            }
        }

        /// <summary>
        /// Only enqueues the event payload. All handling happens later, through CheckDequeue, on
        /// the dispatcher.
        /// </summary>
        private void ObservedEvent(IEventArgs ea)
        {
            _queueEvent.Enqueue(ea.Event);
        }

        /// <summary>
        /// The type checks run in order and only the first match is handled; an event of any
        /// unlisted type is dropped without effect.
        /// </summary>
        private void ExecuteEvent(IEventModel arg)
        {
            /*Modules Property Update*/
            if (arg is ModulePropertyUpdateEventModel)
            {
                // IsUpdating brackets the property update and the refresh. Passing true forces the
                // chart rebuild even when the first selected module has not changed.
                IsUpdating = true;
                UpdateModuleProperties((arg as ModulePropertyUpdateEventModel).ModuleToUpdate);
                ReFreshSensorData(true);
                IsUpdating = false;
            }
            /*EchoArray Update*/
            else if (arg is EchoArrayUpdateEventModel)
            {
                UpdateEchoArray(arg as EchoArrayUpdateEventModel);
            }
            else if (arg is EchoImageUpdateEventModel)
            {
                UpdateEchoImage(arg as EchoImageUpdateEventModel);
            }
            else if (arg is EchoMaskUpdateEventModel)
            {
                UpdateEchoMask(arg as EchoMaskUpdateEventModel);
            }
            else if (arg is ControllerConnectionStatusEventModel)
            {
                UpdateControllerStatus(arg as ControllerConnectionStatusEventModel);
            }
            else if (arg is ControllerIsWorkingEventModel)
            {
                UpdateControllerIsWorking(arg as ControllerIsWorkingEventModel);
            }
            else if (arg is CheckedChangedEventModel)
            {
                UpdateSelectedItems(arg as CheckedChangedEventModel);
            }
            else if (arg is ModuleCpInErrorEventModel)
            {
                // A module-in-error event updates the selection state in both the module list and
                // the diagnostic list.
                UpdateSelectedItemsInModuleList(arg as ModuleCpInErrorEventModel);
                UpdateSelectedItemsInDiagnostic(arg as ModuleCpInErrorEventModel);
            }
            else if (arg is ModuleCarparkStatusEventModel)
            {
                UpdateSelectedItems(arg as ModuleCarparkStatusEventModel);
            }
            else if (arg is StartCalculateNeighboursEventModel)
            {
                CalculateNeighbours(arg as StartCalculateNeighboursEventModel);
            }
            else if (arg is SmartDuplineCommandRequestEventModel)
            {
                // This event type, SendSmartDuplineEventModel and EchoAllFileGenerationEventModel
                // all go to SmartDuplineCommandRequest, with the overload chosen by the static
                // type of the cast.
                SmartDuplineCommandRequest(arg as SmartDuplineCommandRequestEventModel);
            }
            else if (arg is SendSmartDuplineEventModel)
            {
                SmartDuplineCommandRequest(arg as SendSmartDuplineEventModel);
            }
            else if (arg is SmartDuplineCommandResponseEventModel)
            {
                SmartDuplineCommandResponse(arg as SmartDuplineCommandResponseEventModel);
            }
            else if (arg is EchoAllFileGenerationEventModel)
            {
                SmartDuplineCommandRequest(arg as EchoAllFileGenerationEventModel);
            }
            else if (arg is LaneSensorAboveModeEventModel)
            {
                UpdateLaneSensorAboveModeEventModel(arg as LaneSensorAboveModeEventModel);
            }
        }

        /// <summary>
        /// The service is fetched from the factory on every read; nothing is cached in this class.
        /// </summary>
        public IEventService EvtService => FactoryEventService.GetEventService();

        /// <summary>
        /// Writes into the current Locals instance, so Locals must be set before this runs. A few
        /// entries are assigned straight from key constants without calling Localize. Bracketed
        /// suffixes are appended after localization as literal text.
        /// </summary>
        private void LocalizeComponent()
        {
            Locals.WindowTitle = UILabels.SensorDiagnostic.Localize();
            Locals.TxtTabCalibration = UILabels.Calibration.Localize();
            Locals.TxtTabEchoMask = UILabels.Chart.Localize();
            Locals.TxtExecuteCalibration = UILabels.ExecuteCalibration.Localize();
            Locals.TxtEnableLocalButton = UILabels.EnableLocalButton.Localize();
            Locals.TxtOverrideVacantDistance = UILabels.OverrideVacantDistance.Localize();
            Locals.TxtSendCommand = UILabels.SendCommand.Localize();
            Locals.TxtRefreshSensorData = UILabels.RefreshSensorData.Localize();
            Locals.CmdConfirmLabel = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok;
            Locals.CmdCancelLabel = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel;
            Locals.CmdSendCommandLabel = UILabels.SendCommand.Localize();
            Locals.TxtAutomaticMode = UILabels.AutomaticMode.Localize();
            Locals.TxtStartCalibration = UILabels.StartCalibration.Localize();
            Locals.TxtEchoArray = UILabels.EchoArray.Localize();
            Locals.TxtEchoImage = UILabels.EchoImage.Localize();
            Locals.TxtEchoMask = UILabels.EchoMask.Localize();
            Locals.TxtManualMode = UILabels.ManualMode.Localize();
            Locals.TxtSelectAll = UILabels.SelectAll.Localize();
            Locals.TxtUnSelectAll = UILabels.DeselectAll.Localize();
            Locals.TxtRefreshData = UILabels.RefreshSensorData.Localize();
            Locals.TxtDeSelectAllOfThisLocation = UILabels.DeSelectAllOfThisLocation.Localize();
            Locals.TxtSelectAllOfThisLocation = UILabels.SelectAllOfThisLocation.Localize();
            // The ellipsis is added after localization, so a label "Updating" becomes
            // "Updating...".
            Locals.TxtUpdating = UILabels.Updating.Localize() + "...";
            Locals.FindText = FENTATIA.Localization.Keys.Application.CommonEntries.Find.Text;
            Locals.TxtUpdateDiagnostic = UILabels.UpdateDiagnostic.Localize();
            Locals.TxtClearDiagnosticData = UILabels.ClearDiagnosticData.Localize();
            Locals.TxtAddSelectedModules = UILabels.AddToSelectedModules.Localize();
            Locals.TxtClearChartData = UILabels.ClearChartData.Localize();
            Locals.TxtEditEchoMask = UILabels.EditModuleEchoMask.Localize();
            Locals.TxtUserEchoMask = UILabels.UserEchoMask.Localize();
            Locals.TxtSetData = UILabels.SetData.Localize();
            Locals.TxtFilter = UILabels.Filter.Localize();
            Locals.TxtSetVacantDistance = UILabels.SetVacantDistance.Localize();
            Locals.TxtName = FENTATIA.Localization.Keys.Application.CommonEntries.Name;
            Locals.TxtSinAddress = UILabels.Sin.Localize();
            Locals.TxtLlp = UILabels.LaneLinePosition.Localize();
            Locals.TxtWorkMode = UILabels.Mode.Localize();
            // TxtPeaksLimit and TxtLinePeakLimitDisplayName are built identically, so both show
            // the localized label followed by the same bracketed suffix.
            Locals.TxtPeaksLimit = UILabels.Far.Localize() + " [Bit7,Byte3] ";
            Locals.TxtVacantDistance = UILabels.Distance.Localize();
            Locals.TxtOccupiedThreshold = UILabels.Offset.Localize() + " [Byte5] ";
            Locals.TxtMaxDistancePeakThresold = UILabels.MaxDistance.Localize() + " [Byte6] ";
            Locals.TxtCopyToClipboard = FENTATIA.Localization.Keys.Clipboard.Actions.Copy;
            Locals.TxtMultiEditing = UILabels.MultiEditing.Localize();
            Locals.TxtApplyValue = UILabels.ApplyValue.Localize();
            Locals.TxtApplyToAll = UILabels.ApplyToAll.Localize();
            Locals.TxtFields = UILabels.Fields.Localize();
            Locals.TxtApplyToColumn = UILabels.ApplyToColumn.Localize();
            Locals.TxtWriteData = UILabels.WriteData.Localize();
            Locals.TxtModules = UILabels.Modules.Localize();
            Locals.TxtOptions = FENTATIA.Localization.Keys.Wizards.CommonEntries.Options;
            Locals.TxtGenerateAllGraphs = UILabels.All.Localize();
            Locals.TxtApplyChanged = UILabels.ApplyValue.Localize();
            Locals.TxtLineModeDisplayName = UILabels.Mode.Localize();
            Locals.TxtLineBayWidthDisplayName = UILabels.KMask.Localize() + " [Bit0,Byte3]";
            Locals.TxtLineMainPeakDisplayName = UILabels.MainPeak.Localize() + " [Bit2,Byte3]";
            Locals.TxtLineCalLimitDisplayName = UILabels.Nearby.Localize() + " [Bit3,Byte3]";
            Locals.TxtLineFilterDisplayName = UILabels.Filter.Localize();
            Locals.TxtLinePeakZoneDisplayName = UILabels.Close.Localize() + " [Bit6,Byte3] ";
            Locals.TxtLinePeakLimitDisplayName = UILabels.Far.Localize() + " [Bit7,Byte3] ";
            Locals.TxtLineVacantDistanceDisplayName = UILabels.Distance.Localize();
            Locals.TxtLineOccupiedThresholdDisplayName = UILabels.Offset.Localize() + " [Byte5] ";
            Locals.TxtLineMaxDistanceDisplayName = UILabels.MaxDistance.Localize() + " [Byte6] ";
            Locals.TxtLoadFromExcel = UILabels.LoadFromExcel.Localize();
            Locals.TxtGenerateChartsFile = UILabels.GenerateChartsFile.Localize();
            Locals.TxtColorTableDefaultDisplayName = UILabels.LedsOff.Localize();
            Locals.TxtSetColorTableDisplayName = UILabels.SetColorTable.Localize();
        }

        /// <summary>
        /// Plain notifying flag; assigning the current value raises nothing.
        /// </summary>
        public bool IsNotifyLoked
        {
            get => ijs;
            set
            {
                if (ijs == value)
                {
                    return;
                }

                ijs = value;
                OnPropertyChanged(nameof(IsNotifyLoked));
            }
        }

        /// <summary>
        /// Plain notifying flag; assigning the current value raises nothing.
        /// </summary>
        public bool IsInitData
        {
            get => ijt;
            set
            {
                if (ijt == value)
                {
                    return;
                }

                ijt = value;
                OnPropertyChanged(nameof(IsInitData));
            }
        }

        /// <summary>
        /// Replacing the instance notifies bindings. Labels already written by LocalizeComponent
        /// stay on the old instance.
        /// </summary>
        public Localization Locals
        {
            get => iju;
            set
            {
                if (Equals(iju, value))
                {
                    return;
                }

                iju = value;
                OnPropertyChanged(nameof(Locals));
            }
        }

        /// <summary>
        /// Replacing the view raises a notification so bound lists switch to the new view; the same
        /// instance is ignored.
        /// </summary>
        public ListCollectionView SensorsSourceViewSource
        {
            get => ijv;
            set
            {
                if (Equals(ijv, value))
                {
                    return;
                }

                ijv = value;
                OnPropertyChanged(nameof(SensorsSourceViewSource));
            }
        }

        /// <summary>
        /// Same contract as SensorsSourceViewSource, for the diagnostic list.
        /// </summary>
        public ListCollectionView DiagnosticSourceViewSource
        {
            get => ijw;
            set
            {
                if (Equals(ijw, value))
                {
                    return;
                }

                ijw = value;
                OnPropertyChanged(nameof(DiagnosticSourceViewSource));
            }
        }

        /// <summary>
        /// Computed on every read. With 3 selected modules it yields the localized SelectedModules
        /// label followed by ": 3".
        /// </summary>
        public string TxtNumberOfSelectedModules =>
            UILabels.SelectedModules.Localize() + ": " + NumberOfSelectedModule;

        /// <summary>
        /// Acts only when the first selected id differs from LastSensorIdUpdate or force is true.
        /// For example, with both at 12 and force false, nothing changes. When it acts, it clears
        /// every IsFirstModule flag first, then rebuilds the chart data for sensors matching the
        /// id. If no sensor matches, the flags stay cleared and the chart data is left as it was.
        /// </summary>
        public void ReFreshSensorData(bool force = false)
        {
            var firstSelected = GetFirstSelectedModuleId();

            if (LastSensorIdUpdate != firstSelected || force)
            {
                LastSensorIdUpdate = firstSelected;
                // All flags are reset before the match below, so at most the rows with the current
                // id end up marked as first.
                foreach (var o in SensorsSource)
                {
                    o.IsFirstModule = false;
                }

                // ToList takes a snapshot before the loop body changes flags and chart
                // collections.
                foreach (var s in SensorsSource.Where(s => s.Id == firstSelected).ToList())
                {
                    s.IsFirstModule = true;
                    // The max-distance series is cleared and refilled with a single point, so it
                    // never accumulates across refreshes.
                    EchoMaskGraphsValuesMaxDistance.Clear();

                    var p = new EchoData
                    {
                        Distance = s.MaxDistance,
                        EchoIndex = 0,
                        MaskIndex =  0,
                        Power = 255
                    };

                    AdditionalChartLabel = string.Empty;

                    EchoMaskGraphsValuesMaxDistance.Add(p);

                    UpdateFirstMaskData(s.VacantDistance, s.OccupiedThreshold);

                    // Re-reads the first module so the visible panel always follows the module
                    // just marked.
                    ManageEchoMaskByFwRevision(GetFirstModule());
                }
            }
        }

        /// <summary>
        /// The checks run in order and the first match returns; each branch that sets the four
        /// visibilities makes exactly one of them Visible. A null module shows the revision-6
        /// panel. If the part number is neither a car park counter nor a car park sensor, none of
        /// the four values change.
        /// </summary>
        private void ManageEchoMaskByFwRevision(IModule module)
        {
            if (module == null)
            {
                FirstModuleRevisionMax4 = Visibility.Collapsed;
                FirstModuleRevision5 = Visibility.Collapsed;
                FirstModuleRevision6 = Visibility.Visible;
                FirstModuleRevision6AboveMode = Visibility.Collapsed;
                return;
            }

            if (module.Revision.Current <= Constants.CanadaCarparkFwRev)
            {
                FirstModuleRevisionMax4 = Visibility.Visible;
                FirstModuleRevision5 = Visibility.Collapsed;
                FirstModuleRevision6 = Visibility.Collapsed;
                FirstModuleRevision6AboveMode = Visibility.Collapsed;
                return;
            }

            // Reached only when the revision is above CanadaCarparkFwRev.
            if (module.Revision.Current == 5)
            {
                FirstModuleRevisionMax4 = Visibility.Collapsed;
                FirstModuleRevision5 = Visibility.Visible;
                FirstModuleRevision6 = Visibility.Collapsed;
                FirstModuleRevision6AboveMode = Visibility.Collapsed;
                return;
            }

            // Counter modules choose by revision alone; InstallationMode is not consulted here.
            if (module.PartNumber.IsCarParkCounterModule())
            {
                if (module.Revision.Current > 6)
                {
                    FirstModuleRevision6AboveMode = Visibility.Visible;
                    FirstModuleRevisionMax4 = Visibility.Collapsed;
                    FirstModuleRevision5 = Visibility.Collapsed;
                    FirstModuleRevision6 = Visibility.Collapsed;
                    return;
                }

                FirstModuleRevision6AboveMode = Visibility.Collapsed;
                FirstModuleRevisionMax4 = Visibility.Collapsed;
                FirstModuleRevision5 = Visibility.Collapsed;
                FirstModuleRevision6 = Visibility.Visible;
                return;
            }

            // Take a sensor module that passes the first two checks. At revision 7 with
            // InstallationMode 0 it gets the above-mode panel. With InstallationMode 1, or with
            // null options, it gets the revision-6 panel.
            if (module.PartNumber.IsCarParkSensorModule())
            {
                var options = module.GetCarParkSensorModuleOptions();
                if (options != null && module.Revision.Current > 6 && options.InstallationMode.Value == 0)
                {
                    FirstModuleRevision6AboveMode = Visibility.Visible;
                    FirstModuleRevisionMax4 = Visibility.Collapsed;
                    FirstModuleRevision5 = Visibility.Collapsed;
                    FirstModuleRevision6 = Visibility.Collapsed;
                    return;
                }

                FirstModuleRevision6AboveMode = Visibility.Collapsed;
                FirstModuleRevisionMax4 = Visibility.Collapsed;
                FirstModuleRevision5 = Visibility.Collapsed;
                FirstModuleRevision6 = Visibility.Visible;
            }
        }

        /// <summary>
        /// Location rows are excluded, so only module ids are returned; the list is a snapshot
        /// taken at call time.
        /// </summary>
        public IEnumerable<int> GetIdsToSubscribe()
        {
            return SensorsSource.Where(s => !s.IsLocation).Select(s => s.Id).ToList();
        }

        /// <summary>
        /// These four visibilities are set together by ManageEchoMaskByFwRevision and notify only
        /// when the value changes.
        /// </summary>
        public Visibility FirstModuleRevisionMax4
        {
            get => _firstModuleRevisionMax4;
            set
            {
                if (_firstModuleRevisionMax4 != value)
                {
                    _firstModuleRevisionMax4 = value;
                    OnPropertyChanged(nameof(FirstModuleRevisionMax4));
                }
            }
        }

        public Visibility FirstModuleRevision5
        {
            get => _firstModuleRevision5;
            set
            {
                if (_firstModuleRevision5 != value)
                {
                    _firstModuleRevision5 = value;
                    OnPropertyChanged(nameof(FirstModuleRevision5));
                }
            }
        }

        public Visibility FirstModuleRevision6
        {
            get => _firstModuleRevision6;
            set
            {
                if (_firstModuleRevision6 != value)
                {
                    _firstModuleRevision6 = value;
                    OnPropertyChanged(nameof(FirstModuleRevision6));
                }
            }
        }

        public Visibility FirstModuleRevision6AboveMode
        {
            get => _firstModuleRevision6AboveMode;
            set
            {
                if (_firstModuleRevision6AboveMode != value)
                {
                    _firstModuleRevision6AboveMode = value;
                    OnPropertyChanged(nameof(FirstModuleRevision6AboveMode));
                }
            }
        }

        /// <summary>
        /// Only a change to true has side effects: it sends a cancel message built by
        /// TaskMessageFactory.GetCancel(0) through the remote dispatcher client and marks the
        /// configuration as changed. Setting true again does nothing, because of the equality
        /// guard. The notification is raised after the message is sent.
        /// </summary>
        public bool IsDone
        {
            get => _isDone;
            set
            {
                if (_isDone != value)
                {
                    _isDone = value;
                    if (_isDone)
                    {
                        var message = TaskMessageFactory.GetCancel(0);
                        DispatcherClientFactory.GetRemoteDispatcherClient().Send(message);
                        var conf = ConfigurationModel.Instance;
                        conf.SetIsChanged(true);
                    }

                    OnPropertyChanged(nameof(IsDone));
                }
            }
        }

        /// <summary>
        /// Both are derived from IsWorking and raise no notification of their own here.
        /// </summary>
        public bool IsNotWorking => !IsWorking;
        public bool IsRotating => IsWorking;

        /// <summary>
        /// Plain notifying flag; assigning the current value raises nothing.
        /// </summary>
        public bool IsGeneratingChartFile
        {
            get => ijx;
            set
            {
                if (ijx == value)
                {
                    return;
                }

                ijx = value;
                OnPropertyChanged(nameof(IsGeneratingChartFile));
            }
        }

        /// <summary>
        /// These two are always opposite, so exactly one of the two elements is shown.
        /// </summary>
        public Visibility IsWorkingVisibility => IsWorking ? Visibility.Visible : Visibility.Collapsed;
        public Visibility IsNotWorkingVisibility => IsWorking ? Visibility.Collapsed : Visibility.Visible;

        /// <summary>
        /// Notifies only when the value changes.
        /// </summary>
        public bool IsChartFileCreationIsExecution
        {
            get => _isChartFileCreationIsExecution;
            set
            {
                if (_isChartFileCreationIsExecution != value)
                {
                    _isChartFileCreationIsExecution = value;
                    OnPropertyChanged(nameof(IsChartFileCreationIsExecution));
                }
            }
        }

        /// <summary>
        /// Notifies only when the value changes.
        /// </summary>
        public bool TabChartSelected
        {
            get => _tabChartSelected;
            set
            {
                if (_tabChartSelected != value)
                {
                    _tabChartSelected = value;
                    OnPropertyChanged(nameof(TabChartSelected));
                }
            }
        }

        /// <summary>
        /// A changed value notifies bindings and then starts _inputDelayTimer; identical text does
        /// neither.
        /// </summary>
        public string FilterObjectText
        {
            get => _filterObjectText;
            set
            {
                if (_filterObjectText != value)
                {
                    _filterObjectText = value;
                    OnPropertyChanged(nameof(FilterObjectText));
                    _inputDelayTimer.Start();
                }
            }
        }
    }
}
