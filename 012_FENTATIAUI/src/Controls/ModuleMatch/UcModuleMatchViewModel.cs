using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Events;
using FENTATIA.IO.Events;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events;
using FENTATIA.Model.Templates;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModuleDiscovery;
using FENTATIA.UI.Controls.ModuleDiscovery.Events;
using FENTATIA.UI.Controls.ModuleMatch.Commands;
using FENTATIA.UI.Controls.ModuleMatch.Events;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using CarParkLlpManager = FENTATIA.Model.Management.CarParkLlpManager;

using FactoryModule = FENTATIA.Model.Core.Modules.FactoryModule;
using FactoryMain = FENTATIA.Model.Factories.FactoryMain;
namespace FENTATIA.UI.Controls.ModuleMatch
{
    public class UcModuleMatchViewModel : BaseViewModel

    {
        /// <summary>
        /// Queue of sensor and indicator modules filled by AddModuleQueue. The setter raises a
        /// change only when a different instance is assigned. Enqueuing into the existing queue
        /// raises no change notification.
        /// </summary>
        public Queue<IModule> IndicatorModeQueue { get => IndicatorModeQueueField; set { if (object.Equals(IndicatorModeQueueField, value)) { return; } IndicatorModeQueueField = value; OnPropertyChanged("IndicatorModeQueue"); } }
        /// <summary>
        /// Called from ObservedEventInstallationChanged for every inserted or updated module.
        /// Modules are queued only while IsIndicatorModeEnabled is true and only when the part
        /// number is a car-park indicator or sensor, so every other module type is ignored. The
        /// Contains check matters because update notifications can repeat a module that is already
        /// queued.
        /// </summary>
        internal void AddModuleQueue(IModule module)
        {
            if (IsIndicatorModeEnabled)
                if (module.PartNumber.IsCarParkIndicatorModule() || module.PartNumber.IsCarParkSensorModule())
                {
                    if(!IndicatorModeQueue.Contains(module))
                        IndicatorModeQueue.Enqueue(module);
                }
        }
        /// <summary>
        /// Drains the given queue in order and splits it into groups, calling
        /// QuickCreateIndicatorFunction once per group. A group closes when the queue runs out or
        /// when the mode's boundary pair appears. Example with IndicatorFirst and queue [I1, I2,
        /// S1, S2, I3, S3]: I1 and I2 are added; S1 is added; S2 sees I3 next, and a sensor
        /// followed by an indicator closes [I1, I2, S1, S2]; I3 is added; S3 has no next module,
        /// which closes [I3, S3].
        /// </summary>
        public void ManageIndicatorFunctions(Queue<IModule> indicatorModeQueue,int selectedIndicatorFx,AvailableAdressingMode selectedAdressingMode)
        {
            #region FunctionalLayer 
            // Declared outside the loop and reassigned on each pass. moduleNext is only a
            // lookahead and is never removed here.
            IModule moduleSelected = null;
            IModule moduleNext = null;

            // Carries modules across loop passes until a boundary is reached. After each creation
            // call it is cleared, so the same list instance holds the next group.
            var indicatorModuleGroup = new List<IModule>();
            // The loop runs until every queued module has been dequeued and placed in a group.
            while (indicatorModeQueue.Any())
            {
                //assumo che ci sia almeno 1 indicatore
                 var locationRef = CurrInstallation.RootLocation;
                 // The indexer looks up selectedIndicatorFx. When that id resolves to an
                 // ILocation, it replaces the installation root as the target of the new
                 // functions. Any other result, including null, leaves the root in place.
                 var function = CurrInstallation[selectedIndicatorFx] as ILocation;
                if (function != null) locationRef = function;
                if (locationRef != null)
                {
                    // Dequeue takes the current module, and Peek reads the following one without
                    // removing it. The next pass therefore still processes that module.
                    moduleSelected = indicatorModeQueue.Dequeue();
                    if (indicatorModeQueue.Any())
                        moduleNext = indicatorModeQueue.Peek();
                    else
                        moduleNext = null;
                    
                    // In IndicatorFirst mode a group is expected to start with indicators and end
                    // with sensors, so the boundary is a sensor directly followed by an indicator.
                    if (selectedAdressingMode == AvailableAdressingMode.IndicatorFirst)
                    {


                        // A null moduleNext means the current module is the last one in the queue,
                        // so the remaining group is always flushed. Otherwise the group closes
                        // only on a sensor-then-indicator pair.
                        if (moduleNext == null || (moduleNext.PartNumber.IsCarParkIndicatorModule() && moduleSelected.PartNumber.IsCarParkSensorModule()))
                        {
                            indicatorModuleGroup.Add(moduleSelected);
                            if (indicatorModuleGroup.Any())
                                QuickFunctionCreatorHelper.GetInstance()
                                    .QuickCreateIndicatorFunction(locationRef, indicatorModuleGroup);
                            // Reset after the helper call so the next module starts a new group.
                            indicatorModuleGroup.Clear();
                        }
                        else
                            indicatorModuleGroup.Add(moduleSelected);
                    }
                    else if (selectedAdressingMode == AvailableAdressingMode.SensorFirst)
                    {
                        // Mirror of the IndicatorFirst rule: the boundary is an indicator followed
                        // by a sensor. Example [S1, I1, S2, I2]: S1 is added; I1 sees S2 next,
                        // which closes [S1, I1]; S2 is added; I2 is last, which closes [S2, I2].
                        if (moduleNext == null || (moduleNext.PartNumber.IsCarParkSensorModule() && moduleSelected.PartNumber.IsCarParkIndicatorModule()))
                        {
                            indicatorModuleGroup.Add(moduleSelected);
                            if (indicatorModuleGroup.Any())
                                QuickFunctionCreatorHelper.GetInstance()
                                    .QuickCreateIndicatorFunction(locationRef, indicatorModuleGroup);
                            indicatorModuleGroup.Clear();
                        }
                        else
                            indicatorModuleGroup.Add(moduleSelected);
                    }
                }
            }
            #endregion
        }

/// <summary>
/// Selects which module kind opens a group in ManageIndicatorFunctions, and therefore which
/// adjacent pair closes a group.
/// </summary>
public enum AvailableAdressingMode
        {
            SensorFirst,
            IndicatorFirst
        }
        /// <summary>
        /// Plain holder for the command and label texts shown by the view. InitLocalization fills
        /// it once after construction. Its properties raise no change notifications, so the labels
        /// are assigned before the view reads Locals.
        /// </summary>
        public class Localization
        {
            public string CmdAddLocationLabel
            {
                get;
                set;
            }
            public string CmdQuickScanLabel
            {
                get;
                set;
            }
            public string CmdScanNetworksLabel
            {
                get;
                set;
            }
            public string CmdShowReportLabel
            {
                get;
                set;
            }
            public string Loading
            {
                get;
                set;
            }
            public string CmdMoveUpLabel
            {
                get;
                set;
            }
            public string CmdMoveDownLabel
            {
                get;
                set;
            }
            public string CmdDeleteLabel
            {
                get;
                set;
            }
            public string CmdAddLineLabel
            {
                get;
                set;
            }
            public string CmdAddLaneLabel
            {
                get;
                set;
            }
            public string CmdAutoAddressingLabel { get; set; }
            public string CmdResetCpAddressLabel { get; set; }
            public string FindText
            {
                get;
                set;
            }
            public string CmdMultiEditingLabel
            {
                get;
                set;
            }
            public string CmdIntelligentLlpAddressingLabel
            {
                get;
                set;
            }
            public string CmdStopAllControllerActivityLabel
            {
                get;
                set;
            }
            public string LblShowModules
            {
                get;
                set;
            }
            public string LblShowLocations
            {
                get;
                set;
            }
            public string CmdIdentifyLabel { get; set; }
        }

        /// <summary>
        /// Maps the FormattedSin of each submaster created during the current drop to its new UId.
        /// InsertModuleByDeD uses it to find a parent for modules whose discovered submaster has no
        /// SubMasterId yet. It is cleared at the start of each location drop and in
        /// ReleaseEventHandle.
        /// </summary>
        private readonly Dictionary<string, int> _dicAddedSubmasterSinId = new Dictionary<string, int>();
        private Queue<IModule> IndicatorModeQueueField;
        /// <summary>
        /// Ids returned by EvtService.Subscribe. Each one is handed back to UnSubscribe in
        /// ReleaseEventHandle, so every subscription needs its own field.
        /// </summary>
        private readonly int _observerId;
        private readonly int _observerIdModuleLlpChangedEventModel;
        private readonly int _observerIdControllerConnectionStatusEventModel;
        private readonly int _observerIdModuleDiscoveryOutputEventModel;
        private readonly int _observerIdNetworkDiscoveryOutputEventModel;
        private readonly int _observerIdUpdateModuleMatchEventModel;
        private readonly int _observerIdModuleDiscoveryResetBroadcastLlpEventModel;
        private readonly int _observerIdModuleSetAddressOutputEventModel;
        private readonly int _observerIdAddMissingModulesEventModel;
        private readonly int _observerIdInstallationChanged;
        /// <summary>
        /// Last discovery output received. UpdateModuleMatchEventModel re-runs the matching against
        /// it without waiting for a new discovery.
        /// </summary>
        private ModuleDiscoveryOutputEventModel _lastDiscoveredModuleField;
        private AddLocationCommand _addLocation;
        private MoveUpCommand _moveUp;
        private MoveDownCommand _moveDown;
        private DeleteCommand _delete;
        private AddLineCommand _addLine;
        private AddLaneCommand _addLane;
        private CalibrateSxq360lCommand _calibrateSxq360L;
        private AutoAddressingCommand _autoAddressing;
        private ResetCpAddressCommand _resetCpAddress;
        private ApplyFiltersCommand _applyFilters;
        private MultiEditingCommand _multiEditing;
        private IntelligentLlpAddressingCommand _intelligentLlpAddressing;
        private StopAllControllerActivityCommand _stopAllControllerActivity;
        /// <summary>
        /// Kept in step with the controller: read once in the constructor and then updated by
        /// ControllerConnectionStatusEventModel.
        /// </summary>
        private bool _controllerIsConnected;
        private bool _isAddMissingModules;
        /// <summary>
        /// Multi-selection of rows. It is cleared in ReleaseEventHandle together with the main row
        /// list.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<LocationsModulesViewModel> _selectedNodes;
        private bool _isWorking;
        private string _filterObjectText;
        private bool _isShowLocationsChecked;
        private bool _isShowModulesChecked;
        private bool _isAutoAddressing;
        private bool _isIntelligentAutoadressing;
        private bool _isIndicatorModeEnabled;
        private LocationsModulesViewModel _selectedLocationsModulesItem;
        /// <summary>
        /// One-shot flag. It is set when a selection change restarts auto-addressing, so the next
        /// set-address output is swallowed instead of turning IsAutoAddressing off.
        /// </summary>
        private bool _ignoreLlpAdressingOutput;
        private string _currentSelectedLocationName;
        /// <summary>
        /// Holds every location and module row. It is filled from a background thread at start-up
        /// and changed from event handlers afterwards.
        /// </summary>
        private AsyncObservableCollection<LocationsModulesViewModel> _locationsModulesItems;
        /// <summary>
        /// View over _locationsModulesItems that the screen binds to, so rows added to the
        /// collection appear through it.
        /// </summary>
        private System.Windows.Data.ListCollectionView _locationsModulesItemsViewSource;

