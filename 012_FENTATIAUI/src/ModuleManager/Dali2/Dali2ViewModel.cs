/*
 * Runs the Dali2 gateway editor. SetModule accepts only a module with one specific part number.
 * Load and Save then bring the gear, group and device child view models in and out of use, and
 * controller events become progress bar state, bus readings and diagnostics. The stored module is
 * the shared state: Load and the command paths need SetModule to have stored one, and Save
 * releases it and returns control to the module manager. Event handlers push their property
 * changes through the application dispatcher, so the bound fields update on the UI thread. User
 * commands arrive as strings through CmdExecute and start scans, command tasks or single gateway
 * actions.
 */
using ResourceLoader.Images;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.Model.Compile;
using FENTATIA.Model.Core;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.Model.CtrlManager.Dali2Scan.Events;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.Dali2.Devices;
using FENTATIA.UI.ModuleManager.Dali2.FlyOut;
using FENTATIA.UI.ModuleManager.Dali2.Gears;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Items;
using FENTATIA.UI.ModuleManager.Dali2.Groups;
using FENTATIA.UI.ModuleManager.ProjectItems;
using FENTATIA.UI.Extensions;
using static FENTATIA.Localization.Keys.Dali2;

namespace FENTATIA.UI.ModuleManager.Dali2
{
    public class Dali2ViewModel : BaseViewModel
    {
        /// <summary>
        /// The child view models are built before the design-mode check, so the designer still sees
        /// them. GroupVm is given GearVm, so GearVm must be created first. In design mode the
        /// constructor returns before subscribing, so no handlers are registered with the event
        /// service. Every subscription uses the NoFilter rule.
        /// </summary>
        public Dali2ViewModel(ModuleManagerViewModel mmvm, ProjectItemsViewModel pivm)
        {
            Mmvm = mmvm;
            Pivm = pivm;
            GwCmdVm = new Dali2.GwCmds.GwCmdsViewModel(this);
            GearVm = new Dali2.Gears.GearViewModel(this);
            GroupVm = new Dali2.Groups.GroupViewModel(GearVm, this);
            DeviceVm = new Dali2.Devices.DeviceViewModel(this);
            // BusList must exist before any event arrives, because the scan handler appends to it
            // and Load and Save call Clear on it.
            BusList = new AsyncObservableCollection<RowBusViewModel>();
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject())) return;
            EvtService.Subscribe(OnDali2CmdsEvent, Dali2CmdsEvent.Name, BaseEventFilter.FilterRules.NoFilter);
            EvtService.Subscribe(OnDali2ScanEvent, Dali2ScanEvent.Name, BaseEventFilter.FilterRules.NoFilter);
            EvtService.Subscribe(OnDali2ItemGearEvent, Dali2ItemGearEvent.Name, BaseEventFilter.FilterRules.NoFilter);
            EvtService.Subscribe(OnDali2ItemDeviceEvent, Dali2ItemDeviceEvent.Name, BaseEventFilter.FilterRules.NoFilter);
            EvtService.Subscribe(OnDali2ItemInstanceEvent, Dali2ItemInstanceEvent.Name, BaseEventFilter.FilterRules.NoFilter);
            EvtService.Subscribe(OnDali2EndTaskScanEvent, Dali2EndTaskScanEvent.Name, BaseEventFilter.FilterRules.NoFilter);
            EvtService.Subscribe(OnDali2EndTaskCmdsEvent, Dali2EndTaskCmdsEvent.Name, BaseEventFilter.FilterRules.NoFilter);
            EvtService.Subscribe(OnDali2GwErrorEvent, Dali2GwErrorEvent.Name, BaseEventFilter.FilterRules.NoFilter);
        }

        #region Props

        public ModuleManagerViewModel Mmvm { get; }
        public ProjectItemsViewModel Pivm { get; }
        /// <summary>
        /// Null until SetModule accepts a module, and set back to null by Save. Load, Save and the
        /// discovery commands all read it.
        /// </summary>
        private Model.Core.Modules.IModule? _iMod = null;
        public Model.Core.Modules.IModule? GetGw() { return _iMod; }

        // Visibility lista gateway
        private Visibility dali2UcVisibility = Visibility.Collapsed;
        /// <summary>
        /// This setter, like every property setter below, raises PropertyChanged only when the
        /// value really changes. Repeated identical updates from scan or command events therefore
        /// trigger no rebinding.
        /// </summary>
        public Visibility Dali2UcVisibility
        {
            get { return dali2UcVisibility; }
            set
            {
                if (dali2UcVisibility == value) return;
                dali2UcVisibility = value;
                OnPropertyChanged("Dali2UcVisibility");
            }
        }

        // Lista delle view model che mappano gli elementi della flyout
        // Permette di nascondere il contenuto di tutte le flyout aperte prima di aprire quella selezionata
        public IList<FlyOutBaseViewModel> FlyOutViewModelList = [];

        #endregion

        #region Initiatization and Save

        /// <summary>
        /// Stores the module, shows the panel and returns true only for a non-null module whose
        /// GetPartNumber equals the literal below. Any other input hides the panel and returns
        /// false. In that case a previously stored _iMod is left as it was, and Load then proceeds
        /// with that earlier module.
        /// </summary>
        public bool SetModule(Model.Core.Modules.IModule? iMod)
        {
            if (iMod != null && iMod.GetPartNumber() == "DLIMCG024")
            {
                _iMod = iMod;
                Dali2UcVisibility = Visibility.Visible;
                return true;
            }
            Dali2UcVisibility = Visibility.Collapsed;
            return false;
        }

        /// <summary>
        /// Load does nothing unless a module is stored after SetModule. It first clears the
        /// firmware text, the gateway and progress visibility, and the bus rows. It then reloads
        /// the gear, group and device lists, and recomputes group state only after the children
        /// have loaded.
        /// </summary>
        public void Load(Model.Core.Modules.IModule? iMod)
        {
            SetModule(iMod);
            if (_iMod == null) { return; }
            Dali2UcVisibility = Visibility.Visible;
            GatewayFwRevision = string.Empty;
            GatewayVisibility = Visibility.Collapsed;
            PrgMainVisibility = Visibility.Collapsed;
            BusList.Clear();
            GearVm?.Load();
            GroupVm.Load();
            DeviceVm?.Load();
            GroupVm.UpdateDaliGroupState();
        }

        /// <summary>
        /// When ask is true, the user's Yes/No answer replaces the save flag, and a null dialog
        /// result counts as No through GetValueOrDefault. Any controller task is aborted before the
        /// children save or discard. Project items are refreshed only when saving. In both cases
        /// the module is released, the module manager switches back from the Dali2 panel, and the
        /// lists are emptied, so Load must run again before further use.
        /// </summary>
        public void Save(bool ask, bool save)
        {
            if (_iMod == null) { return; }
            var s = save;
            if (ask) s = WorkSpace.Dialog.ShowDialogWarning(Msg.Save, DialogChoices.YesNo).GetValueOrDefault();
            CtrlManager.TaskAbort();
            GwCmdVm?.ResetTemporaryModeRemainingTimeout();
            GearVm?.Save(s);
            GroupVm?.Save(s);
            DeviceVm?.Save(s);
            if (s)
            {
                Pivm?.UpdateGwDali2(_iMod);
                Pivm?.UpdateAllPaths();
                Pivm?.UpdateFilterCriteria();
            }
            _iMod = null;
            Mmvm.Dali2UcIsActive = false;
            Mmvm.ModuleIsActive = true;
            BusList.Clear();
            FlyOutViewModelList.Clear();
        }

        public GwCmds.GwCmdsViewModel GwCmdVm { get; }
        public GearViewModel GearVm { get; }
        public GroupViewModel GroupVm { get; }
        public DeviceViewModel DeviceVm { get; }

        // Campi visualizzati a right
        private string gatewayFwRevision = "---";
        /// <summary>
        /// Starts as a dash placeholder, but Load sets it to an empty string.
        /// </summary>
        public string GatewayFwRevision
        {
            get { return gatewayFwRevision; }
            set
            {
                if (string.Equals(gatewayFwRevision, value, StringComparison.Ordinal)) return;
                gatewayFwRevision = value;
                OnPropertyChanged("GatewayFwRevision");
            }
        }

        private Visibility gatewayVisibility = Visibility.Collapsed;
        public Visibility GatewayVisibility
        {
            get { return gatewayVisibility; }
            set
            {
                if (gatewayVisibility == value) return;
                gatewayVisibility = value;
                OnPropertyChanged("GatewayVisibility");
            }
        }


        // Progress status --------------------------------------------------------------------------------------------
        private int prgMainVal = 0;
        /// <summary>
        /// Main bar. During the discovery states of a scan its max is 400 and the value follows
        /// CycleTotal. Once discovery ends it is pinned at 401/401. During a command task it counts
        /// tasks done against the task total.
        /// </summary>
        public int PrgMainVal
        {
            get { return prgMainVal; }
            set
            {
                if (prgMainVal == value) return;
                prgMainVal = value;
                OnPropertyChanged("PrgMainVal");
            }
        }

        int prgMainMax = 0;
        public int PrgMainMax
        {
            get { return prgMainMax; }
            set
            {
                if (prgMainMax == value) return;
                prgMainMax = value;
                OnPropertyChanged("PrgMainMax");
            }
        }

        string prgMainTxt;
        public string PrgMainTxt
        {
            get { return prgMainTxt; }
            set
            {
                if (string.Equals(prgMainTxt, value, StringComparison.Ordinal)) return;
                prgMainTxt = value;
                OnPropertyChanged("PrgMainTxt");
            }
        }

        private Visibility prgMainVisibility = Visibility.Collapsed;
        public Visibility PrgMainVisibility
        {
            get { return prgMainVisibility; }
            set
            {
                if (prgMainVisibility == value) return;
                prgMainVisibility = value;
                OnPropertyChanged("PrgMainVisibility");
            }
        }

        private SolidColorBrush prgMainColor;
        public SolidColorBrush PrgMainColor
        {
            get { return prgMainColor; }
            set
            {
                if (Equals(prgMainColor, value)) return;
                prgMainColor = value;
                OnPropertyChanged("PrgMainColor");
            }
        }

        int prgSecVal = 0;
        /// <summary>
        /// Secondary bar. It counts gathered items against found items during a scan, and steps
        /// done against total steps during a command task.
        /// </summary>
        public int PrgSecVal
        {
            get { return prgSecVal; }
            set
            {
                if (prgSecVal == value) return;
                prgSecVal = value;
                OnPropertyChanged("PrgSecVal");
            }
        }

        int prgSecMax = 0;
        public int PrgSecMax
        {
            get { return prgSecMax; }
            set
            {
                if (prgSecMax == value) return;
                prgSecMax = value;
                OnPropertyChanged("PrgSecMax");
            }
        }

        string prgSecTxt;
        public string PrgSecTxt
        {
            get { return prgSecTxt; }
            set
            {
                if (string.Equals(prgSecTxt, value, StringComparison.Ordinal)) return;
                prgSecTxt = value;
                OnPropertyChanged("PrgSecTxt");
            }
        }

        private Visibility prgSecVisibility = Visibility.Collapsed;
        public Visibility PrgSecVisibility
        {
            get { return prgSecVisibility; }
            set
            {
                if (prgSecVisibility == value) return;
                prgSecVisibility = value;
                OnPropertyChanged("PrgSecVisibility");
            }
        }

        private SolidColorBrush prgSecColor;
        public SolidColorBrush PrgSecColor
        {
            get { return prgSecColor; }
            set
            {
                if (Equals(prgSecColor, value)) return;
                prgSecColor = value;
                OnPropertyChanged("PrgSecColor");
            }
        }

        string prgMainBusTxt;
        /// <summary>
        /// Shows the latest bus voltage and current during a scan. It is hidden when the scan ends
        /// or fails.
        /// </summary>
        public string PrgMainBusTxt
        {
            get { return prgMainBusTxt; }
            set
            {
                if (string.Equals(prgMainBusTxt, value, StringComparison.Ordinal)) return;
                prgMainBusTxt = value;
                OnPropertyChanged("PrgMainBusTxt");
            }
        }

        private Visibility prgMainBusVisibility = Visibility.Collapsed;
        public Visibility PrgMainBusVisibility
        {
            get { return prgMainBusVisibility; }
            set
            {
                if (prgMainBusVisibility == value) return;
                prgMainBusVisibility = value;
                OnPropertyChanged("PrgMainBusVisibility");
            }
        }

        AsyncObservableCollection<RowBusViewModel> busList;
        /// <summary>
        /// Gets one row per scan event, indexed by the count at the moment of adding. The list
        /// grows through a scan and is emptied only by Load and Save.
        /// </summary>
        public AsyncObservableCollection<RowBusViewModel> BusList
        {
            get { return busList; }
            set
            {
                if (Equals(busList, value)) return;
                busList = value;
                OnPropertyChanged("BusList");
            }
        }

        /// <summary>
        /// Called before each scan or command task starts. It shows the main bar at 0 of 100 with
        /// the sending text in orange, and resets the secondary bar to 0 of 100 and hides it. Later
        /// scan or command events overwrite these values.
        /// </summary>
        public void InitProgressBar()
        {
            PrgMainVisibility = Visibility.Visible;
            PrgMainVal = 0;
            PrgMainMax = 100;
            PrgMainTxt = ProgressSending;
            PrgMainColor = ColorOrange;
            PrgSecVisibility = Visibility.Collapsed;
            PrgSecVal = 0;
            PrgSecMax = 100;
            PrgSecTxt = "";
            PrgSecColor = ColorOrange;
        }

        #endregion

        #region Events
        /// <summary>
        /// Both are looked up again on every access, from the event service factory and the
        /// controller singleton.
        /// </summary>
        private static IEventService EvtService => FactoryEventService.GetEventService();
        private static ICtrlManager CtrlManager => Model.CtrlManager.CtrlManager.Instance;

        /// <summary>
        /// Ignores any event that is not a Dali2ScanEvent. Otherwise it appends a bus reading row
        /// and maps the scan state onto both bars, all inside the dispatcher call.
        /// </summary>
        private void OnDali2ScanEvent(IEventArgs ea)
        {
            IEventModel? model = ea?.Event;
            if (model is not Dali2ScanEvent evt) return;

            WPFControlThreadingExtensions.InvokeIfNotNullAndRequired(System.Windows.Application.Current, () =>
            {
                if (BusList != null) BusList.Add(new RowBusViewModel(evt.Scan.GwBusVoltage, evt.Scan.GwBusCurrent, BusList.Count));

                // The cast to ScanStateEnum means unknown numeric states fall into the default
                // branch and are shown as an error.
                switch ((ScanStateEnum)evt.Scan.State)
                {
                    case ScanStateEnum.ScanStateInit:
                    case ScanStateEnum.ScanStateDicovering:
                    case ScanStateEnum.ScanStateGearTypes:
                    case ScanStateEnum.ScanStateDeviceTypes:
                        PrgMainVisibility = Visibility.Visible;
                        PrgMainMax = 400;
                        PrgMainVal = evt.Scan.CycleTotal;
                        PrgMainColor = ColorOrange;
                        PrgSecVisibility = Visibility.Visible;
                        PrgSecVal = 0;
                        PrgSecMax = 100;
                        PrgSecTxt = ProgressGatheringData + ":";
                        PrgSecColor = ColorOrange;
                        PrgMainBusTxt = $" Bus Voltage={evt.Scan.GwBusVoltage} Bus Current={evt.Scan.GwBusCurrent}";
                        PrgMainBusVisibility = Visibility.Visible;
                        // The discovery phases split CycleTotal into bands of 64, each naming a
                        // phase. For example, CycleTotal 150 lies in 128 to 191 and shows the gear
                        // discovery text. At 384 or above no branch matches, so the main text
                        // keeps its previous value.
                        if (evt.Scan.CycleTotal < 64) PrgMainTxt = $"Searching gears by address: [Gears={evt.Scan.FoundGear} Devices={evt.Scan.FoundDev}]";
                        else if (evt.Scan.CycleTotal < 128) PrgMainTxt = $"Searching devices by address: [Gears={evt.Scan.FoundGear} Devices={evt.Scan.FoundDev}]";
                        else if (evt.Scan.CycleTotal < 192) PrgMainTxt = $"Discovering gears: [Gears={evt.Scan.FoundGear} Devices={evt.Scan.FoundDev}]";
                        else if (evt.Scan.CycleTotal < 256) PrgMainTxt = $"Discovering devices: [Gears={evt.Scan.FoundGear} Devices={evt.Scan.FoundDev}]";
                        else if (evt.Scan.CycleTotal < 320) PrgMainTxt = $"Reading gear types: [Gears={evt.Scan.FoundGear} Devices={evt.Scan.FoundDev}]";
                        else if (evt.Scan.CycleTotal < 384) PrgMainTxt = $"Reading device types: [Gears={evt.Scan.FoundGear} Devices={evt.Scan.FoundDev}]";
                        break;
                    // Once information gathering starts, the main bar is pinned full and the
                    // secondary bar sums info counts against found counts. For example, 10 gears,
                    // 4 devices, 6 instances and 0 features found give a max of 20.
                    case ScanStateEnum.ScanStateGearInfo:
                    case ScanStateEnum.ScanStateGearInfoWait:
                    case ScanStateEnum.ScanStateDeviceInfoInit:
                    case ScanStateEnum.ScanStateDeviceInfoCycle:
                    case ScanStateEnum.ScanStateSave:
                        PrgMainBusTxt = $" Bus Voltage={evt.Scan.GwBusVoltage} Bus Current={evt.Scan.GwBusCurrent}";
                        PrgMainBusVisibility = Visibility.Visible;
                        PrgMainVisibility = Visibility.Visible;
                        PrgMainMax = 401;
                        PrgMainVal = 401;
                        PrgMainTxt = $"{ProgressDiscoved}: {evt.Scan.FoundGear} {ProgressGears} / {evt.Scan.FoundDev} {ProgressDevices}";
                        PrgMainColor = ColorOrange;
                        PrgSecVisibility = Visibility.Visible;
                        PrgSecVal = evt.Scan.InfoGear + evt.Scan.InfoDev + evt.Scan.InfoInst + evt.Scan.InfoFeat;
                        PrgSecMax = evt.Scan.FoundGear + evt.Scan.FoundDev + evt.Scan.FoundInst + evt.Scan.FoundFeat;
                        PrgSecTxt = $"{ProgressGatheringData}: {PrgSecVal} / {PrgSecMax}";
                        PrgSecColor = ColorOrange;
                        break;
                    // Same totals as the gathering states, but with the gathered text, green bars
                    // and the bus text hidden.
                    case ScanStateEnum.ScanStateEnd:
                        PrgMainVisibility = Visibility.Visible;
                        PrgMainMax = 401;
                        PrgMainVal = 401;
                        PrgMainTxt = $"{ProgressDiscoved}: {evt.Scan.FoundGear} {ProgressGears} / {evt.Scan.FoundDev} {ProgressDevices}";
                        PrgMainColor = ColorGreen;
                        PrgSecVisibility = Visibility.Visible;
                        PrgSecVal = evt.Scan.InfoGear + evt.Scan.InfoDev + evt.Scan.InfoInst + evt.Scan.InfoFeat;
                        PrgSecMax = evt.Scan.FoundGear + evt.Scan.FoundDev + evt.Scan.FoundInst + evt.Scan.FoundFeat;
                        PrgSecTxt = $"{ProgressGatheredData}: {PrgSecVal} / {PrgSecMax}";
                        PrgSecColor = ColorGreen;
                        PrgMainBusVisibility = Visibility.Collapsed;
                        break;
                    // Error and any unrecognised state show the same totals in red, with the bus
                    // text hidden.
                    case ScanStateEnum.ScanStateError:
                    default:
                        PrgMainVisibility = Visibility.Visible;
                        PrgMainMax = 401;
                        PrgMainVal = 401;
                        PrgMainTxt = $"{ProgressDiscoved}: {evt.Scan.FoundGear} {ProgressGears} / {evt.Scan.FoundDev} {ProgressDevices}";
                        PrgMainColor = ColorRed;
                        PrgSecVisibility = Visibility.Visible;
                        PrgSecVal = evt.Scan.InfoGear + evt.Scan.InfoDev + evt.Scan.InfoInst + evt.Scan.InfoFeat;
                        PrgSecMax = evt.Scan.FoundGear + evt.Scan.FoundDev + evt.Scan.FoundInst + evt.Scan.FoundFeat;
                        PrgSecTxt = $"{ProgressGatheredData}: {PrgSecVal} / {PrgSecMax}";
                        PrgSecColor = ColorRed;
                        PrgMainBusVisibility = Visibility.Collapsed;
                        break;
                }
            }, DispatcherPriority.Normal);
        }
        /// <summary>
        /// The main bar counts tasks and the secondary bar counts steps. Both turn green or red
        /// only when tasks done equals the task total and the state is End or Error. Any other
        /// case, including Error before the totals match, stays orange.
        /// </summary>
        private void OnDali2CmdsEvent(IEventArgs ea)
        {
            IEventModel? model = ea?.Event;
            if (model is not Dali2CmdsEvent evt) return;

            WPFControlThreadingExtensions.InvokeIfNotNullAndRequired(System.Windows.Application.Current, () =>
            {
                CmdsStateEnum state = (CmdsStateEnum)evt.Progress.State;
                PrgMainVisibility = Visibility.Visible;
                PrgMainVal = evt.Progress.TaskDone;
                PrgMainMax = evt.Progress.TaskTot;
                PrgMainTxt = $"{ProgressTasks} {PrgMainVal}/{PrgMainMax}";
                PrgSecVisibility = Visibility.Visible;
                PrgSecVal = evt.Progress.StepDone;
                PrgSecMax = evt.Progress.StepTot;
                PrgSecTxt = $"{ProgressSteps} {PrgSecVal}/{PrgSecMax}";
                if (PrgMainVal == PrgMainMax)
                {
                    if (state == CmdsStateEnum.CmdsStateEnd) { PrgMainColor = ColorGreen; PrgSecColor = ColorGreen; }
                    else if (state == CmdsStateEnum.CmdsStateError) { PrgMainColor = ColorRed; PrgSecColor = ColorRed; }
                    else { PrgMainColor = ColorOrange; PrgSecColor = ColorOrange; }
                }
                else { PrgMainColor = ColorOrange; PrgSecColor = ColorOrange; }
                // For a GetStatus report, replies in Rep are matched by position to the selected
                // gear rows whose Field passes ValidSa, in selection order. For example, three
                // such rows and two replies update only the first two rows. Replies beyond the row
                // count are ignored.
                if (evt.Progress.Typ == "GetStatus" && evt.Progress.Rep != null)
                {
                    int rcnt = 0;
                    List<ProjectRow> lr = [.. GearVm.ProjectRowsSelected.Where(o => o.Field != null && o.Field.ValidSa())];
                    foreach (var r in lr)
                    {
                        if (rcnt >= evt.Progress.Rep.Count) break;
                        r.Field!.UpdateDiagnostic(evt.Progress.Rep[rcnt++]);
                    }
                }
            }, DispatcherPriority.Normal);
        }
        /// <summary>
        /// Each scanned gear arrives as its own event and is merged into GearVm through
        /// LoadRecordGear before group state is refreshed.
        /// </summary>
        private void OnDali2ItemGearEvent(IEventArgs ea)
        {
            IEventModel? model = ea?.Event;
            if (model is not Dali2ItemGearEvent evt) return;

            WPFControlThreadingExtensions.InvokeIfNotNullAndRequired(System.Windows.Application.Current, () =>
            {
                GearVm.LoadRecordGear(evt.Gear);

                // Aggiorno lo stato del brightness value e dello start reaction delle Dali Groups
                // Siccome questo evento agisce solo su un elemento non è necessario aprire tutte le gears / groups per fare l'update
                GroupVm.UpdateDaliGroupState();
            }, DispatcherPriority.Normal);
        }
        /// <summary>
        /// Each device found is handed to DeviceVm on the UI thread as it arrives.
        /// </summary>
        private void OnDali2ItemDeviceEvent(IEventArgs ea)
        {
            IEventModel? model = ea?.Event;
            if (model is not Dali2ItemDeviceEvent evt) return;

            WPFControlThreadingExtensions.InvokeIfNotNullAndRequired(System.Windows.Application.Current, () =>
            {
                DeviceVm?.AddDevice(evt.Dev);
            }, DispatcherPriority.Normal);
        }
        /// <summary>
        /// Each instance found is handed to DeviceVm on the UI thread as it arrives.
        /// </summary>
        private void OnDali2ItemInstanceEvent(IEventArgs ea)
        {
            IEventModel? model = ea?.Event;
            if (model is not Dali2ItemInstanceEvent evt) return;

            WPFControlThreadingExtensions.InvokeIfNotNullAndRequired(System.Windows.Application.Current, () =>
            {
                DeviceVm?.AddInstance(evt.Inst);
            }, DispatcherPriority.Normal);
        }
        /// <summary>
        /// Only on a scan that ends without error does it queue ManageTemporaryAfterDiscovery as a
        /// further dispatcher call. Multi editing in GearVm is re-enabled whether or not the scan
        /// failed.
        /// </summary>
        private void OnDali2EndTaskScanEvent(IEventArgs ea)
        {
            IEventModel? model = ea?.Event;
            if (model is not Dali2EndTaskScanEvent evt) return;

            WPFControlThreadingExtensions.InvokeIfNotNullAndRequired(System.Windows.Application.Current, () =>
            {
                if (!evt.Err) WPFControlThreadingExtensions.InvokeIfNotNullAndRequired(System.Windows.Application.Current, () =>
                {
                    DeviceVm.ManageTemporaryAfterDiscovery();
                }, DispatcherPriority.Normal);
                GearVm.DisableMultiEditing = false;

            }, DispatcherPriority.Normal);
        }
        /// <summary>
        /// Only when the command task ends without error does it queue ManageTemporaryAfterCmds.
        /// Multi editing in GearVm is re-enabled in every case.
        /// </summary>
        private void OnDali2EndTaskCmdsEvent(IEventArgs ea)
        {
            IEventModel? model = ea?.Event;
            if (model is not Dali2EndTaskCmdsEvent evt) return;

            WPFControlThreadingExtensions.InvokeIfNotNullAndRequired(System.Windows.Application.Current, () =>
            {
                if (!evt.Err) WPFControlThreadingExtensions.InvokeIfNotNullAndRequired(System.Windows.Application.Current, () =>
                {
                    DeviceVm.ManageTemporaryAfterCmds();
                }, DispatcherPriority.Normal);
                GearVm.DisableMultiEditing = false;

            }, DispatcherPriority.Normal);
        }
        /// <summary>
        /// Turns both bars red on the UI thread. When a message is attached, it also logs the error
        /// code with the gateway identifier, formed from GwSin bits 16 to 23, 8 to 15 and 0 to 7 as
        /// dotted text. For example, 0x0A0B0C gives 10.11.12. The log call runs on the calling
        /// thread, not through the dispatcher.
        /// </summary>
        private void OnDali2GwErrorEvent(IEventArgs ea)
        {
            Model.CtrlManager.Dali2Cmds.Dali2GwErrorEvent? evt = ea?.Event as Model.CtrlManager.Dali2Cmds.Dali2GwErrorEvent;
            if (evt == null) return;
            WPFControlThreadingExtensions.InvokeIfNotNullAndRequired(System.Windows.Application.Current, () =>
            {
                PrgMainColor = ColorRed;
                PrgSecColor = ColorRed;
            }, DispatcherPriority.Normal);
            if (evt.Msg != null)
            {
                int din = evt.Msg.GwSin;
                int dia = (din >> 16) & 0xff;
                int dma = (din >> 8) & 0xff;
                int dba = (din >> 0) & 0xff;
                string sda = dia.ToString() + "." + dma.ToString() + "." + dba.ToString();
                LogHelper.LogError((string)FENTATIA.Localization.Keys.Logger.Errors.lgrErrDali2Gateway + sda + (string)FENTATIA.Localization.Keys.Logger.Errors.lgrErrError + evt.Msg.Err.ToString(), null);
            }
        }
        #endregion

        #region Actions

        /// <summary>
        /// Lets callers that hold only this view model trigger GroupVm's group state refresh.
        /// </summary>
        public void UpdateGroupState()
        {
            GroupVm.UpdateDaliGroupState();
        }

        /// <summary>
        /// Dispatches command strings; null, empty or unknown strings do nothing. The three
        /// discovery commands each ask for confirmation, reset the progress bars and the gear and
        /// device discovery state, and then start a scan with the value from GetSinInt and a mode
        /// number. They dereference _iMod without a check, so they depend on a stored module.
        /// </summary>
        public void CmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd)) return;
            switch (cmd)
            {
                case "Stop":
                    {
                        CtrlManager.TaskAbort();
                        break;
                    }
                case "DiscoveryFull":
                    {
                        var confirmed = WorkSpace.Dialog.ShowDialogWarning(Msg.DiscoveryFull, DialogChoices.YesNo);
                        if (confirmed == true)
                        {
                            InitProgressBar();
                            GearVm.InitDiscovery();
                            DeviceVm.InitDiscovery();
                            CtrlManager.TaskDali2Scan(_iMod!.GetSinInt(), 3); // Discovery full = 3
                        }
                        break;
                    }
                case "DiscoveryNew":
                    {
                        var confirmed = WorkSpace.Dialog.ShowDialogWarning(Msg.DiscoveryNew, DialogChoices.YesNo);
                        if (confirmed == true)
                        {
                            InitProgressBar();
                            GearVm.InitDiscovery();
                            DeviceVm.InitDiscovery();
                            CtrlManager.TaskDali2Scan(_iMod!.GetSinInt(), 2); // Discovery new = 2
                        }
                        break;
                    }
                case "DiscoverySa":
                    {
                        var confirmed = WorkSpace.Dialog.ShowDialogWarning(Msg.DiscoverySa, DialogChoices.YesNo);
                        if (confirmed == true)
                        {
                            InitProgressBar();
                            GearVm.InitDiscovery();
                            DeviceVm.InitDiscovery();
                            CtrlManager.TaskDali2Scan(_iMod!.GetSinInt(), 1); // Discovery only SAs = 1
                        }
                        break;
                    }
                // These three commands each reset the temporary-mode timeout and send their fixed
                // action code to address value 0x7F. Level, scene and fade are all zero, and the
                // timeout comes from GwCmdVm.
                case "ReloadTemporaryMode":
                    {
                        GwCmdVm?.ResetTemporaryModeRemainingTimeout();
                        FactoryDaliCmd.SendAction(GetGw()!.GetSinInt(), 13, 0x7F, 0, 0, 0, GwCmdVm!.ActionTimeout);
                        break;
                    }
                case "ExitTemporaryMode":
                    {
                        GwCmdVm?.ResetTemporaryModeRemainingTimeout();
                        FactoryDaliCmd.SendAction(GetGw()!.GetSinInt(), 14, 0x7F, 0, 0, 0, GwCmdVm!.ActionTimeout);
                        break;
                    }
                case "GetTemporaryModeTimerRunning":
                    {
                        GwCmdVm?.ResetTemporaryModeRemainingTimeout();
                        FactoryDaliCmd.SendAction(GetGw()!.GetSinInt(), 15, 0x7F, 0, 0, 0, GwCmdVm!.ActionTimeout);
                        break;
                    }
                // The address value da covers these ranges: 0 is broadcast, 1 to 16 selects a
                // group, and 17 upward selects one gear as 17 plus its Sa. An ActionSa of -1 picks
                // the gear currently shown, so Sa 5 becomes 22. With no current row or Field the
                // command is dropped before sending.
                case "SendAction":
                    {
                        GwCmdVm?.ResetTemporaryModeRemainingTimeout();
                        int da = GwCmdVm!.ActionSa;
                        if (da == -1) // -1 = Special Case = Send to Show Info Gear
                        {
                            if (GearVm.ProjectRowCurrent == null) return;
                            if (GearVm.ProjectRowCurrent.Field == null) return;
                            da = GearVm.ProjectRowCurrent.Field?.Sa ?? GearVm.ProjectRowCurrent.Index;
                            da += 17; // 17 = Code for Individual Address
                        }
                        // A fade value goes out only when ActionTcEnable is set and Action is 11.
                        // In every other case -1 is passed.
                        int tc = GwCmdVm.ActionTcEnable && GwCmdVm.Action == 11 ? GwCmdVm.ActionTc : -1;
                        FactoryDaliCmd.SendAction(GetGw()!.GetSinInt(), GwCmdVm.Action, da, GwCmdVm.ActionLevel, GwCmdVm.ActionScene, tc, GwCmdVm.ActionTimeout);
                        // After sending, the action is recorded as the last command on the rows it
                        // addressed, so the grid reflects it.
                        if (da == 0) // Broadcast
                        {
                            foreach (var p in GearVm.ProjectRows.Where(o => o.Field != null && o.Field.ValidSa()).ToList())
                            {
                                p.Field!.UpdateLastCommand(GwCmdVm.Action);
                            }
                        }
                        else if (da <= 16) // Broadcast a Group
                        {
                            // ActionSa equals da here, because da differs only in the -1 case,
                            // which yields 17 or more. For group 3 the mask is 2, so rows with bit
                            // 2 set in Groups are updated.
                            int mask = GwCmdVm.ActionSa - 1;
                            foreach (var p in GearVm.ProjectRows.Where(o => o.Field != null && o.Field.ValidSa()).ToList())
                            {
                                if ((p.Field!.Groups & (1 << mask)) != 0) p.Field!.UpdateLastCommand(GwCmdVm.Action);
                            }
                        }
                        // Individual addresses 17 to 80 map back to Sa 0 to 63. For example, da 22
                        // gives Sa 5, and the first row with that Sa has its last command updated.
                        if (da <= 80)
                        {
                            da = da - 17;
                            var p = GearVm.ProjectRows.FirstOrDefault(o => o.Field != null && o.Field.Sa == da);
                            if (p != null) p.Field!.UpdateLastCommand(GwCmdVm.Action);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Resets the bars before handing the task list to the controller. From then on the bars
        /// follow Dali2CmdsEvent updates.
        /// </summary>
        public void ActivateTaskCmds(IList<CmdsTaskItem> taskToDo)
        {
            InitProgressBar();
            CtrlManager.TaskDali2Cmds(taskToDo);
        }

        /// <summary>
        /// Opens the given flyout even if it is not in the list. Every listed flyout other than
        /// that instance is then closed.
        /// </summary>
        public void CloseOtherFlyOutPanel(FlyOutBaseViewModel openFlyOut)
        {
            openFlyOut.IsOpen = true;
            foreach (var flyOutVm in FlyOutViewModelList)
            {
                if (flyOutVm != openFlyOut)
                {
                    flyOutVm.IsOpen = false;
                }
            }
        }

        #endregion

        #region Utilities
        /// <summary>
        /// Localized texts are read again on each access.
        /// </summary>
        private static string ProgressSending => Localization.Keys.Dali2.Progress.Sending;
        private static string ProgressDiscovering => Localization.Keys.Dali2.Progress.Discovering;
        private static string ProgressDiscoved => Localization.Keys.Dali2.Progress.Discovered;
        private static string ProgressGatheringTypes => Localization.Keys.Dali2.Progress.GatheringTypes;
        private static string ProgressGatheringData => Localization.Keys.Dali2.Progress.GatheringData;
        private static string ProgressGatheredData => Localization.Keys.Dali2.Progress.GatheredData;
        private static string ProgressGears => Localization.Keys.Dali2.Progress.Gears;
        private static string ProgressDevices => Localization.Keys.Dali2.Progress.Devices;
        private static string ProgressTasks => Localization.Keys.Dali2.Progress.Tasks;
        private static string ProgressSteps => Localization.Keys.Dali2.Progress.Steps;
        /// <summary>
        /// Brushes are fetched from CustomColor by name on every access.
        /// </summary>
        public SolidColorBrush ColorOrange => CustomColor.GetColor("CalmetoOrange");
        public SolidColorBrush ColorRed => CustomColor.GetColor("CalmetoRed");
        public SolidColorBrush ColorGreen => CustomColor.GetColor("CalmetoGreen");
        /// <summary>
        /// Gives instance access to the WorkSpace singleton, whose Dialog shows the save and
        /// discovery confirmations.
        /// </summary>
        private WorkSpace WorkSpace => WorkSpace.Instance;
        #endregion
    }
}
