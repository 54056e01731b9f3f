/*
 * Drives the HSbus discovery panel. QuickDiscoveryCmd starts a controller discovery task, and
 * progress events update the bar text until the task goes Idle. UpdateResult then builds one row
 * per network and one per device into DiscoveryList. CheckRowDiscoveredState compares each row
 * with the project's module list and sets a State that decides whether the row's Add button shows;
 * AddAllIsEnable follows those buttons. Panel commands arrive as strings through PanelCmdExecute
 * and add rows to the project, filter the grid by SIN, apply a SIN, toggle the search panel or
 * print a firmware PDF on a background task.
 */
using System.IO;
using System.Threading.Tasks;
using System.Linq;
using System;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using System.Windows;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model.Compile.Modules.Smart;
using FENTATIA.Model.Core;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.DiscoveryHsBus;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.DiscoveryHsbus.Commands;
using PanelCommand = FENTATIA.UI.ModuleManager.DiscoveryHsbus.Commands.PanelCommand;
using FENTATIA.UI.ModuleManager.ProjectItems;
using FENTATIA.UI.ReportManager;
using System.Collections.Generic;
using Keys = FENTATIA.Localization.Keys;
using static FENTATIA.Model.CtrlManager.CtrlEnum;
using DiscoveryHsBusHelper = FENTATIA.UI.ModuleManager.ProjectItems.DiscoveryHsBusHelper;




namespace FENTATIA.UI.ModuleManager.DiscoveryHsbus
{
    public class DiscoveryHsbusViewModel : BaseViewModel
    {
        private readonly ModuleManagerViewModel _mmvm;
        /// <summary>
        /// The command and the empty list are created before subscribing, so an event handled right
        /// away already finds DiscoveryList non-null.
        /// </summary>
        public DiscoveryHsbusViewModel(ModuleManagerViewModel mmvm)
        {
            _mmvm = mmvm;
            PanelCmd = new PanelCommand(this);
            DiscoveryList = new AsyncObservableCollection<DiscoveryHsbusRow>();

            EvtService.Subscribe(OnCtrlDataEvent, CtrlDataEvent.Name);
            EvtService.Subscribe(OnDiscoveryHsBusEvent, DiscoveryHsBusEvent.Name);
        }
        public void Open()
        {
        }

        public void Close()
        {
        }
        #region MMprops 
        public PanelCommand PanelCmd
        {
            get { return _panelCmd; }
            set
            {
                if (Equals(_panelCmd, value)) return;
                _panelCmd = value;
                OnPropertyChanged(nameof(PanelCmd));
            }
        }
        private PanelCommand _panelCmd;

        /// <summary>
        /// Starts at Never; the ToggleSearchPanel command only ever switches it between Always and
        /// Never.
        /// </summary>
        private ShowSearchPanelMode _searchPanelMode = ShowSearchPanelMode.Never;
        public ShowSearchPanelMode SearchPanelMode
        {
            get { return _searchPanelMode; }
            set
            {
                if (_searchPanelMode == value) return;
                _searchPanelMode = value;
                OnPropertyChanged(nameof(SearchPanelMode));
            }
        }

        public AsyncObservableCollection<DiscoveryHsbusRow> DiscoveryList
        {
            get { return _discoveryList; }
            set
            {
                if (Equals(_discoveryList, value)) return;
                _discoveryList = value;
                OnPropertyChanged(nameof(DiscoveryList));
            }
        }
        private AsyncObservableCollection<DiscoveryHsbusRow> _discoveryList;