        /// <summary>
        /// Order matters here. The collections exist before the commands and the init thread use
        /// them, and the timer is created before IsShowLocationsChecked and IsShowModulesChecked
        /// are set, because their setters call _inputDelayTimer.Start.
        /// </summary>
        public UcModuleMatchViewModel()
        {
            // Created before anything subscribes, because the event handlers and the init thread
            // write into this collection.
            LocationsModulesItems = new AsyncObservableCollection<LocationsModulesViewModel>();
            SelectedNodes = new System.Collections.ObjectModel.ObservableCollection<LocationsModulesViewModel>();

           
            // Each command receives this view model, and the commands work through its public and
            // internal members.
            AddLocation = new AddLocationCommand(this);
            MoveUp = new MoveUpCommand(this);
            MoveDown = new MoveDownCommand(this);
            Delete = new DeleteCommand(this);
            AddLine = new AddLineCommand(this);
            AddLane = new AddLaneCommand(this);
            CalibrateSxq360l = new CalibrateSxq360lCommand(this);
            MultiEditing = new MultiEditingCommand(this);
            AutoAddressing = new AutoAddressingCommand(this);
            IntelligentLlpAddressing = new IntelligentLlpAddressingCommand(this);
            ResetCpAddress = new ResetCpAddressCommand(this);

            ApplyFilters = new ApplyFiltersCommand(this);
            StopAllControllerActivity = new StopAllControllerActivityCommand(this);

            //Subscribers
            _observerId = EvtService.Subscribe(ObservedEvent, ModuleDiscoveryEventModel.Name); 
            // Every subscription except the installation one routes to the single ObservedEvent
            // handler, which branches on the runtime type of the event. Event types with no branch
            // there are received and ignored.
            _observerIdModuleLlpChangedEventModel = EvtService.Subscribe(ObservedEvent, ModuleLlpChangedEventModel.Name);
            _observerIdControllerConnectionStatusEventModel = EvtService.Subscribe(ObservedEvent, ControllerConnectionStatusEventModel.Name);
            _observerIdModuleDiscoveryOutputEventModel = EvtService.Subscribe(ObservedEvent, ModuleDiscoveryOutputEventModel.Name);
            _observerIdNetworkDiscoveryOutputEventModel = EvtService.Subscribe(ObservedEvent, NetworkDiscoveryOutputEventModel.Name);
            _observerIdUpdateModuleMatchEventModel = EvtService.Subscribe(ObservedEvent, UpdateModuleMatchEventModel.Name);
            _observerIdModuleDiscoveryResetBroadcastLlpEventModel = EvtService.Subscribe(ObservedEvent, ModuleDiscoveryResetBroadcastLlpEventModel.Name);
            _observerIdModuleSetAddressOutputEventModel = EvtService.Subscribe(ObservedEvent, ModuleSetAddressOutputEventModel.Name);
            _observerIdAddMissingModulesEventModel = EvtService.Subscribe(ObservedEvent, AddMissingModulesEventModel.Name); 
            
            // Installation changes go to a separate handler and are subscribed by a literal event
            // name rather than a model Name constant.
            _observerIdInstallationChanged =EvtService.Subscribe(ObservedEventInstallationChanged,  "Model.Installation.Events.InstallationChanged");

            // Seeds the connection flag once. From then on, only
            // ControllerConnectionStatusEventModel changes it.
            ControllerIsConnected = CurrInstallation.CommunicationManager.IsConnected;

            // Wraps the same collection instance, so it must be created after
            // LocationsModulesItems is assigned.
            LocationsModulesItemsViewSource = new System.Windows.Data.ListCollectionView(LocationsModulesItems);

            #region Localization

            // Locals must exist before InitLocalization writes the labels into it.
            Locals = new Localization();
            InitLocalization();

            #endregion

            //Thread Init
            new System.Threading.Thread(ThreadInitInstallationTree).Start();

            // Debounce timer for the filter inputs. It runs on the dispatcher of the thread that
            // constructs the view model, so its tick handler can raise property changes there.
            _inputDelayTimer = new System.Windows.Threading.DispatcherTimer();
            _inputDelayTimer.Tick += OnInputDelayTimerTick;
            // 150 ms delay. Changes made before the tick fires are handled by a single
            // ApplyFilters run, because the tick stops the timer.
            _inputDelayTimer.Interval = new System.TimeSpan(0, 0, 0, 0, 150);

            // Assigning true raises the change and starts the timer, so the first filter pass runs
            // shortly after construction.
            IsShowLocationsChecked = true;
            IsShowModulesChecked = true;
            

          
        }
        /// <summary>
        /// Reacts to installation changes by updating rows by UId. Insert and Update also feed
        /// AddModuleQueue, while Delete only removes rows.
        /// </summary>
        private void ObservedEventInstallationChanged(IEventArgs ea)
        {
            var notificationEvent = ea.Event as Model.Installation.Events.InstallationChanged;
            // Any other event type on this channel is ignored.
            if (notificationEvent == null) return;

            if (notificationEvent.NotifiedAction == Model.Installation.Installation.Actions.Insert)
            {
                // Crea e aggiunge in alto nell'albero all modules e locations aggiunti

                foreach (var locationId in notificationEvent.LocationsId)
                {
                    // CreateLocation first removes any row with the same UId, so a repeated insert
                    // notification still leaves one row per element.
                    CreateLocation(CurrInstallation[locationId] as ILocation);
                }

                foreach (var moduleId in notificationEvent.ModulesId)
                {
                    var module = CurrInstallation[moduleId] as IModule;
                    CreateModule(module);
                    // Queued only if indicator mode is on and the module is a sensor or indicator;
                    // AddModuleQueue decides.
                    AddModuleQueue(module);
                }
            }
            else if (notificationEvent.NotifiedAction == Model.Installation.Installation.Actions.Update)
            {
                // Aggiorna i nomi dei locations e modules che sono stati aggiornati
                foreach (var locationId in notificationEvent.LocationsId)
                {
                    // UpdateLocation only changes rows that already exist. A location with no row
                    // gets no new row here.
                    UpdateLocation(CurrInstallation[locationId] as ILocation);
                }
                foreach (var moduleId in notificationEvent.ModulesId)
                {
                    var module = CurrInstallation[moduleId] as IModule;
                    UpdateModule(module);
                    // Updates feed the indicator queue as well, and AddModuleQueue skips modules
                    // that are already queued.
                    AddModuleQueue(module);
                }
            }
            else if (notificationEvent.NotifiedAction == Model.Installation.Installation.Actions.Delete)
            {
                //cancella locations e moduli
                foreach (var locationId in notificationEvent.LocationsId)
                {
                    // Rows are matched by UId only, so DeleteLocation and DeleteModule remove the
                    // same rows for a given id.
                    DeleteLocation(locationId);
                }
                foreach (var moduleId in notificationEvent.ModulesId)
                {
                    DeleteModule(moduleId);
                }
            }
        }

        /// <summary>
        /// Builds one row for a module from the installation element plus its LLP record. The LLP
        /// manager is queried with a get-element token; a missing response or a response without
        /// CarParkLlpObj leaves lane, line and position at 0,0,0. Any existing row with the same
        /// UId is removed first, so the module ends up with one row, placed at the end of the
        /// collection.
        /// </summary>
        public void CreateModule(IModule moduleToAdd)
        {
            // Default used when the LLP manager has no record for this element.
            var tuple1 = new Tuple<int, int, int>(0, 0, 0);
            var res =
                LlpManager.ProcessToken(
                    CarParkLlpManager.TokenFactory.GetLlpElementTokenRequest(moduleToAdd.UId)) as GetLlpElementTokenResponse;
            if (res != null && res.CarParkLlpObj != null)
            {
                // Tuple order is Lane, Line, Position, and UpdateLineLanePosition below takes the
                // items in that same order.
                tuple1 = new Tuple<int, int, int>(res.CarParkLlpObj.Lane, res.CarParkLlpObj.Line, res.CarParkLlpObj.Position);
            }
            // Each field comes from a lookup by UId: the parent from the module's current
            // location, the SIN and network from GetSin and GetSubnet, and the submaster from the
            // module's network.
            var newItem = new LocationsModulesViewModel
            {
                IsLocation = false,
                IsSubmaster = moduleToAdd.PartNumber.IsSubmasterModule(),
                Family = moduleToAdd.Family,
                Name = moduleToAdd.Name,
                ParentId = GetModuleLocationId(moduleToAdd.UId),
                Id = moduleToAdd.UId,
                SubmasterModule = GetSubmaster(moduleToAdd),
                ImagePath = GetImagePath(moduleToAdd.UId),
                PartNumber = GetPartNumber(moduleToAdd.UId),
                SinAddress = GetSin(moduleToAdd.UId),
                ModuleNetwork = GetSubnet(moduleToAdd.UId)
                
            };

            newItem.UpdateLineLanePosition(tuple1.Item1, tuple1.Item2, tuple1.Item3);

            // prima di aggiungere elimina se esiste?
            var items = LocationsModulesItems.Where(p => p.Id == moduleToAdd.UId).ToList();
            // The matches are copied with ToList before removing, because removing while
            // enumerating the live collection would invalidate the enumeration.
            foreach (var i in items)
            {
                LocationsModulesItems.Remove(i);
            }

            // The new row is appended, so a re-created element moves to the end of the collection.
            LocationsModulesItems.Add(newItem);
           
        }

