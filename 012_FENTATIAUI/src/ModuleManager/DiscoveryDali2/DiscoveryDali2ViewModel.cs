/*
 * View model for a DALI-2 gateway discovery panel that compares gateways found on the bus with the
 * modules already in the project. GwDali2DiscoveryCmd asks the controller manager to scan.
 * Progress events then drive the progress bar, and the result event fills DiscoveryList with one
 * row per distinct Sin. CheckRowDiscoveredState classifies each row against the project's module
 * list, and that state decides whether the row's add button is shown. PanelCommand sends the
 * "AddAll", "Add" and "Check" parameters to PanelCmdExecute. Adding a row creates a subnet for a
 * master (Sin equal to ParentSin) or a module under its parent, then re-checks the affected rows
 * and the AddAll flag.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using FENTATIA.Events;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.Model.CtrlManager.Dali2ScanGws;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.Remote.Tasks.Dali2ScanGws;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.DiscoveryDali2.Commands;
using FENTATIA.UI.ModuleManager.ProjectItems;
using Warnings = FENTATIA.Localization.Keys.ModuleManager.Warnings;

namespace FENTATIA.UI.ModuleManager.DiscoveryDali2
{
    public class DiscoveryDali2ViewModel : BaseViewModel
    {
        #region Member

        /// <summary>
        /// Module manager view model; the add and state-check paths reach the project through its
        /// ProjectItems.
        /// </summary>
        private readonly ModuleManagerViewModel _mmvm;
        private ProjectItemsViewModel            _proItems;
        private bool                             _addAllIsEnable = false;
        private PanelCommand                     _panelCommand;
        private AsyncObservableCollection<DiscoveryDali2Row> _discoveryList;
        private DiscoveryDali2Row                _selectedItem;
        private string                           _pbDiscoveredContent;
        private int                              _pbDiscoveredProgress     = 0;
        /// <summary>
        /// Restarted by UpdateDiscoveryTimerPerformance when it is called with start true.
        /// </summary>
        private Stopwatch                        _DiscoveryTimerPerformance;
        private Visibility                       _visProgressBarDiscovered = Visibility.Collapsed;
        /// <summary>
        /// Subscription ids returned by EvtService.Subscribe; they stay at -1 until the constructor
        /// subscribes.
        /// </summary>
        private int _evt2 = -1;
        private int _evt3 = -1;

        #endregion

        #region Constructors

        public DiscoveryDali2ViewModel(ModuleManagerViewModel mmvm, ProjectItemsViewModel prjItems)
        {
            _mmvm           = mmvm;
            ProjectItems    = prjItems;
            _DiscoveryTimerPerformance = new Stopwatch();
            
            PanelCmd        = new PanelCommand(this);
            // The list is created before the subscriptions below, because both event handlers use
            // DiscoveryList as soon as an event arrives.
            DiscoveryList   = new AsyncObservableCollection<DiscoveryDali2Row>();
            // Both subscriptions use Contains filtering, so an event whose name contains the
            // given name also reaches these handlers.
            _evt2 = EvtService.Subscribe(OnGwDali2DiscoveryEvent,   Dali2ScanGwsEvent.     Name, global::FENTATIA.Events.BaseEventFilter.FilterRules.Contains);                                               
            // Scan progress events feed UpdateProgressBarDali2 through
            // OnGwDali2DiscoveryScanProgressEvent.
            _evt3 = EvtService.Subscribe(OnGwDali2DiscoveryScanProgressEvent, Dali2GwScanProgressEvent.Name, global::FENTATIA.Events.BaseEventFilter.FilterRules.Contains); 
        }

        /// <summary>
        /// Called by ModuleManagerViewModel when selecting a new view.
        /// </summary>
        public void Open() { }

        /// <summary>
        /// Called by ModuleManagerViewModel when leaving a view.
        /// </summary>
        public void Close() { }
        #endregion

        #region Public Property

        public ProjectItemsViewModel ProjectItems
        {
            get { return _proItems; }
            set
            {
                if (Equals(_proItems, value))
                    return;
                _proItems = value;
                OnPropertyChanged(nameof(ProjectItems));
            }
        }

        /// <summary>
        /// Bound to the AddAll button; UpdateVisibilityCmdAddAllDiscovered recomputes it after each
        /// change to the list or to row states.
        /// </summary>
        public bool AddAllIsEnable
        {
            get { return _addAllIsEnable; }
            set
            {
                if (_addAllIsEnable == value)
                    return;
                _addAllIsEnable = value;
                OnPropertyChanged(nameof(AddAllIsEnable));
            }
        }

        public PanelCommand PanelCmd
        {
            get { return _panelCommand; }
            set
            {
                if (Equals(_panelCommand, value))
                    return;
                _panelCommand = value;
                OnPropertyChanged(nameof(PanelCmd));
            }
        }

        public AsyncObservableCollection<DiscoveryDali2Row> DiscoveryList
        {
            get { return _discoveryList; }
            set
            {
                if (Equals(_discoveryList, value))
                    return;
                _discoveryList = value;
                OnPropertyChanged(nameof(DiscoveryList));
            }
        }

        public DiscoveryDali2Row SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (Equals(_selectedItem, value))
                    return;
                _selectedItem = value;
                OnPropertyChanged(nameof(SelectedItem));
            }
        }

        public string ProgressBarDiscoveredContent
        {
            get { return _pbDiscoveredContent; }
            set
            {
                // Ordinal comparison, so a change only in letter case still raises
                // PropertyChanged.
                if (string.Equals(_pbDiscoveredContent, value, StringComparison.Ordinal))
                    return;
                _pbDiscoveredContent = value;
                OnPropertyChanged(nameof(ProgressBarDiscoveredContent));
            }
        }

        /// <summary>
        /// Kept between 0 and 100 by the steps in UpdateProgressBarDali2.
        /// </summary>
        public int ProgressBarDiscoveredValue
        {
            get { return _pbDiscoveredProgress; }
            set
            {
                if (_pbDiscoveredProgress == value)
                    return;
                _pbDiscoveredProgress = value;
                OnPropertyChanged(nameof(ProgressBarDiscoveredValue));
            }
        }

        public Visibility ProgressBarDiscoveredVisibility
        {
            get { return _visProgressBarDiscovered; }
            set
            {
                if (_visProgressBarDiscovered == value)
                    return;
                _visProgressBarDiscovered = value;
                OnPropertyChanged(nameof(ProgressBarDiscoveredVisibility));
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A null or empty command, or any string other than the three handled cases, does nothing.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;

            switch (cmd)
            {
                case "AddAll":
                    AddAllDiscovered();
                    break;
                case "Add":
                    // With no selected row, AddDiscovered returns immediately.
                    AddDiscovered(SelectedItem);
                    break;
                case "Check":
                    CheckWithConfiguration();
                    break;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Masters (ParentSin equal to Sin) are added first. Adding a master re-checks its child
        /// rows, which can turn them from DD6_SubmasterNotYetAdded into DD4_ReadyForAdd. The second
        /// Where is deferred, so its state filter sees those updated states while it iterates.
        /// </summary>
        private void AddAllDiscovered()
        {
            foreach (var row in DiscoveryList.Where(o => o.ParentSinString == o.SinString && o.State == DiscoveryDali2Enum.DD4_ReadyForAdd))
            {
                AddDiscovered(row);
            }
            foreach (var row in DiscoveryList.Where(o => o.ParentSinString != o.SinString && o.State == DiscoveryDali2Enum.DD4_ReadyForAdd))
            {
                AddDiscovered(row);
            }
        }

        private void AddDiscovered(DiscoveryDali2Row row)
        {
            if (row == null)
                return;

            // The state is refreshed before adding, so a row that has become stale since the last
            // check is not added.
            CheckRowDiscoveredState(row);
            if (row.State == DiscoveryDali2Enum.DD4_ReadyForAdd)
            {
                // A project that already holds an RS485COM1MASTER module blocks every add with a
                // warning.
                var com           = ProjectItems.ModuleList.FirstOrDefault( o => o.IsModule && o.Module.GetPartNumber() == "RS485COM1MASTER");
                // Counts DLIMCG024 modules. For example, with 20 of them already present the add
                // is refused with a warning; with 19 it goes ahead.
                var nbGateway20   = ProjectItems.ModuleList.Count(           o => o.IsModule && o.Module.GetPartNumber() == "DLIMCG024");
                if (com != null)
                {
                    WorkSpace.Dialog.ShowDialogWarning(Warnings.Com1AlreadyUsed.Localize());
                }
                else if (nbGateway20 >= 20)
                {
                    WorkSpace.Dialog.ShowDialogWarning(Warnings.Dali2TooManyGateways.Localize());
                }
                else if (row.Sin == row.ParentSin)
                {
                    // Master row: creates a subnet keyed by the row's Sin and then shows the new
                    // items in the view.
                    _mmvm.ProjectItems.AddSubnet(row.PartNumber, true, row.SinString);
                    _mmvm.ProjectItems.AddNewItemsToView(false);
                    CheckRowDiscoveredState(row);

                    // This also re-checks the master row itself, since its ParentSinString equals
                    // its own SinString, and it lets waiting child rows become ready.
                    foreach (var submasterRow in DiscoveryList.Where(o => o.ParentSinString == row.SinString))
                    {
                        CheckRowDiscoveredState(submasterRow);
                    }
                }
                else
                {
                    // Child row: adds the module under the parent's Sin string.
                    DiscoveryDali2Helper.AddModule(row.PartNumber, row.ParentSinString, row.SinString, _mmvm.ProjectItems);
                    CheckRowDiscoveredState(row);
                }
            }
            // Runs even when nothing was added, so the AddAll flag always follows the current row
            // states.
            UpdateVisibilityCmdAddAllDiscovered();
        }

        /// <summary>
        /// Sets row.State from the project contents, checking in this order. A Sin used by more
        /// than one project module gives DD1. For a master: if present with the same part number,
        /// DD0; if present with another part number, DD2; if absent with 20 slots used, DD3;
        /// otherwise ready. For a child: if present with a matching part number, DD0 when its
        /// parent row and parent module both exist, otherwise DD5; a mismatched part number gives
        /// DD2; if absent, it is ready only once its parent row is DD0, otherwise DD6.
        /// </summary>
        private void CheckRowDiscoveredState(DiscoveryDali2Row row)
        {
            if (row == null)
                return;

            var nbSin = _mmvm.ProjectItems.GetModuleNumberWithSin(row.SinString);
            if (nbSin > 1)
            {
                row.State = DiscoveryDali2Enum.DD1_SinMultiple;
                UpdateDiscoveredStateVisibility(row);
                return;
            }

            // Project item with the same Sin string, or null when the project does not hold it
            // yet.
            var pItem = _mmvm.ProjectItems.ModuleList.Where(o => o.SinAsString == row.SinString).FirstOrDefault();
            if (row.Sin == row.ParentSin)
            {
                if (pItem != null)
                {
                    if (pItem.Module != null && pItem.Module.GetPartNumber() == row.PartNumber)
                    {
                        row.State = DiscoveryDali2Enum.DD0_AddedOk;
                        UpdateDiscoveredStateVisibility(row);
                        return;
                    }
                    row.State = DiscoveryDali2Enum.DD2_PartNumberError;
                    UpdateDiscoveredStateVisibility(row);
                    return;
                }
                if (_mmvm.ProjectItems.GetSlotused() >= 20)
                {
                    row.State = DiscoveryDali2Enum.DD3_SlotFull;
                    UpdateDiscoveredStateVisibility(row);
                    return;
                }
                row.SetReadyForAdd();
                UpdateDiscoveredStateVisibility(row);
                return;
            }

            if (pItem != null)
            {
                if (pItem.Module != null && pItem.Module.GetPartNumber() == row.PartNumber)
                {
                    // The parent is looked up both in the discovery list, by numeric Sin, and in
                    // the project, by Sin string.
                    var parentRow = DiscoveryList.Where(o => o.Sin == row.ParentSin).FirstOrDefault();
                    var parentPItem = _mmvm.ProjectItems.ModuleList.Where(o => o.SinAsString == row.ParentSinString).FirstOrDefault();

                    if (parentRow != null && parentPItem != null && parentPItem.Module != null)
                    {
                        if (parentPItem.SinAsString == parentRow.SinString)
                        {
                            row.State = DiscoveryDali2Enum.DD0_AddedOk;
                            UpdateDiscoveredStateVisibility(row);
                            return;
                        }
                        row.State = DiscoveryDali2Enum.DD5_SubmasterError;
                        UpdateDiscoveredStateVisibility(row);
                        return;
                    }

                    row.State = DiscoveryDali2Enum.DD5_SubmasterError;
                    UpdateDiscoveredStateVisibility(row);
                    return;
                }
                row.State = DiscoveryDali2Enum.DD2_PartNumberError;
                UpdateDiscoveredStateVisibility(row);
                return;
            }

            // An absent child waits for its parent row. The parent's state is read as it stands
            // now, so it depends on the parent having been checked already.
            var rparent = DiscoveryList.Where(o => o.Sin == row.ParentSin).FirstOrDefault();
            if (rparent != null && rparent.State == DiscoveryDali2Enum.DD0_AddedOk)
            {
                row.SetReadyForAdd();
                UpdateDiscoveredStateVisibility(row);
                return;
            }
            row.State = DiscoveryDali2Enum.DD6_SubmasterNotYetAdded;
            UpdateDiscoveredStateVisibility(row);
        }

        /// <summary>
        /// Only DD4_ReadyForAdd shows the add button. DD6 and DD7 leave VisibilityAdd untouched, so
        /// the row keeps whatever visibility it had before.
        /// </summary>
        private void UpdateDiscoveredStateVisibility(DiscoveryDali2Row row)
        {
            switch (row.State)
            {
                case DiscoveryDali2Enum.DD0_AddedOk:
                    row.VisibilityAdd = Visibility.Collapsed;
                    break;
                case DiscoveryDali2Enum.DD2_PartNumberError:
                    row.VisibilityAdd = Visibility.Collapsed;
                    break;
                case DiscoveryDali2Enum.DD4_ReadyForAdd:
                    row.VisibilityAdd = Visibility.Visible;
                    break;
                case DiscoveryDali2Enum.DD1_SinMultiple:
                    row.VisibilityAdd = Visibility.Collapsed;
                    break;
                case DiscoveryDali2Enum.DD3_SlotFull:
                    row.VisibilityAdd = Visibility.Collapsed;
                    break;
                case DiscoveryDali2Enum.DD5_SubmasterError:
                    row.VisibilityAdd = Visibility.Collapsed;
                    break;
                case DiscoveryDali2Enum.DD6_SubmasterNotYetAdded:
                case DiscoveryDali2Enum.DD7_Discovered:
                    break;
                case DiscoveryDali2Enum.DD8_Disconnected:
                    row.VisibilityAdd = Visibility.Collapsed;
                    break;
            }
        }

        private void UpdateVisibilityCmdAddAllDiscovered()
        {
            var filteredList = DiscoveryList.Where(o => o.VisibilityAdd == Visibility.Visible);
            // Enabled as soon as at least one row shows its add button.
            AddAllIsEnable = filteredList.Count() > 0 ? true : false;
        }

        /// <summary>
        /// Update the discovery timer performance counter
        /// </summary>
        public void UpdateDiscoveryTimerPerformance(bool start, string msg)
        {
            // When start is false, the stopwatch is left as it is.
            if (start)
            {
                _DiscoveryTimerPerformance.Restart();
            }
        }

        private void CheckWithConfiguration()
        {
            // Change notifications are paused during the bulk re-check. They are then re-enabled
            // and RefreshBoundData updates the bound view once, instead of once per row.
            DiscoveryList.IsNotificationEnabled = false;

            // Iterates over a snapshot copy of the list.
            var tmpList = DiscoveryList.ToList();
            foreach (var item in tmpList)
            {
                CheckRowDiscoveredState(item);
            }
            UpdateVisibilityCmdAddAllDiscovered();
            DiscoveryList.IsNotificationEnabled = true;
            DiscoveryList.RefreshBoundData();
        }

        #endregion

        #region Command

        /// <summary>
        /// Only starts the scan; rows arrive later through OnGwDali2DiscoveryEvent. The list is
        /// cleared and AddAll is disabled right away, so stale rows cannot be added while the scan
        /// runs.
        /// </summary>
        public void GwDali2DiscoveryCmd()
        {
            CtrlManager.TaskDali2ScanGws();
            UpdateProgressBarDali2(1);
            AddAllIsEnable = false;
            DiscoveryList.Clear();
        }

        private void OnGwDali2DiscoveryEvent(IEventArgs ea)// Dali2ScanGws Event
        {
            // The subscription filter matches by Contains, so events of any other type are ignored
            // here.
            if (ea?.Event is not Dali2ScanGwsEvent args)
                return;

            // The previous results are dropped even when this scan returns nothing; a null or
            // empty result shows the error step 5.
            DiscoveryList.Clear();
            if (args.Gws == null)
            {
                UpdateProgressBarDali2(5);
                return;
            }
            
            if (!args.Gws.Any())
            {
                UpdateProgressBarDali2(5);
                return;
            }

            foreach (var o in args.Gws)
            {
                // Rows are unique by Sin; a repeated gateway keeps only its first occurrence.
                var item = DiscoveryList.FirstOrDefault(d => d.Sin == o.Sin);
                if (item == null)
                {
                    DiscoveryList.Add(new DiscoveryDali2Row(o, this));
                }
            }

            // States are checked only after every row is in the list, so child rows can find their
            // parent rows.
            foreach (var item in DiscoveryList)
            {
                CheckRowDiscoveredState(item);
            }

            UpdateVisibilityCmdAddAllDiscovered();
            // Step 4 sets the bar to 100 with the completed text.
            UpdateProgressBarDali2(4);
        }

        private void OnGwDali2DiscoveryScanProgressEvent(IEventArgs ea)// Dali2GwScanProgress Event
        {
            if (ea?.Event is not Dali2GwScanProgressEvent args)
                return;
            // The message's State field is used as the step number.
            UpdateProgressBarDali2(args.Msg.State , args.Msg.Progress, args.Msg.GatewayFound);
        }

        /// <summary>
        /// Maps a step to the text and value of the progress bar; a step outside 0 to 5 changes
        /// nothing. In step 2 the value is progress times 3, capped at 96: progress 20 gives 60,
        /// and progress 33 gives 99, which is capped to 96.
        /// </summary>
        private void UpdateProgressBarDali2(int step, int progress = 0, int gatewayFound = 0)
        {
            switch (step)
            {
                case 0:
                    ProgressBarDiscoveredContent = "Gateway discovery waiting to start...";
                    ProgressBarDiscoveredValue = 0;
                    ProgressBarDiscoveredVisibility = Visibility.Visible;
                    break;
                case 1:
                    ProgressBarDiscoveredContent = "Gateway discovery starting...";
                    ProgressBarDiscoveredValue = 0;
                    ProgressBarDiscoveredVisibility = Visibility.Visible;
                    break;
                case 2:
                    ProgressBarDiscoveredContent = $"Gateway discovery in progress... Found {gatewayFound} gateways";
                    ProgressBarDiscoveredValue = Math.Min(progress * 3, 96);
                    ProgressBarDiscoveredVisibility = Visibility.Visible;
                    break;
                case 3:
                    ProgressBarDiscoveredContent = "Gathering gateway informations...";
                    ProgressBarDiscoveredValue = 96;
                    ProgressBarDiscoveredVisibility = Visibility.Visible;
                    break;
                case 4:
                    ProgressBarDiscoveredContent = "Gateway discovery completed";
                    ProgressBarDiscoveredValue = 100;
                    ProgressBarDiscoveredVisibility = Visibility.Visible;
                    break;
                case 5:
                    ProgressBarDiscoveredContent = "Gateway discovery error";
                    ProgressBarDiscoveredValue = 100;
                    ProgressBarDiscoveredVisibility = Visibility.Visible;
                    break;
            }
        }

        #endregion

        #region Proprity
        
        /// <summary>
        /// These static properties are looked up again on every access rather than cached.
        /// </summary>
        private static IEventService EvtService => FactoryEventService.GetEventService();
        private static ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;
        private static WorkSpace        WorkSpace      => FENTATIA.Model.WorkSpace.WorkSpace.Instance;

        #endregion
    }
    namespace Commands
    {
        /// <summary>
        /// Sends a command parameter from the panel to PanelCmdExecute. The parameter is cast to
        /// string, so it must be a string or null; null ends in the empty-command check.
        /// </summary>
        public class PanelCommand : System.Windows.Input.ICommand
        {
            #region Public Constructors

            public PanelCommand(DiscoveryDali2ViewModel vm)
            {
                _vm = vm;
            }

            #endregion

            #region Public Events

            /// <summary>
            /// Not raised by this class, because CanExecute always returns true.
            /// </summary>
            public event EventHandler CanExecuteChanged;

            #endregion

            #region Public Methods

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                _vm.PanelCmdExecute((string)parameter);
            }

            #endregion

            #region Private Field

            private DiscoveryDali2ViewModel _vm;

            #endregion
        }
    }
}
