/*
 * Turns scan results that arrive as events into grid rows, and keeps those rows in step with the
 * installation as modules are dropped or deleted or the controller disconnects. The constructor
 * subscribes one handler, ObservedEvent, to six event names and keeps each subscription id;
 * ObservedEvent dispatches on the event's type. A scan result goes through FillItems, which builds
 * the rows, matches each module row with MatchInstallationModules, and then publishes the output
 * for the module match. Rows hold references to the same discovered sub-master and module models,
 * so writing an id through one row is seen by every row sharing that model. ReleaseEventHandle
 * must run when the view closes so that the six subscriptions end.
 */
using System.Linq;
using System.Windows;
using FENTATIA.Events;
using FENTATIA.IO.Events;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModuleDiscovery.Commands;
using FENTATIA.UI.Controls.ModuleDiscovery.Events;
using FENTATIA.UI.Controls.ModuleMatch.Events;
using IModule = FENTATIA.Model.Interfaces.IModule;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.ModuleDiscovery
{
    /// <summary>
    /// The discovered-module list of the module discovery window. The discovery task's result (the
    /// sub-masters found, each with its modules) becomes one row per sub-master and per module; each row
    /// is matched to the installation by SIN (a row no installed element matches offers its add action),
    /// then the result goes on to the module match. The location selected in the module match is where
    /// the add commands insert.
    /// </summary>
    public class UcModuleDiscoveryViewModel : BaseViewModel
    {
        /// <summary>
        /// These are the subscription ids returned by EvtService.Subscribe; ReleaseEventHandle
        /// passes each back to UnSubscribe, so every new subscription needs its own id field here.
        /// </summary>
        private readonly int _observerIdNetworkDiscoveryOutput;
        private readonly int _observerIdDisconnected;
        private readonly int _observerIdConnectionStatus;
        private readonly int _observerIdLocationChange;
        private readonly int _observerIdAfterDrop;
        private readonly int _observerIdModuleDeleted;

        private bool _isWorking;
        private bool _isAddMissingModule;
        private bool _controllerIsConnected;
        private bool _isAutoAddressing;
        private string _llp;
        private string _loading;
        private string _filterObjectText;
        private DiscoveryMode _discoveryMode;
        private ILocation _currentSelectedLocation;

        public UcModuleDiscoveryViewModel()
        {
            DiscoveredItems = new AsyncObservableCollection<DiscoveredItemViewModel>();
            // The view wraps DiscoveredItems itself, so rows added to or cleared from the
            // collection show through the view.
            DiscoveredItemsViewSource = new System.Windows.Data.ListCollectionView(DiscoveredItems);

            ScanNetworks = new ScanNetworksCommand(this);
            QuickScan = new QuickScanCommand(this);
            AddMissingModules = new AddMissingModulesCommand(this);
            ApplyFilters = new ApplyFiltersCommand(this);
            ShowReport = new ShowReportCommand(this);

            _observerIdNetworkDiscoveryOutput = EvtService.Subscribe(ObservedEvent, NetworkDiscoveryOutputEventModel.Name);
            _observerIdDisconnected = EvtService.Subscribe(ObservedEvent, ModuleDiscoveryDisconnectedEventModel.Name);
            _observerIdConnectionStatus = EvtService.Subscribe(ObservedEvent, ControllerConnectionStatusEventModel.Name);
            _observerIdLocationChange = EvtService.Subscribe(ObservedEvent, ModuleMatchLocationChangeEventModel.Name);
            _observerIdAfterDrop = EvtService.Subscribe(ObservedEvent, UpdateDiscoveredItemAfterDropEventModel.Name);
            _observerIdModuleDeleted = EvtService.Subscribe(ObservedEvent, ModuleDeletedEventModel.Name);

            // Reads the connection state once so the view starts right before the first connection
            // status event arrives; later changes come only through that event.
            ControllerIsConnected = CurrInstallation.CommunicationManager.IsConnected;
            Loading = UILabels.Updating.Localize();
        }

        public AsyncObservableCollection<DiscoveredItemViewModel> DiscoveredItems { get; private set; }

        public System.Windows.Data.ListCollectionView DiscoveredItemsViewSource { get; private set; }

        public ScanNetworksCommand ScanNetworks { get; private set; }
        public QuickScanCommand QuickScan { get; private set; }
        public AddMissingModulesCommand AddMissingModules { get; private set; }
        public ApplyFiltersCommand ApplyFilters { get; private set; }
        public ShowReportCommand ShowReport { get; private set; }

        public bool IsNotWorking => !IsWorking;

        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                if (_isWorking == value) { return; }
                _isWorking = value;
                OnPropertyChanged(nameof(IsWorking));
                // IsNotWorking has no field of its own, so its notification is raised here
                // whenever IsWorking changes.
                OnPropertyChanged(nameof(IsNotWorking));
            }
        }

        public bool IsAddMissingModule
        {
            get { return _isAddMissingModule; }
            set { if (_isAddMissingModule != value) { _isAddMissingModule = value; OnPropertyChanged(nameof(IsAddMissingModule)); } }
        }

        public bool ControllerIsConnected
        {
            get { return _controllerIsConnected; }
            set { if (_controllerIsConnected != value) { _controllerIsConnected = value; OnPropertyChanged(nameof(ControllerIsConnected)); } }
        }

        public bool IsAutoAddressing
        {
            get { return _isAutoAddressing; }
            set { if (_isAutoAddressing != value) { _isAutoAddressing = value; OnPropertyChanged(nameof(IsAutoAddressing)); } }
        }

        public string Llp
        {
            get { return _llp; }
            set { if (_llp != value) { _llp = value; OnPropertyChanged(nameof(Llp)); } }
        }

        public string Loading
        {
            get { return _loading; }
            set { if (_loading != value) { _loading = value; OnPropertyChanged(nameof(Loading)); } }
        }

        public string FilterObjectText
        {
            get { return _filterObjectText; }
            set { if (_filterObjectText != value) { _filterObjectText = value; OnPropertyChanged(nameof(FilterObjectText)); } }
        }

        public DiscoveryMode DiscoveryMode
        {
            get { return _discoveryMode; }
            set { if (_discoveryMode != value) { _discoveryMode = value; OnPropertyChanged(nameof(DiscoveryMode)); } }
        }

        /// <summary>The location selected in the module match: where the add commands insert.</summary>
        public ILocation CurrentSelectedLocation
        {
            get { return _currentSelectedLocation; }
            // Uses object.Equals, which handles null on both sides, so clearing the location to
            // null still notifies.
            set { if (!Equals(_currentSelectedLocation, value)) { _currentSelectedLocation = value; OnPropertyChanged(nameof(CurrentSelectedLocation)); } }
        }

        /// <summary>Clears the rows of an earlier scan.</summary>
        internal void InitItems()
        {
            DiscoveredItems.Clear();
        }

        /// <summary>
        /// Matches a module row to the installed module of the same SIN on its installed sub-master's
        /// network: a match takes the module's id, name and location and hides the add action; no match
        /// (or a sub-master not installed yet) offers the add action.
        /// </summary>
        internal void MatchInstallationModules(DiscoveredItemViewModel row)
        {
            // Sub-master rows have no ModuleModel, so they return here unchanged, as does a module
            // row without its sub-master.
            if (row.ModuleModel == null || row.SubMasterModel == null) { return; }
            // An id that yields no IModule leaves network null, so the search is skipped and the
            // row is offered for adding.
            var subMaster = CurrInstallation[row.SubMasterModel.SubMasterId] as IModule;
            var network = subMaster != null ? CurrInstallation.NetRepos.GetNetwork(subMaster) : null;
            // Sub-masters are excluded, all three SIN parts must match, and the module must sit on
            // the same network, so a module with the same SIN on another sub-master's network does
            // not match. When several modules match, the first in AllModules wins.
            IModule installed = network == null ? null : CurrInstallation.AllModules.FirstOrDefault(m => !(m is IModuleSubMasterBase)
                && m.SinHigh == row.Sin.High && m.SinMed == row.Sin.Medium && m.SinLow == row.Sin.Low
                && Equals(CurrInstallation.NetRepos.GetNetwork(m), network));
            if (installed == null)
            {
                // -1 marks the row as unbound; because IsBoundTo compares ids, an unbound row is
                // not picked up by a later drop or delete of a module whose uid is not -1.
                row.ModuleModel.ModuleId = -1;
                row.ActionNumber = AvailableActionNumber.RowActAdd;
                return;
            }
            row.ModuleModel.ModuleId = installed.UId;
            row.ModuleModel.ModuleName = installed.Name;
            row.Name = installed.Name;
            // Only an ISignalProvider has a location; for any other module, or one with no current
            // location, the name stays null.
            row.LocationName = (installed as ISignalProvider)?.CurrentLocation?.Name;
            row.ActionNumber = AvailableActionNumber.RowActNonVisible;
        }

        internal void ReleaseEventHandle()
        {
            // Marks the collection as closing first, then ends all six subscriptions; after this
            // the view model no longer reacts to any event.
            DiscoveredItems.IsClosing = true;
            EvtService.UnSubscribe(_observerIdNetworkDiscoveryOutput);
            EvtService.UnSubscribe(_observerIdDisconnected);
            EvtService.UnSubscribe(_observerIdConnectionStatus);
            EvtService.UnSubscribe(_observerIdLocationChange);
            EvtService.UnSubscribe(_observerIdAfterDrop);
            EvtService.UnSubscribe(_observerIdModuleDeleted);
        }

        private void ObservedEvent(IEventArgs ea)
        {
            if (ea.Event is NetworkDiscoveryOutputEventModel output)
            {
                // A finished scan fills the rows and only then clears IsWorking, so the busy state
                // lasts until the rows are built.
                FillItems(output);
                IsWorking = false;
            }
            else if (ea.Event is ModuleDiscoveryDisconnectedEventModel)
            {
                IsWorking = false;
            }
            else if (ea.Event is ControllerConnectionStatusEventModel connection)
            {
                ControllerIsConnected = connection.IsControllerConnected;
                // A lost controller connection ends the busy state; regaining the connection does
                // not set IsWorking back.
                if (!ControllerIsConnected) { IsWorking = false; }
            }
            else if (ea.Event is ModuleMatchLocationChangeEventModel locationChange)
            {
                // A location id that yields something other than an ILocation sets the selected
                // location to null.
                CurrentSelectedLocation = CurrInstallation[locationChange.Id] as ILocation;
            }
            else if (ea.Event is UpdateDiscoveredItemAfterDropEventModel afterDrop && afterDrop.Module != null)
            {
                UpdateAfterDrop(afterDrop.Module, afterDrop.DiscoveredItem);
            }
            else if (ea.Event is ModuleDeletedEventModel deleted && deleted.DeletedModule != null)
            {
                // Every row bound to the deleted uid, whether sub-master or module, goes back to
                // the add state with an empty location; module rows under a deleted sub-master
                // keep their own ids.
                foreach (var row in DiscoveredItems.Where(r => IsBoundTo(r, deleted.DeletedModule.UId)).ToList())
                {
                    if (row.IsSubmaster) { row.SubMasterModel.SubMasterId = -1; } else { row.ModuleModel.ModuleId = -1; }
                    row.LocationName = string.Empty;
                    row.ActionNumber = AvailableActionNumber.RowActAdd;
                }
            }
        }

        /// <summary>
        /// One row per sub-master found, then one per module under it (ParentRowId is the sub-master's
        /// row); the result goes on to the module match with the installation ids set.
        /// </summary>
        private void FillItems(NetworkDiscoveryOutputEventModel output)
        {
            // Rows of the previous scan are dropped before the new ones are built, so each result
            // replaces the list rather than adding to it.
            DiscoveredItems.Clear();
            var matchOutput = new ModuleDiscoveryOutputEventModel();
            foreach (DiscoveredSubMasterModel subMaster in output.FoundSubMasters)
            {
                matchOutput.SubMasters.Add(subMaster);
                var subMasterRow = new DiscoveredItemViewModel(this)
                {
                    RowId = subMaster.Sin.ToString(),
                    ParentRowId = string.Empty,
                    Sin = subMaster.Sin,
                    PartNumber = subMaster.PartNumber.ToUserString(),
                    SubmasterPartNumber = subMaster.PartNumber.ToUserString(),
                    IsSubmaster = true,
                    SubMasterModel = subMaster,
                    Name = subMaster.SubMasterName,
                    LocationName = subMaster.LocationName,
                    ResetCurrentModuleLlpVisibility = Visibility.Collapsed
                };
                // A negative SubMasterId means the sub-master is not in the installation, so its
                // row offers the add action.
                subMasterRow.ActionNumber = subMaster.SubMasterId < 0 ? AvailableActionNumber.RowActAdd : AvailableActionNumber.RowActNonVisible;
                DiscoveredItems.Add(subMasterRow);

                foreach (DiscoveredModuleModel module in subMaster.FoundModules)
                {
                    // A part number the factory cannot resolve becomes "NONE", which is shown as
                    // it is rather than through ToUserString.
                    string partNumber = FactoryModule.GetModulePartNumber(module.Family, module.SubFamily, module.FwRevision) ?? "NONE";
                    bool isLlp = partNumber.IsLlpModule();
                    var moduleRow = new DiscoveredItemViewModel(this)
                    {
                        RowId = subMasterRow.RowId + "/" + module.Sin,
                        ParentRowId = subMasterRow.RowId,
                        Sin = module.Sin,
                        PartNumber = partNumber == "NONE" ? partNumber : partNumber.ToUserString(),
                        SubmasterPartNumber = subMasterRow.PartNumber,
                        FwRevision = module.FwRevision.ToString(),
                        SubMasterModel = subMaster,
                        ModuleModel = module,
                        Lane = module.Lane,
                        Line = module.Line,
                        Position = module.Position,
                        Llp = isLlp ? string.Format("{0}.{1}.{2}", module.Lane, module.Line, module.Position) : string.Empty,
                        ResetCurrentModuleLlpVisibility = isLlp ? Visibility.Visible : Visibility.Collapsed
                    };
                    // Matching before the row is added means the grid first shows it with its
                    // final id and action; matching also writes ModuleId into the shared module
                    // model that is published below.
                    MatchInstallationModules(moduleRow);
                    DiscoveredItems.Add(moduleRow);
                }
            }
            // Published once, after every row is matched, so the module match receives module
            // models whose ModuleId is already set.
            EvtService.Publish(matchOutput);
        }

        private void UpdateAfterDrop(IModule module, DiscoveredItemViewModel droppedRow)
        {
            // With a dropped row, that row and every other row of the same SIN and kind are bound.
            // Without one, the rows already bound to the module's uid are refreshed with its name
            // and location.
            var rows = droppedRow != null ? DiscoveredItems.Where(r => r == droppedRow || (r.Sin == droppedRow.Sin && r.IsSubmaster == droppedRow.IsSubmaster)).ToList()
                                          : DiscoveredItems.Where(r => IsBoundTo(r, module.UId)).ToList();
            foreach (var row in rows)
            {
                // Writing the id into the shared model also binds every other row that holds the
                // same model.
                if (row.IsSubmaster) { row.SubMasterModel.SubMasterId = module.UId; } else { row.ModuleModel.ModuleId = module.UId; }
                row.Name = module.Name;
                row.LocationName = (module as ISignalProvider)?.CurrentLocation?.Name;
                row.ActionNumber = AvailableActionNumber.RowActNonVisible;
                if (row.IsSubmaster)
                {
                    // Child rows share this sub-master's model, so once it holds an installed id
                    // they are matched again against that sub-master's network.
                    foreach (var child in DiscoveredItems.Where(c => c.ParentRowId == row.RowId).ToList())
                    {
                        MatchInstallationModules(child);
                    }
                }
            }
        }

        private static bool IsBoundTo(DiscoveredItemViewModel row, int uid)
        {
            // A row missing its model counts as not bound.
            return row.IsSubmaster ? row.SubMasterModel != null && row.SubMasterModel.SubMasterId == uid
                                   : row.ModuleModel != null && row.ModuleModel.ModuleId == uid;
        }

        /// <summary>
        /// Read on each access, so the methods always work on the installation that GetInstance
        /// returns at that moment.
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();

        private static IEventService EvtService => FactoryEventService.GetEventService();
    }
}