        /// <summary>
        /// Returns the SubMaster of the network that GetNetwork reports for the module.
        /// </summary>
        private IModule GetSubmaster(IModule moduleToAdd)
        {
            var module = moduleToAdd;
            return module.GetNetwork().SubMaster;
        }

        /// <summary>
        /// Same flow as CreateModule, for locations. A location without a parent gets ParentId -1,
        /// the root marker used throughout this class. SIN and network stay empty because locations
        /// carry neither.
        /// </summary>
        public void CreateLocation(ILocation locationToAdd)
        {
            var tuple1 = new Tuple<int, int, int>(0, 0, 0);
            var res =
                LlpManager.ProcessToken(
                    CarParkLlpManager.TokenFactory.GetLlpElementTokenRequest(locationToAdd.UId)) as GetLlpElementTokenResponse;
            if (res != null && res.CarParkLlpObj != null)
            {
                tuple1 = new Tuple<int, int, int>(res.CarParkLlpObj.Lane, res.CarParkLlpObj.Line, res.CarParkLlpObj.Position);
            }

           

            var newItem = new LocationsModulesViewModel
            {
                SubmasterModule = null,
                IsLocation = true,
                IsSubmaster = false,
                Family = locationToAdd.Family,
                Id = locationToAdd.UId,
                Name = locationToAdd.Name,
                ParentId = (locationToAdd.Parent != null) ? locationToAdd.Parent.UId : -1,

                ImagePath = ImageLoaderHelper.GetImageFileInfo(locationToAdd),
               
              
                PartNumber = GetPartNumber(locationToAdd.UId),
                SinAddress = string.Empty,
                ModuleNetwork = string.Empty
            };
            newItem.UpdateLineLanePosition(tuple1.Item1, tuple1.Item2, tuple1.Item3);

            var items = LocationsModulesItems.Where(p => p.Id == locationToAdd.UId).ToList();
            foreach (var i in items)
            {
                LocationsModulesItems.Remove(i);
            }

            LocationsModulesItems.Add(newItem);
        }

        /// <summary>
        /// Removes every row whose Id equals the given UId. If no row matches, nothing changes.
        /// </summary>
        private void DeleteLocation(int locationId)
        {
            var items = LocationsModulesItems.Where(t => t.Id == locationId).ToList();
            foreach (var i in items)
            {
                LocationsModulesItems.Remove(i);
            }
        }
  
        private void DeleteModule(int moduleId)
        {
            var items = LocationsModulesItems.Where(t => t.Id == moduleId).ToList();
            foreach (var i in items)
            {
                LocationsModulesItems.Remove(i);
            }
        }

        /// <summary>
        /// Renames the matching rows. ParentId changes only when the location has a parent, so a
        /// root row keeps its existing ParentId.
        /// </summary>
        private void UpdateLocation(ILocation location)
        {
            var items = LocationsModulesItems.Where(t => t.Id == location.UId).ToList();
            foreach (var i in items)
            {
                i.Name = location.Name;

                if (location.Parent != null) i.ParentId = location.Parent.UId;
            }
        }

        /// <summary>
        /// Refreshes the display fields of the matching rows from the module. LLP values are
        /// re-read only for car-park sensor, counter and indicator part numbers; other modules keep
        /// whatever lane, line and position the row already had.
        /// </summary>
        private void UpdateModule(IModule module)
        {
            var items = LocationsModulesItems.Where(t => t.Id == module.UId).ToList();
            foreach (var i in items)
            {
                i.Name = module.Name;

                // Assigns FormattedSin directly, without the net-family filter that GetSin applies
                // when the row is created.
                i.SinAddress = module.FormattedSin;
                i.ModuleNetwork = module.GetNetwork().SubMaster.OwnedNetwork.LocalizeNetwork();
                i.ParentId = module.CurrentLocation.UId;
                if (module.PartNumber.IsCarParkSensorModule() ||
                    module.PartNumber.IsCarParkCounterModule() ||
                    module.PartNumber.IsCarParkIndicatorModule())
                {
                    var res =
                        LlpManager.ProcessToken(
                            CarParkLlpManager.TokenFactory.GetLlpElementTokenRequest(module.UId)) as GetLlpElementTokenResponse;
                    // If the manager returns no LLP object, the row keeps its previous position.
                    if (res != null && res.CarParkLlpObj != null)
                        i.UpdateLineLanePosition(res.CarParkLlpObj.Lane, res.CarParkLlpObj.Line, res.CarParkLlpObj.Position);
                }
            }
           
        }

        #region Data Binding
        #region Data Model
        #endregion
        #endregion

        #region Public Members

        #region Properties

        /// <summary>
        /// Each command property below follows the same pattern: the constructor assigns it once,
        /// and the setter raises a change only for a different instance.
        /// </summary>
        public AddLocationCommand AddLocation
        {
            get
            {
                return _addLocation;
            }
            set
            {
                if (object.Equals(_addLocation, value))
                {
                    return;
                }
                _addLocation = value;
                OnPropertyChanged("AddLocation");
            }
        }

        public MoveUpCommand MoveUp
        {
            get
            {
                return _moveUp;
            }
            set
            {
                if (object.Equals(_moveUp, value))
                {
                    return;
                }
                _moveUp = value;
                OnPropertyChanged("MoveUp");
            }
        }

        public MoveDownCommand MoveDown
        {
            get
            {
                return _moveDown;
            }
            set
            {
                if (object.Equals(_moveDown, value))
                {
                    return;
                }
                _moveDown = value;
                OnPropertyChanged("MoveDown");
            }
        }

        public DeleteCommand Delete
        {
            get
            {
                return _delete;
            }
            set
            {
                if (object.Equals(_delete, value))
                {
                    return;
                }
                _delete = value;
                OnPropertyChanged("Delete");
            }
        }

        public AddLineCommand AddLine
        {
            get
            {
                return _addLine;
            }
            set
            {
                if (object.Equals(_addLine, value))
                {
                    return;
                }
                _addLine = value;
                OnPropertyChanged("AddLine");
            }
        }

        public AddLaneCommand AddLane
        {
            get
            {
                return _addLane;
            }
            set
            {
                if (object.Equals(_addLane, value))
                {
                    return;
                }
                _addLane = value;
                OnPropertyChanged("AddLane");
            }
        }

        public CalibrateSxq360lCommand CalibrateSxq360l
        {
            get
            {
                return _calibrateSxq360L;
            }
            set
            {
                if (object.Equals(_calibrateSxq360L, value))
                {
                    return;
                }
                _calibrateSxq360L = value;
                OnPropertyChanged("CalibrateSxq360l");
            }
        }
        

        public AutoAddressingCommand AutoAddressing
        {
            get
            {
                return _autoAddressing;
            }
            set
            {
                if (object.Equals(_autoAddressing, value))
                {
                    return;
                }
                _autoAddressing = value;
                OnPropertyChanged("AutoAddressing");
            }
        }

        public ResetCpAddressCommand ResetCpAddress
        {
            get
            {
                return _resetCpAddress;
            }
            set
            {
                if (object.Equals(_resetCpAddress, value))
                {
                    return;
                }
                _resetCpAddress = value;
                OnPropertyChanged("ResetCpAddress");
            }
        }
        public ApplyFiltersCommand ApplyFilters
        {
            get
            {
                return _applyFilters;
            }
            set
            {
                if (object.Equals(_applyFilters, value))
                {
                    return;
                }
                _applyFilters = value;
                OnPropertyChanged("ApplyFilters");
            }
        }

        public MultiEditingCommand MultiEditing
        {
            get
            {
               return _multiEditing;
            }
            set
            {
                if (object.Equals(_multiEditing, value))
                {
                    return;
                }
                _multiEditing = value;
                OnPropertyChanged("MultiEditing");
            }
        }
        
        public IntelligentLlpAddressingCommand IntelligentLlpAddressing
        {
            get
            {
                return _intelligentLlpAddressing;
            }
            set
            {
                if (object.Equals(_intelligentLlpAddressing, value))
                {
                    return;
                }
                _intelligentLlpAddressing = value;
                OnPropertyChanged("IntelligentLlpAddressing");
            }
        }
        
        public StopAllControllerActivityCommand StopAllControllerActivity
        {
            get
            {
                return _stopAllControllerActivity;
            }
            set
            {
                if (object.Equals(_stopAllControllerActivity, value))
                {
                    return;
                }
                _stopAllControllerActivity = value;
                OnPropertyChanged("StopAllControllerActivity");
            }
        }

        /// <summary>
        /// The backing field CmdLocalizationPropertyValueField is declared in the Locals region
        /// further down.
        /// </summary>
        public Localization Locals
        {
            get
            {
                return CmdLocalizationPropertyValueField;
            }
            set
            {
                if (object.Equals(CmdLocalizationPropertyValueField, value))
                {
                    return;
                }
                CmdLocalizationPropertyValueField = value;
                OnPropertyChanged("Locals");
            }
        }
        #region Users Functionalities Properties
        #endregion

