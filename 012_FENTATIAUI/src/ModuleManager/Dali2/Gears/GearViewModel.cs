/*
 * Backs the DALI-2 gear grid: it builds one ProjectRow per gateway gear, merges device records
 * read from the field into those rows, and turns user actions into task lists or link changes.
 * Rows live in ProjectRows while the grid's multi-selection lives in ProjectRowsSelected, and most
 * actions work on one or the other. Every call reaches the gateway and the command bar through the
 * parent Dali2ViewModel held in _vm. The DisableMultiEditing flag is shared by discovery, task
 * runs and the MultiEditing methods, so an edit made on one row is not spread to the other
 * selected rows while a bulk operation is already writing them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using ResourceLoader.Images;
using ResourceLoader.Keys;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Dali;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.UI.Common;
using FENTATIA.UI.ModuleManager.Dali2.FlyOut;
using FENTATIA.UI.ModuleManager.Dali2.FlyOut.AddGear;
using FENTATIA.UI.ModuleManager.Dali2.FlyOut.TableCmd;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Cmds;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Items;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Items.FieldObj;
using FENTATIA.UI.Controls;
using FENTATIA.Localization;
using FENTATIA.WebHelp;
using Keys = FENTATIA.Localization.Keys;
using Links = FENTATIA.WebHelp.Links;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears
{
    /// <summary>
    /// View model for the gear tab; one instance is created per parent Dali2ViewModel and keeps a
    /// reference to it for its whole lifetime.
    /// </summary>
    public class GearViewModel : BaseViewModel
    {
        #region Fields for FlyOutPanel

        /// <summary>
        /// Parent view model; every gateway access, flyout coordination and task dispatch goes
        /// through it.
        /// </summary>
        private Dali2ViewModel _vm;
        private AddGearVm _flyOutAddGearsVm;
        private TableCmdVm _flyOutTableCmdVm;
        /// <summary>
        /// Detail panel for the current row, or null when no row is current or RowHelper finds no
        /// panel for its field.
        /// </summary>
        private IGearUc _panel;
        private Visibility _panelVisibility = Visibility.Collapsed;
        #endregion

        #region Fields

        /// <summary>
        /// All gear rows shown in the grid, filled by Load, AddOffLine and LoadRecordGear and
        /// emptied by ClearAll.
        /// </summary>
        private AsyncObservableCollection<ProjectRow> _projectRows;
        /// <summary>
        /// Rows picked in the grid; the bulk commands, link commands and MultiEditing methods act
        /// on this set.
        /// </summary>
        private ObservableCollection<ProjectRow> _projectRowsSelected;
        private ProjectRow _projectRowCurrent;
        private ProjectRow _projectRowSelected;
        private string _fieldRowTitle;
        private IDictionary<int, string> _reservedList;
        private MultiSelectMode _selectionMode = MultiSelectMode.Row;
        private bool _dragDropMode;
        private Visibility _dragDropModeVisibility = Visibility.Collapsed;
        /// <summary>
        /// Starts true and is only set false at the end of Load, so it stays true until the first
        /// successful load.
        /// </summary>
        private bool _loading = true;
        private bool _enableNoTask;
        private bool _enableNoTaskSelected;

        private LinkCommand _cmdLink;
        private GearRowCommand _cmdRow;
        #endregion

        #region Constructors

        /// <summary>
        /// Wires the tab to its parent: both flyouts are registered in the parent's list so the
        /// parent can close them, and the selection handler is attached before any row can be
        /// selected.
        /// </summary>
        public GearViewModel(Dali2ViewModel vm)
        {
            _vm = vm;

            CmdLink = new LinkCommand(this);
            RowCmd = new GearRowCommand(this);

            FlyOutAddGearsVm = new AddGearVm(this);
            FlyOutTableCmdVm = new TableCmdVm(this);

            _vm.FlyOutViewModelList.Add(FlyOutAddGearsVm);
            _vm.FlyOutViewModelList.Add(FlyOutTableCmdVm);

            // Maps each reserved code 0, 1 and 2 to a display key; the keys come from the Keys
            // alias, not literal text.
            ReservedList = new Dictionary<int, string>
            {
                {0, Keys.Dali2.Gear.Reserved.Auto},
                {1, Keys.Dali2.Gear.Reserved.Std},
                {2, Keys.Dali2.Gear.Reserved.Tc}
            };

            ProjectRows = new AsyncObservableCollection<ProjectRow>();
            ProjectRowsSelected = new ObservableCollection<ProjectRow>();
            // Any add, remove or clear on the selection refreshes the gateway command bar through
            // ProjectRowsSelectedCollectionChanged.
            ProjectRowsSelected.CollectionChanged += ProjectRowsSelectedCollectionChanged;
        }

        #endregion

        #region Properties

        public AddGearVm FlyOutAddGearsVm
        {
            get => _flyOutAddGearsVm;
            set
            {
                if (Equals(_flyOutAddGearsVm, value))
                {
                    return;
                }
                _flyOutAddGearsVm = value;
                OnPropertyChanged(nameof(FlyOutAddGearsVm));
            }
        }

        public TableCmdVm FlyOutTableCmdVm
        {
            get => _flyOutTableCmdVm;
            set
            {
                if (Equals(_flyOutTableCmdVm, value))
                {
                    return;
                }
                _flyOutTableCmdVm = value;
                OnPropertyChanged(nameof(FlyOutTableCmdVm));
            }
        }

        public IGearUc Panel
        {
            get => _panel;
            // Only code in this assembly can set the panel; ProjectRowCurrent sets it whenever the
            // current row changes.
            internal set
            {
                if (Equals(_panel, value))
                {
                    return;
                }
                _panel = value;
                OnPropertyChanged(nameof(Panel));
            }
        }

        public Visibility PanelVisibility
        {
            get => _panelVisibility;
            set
            {
                if (_panelVisibility == value)
                {
                    return;
                }
                _panelVisibility = value;
                OnPropertyChanged(nameof(PanelVisibility));
            }
        }
        #endregion

        /// <summary>
        /// Adds a row for every gateway gear that has a signal, then refreshes link status on all
        /// rows once at the end. It returns at once, leaving Loading unchanged, when the gateway is
        /// not an INetDali2. Rows are added to whatever is already in ProjectRows, so callers clear
        /// the list first with ClearAll or Save.
        /// </summary>
        public void Load()
        {
            if (!(_vm.GetGw() is INetDali2 netDali2))
            {
                return;
            }
            Loading = true;
            foreach (IGwGear Dali2Gear in netDali2.GetGears())
            {
                ISignal signal = Dali2Gear.GetGearSignal();
                // A gear without a signal cannot back a row, so it is skipped rather than added
                // with a null signal.
                if (signal == null)
                {
                    continue;
                }

                ProjectRow gear = new ProjectRow(signal, Dali2Gear.GetGearSa(), this);
                ProjectRows.Add(gear);
            }

            Loading = false;
            UpdateMatching();
        }

        /// <summary>
        /// Adds a single gear at the given index when no row uses that index yet; for example, with
        /// rows at indexes 0 and 1, AddOffLine(1, ...) returns at once, while AddOffLine(2, ...)
        /// asks the gateway to get or create gear 2 and adds its row. Unlike Load, it does not
        /// refresh link status.
        /// </summary>
        public void AddOffLine(int index, string name)
        {
            if (ProjectRows.FirstOrDefault(o => o.Index == index) != null)
            {
                return;
            }
            if (!(_vm.GetGw() is INetDali2 netDali2))
            {
                return;
            }

            IGwGear Dali2Gear = netDali2.GetOrCreateDali2Gear(index);
            ISignal signal = Dali2Gear.GetGearSignal();
            if (signal == null)
            {
                return;
            }

            ProjectRows.Add(new ProjectRow(signal, Dali2Gear.GetGearSa(), this));
        }

        /// <summary>
        /// With true every row persists itself first; with either value the list is then emptied
        /// and the add-gear flyout closed, so false discards the edits.
        /// </summary>
        public void Save(bool save)
        {
            if (save)
            {
                foreach (ProjectRow gear in ProjectRows)
                {
                    gear.Save();
                }
            }

            ClearAll();

            FlyOutAddGearsVm
                .ClosePanel();
        }

        public void ClearAll()
        {
            ProjectRows.Clear();
        }

        public void CloseOtherFlyOutPanel(FlyOutBaseViewModel openFlyOut)
        {
            _vm.CloseOtherFlyOutPanel(openFlyOut);
        }

        public AsyncObservableCollection<ProjectRow> ProjectRows
        {
            get => _projectRows;
            set
            {
                if (Equals(_projectRows, value))
                {
                    return;
                }
                _projectRows = value;
                OnPropertyChanged(nameof(ProjectRows));
            }
        }

        public ObservableCollection<ProjectRow> ProjectRowsSelected
        {
            get => _projectRowsSelected;
            set
            {
                if (Equals(_projectRowsSelected, value))
                {
                    return;
                }
                _projectRowsSelected = value;
                OnPropertyChanged(nameof(ProjectRowsSelected));
            }
        }

        /// <summary>
        /// Keeps the gateway command bar in step with the selection, because its commands depend on
        /// which rows are selected.
        /// </summary>
        void ProjectRowsSelectedCollectionChanged(object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            _vm.GwCmdVm.UpdateVisibility();
        }

        /// <summary>
        /// Setting the current row also makes it the selected row, then rebuilds the detail panel
        /// from the row's field and shows the panel only when one was found. Setting it to null
        /// leaves Panel null and collapses the panel.
        /// </summary>
        public ProjectRow ProjectRowCurrent
        {
            get => _projectRowCurrent;
            set
            {
                if (Equals(_projectRowCurrent, value))
                {
                    return;
                }
                ProjectRowSelected = value;
                if (!ReferenceEquals(_projectRowCurrent, value))
                {
                    _projectRowCurrent = value;
                    OnPropertyChanged(nameof(ProjectRowCurrent));
                    Panel = ProjectRowCurrent == null ? null : RowHelper.GetPanel(ProjectRowCurrent.Field);
                    PanelVisibility = Panel == null ? Visibility.Collapsed : Visibility.Visible;
                    // The command bar is refreshed after the panel so its visibility reflects the
                    // new current row.
                    _vm.GwCmdVm.UpdateVisibility();
                }
            }
        }

        public ProjectRow ProjectRowSelected
        {
            get => _projectRowSelected;
            set
            {
                if (Equals(_projectRowSelected, value))
                {
                    return;
                }
                _projectRowSelected = value;
                OnPropertyChanged(nameof(ProjectRowSelected));
            }
        }

        public string FieldRowTitle
        {
            get => _fieldRowTitle;
            set
            {
                if (string.Equals(_fieldRowTitle, value, StringComparison.Ordinal))
                {
                    return;
                }
                _fieldRowTitle = value;
                OnPropertyChanged(nameof(FieldRowTitle));
            }
        }

        public IDictionary<int, string> ReservedList
        {
            get => _reservedList;
            set
            {
                if (Equals(_reservedList, value))
                {
                    return;
                }
                _reservedList = value;
                OnPropertyChanged(nameof(ReservedList));
            }
        }

        public MultiSelectMode SelectionMode
        {
            get => _selectionMode;
            set
            {
                if (_selectionMode == value)
                {
                    return;
                }
                _selectionMode = value;
                OnPropertyChanged(nameof(SelectionMode));
            }
        }

        public Visibility DragDropModeVisibility
        {
            get => _dragDropModeVisibility;
            set
            {
                if (_dragDropModeVisibility == value)
                {
                    return;
                }
                _dragDropModeVisibility = value;
                OnPropertyChanged(nameof(DragDropModeVisibility));
            }
        }


        /// <summary>
        /// Drag-and-drop and row multi-selection exclude each other: turning drag mode on sets
        /// SelectionMode to None, and turning it off restores Row.
        /// </summary>
        public bool DragDropMode
        {
            get => _dragDropMode;
            set
            {
                if (_dragDropMode != value)
                {
                    _dragDropMode = value;
                    OnPropertyChanged(nameof(DragDropMode));
                    SelectionMode = DragDropMode ? MultiSelectMode.None : MultiSelectMode.Row;
                }
            }
        }

        #region Load group data from recorder file

        /// <summary>
        /// Merges one device record into the grid. It first looks for a row with a valid Sa equal
        /// to the record's DaliSa, then for a row without a valid Sa whose Index equals DaliSa. If
        /// neither matches, it picks a free index, creates the gear in the gateway and adds its
        /// row. The row's field is then updated in place or replaced, and the row's Sa, field
        /// visibility and link status are refreshed from it.
        /// </summary>
        public void LoadRecordGear(RecordGearBase rec)
        {
            if (rec == null)
            {
                return;
            }

            if (!(_vm.GetGw() is INetDali2 netDali2))
            {
                return;
            }

            // Stays -1 unless a free index is found below; -1 means no new row is created.
            int unusedIndex = -1;
            ProjectRow gear =
                ProjectRows.FirstOrDefault(o => o.ValidSa() && o.Sa == rec.DaliSa);
            if (gear == null)
            {
                // Rows without a valid Sa are matched by position, so a record with DaliSa 5 fills
                // an unassigned row at Index 5.
                gear = ProjectRows.FirstOrDefault(o => !o.ValidSa() && o.Index == rec.DaliSa);
                if (gear == null)
                {
                    // Prefer the record's own address as the new index when no row uses it, for
                    // example DaliSa 7 with rows only at indexes 0 to 3 gives index 7.
                    if (ProjectRows.All(o => o.Index != rec.DaliSa))
                    {
                        unusedIndex = rec.DaliSa;
                    }
                    else
                    {
                        // The record's index is taken by a row that did not match, so the lowest
                        // free index from 0 to 63 is used instead; with rows at 0, 1 and 3 that is
                        // 2. If all 64 indexes are taken, unusedIndex stays -1.
                        for (int i = 0; i < 64; i++)
                        {
                            if (ProjectRows.All(o => o.Index != i))
                            {
                                unusedIndex = i;
                                break;
                            }
                        }
                    }
                }
            }

            // The range check also rejects a DaliSa outside 0 to 63 that was copied straight into
            // unusedIndex, so such a record is dropped when no row matched it.
            if (gear == null && unusedIndex >= 0 && unusedIndex <= 63)
            {
                IGwGear Dali2Gear = netDali2.GetOrCreateDali2Gear(unusedIndex);
                ISignal signal = Dali2Gear.GetGearSignal();
                if (signal != null)
                {
                    gear = new ProjectRow(signal, Dali2Gear.GetGearSa(), this);
                    ProjectRows.Add(gear);
                }
            }

            if (gear != null)
            {
                // When RowHelper.SameRec accepts the record for the existing field, its data is
                // merged in place; otherwise a new field row is built from the record and replaces
                // the old one.
                if (RowHelper.SameRec(gear.Field.Rec, rec))
                {
                    gear.Field.SetData(rec, SourceEnum.Field);
                }
                else
                {
                    gear.Field = RowHelper.GetFieldRow(SourceEnum.Field, rec, this);
                }

                // The row's Sa is copied from the field so later matching by Sa finds this row
                // again.
                gear.Sa = gear.Field.Sa;
                gear.Field.UpdateVisibility();
                gear.UpdateLinkStatus();
            }
        }

        public void UpdateGroupState()
        {
            _vm.UpdateGroupState();
        }

        #region Linking

        /// <summary>
        /// Recomputes the link status of every row; it is called after any change that can alter
        /// which rows match.
        /// </summary>
        void UpdateMatching()
        {
            foreach (ProjectRow row in ProjectRows)
            {
                row?.UpdateLinkStatus();
            }
        }

        /// <summary>
        /// Prepares the grid for a new discovery: the selection is emptied, unlinked rows lose
        /// their address (Sa -1), every field is reset and link markers are hidden.
        /// DisableMultiEditing is left true; in this class the CheckLink branch of LinkCommand is
        /// what sets it false again.
        /// </summary>
        public void InitDiscovery()
        {
            DisableMultiEditing = true;
            ProjectRowsSelected.Clear();
            foreach (ProjectRow row in ProjectRows)
            {
                if (!row.Linked)
                {
                    row.Sa = -1;
                }

                row.Field.Reset();
                row.LinkVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Moves the current row's field data onto the target row by swapping the two fields, then
        /// refreshes link status on all rows.
        /// </summary>
        public void MoveControlGear(ProjectRow dest)
        {
            SwapControlGear(ProjectRowCurrent, dest);
            UpdateMatching();
        }

        void SwapControlGear(ProjectRow src, ProjectRow dst)
        {
            if (src == null || dst == null)
            {
                return;
            }

            // Linked rows keep their field, so a swap is refused if either side is linked.
            if (src.Linked || dst.Linked)
            {
                return;
            }

            (src.Field, dst.Field) = (dst.Field, src.Field);
            // After the swap each row takes its Sa from its new field, so the row address follows
            // the device data.
            src.Sa = src.Field.Sa;
            dst.Sa = dst.Field.Sa;
        }

        /// <summary>
        /// True when at least one selected row has a field with a valid Sa, that is, a device the
        /// bulk commands can act on.
        /// </summary>
        public bool GetGearIsSelected()
        {
            return ProjectRowsSelected.Any(o => o.Field != null && o.Field.ValidSa());
        }

        #endregion

        #region Overrides of BaseViewModel

        /// <summary>
        /// Private flag that still raises change notification; Load sets it around the row fill.
        /// </summary>
        bool Loading
        {
            get => _loading;
            set
            {
                if (_loading == value)
                {
                    return;
                }
                _loading = value;
                OnPropertyChanged(nameof(Loading));
            }
        }

        public bool EnableNoTask
        {
            get => _enableNoTask;
            set
            {
                if (_enableNoTask == value)
                {
                    return;
                }
                _enableNoTask = value;
                OnPropertyChanged(nameof(EnableNoTask));
            }
        }

        public bool EnableNoTaskSelected
        {
            get => _enableNoTaskSelected;
            set
            {
                if (_enableNoTaskSelected == value)
                {
                    return;
                }
                _enableNoTaskSelected = value;
                OnPropertyChanged(nameof(EnableNoTaskSelected));
            }
        }

        /// <summary>
        /// Refreshes the tab from the gateway command bar's state. It copies the enable flags,
        /// titles the field panel with the current row's Index when that row has a valid field, and
        /// shows the drag-and-drop toggle only when some row has a valid field. When none does,
        /// drag mode is also switched off, which sets SelectionMode back to Row.
        /// </summary>
        public void UpdateEnableCommands()
        {
            EnableNoTask = _vm.GwCmdVm.EnableNoTask;
            EnableNoTaskSelected = _vm.GwCmdVm.EnableNoTaskSelected;

            if (ProjectRowCurrent != null && ProjectRowCurrent.Field != null &&
                ProjectRowCurrent.Field.ValidSa())
            {
                FieldRowTitle = $"{Keys.Dali2.Gear.FieldRowTitle}={ProjectRowCurrent.Index}";
            }
            else
            {
                FieldRowTitle = string.Empty;
            }

            if (ProjectRows.Any(o => o.Field != null && o.Field.ValidSa()))
            {
                DragDropModeVisibility = Visibility.Visible;
            }
            else
            {
                DragDropMode = false;
                DragDropModeVisibility = Visibility.Collapsed;
            }

            bool enable = _vm.GwCmdVm.EnableConnectedNoTask;
            // The list is copied before the loop and only rows whose flag differs are written, so
            // rows already in step raise no change notification.
            foreach (ProjectRow row in ProjectRows.Where(o =>
                         o.Field != null && o.Field.EnableConnectedNoTask != enable).ToList())
            {
                row.Field.EnableConnectedNoTask = enable;
            }
        }

        #region Link Command Bar

        public LinkCommand CmdLink
        {
            get => _cmdLink;
            set
            {
                if (Equals(_cmdLink, value))
                {
                    return;
                }
                _cmdLink = value;
                OnPropertyChanged(nameof(CmdLink));
            }
        }

        #endregion

        #region Row Command Bar

        public GearRowCommand RowCmd
        {
            get => _cmdRow;
            set
            {
                if (Equals(_cmdRow, value))
                {
                    return;
                }
                _cmdRow = value;
                OnPropertyChanged(nameof(RowCmd));
            }
        }

        /// <summary>
        /// Passes a task list straight to the parent for execution.
        /// </summary>
        public void ActivateTaskCmds(IList<CmdsTaskItem> taskToDo)
        {
            _vm.ActivateTaskCmds(taskToDo);
        }

        #endregion

        /// <summary>
        /// The gateway module from the parent; CommandSelectedExecute uses it to seed each task
        /// with GetSinInt.
        /// </summary>
        public IModule GetGw()
        {
            return _vm.GetGw();
        }

        /// <summary>
        /// Groups and levels are shown by default, while scenes and Tc stay hidden until turned on.
        /// </summary>
        private bool _showGroups = true;

        public bool ShowGroups
        {
            get => _showGroups;
            set
            {
                if (_showGroups == value)
                {
                    return;
                }
                _showGroups = value;
                OnPropertyChanged(nameof(ShowGroups));
            }
        }

        private bool _showScenes;

        public bool ShowScenes
        {
            get => _showScenes;
            set
            {
                if (_showScenes == value)
                {
                    return;
                }
                _showScenes = value;
                OnPropertyChanged(nameof(ShowScenes));
            }
        }

        private bool _showLevels = true;

        public bool ShowLevels
        {
            get => _showLevels;
            set
            {
                if (_showLevels == value)
                {
                    return;
                }
                _showLevels = value;
                OnPropertyChanged(nameof(ShowLevels));
            }
        }

        private bool _showTc;

        public bool ShowTc
        {
            get => _showTc;
            set
            {
                if (_showTc == value)
                {
                    return;
                }
                _showTc = value;
                OnPropertyChanged(nameof(ShowTc));
            }
        }

        /// <summary>
        /// Runs a bulk command on the selected rows that have a field with a valid Sa; it does
        /// nothing for an empty command, an unknown command or when no such row is selected. Read,
        /// write and reset build one task per row, so three eligible rows give three tasks, while
        /// GearGetStatus puts the status commands for all rows into a single task. GearUndo builds
        /// no task and only rolls back each field.
        /// </summary>
        public void CommandSelectedExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
            {
                return;
            }

            List<ProjectRow> gear =
                ProjectRowsSelected.Where(o => o.Field != null && o.Field.ValidSa()).ToList();
            if (gear.Count == 0)
            {
                return;
            }

            IList<CmdsTaskItem> taskToDo = new List<CmdsTaskItem>();
            switch (cmd)
            {
                case "GearRead":
                    foreach (ProjectRow row in gear)
                    {
                        CmdsTaskItem task = new CmdsTaskItem(GetGw().GetSinInt());
                        taskToDo.Add(task);
                        // GearSa and Typ tell the task which gear it targets and which operation
                        // to run.
                        task.GearSa = row.Field.Sa;
                        task.Typ = "ReadGears";
                    }

                    break;
                case "GearWrite":
                    foreach (ProjectRow row in gear)
                    {
                        CmdsTaskItem task = new CmdsTaskItem(GetGw().GetSinInt());
                        taskToDo.Add(task);
                        // A write task carries the normal write commands followed by the Tc write
                        // commands for the same field.
                        RowHelper.AddWriteCmds(task, row.Field);
                        RowHelper.AddWriteCmdsTc(task, row.Field);
                        task.GearSa = row.Field.Sa;
                        task.Typ = "WriteAndReadGears";
                    }

                    break;
                case "GearReset":
                {
                    foreach (ProjectRow row in gear)
                    {
                        CmdsTaskItem task = new CmdsTaskItem(GetGw().GetSinInt());
                        taskToDo.Add(task);
                        // The reset commands take the row's own Sa, while the task's GearSa comes
                        // from the field's Sa.
                        FactoryDaliCmd.AddCmdsResetGear(row.Sa, task);
                        task.GearSa = row.Field.Sa;
                        task.Typ = "ResetAndReadGears";
                    }

                    break;
                }
                case "GearGetStatus":
                {
                    CmdsTaskItem task = new CmdsTaskItem(GetGw().GetSinInt());
                    foreach (ProjectRow row in gear)
                    {
                        FactoryDaliCmd.AddCmdsGetStatus(row.Field.Sa, task);
                    }

                    taskToDo.Add(task);
                    task.Typ = "GetStatus";
                    break;
                }
                case "GearUndo":
                    // Undo is wrapped in DisableMultiEditing so field changes made by Undo do not
                    // trigger MultiEditing propagation to other selected rows.
                    DisableMultiEditing = true;
                    foreach (ProjectRow row in gear)
                    {
                        row.Field.Undo();
                    }
                    DisableMultiEditing = false;

                    break;
            }

            // Multi-editing is blocked while tasks are active; it is not re-enabled here, since
            // the CheckLink branch of LinkCommand does that.
            if (taskToDo.Any())
            {
                DisableMultiEditing = true;
                _vm.ActivateTaskCmds(taskToDo);
            }
        }

        /// <summary>
        /// Flips the link flag of the row with the given Index and refreshes matching; an index
        /// with no row is ignored.
        /// </summary>
        public void LinkRowCommand(int index)
        {
            ProjectRow row = ProjectRows.FirstOrDefault(o => o.Index == index);
            if (row == null)
            {
                return;
            }

            row.Linked = !row.Linked;
            UpdateMatching();
        }

        /// <summary>
        /// Deletes the gear of the row with the given Index. It returns silently unless the row
        /// exists, has a signal, the gateway is an INetDali2, the signal's provider is an IModule
        /// and the user answers OK to the warning.
        /// </summary>
        public void ExecuteRowCmd(int index)
        {
            ProjectRow row = ProjectRows.FirstOrDefault(o => o.Index == index);
            if (row == null)
            {
                return;
            }

            if (row.Signal == null)
            {
                return;
            }

            if (!(_vm.GetGw() is INetDali2 netDali2))
            {
                return;
            }

            if (!(row.Signal.Provider is IModule module))
            {
                return;
            }

            if (WorkSpace.Dialog.ShowDialogWarning(Keys.Dali2.Msg.DeleteGear,
                    DialogChoices.OkCancel) != true)
            {
                return;
            }

            // The module is removed from the parent's signal-id lookup, then from the gateway,
            // then from the module helper, and only then is the grid row dropped; the command bar
            // and link status are refreshed last.
            _vm.Pivm.RemoveModuleFromSignalId(row.Signal.UId);

            netDali2.RemoveGear(row.Signal);
            ModuleHelper.RemoveModule(module);

            ProjectRows.Remove(row);
            _vm.GwCmdVm.UpdateVisibility();
            UpdateMatching();
        }

        /// <summary>
        /// Handles the link command bar. The four link branches copy the matching rows to a list
        /// before setting Linked, so the set of rows is fixed before any flag changes. CheckLink
        /// refreshes the command bar and every row's link status and re-enables multi-editing, and
        /// Help opens the intro help page.
        /// </summary>
        public void LinkCommand(string type)
        {
            if (string.IsNullOrEmpty(type))
            {
                return;
            }

            switch (type)
            {
                case "AllLink":
                    foreach (ProjectRow row in ProjectRows.Where(o => !o.Linked).ToList())
                    {
                        row.Linked = true;
                    }

                    break;
                case "AllUnlink":
                    foreach (ProjectRow row in ProjectRows.Where(o => o.Linked).ToList())
                    {
                        row.Linked = false;
                    }

                    break;
                case "SelectedLink":
                {
                    foreach (ProjectRow row in ProjectRowsSelected.Where(o => !o.Linked).ToList())
                    {
                        row.Linked = true;
                    }

                    break;
                }
                case "SelectedUnlink":
                {
                    foreach (ProjectRow row in ProjectRowsSelected.Where(o => o.Linked).ToList())
                    {
                        row.Linked = false;
                    }

                    break;
                }
                case "CheckLink":
                    _vm.GwCmdVm.UpdateVisibility();
                    UpdateMatching();
                    DisableMultiEditing = false;
                    break;
                case "Help":
                    WebHelpLink link = new WebHelpLink(Links.Functions.Dali2.Intro);
                    link?.OpenLink();
                    break;
            }
        }

        /// <summary>
        /// Guard shared by every MultiEditing method, discovery and task runs; while it is true
        /// each MultiEditing method returns without changing anything.
        /// </summary>
        private bool _disableMultiEditing;

        public bool DisableMultiEditing
        {
            get => _disableMultiEditing;
            set
            {
                if (_disableMultiEditing == value)
                {
                    return;
                }
                _disableMultiEditing = value;
                OnPropertyChanged(nameof(DisableMultiEditing));
            }
        }


        /// <summary>
        /// Copies one name to every selected row. The guard is raised during the loop, so any
        /// MultiEditing call triggered by these writes returns at once instead of spreading the
        /// change again.
        /// </summary>
        public void MultiEditingGroupName(string name)
        {
            if (ProjectRowsSelected == null)
            {
                return;
            }

            if (DisableMultiEditing)
            {
                return;
            }

            DisableMultiEditing = true;
            foreach (ProjectRow row in ProjectRowsSelected)
            {
                row.Name = name;
            }
            DisableMultiEditing = false;
        }

        /// <summary>
        /// Copies a check box value to the same check box on every selected row, chosen by vm.Typ
        /// from G01 to G16; any other type leaves the rows unchanged. Like the other MultiEditing
        /// methods it returns without effect for a null vm, a null selection or while the guard is
        /// set.
        /// </summary>
        public void MultiEditingControlGearBool(FieldCheckGroupVm vm)
        {
            if (vm == null)
            {
                return;
            }

            if (ProjectRowsSelected == null)
            {
                return;
            }

            if (DisableMultiEditing)
            {
                return;
            }

            DisableMultiEditing = true;
            foreach (ProjectRow row in ProjectRowsSelected)
            {
                switch (vm.Typ)
                {
                    case FieldType.FieldEnum.G01:
                        row.Field.G01.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G02:
                        row.Field.G02.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G03:
                        row.Field.G03.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G04:
                        row.Field.G04.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G05:
                        row.Field.G05.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G06:
                        row.Field.G06.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G07:
                        row.Field.G07.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G08:
                        row.Field.G08.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G09:
                        row.Field.G09.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G10:
                        row.Field.G10.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G11:
                        row.Field.G11.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G12:
                        row.Field.G12.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G13:
                        row.Field.G13.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G14:
                        row.Field.G14.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G15:
                        row.Field.G15.Checked = vm.Checked;
                        break;
                    case FieldType.FieldEnum.G16:
                        row.Field.G16.Checked = vm.Checked;
                        break;
                }
            }
            DisableMultiEditing = false;
        }

        /// <summary>
        /// Copies a fade value to every selected row: Time writes FadeTime and Rate writes
        /// FadeRate, and other types are ignored.
        /// </summary>
        public void MultiEditingFieldComboFade(FieldComboFadeVm vm)
        {
            if (vm == null)
            {
                return;
            }

            if (ProjectRowsSelected == null)
            {
                return;
            }

            if (DisableMultiEditing)
            {
                return;
            }

            DisableMultiEditing = true;
            foreach (ProjectRow row in ProjectRowsSelected)
            {
                switch (vm.Typ)
                {
                    case FieldType.FieldEnum.Time:
                        row.Field.FadeTime.User = vm.User;
                        break;
                    case FieldType.FieldEnum.Rate:
                        row.Field.FadeRate.User = vm.User;
                        break;
                }
            }
            DisableMultiEditing = false;
        }

        /// <summary>
        /// Copies a combo value to the same field on every selected row: S01 to S16 map to the
        /// fields of the same name, while Min, Max, PowerOn and Failure map to LevelMin, LevelMax,
        /// PowerOn and SystemFailure. Any other type is ignored.
        /// </summary>
        public void MultiEditingFieldCombo(FieldComboVm vm)
        {
            if (vm == null)
            {
                return;
            }

            if (ProjectRowsSelected == null)
            {
                return;
            }

            if (DisableMultiEditing)
            {
                return;
            }

            DisableMultiEditing = true;
            foreach (ProjectRow row in ProjectRowsSelected)
            {
                switch (vm.Typ)
                {
                    case FieldType.FieldEnum.S01:
                        row.Field.S01.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S02:
                        row.Field.S02.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S03:
                        row.Field.S03.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S04:
                        row.Field.S04.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S05:
                        row.Field.S05.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S06:
                        row.Field.S06.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S07:
                        row.Field.S07.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S08:
                        row.Field.S08.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S09:
                        row.Field.S09.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S10:
                        row.Field.S10.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S11:
                        row.Field.S11.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S12:
                        row.Field.S12.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S13:
                        row.Field.S13.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S14:
                        row.Field.S14.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S15:
                        row.Field.S15.User = vm.User;
                        break;
                    case FieldType.FieldEnum.S16:
                        row.Field.S16.User = vm.User;
                        break;
                    case FieldType.FieldEnum.Min:
                        row.Field.LevelMin.User = vm.User;
                        break;
                    case FieldType.FieldEnum.Max:
                        row.Field.LevelMax.User = vm.User;
                        break;
                    case FieldType.FieldEnum.PowerOn:
                        row.Field.PowerOn.User = vm.User;
                        break;
                    case FieldType.FieldEnum.Failure:
                        row.Field.SystemFailure.User = vm.User;
                        break;
                }
            }
            DisableMultiEditing = false;
        }

        /// <summary>
        /// Copies a Tc combo value to every selected row; TcFailure writes TcSystemFailure, the
        /// other three Tc types write their own field, and any other type is ignored.
        /// </summary>
        public void MultiEditingFieldTcCombo(FieldComboTcVm vm)
        {
            if (vm == null)
            {
                return;
            }

            if (ProjectRowsSelected == null)
            {
                return;
            }

            if (DisableMultiEditing)
            {
                return;
            }

            DisableMultiEditing = true;
            foreach (ProjectRow row in ProjectRowsSelected)
            {
                switch (vm.Typ)
                {
                    case FieldType.FieldEnum.TcMin:
                        row.Field.TcMin.User = vm.User;
                        break;
                    case FieldType.FieldEnum.TcMax:
                        row.Field.TcMax.User = vm.User;
                        break;
                    case FieldType.FieldEnum.TcPowerOn:
                        row.Field.TcPowerOn.User = vm.User;
                        break;
                    case FieldType.FieldEnum.TcFailure:
                        row.Field.TcSystemFailure.User = vm.User;
                        break;
                }
            }
            DisableMultiEditing = false;
        }

        #region Force Link Gear

        /// <summary>
        /// Tooltip texts for the force-link buttons, read from the Keys alias.
        /// </summary>
        public string LinkOnGearToolTip => Keys.Dali2.Gear.LinkOnGearToolTip;

        public string LinkOffGearToolTip => Keys.Dali2.Gear.LinkOffGearToolTip;

        #endregion

        #region AddGearFlyout Colors

        /// <summary>
        /// Each read calls CustomColor.GetColor again, so the brushes are looked up on every access
        /// rather than stored.
        /// </summary>
        public SolidColorBrush ColorNormalBackground => CustomColor.GetColor("CalmetoWhite");

        public SolidColorBrush ColorNormalForeground => CustomColor.GetColor("CalmetoBlack");

        public SolidColorBrush ColorConflictBackground => CustomColor.GetColor("CalmetoOrange");

        public SolidColorBrush ColorConflictForeground => CustomColor.GetColor("CalmetoWhite");

        public SolidColorBrush ColorDisconectedBackground => CustomColor.GetColor("CalmetoRed");

        public SolidColorBrush ColorDisconectedForeground => CustomColor.GetColor("CalmetoWhite");

        /// <summary>
        /// Shortcut to the workspace singleton; ExecuteRowCmd uses it to show the delete
        /// confirmation.
        /// </summary>
        WorkSpace WorkSpace => WorkSpace.Instance;

        #endregion

        #endregion

        #endregion
    }
}