        /// <summary>
        /// Changing the selection recomputes ApplySinIsOn. It is true only while a part-number
        /// filter is on and the new row has the filtered part number. Example: with a filter on pn
        /// A, selecting a row with pn A gives true, and selecting one with pn B gives false.
        /// </summary>
        public DiscoveryHsbusRow SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (_selectedItem == value) return;
                { _selectedItem = value; OnPropertyChanged(nameof(SelectedItem)); ApplySinIsOn = RemoveFilterIsOn && SelectedItem?.PartNumber == _filteredPn; }
            }
        }
        private DiscoveryHsbusRow _selectedItem;
        /// <summary>
        /// Part number last passed to FindDiscovered, kept even when it is null or empty;
        /// SelectedItem compares against it.
        /// </summary>
        private string _filteredPn;
        private string _barString;
        public string BarString
        {
            get { return _barString; }
            set
            {
                // Ordinal comparison, so PropertyChanged is raised only for a real text change.
                if (!string.Equals(_barString, value, StringComparison.Ordinal))
                {
                    _barString = value;
                    OnPropertyChanged(nameof(BarString));
                }
            }
        }

        private int _barProgress;
        public int BarProgress
        {
            get { return _barProgress; }
            set
            {
                if (_barProgress == value) return;
                _barProgress = value; OnPropertyChanged(nameof(BarProgress));
            }
        }
        /// <summary>
        /// OnDiscoveryHsBusEvent sets this to 6, matching task statuses 0 through 6;
        /// QuickDiscoveryCmd resets it to 0.
        /// </summary>
        private int _barTotal;
        public int BarTotal
        {
            get { return _barTotal; }
            set
            {
                if (_barTotal == value) return;
                _barTotal = value; OnPropertyChanged(nameof(BarTotal));
            }
        }

        /// <summary>
        /// Starts collapsed; this class only ever sets it to Visible, never back.
        /// </summary>
        private Visibility _barVisibility = Visibility.Collapsed;
        public Visibility BarVisibility
        {
            get { return _barVisibility; }
            set
            {
                if (_barVisibility == value) return;
                _barVisibility = value;
                OnPropertyChanged(nameof(BarVisibility));
            }
        }

        /// <summary>
        /// Recomputed by UpdateVisibilityCmdAddAllDiscovered and cleared by QuickDiscoveryCmd.
        /// </summary>
        public bool AddAllIsEnable
        {
            get { return _addAllIsEnable; }
            set
            {
                if (_addAllIsEnable == value) return;
                _addAllIsEnable = value;
                OnPropertyChanged(nameof(AddAllIsEnable));
            }
        }
        private bool _addAllIsEnable;

        /// <summary>
        /// Turned on only by UpdateVisibilityCmdAddAllDiscovered when rows exist, and turned off
        /// only by QuickDiscoveryCmd.
        /// </summary>
        public bool PdfIsEnable
        {
            get { return _pdfIsEnable; }
            set
            {
                if (_pdfIsEnable == value) return;
                _pdfIsEnable = value;
                OnPropertyChanged(nameof(PdfIsEnable));
            }
        }
        private bool _pdfIsEnable;

        /// <summary>
        /// True while FindDiscovered has narrowed the grid to one part number's SINs.
        /// </summary>
        public bool RemoveFilterIsOn
        {
            get { return _removeFilterIsOn; }
            set
            {
                if (_removeFilterIsOn == value) return;
                _removeFilterIsOn = value;
                OnPropertyChanged(nameof(RemoveFilterIsOn));
            }
        }
        private bool _removeFilterIsOn;

        /// <summary>
        /// Set only through SelectedItem, and cleared whenever the part-number filter goes off.
        /// </summary>
        public bool ApplySinIsOn
        {
            get { return _applySinIsOn; }
            set
            {
                if (_applySinIsOn == value) return;
                _applySinIsOn = value;
                OnPropertyChanged(nameof(ApplySinIsOn));
            }
        }
        private bool _applySinIsOn;

        // discovery commands
        public void PanelCmdExecute(string cmd)
        {
            // Null or empty returns here. Matching is exact and case-sensitive, and an unknown
            // string falls through the switch and does nothing.
            if (string.IsNullOrEmpty(cmd)) return;
            switch (cmd)
            {
                case "AddAll":
                    AddAllDiscovered();
                    break;

                case "Add":
                    AddDiscovered(SelectedItem);
                    break;

                case "RemoveFilter":
                    // Does not set FilterCriteria to null. ApplyFilerCriteria(null) builds an In
                    // filter over every current row's Sin, which shows all rows now present.
                    ApplyFilerCriteria(null);
                    RemoveFilterIsOn = false;
                    ApplySinIsOn = false;
                    break;

                case "ApplySin":
                    AddressHelper.ApplySinToSelectedModule(SelectedItem.PartNumber, SelectedItem.SinString, _mmvm);
                    break;

                case "Check":
                    CheckWithConfiguration();
                    break;

                case "ToggleSearchPanel":
                    // Any mode other than Always, including Default, switches to Always.
                    SearchPanelMode = SearchPanelMode == ShowSearchPanelMode.Always ? ShowSearchPanelMode.Never : ShowSearchPanelMode.Always;
                    break;

                case "ReportFirmware":
                    // The task is started but not awaited, so PanelCmdExecute returns at once
                    // while file selection and printing run off the calling thread.
                    var task = new Task(() => GeneratePdf(PdfReportType.FwRevision));
                    task.Start();
                    break;
            }
        }


        public void FindDiscovered(string pn)
        {
            // Stored before the empty check, so clearing the search also clears the part number
            // that SelectedItem compares against.
            _filteredPn = pn;
            // An empty part number only clears the two flags and leaves FilterCriteria as it was.
            if (string.IsNullOrEmpty(pn))
            {
                RemoveFilterIsOn = false;
                ApplySinIsOn = false;
                return;
            }

            // Collects the Sin of every row whose part number matches exactly. Example: rows (A,
            // 3), (B, 5), (A, 9) with pn A give [3, 9], so only those two rows stay visible.
            var sinList = DiscoveryList
                .Where(o => o.PartNumber == pn)
                .Select(o => o.Sin)
                .ToList();

            if (sinList.Any())
            {
                ApplyFilerCriteria(sinList);
                RemoveFilterIsOn = true;
            }
            else
            {
                // No row carries the part number, so the grid goes back to showing every row.
                ApplyFilerCriteria(null);
                RemoveFilterIsOn = false;
                ApplySinIsOn = false;
            }
        }


        /// <summary>
        /// Written only by ApplyFilerCriteria and read by the grid binding.
        /// </summary>
        public CriteriaOperator FilterCriteria
        {
            get { return _filterCriteria; }
            set
            {
                if (Equals(_filterCriteria, value)) return;
                _filterCriteria = value;
                OnPropertyChanged(nameof(FilterCriteria));
            }
        }
        private CriteriaOperator _filterCriteria;
        #endregion

        #region Filtering discovery
        private void ApplyFilerCriteria(List<int> sinList)
        {
            // A null list means every current row, so this method never produces a null filter.
            if (sinList == null)
            {
                sinList = DiscoveryList.Select(o => o.Sin).ToList();
            }

            var cl = new List<CriteriaOperator>();

            cl.Add(new InOperator(nameof(DiscoveryHsbusRow.Sin), sinList));

            CriteriaOperator cc = null;
            // Folds every entry together with And, starting from null; with the single In entry,
            // cc becomes that condition.
            foreach (var c in cl) cc &= c;
            FilterCriteria = cc;
        }
        #endregion

        #region Discovery (HSbus - SAC)
        /// <summary>
        /// Adds network rows (own SIN equals parent SIN) before device rows, because a device is
        /// ReadyToAdd only while its network row is ReadyToAdd or AddedOk. The Where is lazy, so
        /// each row's State is read only when the loop reaches it, after earlier adds have
        /// re-checked it.
        /// </summary>
        private void AddAllDiscovered()
        {
            // Only SiteHsbus
            foreach (var row in DiscoveryList.Where(o => o.ParentSinString == o.SinString && o.State == DiscoveryHsbusEnum.ReadyToAdd))
            {
                AddDiscovered(row);
            }
            // Only modules
            foreach (var row in DiscoveryList.Where(o => o.ParentSinString != o.SinString && o.State == DiscoveryHsbusEnum.ReadyToAdd))
            {
                AddDiscovered(row);
            }
        }
        private void AddDiscovered(DiscoveryHsbusRow row)
        {
            if (row == null) return;

            // An unsupported firmware revision only asks for confirmation; any answer other than
            // true stops the add.
            if (!RevisionHelper.CheckRevision(row.PartNumber, row.FwRev))
            {
                if (WorkSpace.Dialog.ShowDialogWarning(row.PartNumber + ": " + Keys.ModuleManager.Warnings.RevisionNotSupported, DialogChoices.YesNo) != true) return;
            }

            // State is recomputed first, since the project may have changed since the last check.
            // Only a row that is still ReadyToAdd is added.
            CheckRowDiscoveredState(row);

            if (row.State == DiscoveryHsbusEnum.ReadyToAdd)
            {
                // Network row: it is added as a subnet and the project view is refreshed. The row
                // is then re-checked, and so is every device row under it, because a device's
                // state depends on its parent becoming AddedOk.
                if (row.Sin == row.ParentSin)
                {
                    _mmvm.ProjectItems.AddSubnet(row.PartNumber, true, row.SinString);
                    _mmvm.ProjectItems.AddNewItemsToView(false);

                    CheckRowDiscoveredState(row);

                    foreach (var r in DiscoveryList.Where(o => o.ParentSinString == row.SinString))
                    {
                        CheckRowDiscoveredState(r);
                    }
                }
                else
                {
                    // case Group
                    DiscoveryHsBusHelper.AddModule(row, _mmvm.ProjectItems);
                    // Re-checked so the device moves from ReadyToAdd to its added state and hides
                    // its Add button.
                    CheckRowDiscoveredState(row);
                }
            }

            // Runs even when nothing was added, so AddAllIsEnable follows the re-checked states.
            UpdateVisibilityCmdAddAllDiscovered();
        }


        #region Discovery state
        /// <summary>
        /// Sets row.State through checks in a fixed order, and the first match wins. The order is:
        /// not connected, then the row's SIN string held by more than one project module, then the
        /// network or device rules against the project module with the same SIN string. Every
        /// branch ends by updating the row's Add button visibility.
        /// </summary>
        private void CheckRowDiscoveredState(DiscoveryHsbusRow row)
        {
            if (row == null) return;

            if (!row.Connected)
            {
                row.State = DiscoveryHsbusEnum.NotConnected;
                UpdateDiscoveredStateVisibility(row);
                return;
            }

            if (_mmvm.ProjectItems.GetModuleNumberWithSin(row.SinString) > 1)
            {
                row.State = DiscoveryHsbusEnum.SinMultiple;
                UpdateDiscoveredStateVisibility(row);
                return;
            }

            // pi is the first project module whose SIN string equals the row's; null means the row
            // has not been added.
            var pi = _mmvm.ProjectItems.ModuleList.Where(o => o.SinAsString == row.SinString).FirstOrDefault();

            if (row.Sin == row.ParentSin)
            {
                // case Submaster
                // not added
                if (pi == null)
                {
                    // Slot 0 gives NotAddressed. Otherwise 7 or more used slots in the project
                    // give FullSlot; for example, 6 used slots and slot 2 give ReadyToAdd.
                    if (row.Slot == 0)
                    {
                        row.State = DiscoveryHsbusEnum.NotAddressed;
                        UpdateDiscoveredStateVisibility(row);
                    }
                    else if (_mmvm.ProjectItems.GetSlotused() >= 7)
                    {
                        row.State = DiscoveryHsbusEnum.FullSlot;
                        UpdateDiscoveredStateVisibility(row);
                    }
                    else
                    {
                        row.State = DiscoveryHsbusEnum.ReadyToAdd;
                        UpdateDiscoveredStateVisibility(row);
                    }
                }
                // added
                else
                {
                    // check
                    if (pi.Module != null && pi.Module.GetPartNumber() == row.PartNumber)
                    {
                        // An added network is AddedOk only when its project module exists and
                        // reports the same part number; otherwise it is PartNumberError.
                        row.State = DiscoveryHsbusEnum.AddedOk;
                        UpdateDiscoveredStateVisibility(row);
                    }
                    else
                    {
                        row.State = DiscoveryHsbusEnum.PartNumberError;
                        UpdateDiscoveredStateVisibility(row);
                    }
                }

            }
            else
            {
                // case Group
                // added
                if (pi != null)
                {
                    if (pi.Module != null && pi.Module.GetPartNumber() == row.PartNumber)
                    {
                        var parentRow = DiscoveryList.Where(o => o.Sin == row.ParentSin).FirstOrDefault();

                        var parPi = _mmvm.ProjectItems.ModuleList.Where(o => o.SinAsString == row.ParentSinString).FirstOrDefault();

                        if (parentRow != null && parPi != null && parPi.Module != null)
                        {
                            // parPi was found by the device's ParentSinString, so this compares
                            // that value with the parent row's own SinString. A missing parent
                            // row, parent module or parent Module gives SubmasterError.
                            if (parPi.SinAsString == parentRow.SinString)
                            {
                                row.State = DiscoveryHsbusEnum.AddedOk;
                                UpdateDiscoveredStateVisibility(row);
                            }
                            else
                            {
                                // parent sin not correct
                                row.State = DiscoveryHsbusEnum.SubmasterError;
                                UpdateDiscoveredStateVisibility(row);
                            }
                        }
                        else
                        {
                            // parent sin not correct
                            row.State = DiscoveryHsbusEnum.SubmasterError;
                            UpdateDiscoveredStateVisibility(row);
                        }
                    }
                    // Part number error
                    else
                    {
                        row.State = DiscoveryHsbusEnum.PartNumberError;
                        UpdateDiscoveredStateVisibility(row);
                    }
                }
                // not added
                else
                {
                    // check parent state
                    var par = DiscoveryList.Where(o => o.Sin == row.ParentSin).FirstOrDefault();

                    // Uses the parent's State as last computed, so the parent row must be checked
                    // before its devices. UpdateResult adds each network row before its devices,
                    // and CheckWithConfiguration walks rows in that list order.
                    if (par != null)
                    {
                        // A device that is not added can be added only while its network row is
                        // ReadyToAdd or already added.
                        if (DiscoveryHsbusEnum.ReadyToAdd == par.State || DiscoveryHsbusEnum.AddedOk == par.State)
                        {
                            row.State = DiscoveryHsbusEnum.ReadyToAdd;
                            UpdateDiscoveredStateVisibility(row);
                        }
                        else
                        {
                            row.State = DiscoveryHsbusEnum.SubmasterNotAdded;
                            UpdateDiscoveredStateVisibility(row);
                        }
                    }
                    else
                    {
                        row.State = DiscoveryHsbusEnum.SubmasterNotAdded;
                        UpdateDiscoveredStateVisibility(row);
                    }
                }
            }
        }
        /// <summary>
        /// Only ReadyToAdd makes the Add button visible. SubmasterNotAdded, NotAddressed and any
        /// other state not listed leave VisibilityAdd as it was.
        /// </summary>
        private void UpdateDiscoveredStateVisibility(DiscoveryHsbusRow row)
        {
            switch (row.State)
            {
                case DiscoveryHsbusEnum.AddedOk: row.VisibilityAdd = Visibility.Collapsed; break;
                case DiscoveryHsbusEnum.PartNumberError: row.VisibilityAdd = Visibility.Collapsed; break;
                case DiscoveryHsbusEnum.ReadyToAdd: row.VisibilityAdd = Visibility.Visible; break;
                case DiscoveryHsbusEnum.SinMultiple: row.VisibilityAdd = Visibility.Collapsed; break;
                case DiscoveryHsbusEnum.FullSlot: row.VisibilityAdd = Visibility.Collapsed; break;
                case DiscoveryHsbusEnum.SubmasterError: row.VisibilityAdd = Visibility.Collapsed; break;
                case DiscoveryHsbusEnum.NotConnected: row.VisibilityAdd = Visibility.Collapsed; break;
                case DiscoveryHsbusEnum.SubmasterNotAdded: break;
            }
        }
        /// <summary>
        /// AddAllIsEnable is true when any row currently shows its Add button.
        /// </summary>
        private void UpdateVisibilityCmdAddAllDiscovered()
        {
            if (DiscoveryList.Count > 0)
            {
                PdfIsEnable = true;
            }

            AddAllIsEnable = DiscoveryList.Any(o => o.VisibilityAdd == Visibility.Visible);
        }
        #endregion

        /// <summary>
        /// Resets the bar, starts the controller task with the full flag, then clears the rows and
        /// both enable flags.
        /// </summary>
        public void QuickDiscoveryCmd(bool full = false)
        {
            BarVisibility = Visibility.Visible;
            BarString = "Starting";
            BarProgress = 0;
            BarTotal = 0;
            // An empty string turns the dot indicator on. OnDiscoveryHsBusEvent appends dots only
            // while _dot is non-null and shorter than 10, and _dot starts as null.
            _dot = string.Empty;

            CtrlManager.TaskDiscoveryHsBus(full, false);

            AddAllIsEnable = false;
            PdfIsEnable = false;
            DiscoveryList.Clear();
        }

        /// <summary>
        /// Any controller-data event triggers a fresh fetch; the event arguments are not read.
        /// </summary>
        private void OnCtrlDataEvent(IEventArgs ea)
        {
            CtrlManager.GetCtrlData();
        }

        private void LogLlpReset(string logTxt, bool running, int step, int tot)
        {
            if (tot > 0)
            {
                BarProgress = step;
                BarTotal = tot;
            }

            BarString = "LLP resetting";
            BarVisibility = Visibility.Visible;
        }

        private string _dot;
        /// <summary>
        /// Discovery progress handler: it updates the bar on each status step and builds rows once
        /// the controller reports Idle.
        /// </summary>
        private void OnDiscoveryHsBusEvent(IEventArgs ea)
        {
            // Events whose payload is not a DiscoveryHsBusEvent are ignored.
            if (ea.Event is not DiscoveryHsBusEvent obj) return;

            // Adds one dot per event, up to 10 characters. Statuses 1 and 2 show the dots as a
            // moving indicator, and status 0 resets them.
            if (_dot != null && _dot.Length < 10) _dot += ".";

            // Disconnected, aborted and error task states take priority over the event's own
            // state. Each fills the bar to 6 of 6 with a message and skips both the status steps
            // and row building.
            if (CtrlManager.ToolTaskState == ToolTaskStateEnum.Disconected)
            {
                BarString = "Controller disconected!";
                BarProgress = 6; BarTotal = 6;
                return;
            }
            if (CtrlManager.ToolTaskState == ToolTaskStateEnum.Aborted)
            {
                BarString = "Aborted by user!";
                BarProgress = 6; BarTotal = 6;
                return;
            }
            if (CtrlManager.ToolTaskState == ToolTaskStateEnum.Error)
            {
                BarString = "Error on discovering!";
                BarProgress = 6; BarTotal = 6;
                return;
            }


            // TaskStaus 0 to 6 sets BarProgress to the same value out of 6; for example, status 4
            // shows 4/6 with the device count. Any other value leaves the bar unchanged.
            if (obj.State == HsbusState.Discovering)
            {
                switch(obj.TaskStaus)
                {
                    case 0: BarString = "Starting"; BarProgress = 0;  BarTotal = 6; _dot = string.Empty; break;
                    case 1: BarString = $"Searching: Networks: {obj.Submasters} {_dot} "; BarProgress = 1; BarTotal = 6; break;
                    case 2: BarString = $"Addressing: Networks: {obj.Submasters} {_dot} "; BarProgress = 2; BarTotal = 6; break;
                    case 3: BarString = $"Synchronizing: Networks: {obj.Submasters} SYNC: {obj.Sync}"; BarProgress = 3; BarTotal = 6; break;
                    case 4: BarString = $"Discovering: Networks: {obj.Submasters} Devices: {obj.Devices}"; BarProgress = 4; BarTotal = 6; break;
                    case 5: BarString = $"Gathering: Networks: {obj.Submasters} Devices: {obj.Devices}"; BarProgress = 5; BarTotal = 6; break;
                    // Status 6 checks rows against the project. Rows are built only once the state
                    // becomes Idle, so at this point only rows from an earlier update are
                    // checked.
                    case 6: BarString = $"Completed: Networks: {obj.Submasters} Devices: {obj.Devices}"; BarProgress = 6; BarTotal = 6;
                        CheckWithConfiguration();
                        break;
                }
            }
            else if (obj.State == HsbusState.Idle)
            {
                // Rows are built only in the Idle state, from the controller's submaster list.
                UpdateResult();
            }
        }

        private void UpdateResult()
        {
            // When no networks are found the grid is emptied; FilterCriteria is left as it was.
            if (!CtrlManager.SubmasterList.Any())
            {
                DiscoveryList.Clear();
                return;
            }

            // Notifications are off during the bulk adds, and RefreshBoundData runs once after
            // they are switched back on.
            DiscoveryList.IsNotificationEnabled = false;

            foreach (var sub in CtrlManager.SubmasterList.ToList())
            {
                // A network already in the list is skipped together with its devices. Devices are
                // matched by Sin across the whole list, so a Sin that is already present is not
                // added twice.
                var rowSub = DiscoveryList.Where(o => o.Sin == sub.Sin).FirstOrDefault();
                if (rowSub == null)
                {
                    var row = new DiscoveryHsbusRow(sub);
                    DiscoveryList.Add(row);

                    foreach (var dev in sub.Devices)
                    {
                        var rowDev = DiscoveryList.Where(o => o.Sin == dev.Sin).FirstOrDefault();
                        if (rowDev == null)
                        {
                            var rowD = new DiscoveryHsbusRow(dev, row);
                            DiscoveryList.Add(rowD);
                        }
                    }
                }
            }
            // Rebuilds the In filter over all current Sins so the new rows are visible; this also
            // replaces any part-number filter.
            ApplyFilerCriteria(null);
            DiscoveryList.IsNotificationEnabled = true;
            DiscoveryList.RefreshBoundData();
        }

        private void CheckWithConfiguration()
        {
            DiscoveryList.IsNotificationEnabled = false;

            // Iterates a snapshot copy, in list order, so each network row is checked before its
            // devices.
            var tmpList = DiscoveryList.ToList();
            foreach (var row in tmpList)
            {
                CheckRowDiscoveredState(row);
            }

            UpdateVisibilityCmdAddAllDiscovered();

            DiscoveryList.IsNotificationEnabled = true;
            DiscoveryList.RefreshBoundData();
        }
        #endregion

        /// <summary>
        /// Resolved on every access, not cached.
        /// </summary>
        private static IEventService EvtService => FactoryEventService.GetEventService();
        private static ICtrlManager CtrlManager => Model.CtrlManager.CtrlManager.Instance;

        private void CreateReport()
        {
        }

        #region Pdf
        private void GeneratePdf(PdfReportType reportType)
        {
            var ws = WorkSpace.Instance;
            var pdf = new PdfManager();
            FileInfo fi = null;

            // A null FileInfo means no file was chosen, and nothing more happens.
            fi = pdf.PdfSelectFile(reportType);

            if (fi != null)
            {
                // Repeats while the file is locked. Only an explicit false answer returns; true or
                // null checks the lock again.
                while (pdf.IsFileLocked(fi))
                {
                    if (ws.Dialog.ShowDialogWarning(Keys.PdfReport.ErrFileAlreadyOpened.Localize(), DialogChoices.YesNo) == false) return;
                }

                // Sets the module manager's IsWorking, not this view model's own IsWorking.
                _mmvm.IsWorking = true;
                var ret = pdf.PdfPrint(reportType, fi);
                _mmvm.IsWorking = false;

                pdf = null;

                // A positive result shows success, a negative one shows failure, and 0 shows no
                // dialog.
                if (ret > 0)
                {
                    ws.Dialog.ShowDialogInfo(Keys.PdfReport.FileSavedOk.Localize());
                }
                if (ret < 0)
                {
                    ws.Dialog.ShowDialogError(Keys.PdfReport.FileSaveKo.Localize());
                }
            }
        }

        /// <summary>
        /// Also raises IsNotWorking, because that property is derived from this one.
        /// </summary>
        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged(nameof(IsNotWorking));
                    OnPropertyChanged(nameof(IsWorking));
                }
            }
        }
        private bool _isWorking;
        public bool IsNotWorking => !IsWorking;
        #endregion


        /// <summary>
        /// Named like its type, so WorkSpace.Dialog in AddDiscovered reads the singleton's Dialog,
        /// while WorkSpace.Instance still resolves as the static member.
        /// </summary>
        private static WorkSpace WorkSpace => WorkSpace.Instance;
    }
}