        #endregion




        /// <summary>
        /// On a transition to disconnected, the setter clears both addressing modes before raising
        /// its own change. Reconnecting does not turn either mode back on.
        /// </summary>
        public bool ControllerIsConnected
        {
            get
            {
                return _controllerIsConnected;
            }
            set
            {
                if (_controllerIsConnected != value)
                {
                    _controllerIsConnected = value;
                    if (!_controllerIsConnected)
                    {
                        IsAutoAddressing = false;
                        IsIntelligentAutoadressing = false;
                      
                    }
                    OnPropertyChanged("ControllerIsConnected");
                }
            }
        }

        /// <summary>
        /// Driven by AddMissingModulesEventModel; nothing else in this class assigns it.
        /// </summary>
        public bool IsAddMissingModules
        {
            get
            {
                return _isAddMissingModules;
            }
            set
            {
                if (_isAddMissingModules != value)
                {
                    _isAddMissingModules = value;
                    OnPropertyChanged("IsAddMissingModules");
                }
            }
        }

        /// <summary>
        /// Computed from the current tool type on every read: visible for CarPark and CarParkLlp,
        /// collapsed for every other type. No change notification exists for it, so a binding reads
        /// it once unless something else triggers a refresh.
        /// </summary>
        public Visibility IsCarParkTool
        {
            get
            {
                if (CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.CarPark && CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.CarParkLlp)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        /// <summary>
        /// Boolean form of IsCarParkTool, based on the same two tool types.
        /// </summary>
        public bool IsCarParkToolBool
        {
            get
            {
                return (CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.CarPark || CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.CarParkLlp);
            }
        }


        

        /// <summary>
        /// Assigned once in the constructor; the reference comparison skips notification when the
        /// same collection is set again.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LocationsModulesViewModel> SelectedNodes
        {
            get
            {
                return _selectedNodes;
            }
            set
            {
                if (_selectedNodes != value)
                {
                    _selectedNodes = value;
                    OnPropertyChanged("SelectedNodes");
                }
            }
        }

        /// <summary>
        /// Has no backing field. It is kept current because the IsWorking setter raises a change
        /// for both names.
        /// </summary>
        public bool IsNotWorking
        {
            get
            {
               return !IsWorking;
            }
        }

        /// <summary>
        /// Set to true at the start and false at the end of ThreadInitInstallationTree and
        /// UpdateModuleMatchList, and reset to false when the controller disconnects.
        /// </summary>
        public bool IsWorking
        {
            get
            {
                return _isWorking;
            }
            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged("IsWorking");
                    OnPropertyChanged("IsNotWorking");
                }
            }
        }




        /// <summary>
        /// Raises the change right away for the text binding, then starts the timer so that
        /// ApplyFilters runs on the next tick rather than on every keystroke.
        /// </summary>
        public string FilterObjectText
        {
            get
            {
                return _filterObjectText;
            }
            set
            {
                if (_filterObjectText != value)
                {
                    _filterObjectText = value;
                    OnPropertyChanged("FilterObjectText");
                    _inputDelayTimer.Start();
                }
            }
        }

        /// <summary>
        /// Same debounce path as FilterObjectText; the tick re-raises this name and applies the
        /// filters.
        /// </summary>
        public bool IsShowLocationsChecked
        {
            get
            {
                return _isShowLocationsChecked;
            }
            set
            {
                if (_isShowLocationsChecked != value)
                {
                    _isShowLocationsChecked = value;
                    OnPropertyChanged("IsShowLocationsChecked");
                    _inputDelayTimer.Start();
                }
            }
        }

        public bool IsShowModulesChecked
        {
            get
            {
                return _isShowModulesChecked;
            }
            set
            {
                if (_isShowModulesChecked != value)
                {
                    _isShowModulesChecked = value;
                    OnPropertyChanged("IsShowModulesChecked");
                    _inputDelayTimer.Start();
                }
            }
        }

        /// <summary>
        /// Turned off by disconnection, by a set-address output outside intelligent mode, and while
        /// the selection changes. It is turned on again only for a selection whose Family is
        /// Location.
        /// </summary>
        public bool IsAutoAddressing
        {
            get
            {
                return _isAutoAddressing;
            }
            set
            {
                if (_isAutoAddressing != value)
                {
                    _isAutoAddressing = value;
                    OnPropertyChanged("IsAutoAddressing");
                }
            }
        }

        /// <summary>
        /// While true, selection changes are refused and set-address outputs advance
        /// IntelligentLlpAddressing.
        /// </summary>
        public bool IsIntelligentAutoadressing
        {
            get
            {
                return _isIntelligentAutoadressing;
            }
            set
            {
                if (_isIntelligentAutoadressing != value)
                {
                    _isIntelligentAutoadressing = value;
                    OnPropertyChanged("IsIntelligentAutoadressing");
                }
            }
        }

        /// <summary>
        /// Gates AddModuleQueue; modules are queued only while this is true.
        /// </summary>
        public bool IsIndicatorModeEnabled
        {
            get
            {
                return _isIndicatorModeEnabled;
            }
            set
            {
                if (_isIndicatorModeEnabled != value)
                {
                    _isIndicatorModeEnabled = value;
                    OnPropertyChanged("IsIndicatorModeEnabled");
                }
            }
        }

        /// <summary>
        /// While intelligent addressing runs, the new value is not stored, but a change is still
        /// raised so the bound view reads back the old selection. Otherwise the new value is
        /// stored; if auto-addressing is on it is stopped and restarted only for a Location-family
        /// row. For location rows a location-change event is then published and the caption is
        /// updated. In both cases the context menu visibility is re-evaluated.
        /// </summary>
        public LocationsModulesViewModel SelectedLocationsModulesItem
        {
            get { return _selectedLocationsModulesItem; }
            set
            {
                if (_selectedLocationsModulesItem != value)
                {
                    if (IsIntelligentAutoadressing)
                    {
                        // Raising the change without storing the value pushes the unchanged
                        // selection back to the view.
                        OnPropertyChanged("SelectedLocationsModulesItem");
                    }
                    else
                    {
                        _selectedLocationsModulesItem = value;

                        if (_selectedLocationsModulesItem != null && IsAutoAddressing)
                        {
                            // Set before disabling, so the set-address output produced by stopping
                            // addressing is consumed once in ObservedEvent instead of clearing
                            // IsAutoAddressing again.
                            IgnoreLlpAdressingOutput = true;
                            AutoAddressing.DisableAutoadressing();
                            IsAutoAddressing = false;
                            // Blocks the calling thread for 100 ms between stopping addressing and
                            // possibly restarting it. When the binding sets the selection, that
                            // thread is the UI thread.
                            System.Threading.Thread.Sleep(100);
                            // Compares Family with ElementFamilies.Location rather than
                            // IsLocation, so location rows of other families leave auto-addressing
                            // off.
                            if (SelectedLocationsModulesItem.Family == ElementFamilies.Location)
                            {
                                AutoAddressing.EnableAutoAddressing();
                                IsAutoAddressing = true;
                            }
                        }
                        OnPropertyChanged("SelectedLocationsModulesItem");

                        // Only location rows publish the change event and update the caption, so
                        // selecting a module leaves the caption on the last selected location.
                        if (_selectedLocationsModulesItem != null && _selectedLocationsModulesItem.IsLocation)
                        {
                            GenerateLocationChangeEvent(_selectedLocationsModulesItem.Id, _selectedLocationsModulesItem.Family);
                            CurrentSelectedLocationName = UILabels.CurrentSelectedLocation.Localize() + ": " + _selectedLocationsModulesItem.Name;
                        }
                    }
                    // Runs in both branches, including when the selection was refused.
                    UpdateContextualMenuVisibility();
                }

            }
        }

        /// <summary>
        /// Private, but it still raises a change; it only affects how ObservedEvent handles
        /// ModuleSetAddressOutputEventModel.
        /// </summary>
        private bool IgnoreLlpAdressingOutput
        {
            get { return _ignoreLlpAdressingOutput; }
            set
            {
                if (_ignoreLlpAdressingOutput == value)
                {
                    return;
                }
                _ignoreLlpAdressingOutput = value;
                OnPropertyChanged("IgnoreLlpAdressingOutput");
            }
        }

        public string CurrentSelectedLocationName
        {
            get
            {
                return _currentSelectedLocationName;
            }
            set
            {
                if (_currentSelectedLocationName != value)
                {
                    _currentSelectedLocationName = value;
                    OnPropertyChanged("CurrentSelectedLocationName");
                }
            }
        }

        /// <summary>
        /// Publishes the selected location's id and family on the event service for other
        /// listeners.
        /// </summary>
        private void GenerateLocationChangeEvent(int id, ElementFamilies elementFamilies)
        {
            var eventArg = new ModuleMatchLocationChangeEventModel() { Family = elementFamilies, Id= id };
            EvtService.Publish(eventArg);
        }

        /// <summary>
        /// Visible only when the selected row's part number IsWidePir and the controller is
        /// connected. It is evaluated when the selection changes, not when the connection flag
        /// changes.
        /// </summary>
        private void UpdateContextualMenuVisibility()
        {
            IsSxq360LContextualMenuVisible = SelectedLocationsModulesItem != null && SelectedLocationsModulesItem.PartNumber.IsWidePir() && ControllerIsConnected
                ? Visibility.Visible
                : Visibility.Collapsed;
        }
        #endregion

        #region Locale Functions

        /// <summary>
        /// Some labels take localization keys directly, while others call Localize on a UILabels
        /// value; both kinds end up as strings in Locals.
        /// </summary>
        private void InitLocalization()
        {
            Locals.CmdAddLocationLabel = FENTATIA.Localization.Keys.Location.Actions.Add.FromButton;
            Locals.CmdMoveUpLabel = UILabels.MoveUp.Localize();
            Locals.CmdMoveDownLabel = UILabels.MoveDown.Localize();
            Locals.CmdDeleteLabel = UILabels.Delete.Localize();
            Locals.CmdAddLineLabel = UILabels.AddLineLocation.Localize();
            Locals.CmdAddLaneLabel = UILabels.AddLaneLocation.Localize();
            Locals.CmdAutoAddressingLabel = UILabels.AutoAddressing.Localize();
            Locals.CmdResetCpAddressLabel = UILabels.ResetCarParkAddress.Localize();
            Locals.FindText = FENTATIA.Localization.Keys.Application.CommonEntries.Find.Text;
            Locals.Loading = UILabels.Loading.Localize();


            Locals.CmdMultiEditingLabel = UILabels.EditSelectedModules.Localize();
            Locals.CmdIntelligentLlpAddressingLabel = UILabels.IntelligentLlpAddressing.Localize();
            Locals.CmdStopAllControllerActivityLabel = UILabels.StopAllControllerActivities.Localize();
            Locals.LblShowModules = FENTATIA.Localization.Keys.Windows.Views.LocationsView.MainPanel.FilterOptions.Show.Modules;
            Locals.LblShowLocations = FENTATIA.Localization.Keys.Windows.Views.LocationsView.MainPanel.FilterOptions.Show.Locations;
            Locals.CmdIdentifyLabel = UILabels.Identify.Localize();
        }

        #endregion

        #region Searching

        /// <summary>
        /// An AsyncObservableCollection, so ThreadInitInstallationTree can add rows from its
        /// background thread. ReleaseEventHandle sets IsClosing on it before clearing.
        /// </summary>
        public AsyncObservableCollection<LocationsModulesViewModel> LocationsModulesItems
        {
            get { return _locationsModulesItems; }

            set
            {
                if (Equals(_locationsModulesItems, value))
                {
                    return;
                }
                _locationsModulesItems = value;
                OnPropertyChanged("LocationsModulesItems");
            }
        }

        /// <summary>
        /// Created in the constructor over LocationsModulesItems. Replacing LocationsModulesItems
        /// later would not update this view.
        /// </summary>
        public System.Windows.Data.ListCollectionView LocationsModulesItemsViewSource
        {
            get { return _locationsModulesItemsViewSource; }

            set
            {
                if (Equals(_locationsModulesItemsViewSource, value))
                {
                    return;
                }
                _locationsModulesItemsViewSource = value;
                OnPropertyChanged("LocationsModulesItemsViewSource");


            }

        }

        #endregion

        #region Locals

        private Localization CmdLocalizationPropertyValueField;

        private Visibility _isSxq360LContextualMenuVisible;
        /// <summary>
        /// Set by UpdateContextualMenuVisibility; the inequality check avoids redundant
        /// notifications.
        /// </summary>
        public Visibility IsSxq360LContextualMenuVisible
        {
            get
            {
                return _isSxq360LContextualMenuVisible;
            }
            set
            {
                
                if (_isSxq360LContextualMenuVisible != value)
                {
                    _isSxq360LContextualMenuVisible = value;
                    OnPropertyChanged("IsSxq360LContextualMenuVisible");
                }
            }
        }

      
        /// <summary>
        /// Returns Installation.GetInstance on every access, so all lookups in this class go
        /// through that one shared instance.
        /// </summary>
        private Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        /// <summary>
        /// Every lane, line and position read or write goes through ProcessToken on this manager
        /// instance.
        /// </summary>
        private Model.Management.Manager LlpManager
        {
            get
            {
                return CarParkLlpManager.CarParkLlpManager.Instance;
            }
        }
        #endregion

        #region members Constructors

        #endregion

        #region Internals Methods



        /// <summary>
        /// Teardown order: mark the collection as closing, release every subscription so no handler
        /// here runs again, write row names back to the installation, then empty the rows, the
        /// selection and the submaster dictionary.
        /// </summary>
        internal void ReleaseEventHandle()
        {
            _locationsModulesItems.IsClosing = true;
            EvtService.UnSubscribe(_observerId);
            EvtService.UnSubscribe(_observerIdModuleLlpChangedEventModel);
            EvtService.UnSubscribe(_observerIdControllerConnectionStatusEventModel);
            EvtService.UnSubscribe(_observerIdModuleDiscoveryOutputEventModel);
            EvtService.UnSubscribe(_observerIdNetworkDiscoveryOutputEventModel);
            EvtService.UnSubscribe(_observerIdUpdateModuleMatchEventModel);
            EvtService.UnSubscribe(_observerIdModuleDiscoveryResetBroadcastLlpEventModel);
            EvtService.UnSubscribe(_observerIdModuleSetAddressOutputEventModel);
            EvtService.UnSubscribe(_observerIdAddMissingModulesEventModel);
            EvtService.UnSubscribe(_observerIdInstallationChanged);

            // A row whose name differs from its installation element has that name written back
            // and the element updated. This is how names edited in the rows reach the
            // installation. Because the installation-change subscription is already released
            // above, those updates no longer reach this view model's handler.
            foreach (var locationsModule in _locationsModulesItems)
            {
                var element = CurrInstallation[locationsModule.Id];
                if (element != null &&
                    !element.Name.Equals(locationsModule.Name))
                {
                    element.Name = locationsModule.Name;
                    CurrInstallation.Update(element);

                }

            }

            // Cleared last, after the write-back loop has finished reading the rows.
            _locationsModulesItems.Clear();
            _selectedNodes.Clear();
            _dicAddedSubmasterSinId.Clear();


        }

        /// <summary>
        /// Single dispatcher for the event subscriptions made in the constructor. It branches on
        /// the runtime type of ea.Event; types without a branch fall through with no effect.
        /// </summary>
        private void ObservedEvent(IEventArgs ea)
        {


            // For each row of the changed module: update the displayed position, write it to the
            // LLP manager, move the module to the selected location if that location differs and
            // has Location family, then persist the module. A grid scroll event follows once,
            // after the loop.
            if (ea.Event is ModuleLlpChangedEventModel)
            {
                var changedLlp = ea.Event as ModuleLlpChangedEventModel;
                // Rows are matched by UId; if none match, the loop does nothing, but the scroll
                // event is still published.
                var items = _locationsModulesItems.Where(p => p.Id == changedLlp.Id).ToList();
                foreach (var i in items)
                {
                    
                    i.UpdateLineLanePosition(changedLlp.Lane, changedLlp.Line, changedLlp.Position);


                    // The manager is updated with the same lane, line and position that were just
                    // shown, so the display and the stored LLP stay in step.
                    LlpManager.ProcessToken(CarParkLlpManager.TokenFactory.UpdateLlpElementTokenRequestModule(changedLlp.Id, changedLlp.Lane, changedLlp.Line, changedLlp.Position));
                    
                    var updatedModule = CurrInstallation[changedLlp.Id] as IModule;
                    // Compares the module's current location with the currently selected row, so
                    // an LLP change also reassigns the module to that location.
                    if (updatedModule != null && updatedModule.CurrentLocation.UId != SelectedLocationsModulesItem.Id)
                    {
                        var locationToUpdate = CurrInstallation[SelectedLocationsModulesItem.Id] as ILocation;
                        if (locationToUpdate != null && locationToUpdate.Family == ElementFamilies.Location) // il selezionato è una location
                        {
                            updatedModule.CurrentLocation = locationToUpdate;
                        }
                    }

                    if (updatedModule != null)
                    {
                        // Update is called whenever the module resolves, even when its location
                        // did not change.
                        CurrInstallation.Update(updatedModule);
                    }


                }
                // Asks the grid to scroll to the changed element.
                EvtService.Publish(new GridRowScrollEventModel(changedLlp.Id));
            }
            else if (ea.Event is ControllerConnectionStatusEventModel)
            {
                var controllerConnectionEvent = ea.Event as ControllerConnectionStatusEventModel;
                // The setter clears both addressing flags on disconnection; the lines below also
                // reset IsWorking, which the setter does not touch.
                ControllerIsConnected = controllerConnectionEvent.IsControllerConnected;
                if (!ControllerIsConnected)
                {
                    IsAutoAddressing = false;
                    IsIntelligentAutoadressing = false;
                    IsWorking = false;
                }
            }
            else if (ea.Event is ModuleDiscoveryOutputEventModel)
            {
                var moduleDiscoveryOutputEventModel = ea.Event as ModuleDiscoveryOutputEventModel;
                // Stored before matching so a later UpdateModuleMatchEventModel can repeat the
                // match against this same output.
                LastDiscoveredModule = moduleDiscoveryOutputEventModel;
                UpdateModuleMatchList(LastDiscoveredModule);
            }
            else if (ea.Event is UpdateModuleMatchEventModel)
            {
                // Repeats the match against the stored output without needing a new discovery.
                UpdateModuleMatchList(LastDiscoveredModule);
            }
            else if (ea.Event is Model.Tasks.V2.ModuleDiscovery.Events.ModuleDiscoveryResetBroadcastLlpEventModel)
            {
                UpdateModuleDiscoveryResetLlpEventModel(ea.Event as ModuleDiscoveryResetBroadcastLlpEventModel);

            }
            else if (ea.Event is Model.Tasks.V2.ModuleDiscovery.Events.ModuleSetAddressOutputEventModel)
            {
                // In intelligent mode each set-address output advances the process and clears
                // IsAutoAddressing. Otherwise the output is either swallowed once, when a
                // selection change restarted addressing, or it ends auto-addressing.
                if (IsIntelligentAutoadressing)
                {
                    IntelligentLlpAddressing.ContinueProcess();
                    IsAutoAddressing = false;
                }
                else
                {
                    if (IgnoreLlpAdressingOutput)
                        IgnoreLlpAdressingOutput = false;
                    else
                        IsAutoAddressing = false;
                }
            }
            else if (ea.Event is AddMissingModulesEventModel)
            {
                var eventArgs = ea.Event as AddMissingModulesEventModel;
                // Copies the flag from the event; only this branch changes IsAddMissingModules.
                IsAddMissingModules = eventArgs.IsAddMissingModules;
            }
        }

        /// <summary>
        /// Private, but the setter still raises a change; it skips notification when the same event
        /// object is stored again.
        /// </summary>
        private ModuleDiscoveryOutputEventModel LastDiscoveredModule
        {
            get { return _lastDiscoveredModuleField; }
            set
            {
                if (Equals(_lastDiscoveredModuleField, value))
                {
                    return;
                }
                _lastDiscoveredModuleField = value;
                OnPropertyChanged("LastDiscoveredModule");
            }
        }

        private void UpdateModuleDiscoveryResetLlpEventModel(ModuleDiscoveryResetBroadcastLlpEventModel resetVal)
        {
            List<LocationsModulesViewModel> itemsToWork= new List<LocationsModulesViewModel>();
            if (resetVal.ResettedLane == 0 && resetVal.ResettedLine == 0 && resetVal.ResettedPosition == 0)// reset all 
            {
                itemsToWork = _locationsModulesItems.Where(p => p.IsLocation == false && p.IsSubmaster == false).ToList();//non si puo' resettare il sottomaster
            }
            else if (resetVal.ResettedLine == 0 && resetVal.ResettedPosition == 0)// reset lane
            {
                itemsToWork = _locationsModulesItems.Where(p => p.Lane == resetVal.ResettedLane && p.IsLocation == false && p.IsSubmaster == false).ToList();
            }
            else if (resetVal.ResettedLane == 0 && resetVal.ResettedPosition == 0)// reset linea
            {
                itemsToWork =_locationsModulesItems.Where(p => p.Line == resetVal.ResettedLine && p.IsLocation == false && p.IsSubmaster == false).ToList();
            }
            else if (resetVal.ResettedPosition == 0)// reset Position
            {
                itemsToWork =_locationsModulesItems.Where(p => p.Line == resetVal.ResettedLine && p.Lane == resetVal.ResettedLane && p.IsLocation == false && p.IsSubmaster == false).ToList();
            }
            
            // Each selected row is reset to 0,0,0, first in the LLP manager and then in the row.
            foreach (var item in itemsToWork)
            {
                LlpManager.ProcessToken(
                    CarParkLlpManager.TokenFactory.UpdateLlpElementTokenRequestModule(item.Id, 0,0,0));
                
                item.UpdateLineLanePosition(0,0,0);
            }

        }


       

        /// <summary>
        /// Fills the candidate SIN lists of unaddressed rows from a discovery output. Submaster
        /// rows receive discovered submasters of the same model whose SubMasterId is negative.
        /// Module rows receive found modules of the same part number with a negative ModuleId,
        /// across every discovered submaster, but only when the row's own submaster already has a
        /// non-zero SIN. IsWorking is raised for the duration.
        /// </summary>
        private void UpdateModuleMatchList(ModuleDiscoveryOutputEventModel moduleDiscoveryOutputEventModel)
        {
            IsWorking = true;
            // Deferred query over the live collection; it is evaluated as the foreach below
            // enumerates it.
            var locationsModulesItemsField = _locationsModulesItems.Where(i => !i.IsLocation);
            foreach (var locationsModulesViewModel in locationsModulesItemsField)
            {
                // Cleared before the SIN check, so rows that already have an address also lose
                // stale candidates.
                locationsModulesViewModel.ClearModuleData();
                // Only rows whose SIN is the zero address get candidates; addressed rows are
                // skipped after clearing.
                if (!locationsModulesViewModel.SinAddress.IsZeroSinAddress())
                    continue;
                if (locationsModulesViewModel.IsSubmaster)
                {
                    //prendo tutti i sottomaster disponibili nella discovery
                    foreach (var submaster in moduleDiscoveryOutputEventModel.SubMasters)
                    {
                        // Part numbers are compared through ToModelString on both sides. A
                        // negative SubMasterId marks a discovered submaster that this code treats
                        // as not yet tied to an element; the same test gates creation in
                        // InsertSubmasterByDeD.
                        if (locationsModulesViewModel.PartNumber.ToModelString()
                                .Equals(submaster.PartNumber.ToModelString()) && submaster.SubMasterId < 0)
                        {
                            locationsModulesViewModel.AddAvailableModuleSin(submaster.Sin.ToString());
                        }
                    }
                }
                else
                {
                    //prendo tutti i moduli del relativo sottomaster disponibili nella discovery
                    if (locationsModulesViewModel.SubmasterModule != null &&
                        !locationsModulesViewModel.SubmasterModule.FormattedSin.IsZeroSinAddress())
                    {
                        foreach (var submaster in moduleDiscoveryOutputEventModel.SubMasters)
                        {
                            foreach (var module in submaster.FoundModules)
                            {
                                // The discovered module's part number is derived from its family,
                                // subfamily and firmware revision, and then compared with the
                                // row's model string.
                                var partNumber = FactoryModule.GetModulePartNumber(module.Family, module.SubFamily, module.FwRevision);
                                if (locationsModulesViewModel.PartNumber.ToModelString().Equals(partNumber) && module.ModuleId < 0)
                                {
                                    locationsModulesViewModel.AddAvailableModuleSin(module.Sin.ToString());
                                }
                            }
                        }
                    }
                }
            }

            IsWorking = false;
        }


        internal void DisposeInstallationChangeEvent()
        {
        }

        /// <summary>
        /// A null id returns empty. A module returns its FormattedSin only for the Master,
        /// LoRaSubMaster and DimmerManager net families or one literal part number; every other
        /// module returns empty. A signal module returns its provider's FormattedSin when the
        /// provider is an IModule. Any other element returns empty.
        /// </summary>
        private string GetSin(int? installationId)
        {
            if (!installationId.HasValue)
                return string.Empty;
            var element = CurrInstallation[installationId.Value];

            if (element is IModule)
            {
                var module = element as IModule;

                //Need to return a string
                if (module.NetFamily == NetworkFamilies.Master || module.NetFamily == NetworkFamilies.LoRaSubMaster ||
                    module.PartNumber == "SH2DUG24" || module.NetFamily == NetworkFamilies.DimmerManager
                    )
                    return module.FormattedSin;
                return string.Empty;
            }
            else if (element is ISignalModule)
            {
                if ((((ISignalModule) element).Provider as IModule) != null)
                    return ((((ISignalModule) element).Provider as IModule).FormattedSin);
            }
            return string.Empty;
        }

        /// <summary>
        /// Modules and signal modules return their part number as a user string, read from the
        /// provider in the signal-module case. Functions and locations return their localized
        /// family. Null ids and other element types return empty.
        /// </summary>
        private string GetPartNumber(int? installationId)
        {
            if (!installationId.HasValue)
                return string.Empty;
            var element = CurrInstallation[installationId.Value];

            if (element is IModule)
            {
                // Moduli e sensori 
                return ((element as IModule).PartNumber).ToUserString();
            }
            else if (element is ISignalModule)
            {
                return (((ISignalModule) element).Provider.PartNumber).ToUserString(); //located sensors
            }
            else if (element is IFunction)
            {
                return ((element as IFunction).Family).Localize();
            }
            else if (element is ILocation)
            {
                return ((element as ILocation).Family).Localize();
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the pack resource path for null ids and for element types that match no branch.
        /// Modules use the full name of their ImageFileInfo, while signals and functions go through
        /// ImageLoaderHelper.
        /// </summary>
        private string GetImagePath(int? installationId)
        {
            if (!installationId.HasValue)
                return "pack://application:,,,/UWP.UI;component/Resources/parameter-32x32.png";
            var element = CurrInstallation[installationId.Value];

            if (element is IModule)
            {
                return ((element as IModule).Informations.ImageFileInfo).FullName;
            }
            else if (element is ISignal)
            {
                return ImageLoaderHelper.GetImageFileInfo((element as ISignal));
            }
            else if (element is IFunction)
            {
                return ImageLoaderHelper.GetImageFileInfo((element as IFunction));
            }
            return "pack://application:,,,/UWP.UI;component/Resources/parameter-32x32.png";
        }

        /// <summary>
        /// Returns the localized owned network of the submaster reached through the module's
        /// network, or through the provider's network for a signal module. Null ids and other
        /// element types return empty.
        /// </summary>
        private string GetSubnet(int? installationId)
        {
            if (!installationId.HasValue)
                return string.Empty;
            var element = CurrInstallation[installationId.Value];

            if (element is IModule)
            {
                return (element as IModule).GetNetwork().SubMaster.OwnedNetwork.LocalizeNetwork();
            }
            else if (element is ISignalModule)
            {
                return ((((ISignalModule) element).Provider as IModule).GetNetwork().SubMaster.OwnedNetwork.LocalizeNetwork());
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns -1 when there is no id or the element matches no branch, the same root marker
        /// CreateLocation uses. The type checks run in order, so an element matching an earlier
        /// interface never reaches a later branch. A signal module whose provider is not an IModule
        /// falls through to -1.
        /// </summary>
        private int GetModuleLocationId(int? installationId)
        {
            if (!installationId.HasValue)
                return -1;
            var element = CurrInstallation[installationId.Value];

            if (element is IModule)
            {
                return ((element as IModule).CurrentLocation.UId);
            }
            else if (element is ISignalModule)
            {
                var module = (((ISignalModule) element).Provider as IModule);
                if (module != null)
                    return module.CurrentLocation.UId; //located sensors
            }
            else if (element is IFunction)
            {
                return ((element as IFunction).CurrentLocation.UId);
            }
            else if (element is ISignal)
            {
                return ((element as ISignal).Provider.CurrentLocation.UId);
            }
            return -1;
        }

        #endregion

        #region Drag&Drop
        /// <summary>
        /// Only a drop onto a location row does anything. The first pass creates submasters so
        /// their SIN-to-UId entries exist before the second pass resolves module parents. The
        /// second pass skips submasters, items whose part number is "NONE", and SINs already
        /// handled in this drop. Example: [SM with SIN A, M1 under A, M1 again] creates SM, maps A
        /// to its UId, inserts M1 under it, then skips the repeated M1.
        /// </summary>
        internal void UpdateRowByDrop(List<DiscoveredItemViewModel> dr, LocationsModulesViewModel targetNode)
        {
            List<string> sinPouchParsed = new List<string>();

            if (targetNode != null && targetNode.IsLocation)
            {
                // Restricts the dictionary to submasters created by this drop.
                _dicAddedSubmasterSinId.Clear();
                ILocation selectedLoc = CurrInstallation[targetNode.Id] as ILocation;
                foreach (var discoveredDragged in dr)
                {
                    if (discoveredDragged.IsSubmaster)
                        InsertSubmasterByDeD(discoveredDragged, selectedLoc);
                }

                foreach (var discoveredDragged in dr)
                {
                    if(!discoveredDragged.IsSubmaster && !discoveredDragged.PartNumber.Equals("NONE") && !sinPouchParsed.Contains(discoveredDragged.Sin.ToString()))
                    {
                        InsertModuleByDeD(discoveredDragged, selectedLoc);
                        // The SIN is recorded once insertion has been attempted, whether or not
                        // InsertModuleByDeD created anything.
                        sinPouchParsed.Add(discoveredDragged.Sin.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on discovered submasters with a negative SubMasterId whose model is compatible
        /// with the target location. The new element gets the discovered SIN bytes, is recorded in
        /// the SIN dictionary, is inserted on the first available network of its net family, and an
        /// update event is published for the discovery list.
        /// </summary>
        private void InsertSubmasterByDeD(DiscoveredItemViewModel discoveredDragged, ILocation loc)
        {
            if (discoveredDragged.SubMasterModel != null && discoveredDragged.SubMasterModel.SubMasterId < 0)
                if (CpLlpHelper.IsCurrentModuleCompatibileWithSelectedLoc(loc, discoveredDragged.PartNumber.ToModelString()))// check compatibility
                {
                    //chiedo creazione di un sm
                    var subm = FactoryMain.GetModule(new InstanceParameter(discoveredDragged.PartNumber.ToModelString(), discoveredDragged.Name, loc));
                    if (subm != null)
                    {
                        subm.SinHigh = discoveredDragged.Sin.High;
                        subm.SinMed = discoveredDragged.Sin.Medium;
                        subm.SinLow = discoveredDragged.Sin.Low;
                        // If the SIN is already a key, the first UId recorded for it is kept.
                        if (!_dicAddedSubmasterSinId.ContainsKey(subm.FormattedSin))
                        {
                            _dicAddedSubmasterSinId.Add(subm.FormattedSin, subm.UId);
                        }
                        // Requests the first free network of the submaster's net family, so each
                        // dropped submaster can get its own network.
                        string reqNet = CurrInstallation.NetRepos.GetFirstAvailableNetworkEnum(subm.NetFamily);
                        var addInfo = new ActivityAdditionalInfo { RequestedNetwork = reqNet, NetFamilyToManage = subm.NetFamily };

                        CurrInstallation.Insert(subm, addInfo);
                        UpdateModuleAdded(subm, discoveredDragged);
                    }
                }
        }

        /// <summary>
        /// Acts only on discovered modules with a negative ModuleId whose part number is compatible
        /// with the location. The parent UId comes from the discovered SubMasterId when it is
        /// non-negative, otherwise from the dictionary filled by InsertSubmasterByDeD. With
        /// neither, pi stays -1 and nothing is created.
        /// </summary>
        private void InsertModuleByDeD(DiscoveredItemViewModel discoveredDragged, ILocation loc)
        {
            if (discoveredDragged.ModuleModel != null && discoveredDragged.ModuleModel.ModuleId < 0)
                if (CpLlpHelper.IsCurrentModuleCompatibileWithSelectedLoc(loc, discoveredDragged.PartNumber.ToModelString()))// check compatibility
                {
                    int pi = -1;
                    //spedisco
                    if (discoveredDragged.SubMasterModel.SubMasterId >= 0)
                    {
                        pi = discoveredDragged.SubMasterModel.SubMasterId;
                    }
                    else if (_dicAddedSubmasterSinId.ContainsKey(discoveredDragged.SubMasterModel.Sin.ToString()))
                    {
                        pi = _dicAddedSubmasterSinId[discoveredDragged.SubMasterModel.Sin.ToString()];
                    }

                    // A negative pi means no parent was found, so the module is not created.
                    if (pi >= 0)
                    {
                        // The part number is rebuilt from the discovered family, subfamily and
                        // firmware revision, the same derivation used in UpdateModuleMatchList.
                        IModule moduleAdded = FactoryMain.GetModule(new InstanceParameter(FactoryModule.GetModulePartNumber(discoveredDragged.ModuleModel.Family, discoveredDragged.ModuleModel.SubFamily, discoveredDragged.ModuleModel.FwRevision), discoveredDragged.Name, loc));

                        moduleAdded.SinHigh = discoveredDragged.Sin.High;
                        moduleAdded.SinMed = discoveredDragged.Sin.Medium;
                        moduleAdded.SinLow = discoveredDragged.Sin.Low;

                        var info = new ActivityAdditionalInfo();
                        if (discoveredDragged.SubMasterModel != null)
                        {
                            var subMaster = CurrInstallation[pi] as IModule;
                            if (subMaster != null)
                            {
                                // The module is inserted on the network of the parent submaster,
                                // identified by that network's name. If pi does not resolve to an
                                // IModule, no insert happens.
                                info.RequestedNetwork = CurrInstallation.NetRepos.GetNetwork(subMaster).Name;
                                CurrInstallation.Insert(moduleAdded, info);
                            }
                        }

                        // Only car-park sensor, indicator and counter modules take their initial
                        // LLP from the dragged item. It is sent to the manager, copied into any
                        // rows already present for the new UId, and persisted with Update.
                        if (moduleAdded.PartNumber.ToModelString().IsCarParkSensorModule() || moduleAdded.PartNumber.ToModelString().IsCarParkIndicatorModule() || moduleAdded.PartNumber.ToModelString().IsCarParkCounterModule())
                        {
                            //Imposto LLP iniziale
                            LlpManager.ProcessToken(CarParkLlpManager.TokenFactory.UpdateLlpElementTokenRequestModule(moduleAdded.UId, discoveredDragged.Lane, discoveredDragged.Line, discoveredDragged.Position));

                            //imposto llp visuale tutti i moduli
                            var li = LocationsModulesItems.Where(i => i.Id == moduleAdded.UId).ToList();
                            foreach (var locationsModulesViewModel in li)
                            {
                                locationsModulesViewModel.UpdateLineLanePosition(discoveredDragged.Lane, discoveredDragged.Line, discoveredDragged.Position);
                            }
                            CurrInstallation.Update(moduleAdded);
                        }

                        // Published for every created module, whatever its part number.
                        UpdateModuleAdded(moduleAdded, discoveredDragged);
                    }
                }

        }

        /// <summary>
        /// Lets the discovery list update the dragged item to reflect the element just created.
        /// </summary>
        private void UpdateModuleAdded(IModule moduleAdded, DiscoveredItemViewModel discoveredDragged)
        {
            EventSrv.Publish(new UpdateDiscoveredItemAfterDropEventModel(moduleAdded, discoveredDragged));
        }

        

        #endregion

        /// <summary>
        /// Both properties resolve the event service through FactoryEventService on each access;
        /// this one is private to the class.
        /// </summary>
        private IEventService EventSrv
        {
            get
            {
                return FactoryEventService.GetEventService();
            }
        }

        /// <summary>
        /// Same service as EventSrv, reachable from the rest of the assembly and from derived
        /// classes.
        /// </summary>
        protected internal IEventService EvtService
        {
            get
            {
                return FactoryEventService.GetEventService();
            }
        }

        /// <summary>
        /// Compatibility checks for drops and moves go through this helper instance.
        /// </summary>
        private Model.Helpers.CarPark.CarParkLlpSetupHelper CpLlpHelper
        {
            get { return Model.Helpers.CarPark.CarParkLlpSetupHelper.GetInstance(); }
        }

        #region Update Locations/Modules References


        /// <summary>
        /// Handles a row dropped on another row. Location onto location, if the families are
        /// compatible: detach from the old parent's Leafs, set the new Parent, add to the target's
        /// Leafs, then update the target, the moved location and the old parent. Module onto
        /// location, if the part number is compatible: set CurrentLocation, update it and publish
        /// the drop event. A drop onto a module row does nothing.
        /// </summary>
        internal void UpdateLocationsModulesReferences(LocationsModulesViewModel locationsModulesViewModel, LocationsModulesViewModel targetNode)
        {

            if (locationsModulesViewModel != null && targetNode != null)
            {
                if (targetNode.IsLocation && locationsModulesViewModel.IsLocation)
                {
                    // l'utente vuole spostare una location
                    ILocation targetLoc = CurrInstallation[targetNode.Id] as ILocation;
                    ILocation updatedLoc = CurrInstallation[locationsModulesViewModel.Id] as ILocation;

                    //check compatibility
                    if (CpLlpHelper.IsCurrentLocationCompatibileWithSelectedLoc(locationsModulesViewModel.Family, targetNode.Family))
                    {
                        if (targetLoc != null && updatedLoc != null)
                        {
                            //prendo il vecchio parent e lo aggiorno
                            var oldParentLoc = updatedLoc.Parent;

                            //lo modifico
                            if (oldParentLoc != null)
                            {

                                // Remove is called only when the old parent actually lists the
                                // location.
                                if (oldParentLoc.Leafs.Contains(updatedLoc))
                                {
                                    oldParentLoc.Leafs.Remove(updatedLoc);
                                }
                            }

                            updatedLoc.Parent = targetLoc;
                            // Parent and Leafs are set on both sides, so the two links stay
                            // consistent before the updates below are issued.
                            targetLoc.Leafs.Add(updatedLoc);

                            //aggiorno il target
                            CurrInstallation.Update(targetLoc);
                            //updati anche loc
                            CurrInstallation.Update(updatedLoc);
                            //aggiorna anche il vechio padre perchè è un keyelement
                            if (oldParentLoc != null)
                                CurrInstallation.Update(oldParentLoc);
                        }
                    }
                }
                else if (targetNode.IsLocation && !locationsModulesViewModel.IsLocation)
                {
                    //recupero la location
                    var selectedLoc = CurrInstallation[targetNode.Id] as ILocation;
                    //avviso che è stata modificata
                    if (CpLlpHelper.IsCurrentModuleCompatibileWithSelectedLoc(selectedLoc, locationsModulesViewModel.PartNumber.ToModelString()))
                    {
                        var upModule = CurrInstallation[locationsModulesViewModel.Id] as IModule;
                        if (upModule != null)
                        {
                            upModule.CurrentLocation = selectedLoc;
                            CurrInstallation.Update(upModule);

                            // per permettere l'aggiornamento anche su pagina 2 moduli
                            this.EventSrv.Publish(new UpdateDiscoveredItemAfterDropEventModel(upModule, null));
                        }
                    }


                }
            }
        }
        #endregion

        #region Filters

        /// <summary>
        /// Debounce timer shared by the filter text and both show checkboxes.
        /// </summary>
        private readonly System.Windows.Threading.DispatcherTimer _inputDelayTimer;


        /// <summary>
        /// Stops itself first so each burst of changes gives a single filter run. It then re-raises
        /// the three filter properties and executes ApplyFilters only if CanExecute allows it.
        /// </summary>
        private void OnInputDelayTimerTick(object sender, EventArgs e)
        {
            _inputDelayTimer.Stop();
            OnPropertyChanged("FilterObjectText");
            OnPropertyChanged("IsShowModulesChecked");
            OnPropertyChanged("IsShowLocationsChecked");
            if (ApplyFilters.CanExecute(null))
                ApplyFilters.Execute(null);

        }

        #endregion

        /// <summary>
        /// Converte lane, linea e posizione in una stringa separata da virgole
        /// </summary>
        /// <param name="lane"></param>
        /// <param name="line"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        internal string ToLaneLinePositionString(int lane, int line, int position)
        {
            return lane + "," + line + "," + position;
        }



       

        #region InitTreeItems

        /// <summary>
        /// Runs on the thread started by the constructor. It adds every location first and then
        /// every module, each with its LLP lookup, defaulting to 0,0,0 when there is no record.
        /// Rows go straight into the backing collection, which is why an AsyncObservableCollection
        /// is used.
        /// </summary>
        private void ThreadInitInstallationTree()
        {
            IsWorking = true;
            //get Locations
            var sList = CurrInstallation.AllLocations;
            foreach (var element in sList)
            {
                
                var tuple2 = new Tuple<int, int, int>(0,0,0);
                var res =
                LlpManager.ProcessToken(
                    CarParkLlpManager.TokenFactory.GetLlpElementTokenRequest(element.UId)) as GetLlpElementTokenResponse;
                if (res != null && res.CarParkLlpObj != null)
                {
                    tuple2 = new Tuple<int, int, int>(res.CarParkLlpObj.Lane, res.CarParkLlpObj.Line, res.CarParkLlpObj.Position);
                }

                // Root locations get ParentId -1; every other location takes its parent's UId.
                if (element.IsRoot)
                {

                    var newItem = new LocationsModulesViewModel
                    {
                        SubmasterModule = null,
                        IsLocation = true,
                        IsSubmaster = false,
                        Family = element.Family,
                        Id = element.UId,
                        Name = element.Name,
                        ParentId = -1,
                        ImagePath = ImageLoaderHelper.GetImageFileInfo(element),
                        
                        PartNumber = GetPartNumber(element.UId),
                        SinAddress = string.Empty,
                        ModuleNetwork = string.Empty,
                       
                    };

                    newItem.UpdateLineLanePosition(tuple2.Item1, tuple2.Item2, tuple2.Item3);

                    _locationsModulesItems.Add(newItem);
                }
                else
                {
                    var newItem = new LocationsModulesViewModel
                    {
                        SubmasterModule = null,
                        IsLocation = true,
                        IsSubmaster = false,
                        Family = element.Family,
                        Id = element.UId,
                        Name = element.Name,
                        ParentId = element.Parent.UId,
                        ImagePath = ImageLoaderHelper.GetImageFileInfo(element),
                        PartNumber = GetPartNumber(element.UId),
                        SinAddress = string.Empty,
                        ModuleNetwork = string.Empty,
                       
                    };
                    newItem.UpdateLineLanePosition(tuple2.Item1, tuple2.Item2, tuple2.Item3);
                    _locationsModulesItems.Add(newItem);
                }
            }

            // get Modules
            var mList = CurrInstallation.AllModules;
           
            foreach (IModule element in mList)
            {

                // Re-reads each module through the installation indexer; rows are built only for
                // elements that resolve to IModule.
                var item = CurrInstallation[element.UId];
                if (item is IModule)
                {
                    var module = item as IModule;

                    var tuple2 = new Tuple<int, int, int>(0, 0, 0);
                    var res =
                    LlpManager.ProcessToken(
                        CarParkLlpManager.TokenFactory.GetLlpElementTokenRequest(item.UId)) as GetLlpElementTokenResponse;
                    if (res != null && res.CarParkLlpObj != null)
                    {
                        tuple2 = new Tuple<int, int, int>(res.CarParkLlpObj.Lane, res.CarParkLlpObj.Line, res.CarParkLlpObj.Position);
                    }
                    var moduleElement = (item as IModule);
                    // The sensor, counter and other-module branches fill the row with the same
                    // fields, and each one calls PopulateModuleOptions.
                    if (moduleElement.PartNumber.IsCarParkSensorModule())
                    {
                        var newItem = new LocationsModulesViewModel
                        {
                            SubmasterModule = GetSubmaster(module),
                            IsLocation = false,
                            IsSubmaster = moduleElement.PartNumber.IsSubmasterModule(),
                            Family = element.Family,
                            Name = element.Name,
                            ParentId = GetModuleLocationId(moduleElement.UId),
                            Id = moduleElement.UId,
                            ImagePath = GetImagePath(moduleElement.UId),
                            PartNumber = GetPartNumber(moduleElement.UId),
                            SinAddress = GetSin(moduleElement.UId),
                            ModuleNetwork = GetSubnet(item.UId),
                          
                        };
                        newItem.UpdateLineLanePosition(tuple2.Item1, tuple2.Item2, tuple2.Item3);
                        // ModuleOpt is filled only during this initial load; CreateModule does not
                        // call PopulateModuleOptions.
                        PopulateModuleOptions(newItem.ModuleOpt,module);


                        _locationsModulesItems.Add(newItem);

                    }
                    else if (moduleElement.PartNumber.IsCarParkCounterModule())
                    {
                        var newItem = new LocationsModulesViewModel
                        {
                            SubmasterModule = GetSubmaster(module),
                            IsLocation = false,
                            IsSubmaster = moduleElement.PartNumber.IsSubmasterModule(),
                            Family = element.Family,
                            Name = element.Name,
                            ParentId = GetModuleLocationId(moduleElement.UId),
                            Id = moduleElement.UId,
                            ImagePath = GetImagePath(moduleElement.UId),
                            PartNumber = GetPartNumber(moduleElement.UId),
                            SinAddress = GetSin(moduleElement.UId),
                            ModuleNetwork = GetSubnet(item.UId),
                           
                        };
                        newItem.UpdateLineLanePosition(tuple2.Item1, tuple2.Item2, tuple2.Item3);

                        PopulateModuleOptions(newItem.ModuleOpt, module);

                        _locationsModulesItems.Add(newItem);

                    }
                    else
                    {
                        var newItem = new LocationsModulesViewModel
                        {
                            SubmasterModule = GetSubmaster(module),
                            IsLocation = false,
                            IsSubmaster = moduleElement.PartNumber.IsSubmasterModule(),
                            Family = element.Family,
                            Name = element.Name,
                            ParentId = GetModuleLocationId(moduleElement.UId),
                            Id = moduleElement.UId,
                            ImagePath = GetImagePath(moduleElement.UId),
                            PartNumber = GetPartNumber(moduleElement.UId),
                            SinAddress = GetSin(moduleElement.UId),
                            ModuleNetwork = GetSubnet(item.UId),
                           
                        };
                        newItem.UpdateLineLanePosition(tuple2.Item1, tuple2.Item2, tuple2.Item3);


                        PopulateModuleOptions(newItem.ModuleOpt,module);

                        _locationsModulesItems.Add(newItem);

                    }
                }
            }
            // Cleared only after every location and module row has been added.
            IsWorking = false;
        }

        /// <summary>
        /// Appends one editable option per module property returned by GetModulePropertiesHelper,
        /// copying the property name and value. The list is appended to, not replaced, so options
        /// that were already there stay.
        /// </summary>
        private void PopulateModuleOptions(System.Collections.Generic.List<ModuleOptions> lstModuleOption, IModule module)
        {
            var arrProp = Model.Helpers.GetModulePropertiesHelper.GetModuleProperties(module);
            foreach (var modOpt  in arrProp)
            {
                var newOpt = new ModuleOptions { IsReadOnly = false, DisplayName = modOpt.PropertyName, Valore = modOpt.Value };
                lstModuleOption.Add(newOpt);
            }
        }
            #endregion

        }
}
