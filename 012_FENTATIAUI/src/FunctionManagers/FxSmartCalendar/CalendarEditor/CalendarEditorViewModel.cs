/*
 * View model behind the smart-calendar editor, which binds to a DevExpress tree list. It turns the
 * edited function's RTC activities into a flat list of parent (activity) and child (command) rows,
 * and lists every other project function as a candidate command. The command objects call back
 * into AvailableFunctionExecuteCommand and SmartCalendarExecuteCommand by string key. Those
 * handlers add, replicate, delete, mark and paste rows, then recompute usage counts and toolbar
 * visibility. Children are tied to their activity through RowParId, and Save writes the rows back
 * into the function's RtcSmart in list order.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using ResourceLoader.Images;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar.Rtc;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor.Commands;
using FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor.FlayoutFilter;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor
{
    public class CalendarEditorViewModel : BaseViewModel
    {
        /// <summary>
        /// The calendar function being edited; set to null by Release, after which
        /// LoadRtcActivities and Save do nothing.
        /// </summary>
        private FnSmartCalendar _function;
        private bool _toggleExpander = false;
        private ImageSource _buttonExpanderImage;
        private SmartCalendarCommand _smartCalendarCmd;
        private AvailableFunctionCommand _availableFunctionCmd;
        private AddFunctionCommand _addFunctionCmd;
        private AsyncObservableCollection<RtcActivityRow> _rtcRows;
        private bool _rtcStartupEvent;
        private RtcActivityRow? _rtcRowSelected;
        private ObservableCollection<RtcActivityRow>? _rtcRowsSelected;
        /// <summary>
        /// Builds the available-function list during LoadRtcActivities, so AvailableFunctions is
        /// replaced in a single assignment instead of growing item by item.
        /// </summary>
        private AsyncObservableCollection<FunctionRow>? _tempAvailables;
        private AsyncObservableCollection<FunctionRow>? _availableFunctions;
        private ObservableCollection<FunctionRow>? _availableFunctionsSelected;
        private CriteriaOperator? _availableFunctionsFilter;
        private FunctionRow? _selectedFunction;
        /// <summary>
        /// True while LoadRtcActivities rebuilds the available list, so the checked-state updaters
        /// skip work on half-built data.
        /// </summary>
        private bool _init = false;
        /// <summary>
        /// Running counter for activity row indexes; it is never reset, so indexes keep increasing
        /// across reloads and added activities of this instance.
        /// </summary>
        private int _indexRowActivity = 0;
        private Visibility _visibilityFunctionAvailable;
        private bool _functionAvailableIsNotVisible = false;
        private bool _functionAvailableIsSelected = false;
        private ShowSearchPanelMode _searchPanelShow = ShowSearchPanelMode.Never;
        private Visibility _visibilityPaste;
        private bool _markIsVisible;
        private bool _pasteIsVisible;
        private bool _selectedIsVisible;
        private bool _selectedParentIsVisible;
        private bool _selectedChildIsVisible;
        private bool _checkedRtcRows;
        private bool _checkedRtcRowChilds;
        private FlayoutFilterViewModel? _flayoutFilter;
        private TreeListFilteringMode _filterMode;
        private bool _searchPanelAllowFilterTree;

        /// <summary>
        /// The collections are created and their handlers attached before Function is set and
        /// LoadRtcActivities runs. LoadRtcActivities clears and fills RtcRows, and it returns early
        /// when Function is null.
        /// </summary>
        public CalendarEditorViewModel(FnSmartCalendar fun)
        {
            AvailableFunctions = new AsyncObservableCollection<FunctionRow>();
            AvailableFunctionsSelected = new ObservableCollection<FunctionRow>();
            AvailableFunctionsSelected.CollectionChanged += AvailableFunctionsSelected_CollectionChanged;
            RtcRowsSelected = new ObservableCollection<RtcActivityRow>();
            RtcRowsSelected.CollectionChanged += RtcRowsActivities_CollectionChanged;
            RtcRows = new AsyncObservableCollection<RtcActivityRow>();

            AddFunctionCmd = new AddFunctionCommand(this);
            AvailableFunctionCmd = new AvailableFunctionCommand(this);
            SmartCalendarCmd = new SmartCalendarCommand(this);
            ButtonExpanderImage = ImageCache.SvgToImage("Command/AdvancedSettingsOpen.svg", 20, 20);
            FlayoutFilter = new FlayoutFilterViewModel(this);
            Function = fun;
            LoadRtcActivities();
        }

        /// <summary>
        /// Detaches the edited function; later LoadRtcActivities or Save calls return without
        /// touching any model.
        /// </summary>
        public void Release()
        {
            Function = null;
        }

        #region Entities
        public FnSmartCalendar? Function
        {
            get { return _function; }
            set
            {
                if (Equals(_function, value)) return;
                _function = value;
                OnPropertyChanged(nameof(Function));
            }
        }
        #endregion

        #region UI

        /// <summary>
        /// Switching the value also swaps the expander button icon between its open and close
        /// images.
        /// </summary>
        public bool ToggleExpander
        {
            get { return _toggleExpander; }
            set
            {
                if (_toggleExpander != value)
                {
                    _toggleExpander = value;
                    OnPropertyChanged(nameof(ToggleExpander));
                    ButtonExpanderImage = _toggleExpander ? ImageCache.SvgToImage("Command/AdvancedSettingsClose.svg", 20, 20) : ImageCache.SvgToImage("Command/AdvancedSettingsOpen.svg", 20, 20);
                }
            }
        }

        public ImageSource ButtonExpanderImage
        {
            get { return _buttonExpanderImage; }
            set
            {
                if (Equals(_buttonExpanderImage, value)) return;
                _buttonExpanderImage = value;
                OnPropertyChanged(nameof(ButtonExpanderImage));
            }
        }
        #endregion

        #region Commands
        public SmartCalendarCommand SmartCalendarCmd
        {
            get { return _smartCalendarCmd; }
            set
            {
                if (Equals(_smartCalendarCmd, value)) return;
                _smartCalendarCmd = value;
                OnPropertyChanged(nameof(SmartCalendarCmd));
            }
        }

        public AvailableFunctionCommand AvailableFunctionCmd
        {
            get { return _availableFunctionCmd; }
            set
            {
                if (Equals(_availableFunctionCmd, value)) return;
                _availableFunctionCmd = value;
                OnPropertyChanged(nameof(AvailableFunctionCmd));
            }
        }

        public AddFunctionCommand AddFunctionCmd
        {
            get { return _addFunctionCmd; }
            set
            {
                if (Equals(_addFunctionCmd, value)) return;
                _addFunctionCmd = value;
                OnPropertyChanged(nameof(AddFunctionCmd));
            }
        }

        #endregion

        #region RtcActivityRow

        public AsyncObservableCollection<RtcActivityRow> RtcRows
        {
            get { return _rtcRows; }
            set
            {
                if (Equals(_rtcRows, value)) return;
                _rtcRows = value;
                OnPropertyChanged(nameof(RtcRows));
            }
        }

        public bool RtcStartupEvent
        {
            get => _rtcStartupEvent;
            set
            {
                if (_rtcStartupEvent == value)
                    return;
                _rtcStartupEvent = value;
                OnPropertyChanged(nameof(RtcStartupEvent));
            }
        }

        /// <summary>
        /// Compared by reference, so a different row object with equal values still counts as a new
        /// selection and refreshes the Selected*IsVisible flags. UpdateSelectedAndPasteVisibility
        /// also writes SelectedIsVisible, from the multi-selection instead, so the last of the two
        /// to run decides its value.
        /// </summary>
        public RtcActivityRow? RtcActivitySelected
        {
            get { return _rtcRowSelected; }
            set
            {
                if (!ReferenceEquals(_rtcRowSelected, value))
                {
                    _rtcRowSelected = value;
                    OnPropertyChanged(nameof(RtcActivitySelected));

                    //Abilita o disabilita i comandi globali
                    if (_rtcRowSelected != null)
                    {
                        SelectedIsVisible = true;
                        SelectedParentIsVisible = _rtcRowSelected.IsParent;
                        SelectedChildIsVisible = _rtcRowSelected.IsChild;
                    }
                    else
                    {
                        SelectedIsVisible = false;
                        SelectedParentIsVisible = false;
                        SelectedChildIsVisible = false;
                    }
                }
            }
        }

        public ObservableCollection<RtcActivityRow>? RtcRowsSelected
        {
            get { return _rtcRowsSelected; }
            set
            {
                if (Equals(_rtcRowsSelected, value)) return;
                _rtcRowsSelected = value;
                OnPropertyChanged(nameof(RtcRowsSelected));
            }
        }

        private void RtcRowsActivities_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }
        #endregion

        #region AvailableFunctions
        public AsyncObservableCollection<FunctionRow> AvailableFunctions
        {
            get { return _availableFunctions; }
            set
            {
                if (Equals(_availableFunctions, value)) return;
                _availableFunctions = value;
                OnPropertyChanged(nameof(AvailableFunctions));
            }
        }

        public ObservableCollection<FunctionRow> AvailableFunctionsSelected
        {
            get { return _availableFunctionsSelected; }
            set
            {
                if (Equals(_availableFunctionsSelected, value)) return;
                _availableFunctionsSelected = value;
                OnPropertyChanged(nameof(AvailableFunctionsSelected));
            }
        }

        public CriteriaOperator? AvailableFunctionsFilter
        {
            get { return _availableFunctionsFilter; }
            set
            {
                if (Equals(_availableFunctionsFilter, value)) return;
                _availableFunctionsFilter = value;
                OnPropertyChanged(nameof(AvailableFunctionsFilter));
            }
        }

        public FunctionRow? SelectedFunction
        {
            get { return _selectedFunction; }
            set
            {
                if (Equals(_selectedFunction, value)) return;
                _selectedFunction = value;
                OnPropertyChanged(nameof(SelectedFunction));
            }
        }

        /// <summary>
        /// Any change in the available-function selection re-evaluates the mark, selection and
        /// paste flags.
        /// </summary>
        private void AvailableFunctionsSelected_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateSelectedAndPasteVisibility();
        }

        /// <summary>
        /// True when at least one available row is checked; ignored while the list is being
        /// rebuilt.
        /// </summary>
        public void UpdateAvailabelFunctionSelected()
        {
            if (_init) { return; }

            FunctionAvailableIsSelected = AvailableFunctions.Count(o => o.IsChecked) > 0;
        }

        /// <summary>
        /// Rebuilds both lists from the model: first the available functions, then the activity
        /// rows with their commands, and finally the usage counts.
        /// </summary>
        public void LoadRtcActivities()
        {
            if (Function == null) return;
            _init = true;

            _tempAvailables = new AsyncObservableCollection<FunctionRow>();
            var iAvailables = new List<IFunction>();
            // Every project function except the edited calendar function itself (matched by UId)
            // becomes a candidate command.
            iAvailables.AddRange([.. Project.GetAllFunctions().Where(o => o.UId != Function.RawFunction.UId).ToList()]);
            foreach (var availableFunction in iAvailables)
            {
                var fAvailable = new FunctionRow(availableFunction, this);
                _tempAvailables.Add(fAvailable);
                // Also ensures one header row per object type, so functions can be grouped under
                // their type.
                AddRowFunctionParent(availableFunction.ObjectType);
            }
            // The flag is cleared only after the full list is in place and the panel state is
            // reset.
            AvailableFunctions = _tempAvailables;
            VisibilityFunctionAvailable = Visibility.Visible;
            FunctionAvailableIsNotVisible = false;
            FunctionAvailableIsSelected = false;
            _init = false;

            //Rtc ACTIVITIES
            RtcRows.Clear();
            // Notifications are suspended while rows are added and turned back on with one
            // RefreshBoundData at the end, so the grid redraws once. The Clear above runs before
            // the suspension, so it still notifies.
            RtcRows.IsNotificationEnabled = false;
            RtcStartupEvent = Function.RtcSmart.StartUp.Value;
            // Loads the stored activities into RtcSmart.Activities before they are read into rows.
            Function.RtcSmart.LoadActivities();
            foreach (var activity in Function.RtcSmart.Activities)
            {
                // One parent row per activity; its RowParId is the key that its command rows
                // share.
                var activityRow = new RtcActivityRow(activity, _indexRowActivity++, this);
                RtcRows.Add(activityRow);

                foreach (var command in activity.Commands)
                {
                    //IFunction Section
                    if (Project.GetFunction(command.FxId) is IFunction availableFunction)
                    {
                        var newFunction = FunHelper.GetAsPredefinedFunction(availableFunction);

                        // The same function appears at most once under an activity: a later
                        // command for the same UId in that activity is dropped, together with its
                        // action.
                        if (RtcRows.FirstOrDefault(o => o.RowParId == activityRow.RowParId && o.IsChild && o.Id == availableFunction.UId) == null)
                        {
                            var commandRow = new RtcActivityRow(activityRow.RowParId, newFunction, command.Action, this);
                            RtcRows.Add(commandRow);
                        }
                    }
                }
            }
            RtcRows.IsNotificationEnabled = true;
            RtcRows.RefreshBoundData();

            // UpdateCount needs both AvailableFunctions and RtcRows to be filled, so it runs last.
            UpdateCount();
        }

        /// <summary>
        /// Appends an empty activity row with the next index and returns it for callers to fill in.
        /// It turns notifications back on and refreshes itself. When AddFunction or
        /// ReplicateActivity call it after suspending notifications, rows they add afterwards
        /// notify normally until their own final refresh.
        /// </summary>
        public RtcActivityRow AddRtcActivity()
        {
            RtcRows.IsNotificationEnabled = false;
            var newActivity = new RtcActivityRow(_indexRowActivity++, this);
            RtcRows.Add(newActivity);
            RtcRows.IsNotificationEnabled = true;
            RtcRows.RefreshBoundData();

            return newActivity;
        }

        /// <summary>
        /// Replaces the model's activities with the current rows: parents become activities in list
        /// order and the matching children become their commands.
        /// </summary>
        public void Save()
        {
            if (Function == null) return;

            //Save startup event
            Function.RtcSmart.StartUp.Value = RtcStartupEvent;

            //Save Rtc Activities
            Function.RtcSmart.ClearActivities();
            // Parent rows keep their order in RtcRows. For rows [A, a1, a2, B], activity A is
            // written with index 0 and the commands a1 and a2, and activity B with index 1 and no
            // commands.
            var iActivities = RtcRows.Where(o => o.IsParent).ToList();

            int iIndex = 0;
            foreach (var iActivityRow in iActivities)
            {
                var iCommands = RtcRows.Where(o => o.RowParId == iActivityRow.RowParId && o.IsChild).ToList();
                IList<FxCommand> iFxCommands = new List<FxCommand>();
                foreach (var item in iCommands)
                {
                    // Each command stores the function's UId and the action that CalendarHelper
                    // derives from the row's current state.
                    FxCommand command = new FxCommand(item.Function.RawFunction.UId, CalendarHelper.GetAction(item, this));
                    iFxCommands.Add(command);
                }

                Function.RtcSmart.AddToActivities(iIndex++, iActivityRow.IsEnabled, iActivityRow.Rtc.DayTime, iActivityRow.Rtc.DaysBits, iActivityRow.Rtc.MonthsBits, iActivityRow.Rtc.WeekDaysBits, iActivityRow.Description, iFxCommands);
            }

            // Persists the activity list rebuilt by the loop above.
            Function.RtcSmart.SaveActivities();
        }
        #endregion

        /// <summary>
        /// Sets each available row's CountUsed to the number of RtcRows with the same Id. A
        /// function used in two activities shows 2. Callers must run this after any row is added or
        /// removed.
        /// </summary>
        private void UpdateCount()
        {
            foreach (var item in AvailableFunctions)
            {
                item.CountUsed = RtcRows.Count(o => o.Id == item.Id);
            }
        }

        /// <summary>
        /// Header rows use the negated enum value as their Id, so an enum value of 3 gives Id -3. A
        /// header is added only the first time its type is met.
        /// </summary>
        private void AddRowFunctionParent(ObjectTypes.ObjEnum obj)
        {
            var row = _tempAvailables.FirstOrDefault(o => o.Id == -(int)obj);
            if (row == null)
            {
                row = new FunctionRow(obj, this);
                _tempAvailables.Add(row);
            }
        }
        /// <summary>
        /// Flips between Visible and Collapsed; any other value, such as Hidden, becomes Collapsed.
        /// </summary>
        public void ShowHideFunctions()
        {
            VisibilityFunctionAvailable = (VisibilityFunctionAvailable == Visibility.Collapsed) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Adds the available function with this Id as a command of the selected activity. Header
        /// rows have no Function and are ignored.
        /// </summary>
        public void AddFunction(int id)
        {
            var h = AvailableFunctions.FirstOrDefault(o => o.Id == id);
            if (h == null) return;

            if (h.Function == null)
                return;
            
            RtcRows.IsNotificationEnabled = false;
            // With nothing selected, the first row is selected, and an empty activity is created
            // first when the list is empty.
            if (RtcActivitySelected == null)
            {
                if (RtcRows.Count == 0) AddRtcActivity();
                RtcActivitySelected = RtcRows.FirstOrDefault();
            }
            if (RtcActivitySelected == null) return;

            // The selected row's RowParId is used as the target. When a child row is selected, the
            // command therefore goes into that child's activity, and it is skipped if the function
            // is already there.
            if (RtcRows.FirstOrDefault(o => o.RowParId == RtcActivitySelected.RowParId && o.IsChild && o.Id == h.Function.UId) == null)
            {
                var function = FunHelper.GetAsPredefinedFunction(h.Function); 
                // New commands start with a null action; CalendarHelper.GetAction resolves the
                // action from the row when Save runs.
                var commandRow = new RtcActivityRow(RtcActivitySelected.RowParId, function, null, this);
                RtcRows.Add(commandRow);
            }
            // IsExpanded is a string, and "True" opens the activity node so the new command is
            // visible.
            RtcActivitySelected.IsExpanded = "True";
            RtcRows.IsNotificationEnabled = true;
            RtcRows.RefreshBoundData();

            UpdateCount();

        }

        public Visibility VisibilityFunctionAvailable
        {
            get { return _visibilityFunctionAvailable; }
            set
            {
                if (_visibilityFunctionAvailable == value) return;
                _visibilityFunctionAvailable = value;
                OnPropertyChanged(nameof(VisibilityFunctionAvailable));
            }
        }

        public bool FunctionAvailableIsNotVisible
        {
            get { return _functionAvailableIsNotVisible; }
            set
            {
                if (_functionAvailableIsNotVisible == value) return;
                _functionAvailableIsNotVisible = value;
                OnPropertyChanged(nameof(FunctionAvailableIsNotVisible));
            }
        }

        public bool FunctionAvailableIsSelected
        {
            get { return _functionAvailableIsSelected; }
            set
            {
                if (_functionAvailableIsSelected == value) return;
                _functionAvailableIsSelected = value;
                OnPropertyChanged(nameof(FunctionAvailableIsSelected));
            }
        }

        public ShowSearchPanelMode SearchPanelShow
        {
            get { return _searchPanelShow; }
            set
            {
                if (_searchPanelShow == value) return;
                _searchPanelShow = value;
                OnPropertyChanged(nameof(SearchPanelShow));
            }
        }

        /// <summary>
        /// Dispatches the available-panel toolbar commands by key; unknown keys do nothing.
        /// </summary>
        public void AvailableFunctionExecuteCommand(string? cmd)
        {
            if (string.IsNullOrEmpty(cmd)) return;

            switch (cmd)
            {
                case "ToggleAvailableFunctionSearchPanel":
                    if (SearchPanelShow == ShowSearchPanelMode.Never)
                        SearchPanelShow = ShowSearchPanelMode.Always;
                    else
                        SearchPanelShow = ShowSearchPanelMode.Never;
                    break;
                // The panel's Visibility and the boolean FunctionAvailableIsNotVisible are set
                // together so both bindings agree.
                case "HidePanel":
                    VisibilityFunctionAvailable = Visibility.Collapsed;
                    FunctionAvailableIsNotVisible = true;
                    break;
                case "ShowPanel":
                    VisibilityFunctionAvailable = Visibility.Visible;
                    FunctionAvailableIsNotVisible = false;
                    break;
                // Adds every checked function, skipping header rows; AddFunction drops duplicates
                // already in the target activity.
                case "AddAllSelected":
                    var iSelectedParent = AvailableFunctions.Where(o => o.IsChecked && o.Function != null).ToList();
                    foreach (var item in iSelectedParent)
                    {
                        if (item.Function != null)
                            AddFunction(item.Id);
                    }
                    break;
            }
        }

        public Visibility VisibilityPaste
        {
            get { return _visibilityPaste; }
            set
            {
                if (_visibilityPaste == value) return;
                _visibilityPaste = value;
                OnPropertyChanged(nameof(VisibilityPaste));
            }
        }

        public bool MarkIsVisible
        {
            get { return _markIsVisible; }
            set
            {
                if (_markIsVisible == value) return;
                _markIsVisible = value;
                OnPropertyChanged(nameof(MarkIsVisible));
            }
        }

        public bool PasteIsVisible
        {
            get { return _pasteIsVisible; }
            set
            {
                if (_pasteIsVisible == value) return;
                _pasteIsVisible = value;
                OnPropertyChanged(nameof(PasteIsVisible));
            }
        }

        public bool SelectedIsVisible
        {
            get { return _selectedIsVisible; }
            set
            {
                if (_selectedIsVisible == value) return;
                _selectedIsVisible = value;
                OnPropertyChanged(nameof(SelectedIsVisible));
            }
        }

        public bool SelectedParentIsVisible
        {
            get { return _selectedParentIsVisible; }
            set
            {
                if (_selectedParentIsVisible == value) return;
                _selectedParentIsVisible = value;
                OnPropertyChanged(nameof(SelectedParentIsVisible));
            }
        }

        public bool SelectedChildIsVisible
        {
            get { return _selectedChildIsVisible; }
            set
            {
                if (_selectedChildIsVisible == value) return;
                _selectedChildIsVisible = value;
                OnPropertyChanged(nameof(SelectedChildIsVisible));
            }
        }

        public bool CheckedRtcRows
        {
            get { return _checkedRtcRows; }
            set
            {
                if (_checkedRtcRows == value) return;
                _checkedRtcRows = value;
                OnPropertyChanged(nameof(CheckedRtcRows));
            }
        }

        public bool CheckedRtcRowChilds
        {
            get { return _checkedRtcRowChilds; }
            set
            {
                if (_checkedRtcRowChilds == value) return;
                _checkedRtcRowChilds = value;
                OnPropertyChanged(nameof(CheckedRtcRowChilds));
            }
        }

        /// <summary>
        /// Recomputes whether any row is checked and whether any checked row is a child, then
        /// refreshes the toolbar flags. Skipped during list rebuilds.
        /// </summary>
        public void UpdateRtcRowsChecked()
        {
            if (_init) { return; }

            CheckedRtcRows = RtcRows.Count(o => o.IsChecked) > 0;
            CheckedRtcRowChilds = RtcRows.Count(o => o.IsChecked && o.IsChild) > 0;

            UpdateSelectedAndPasteVisibility();
        }

        /// <summary>
        /// Resets every flag and then enables them step by step. Mark shows when a row is marked,
        /// Selected when the multi-selection is non-empty, and Paste only when a mark exists and a
        /// child is checked.
        /// </summary>
        private void UpdateSelectedAndPasteVisibility()
        {
            VisibilityPaste = Visibility.Collapsed;
            MarkIsVisible = false;
            PasteIsVisible = false;
            SelectedIsVisible = false;

            var row = RtcRows.FirstOrDefault(o => o.IsCopied == 1);
            MarkIsVisible = row != null;

            if (RtcRowsSelected == null) return;
            if (!RtcRowsSelected.Any()) return;

            SelectedIsVisible = true;

            if (!MarkIsVisible) return;

            // Uses the cached CheckedRtcRowChilds, so it reflects the last UpdateRtcRowsChecked
            // call.
            if (!CheckedRtcRowChilds) return;

            VisibilityPaste = Visibility.Visible;
            PasteIsVisible = true;
        }

        /// <summary>
        /// Dispatches the activity-grid toolbar commands by key. Row removals run with
        /// notifications suspended and end with one RefreshBoundData.
        /// </summary>
        public void SmartCalendarExecuteCommand(string? cmd)
        {
            if (string.IsNullOrEmpty(cmd)) return;
            switch (cmd)
            {
                case "AddActivity":
                    AddRtcActivity();
                    break;
                case "DeleteRow":
                    RtcRows.IsNotificationEnabled = false;
                    DeleteSelectedRow(RtcActivitySelected);
                    UpdateRtcRowsChecked();
                    RtcRows.IsNotificationEnabled = true;
                    RtcRows.RefreshBoundData();
                    break;
                case "DeleteRows":
                    RtcRows.IsNotificationEnabled = false;

                    // Checked children are removed first. Each checked parent then also removes
                    // its remaining children, even unchecked ones, through DeleteSelectedRow.
                    foreach (var item in RtcRows.Where(o => o.IsChecked && o.IsChild).ToList())
                    {
                        DeleteSelectedRow(item);
                    }
                    foreach (var item in RtcRows.Where(o => o.IsChecked && o.IsParent).ToList())
                    {
                        DeleteSelectedRow(item);
                    }

                    UpdateRtcRowsChecked();
                    RtcRows.IsNotificationEnabled = true;
                    RtcRows.RefreshBoundData();
                    break;
                case "ReplicateActivity":
                    ReplicateActivity();
                    break;
                // Clears every mark and then marks the selected row only when it is a child, so at
                // most one row carries IsCopied == 1.
                case "MarkFunction":
                    foreach (var item in RtcRows.Where(o => o.IsCopied == 1))
                        item.IsCopied = 0;

                    if (RtcActivitySelected != null && RtcActivitySelected.IsChild)
                        RtcActivitySelected.IsCopied = 1;

                    UpdateSelectedAndPasteVisibility();
                    break;
                case "RemoveMark":
                    foreach (var item in RtcRows.Where(o => o.IsCopied == 1))
                        item.IsCopied = 0;

                    UpdateSelectedAndPasteVisibility();
                    break;
                // Applies the marked command to every checked child except the marked row itself.
                // The counts and toolbar flags are not recomputed here.
                case "PasteCommand":
                    var source = RtcRows.FirstOrDefault(o => o.IsCopied == 1);

                    foreach (var item in RtcRows.Where(o => o.IsChecked && o.IsChild && o.IsCopied != 1))
                    {
                       CalendarHelper.PasteCommand(source, item);
                    }
                    break;
            }
        }
        /// <summary>
        /// Removing a parent also removes every child with the same RowParId, and usage counts are
        /// refreshed afterwards.
        /// </summary>
        public void DeleteSelectedRow(RtcActivityRow? row)
        {
            if (row == null) return;

            if (row.IsParent)
            {
                var list = RtcRows.Where(o => o.RowParId == row.RowParId && o.IsChild).ToList();
                foreach (var item in list)
                {
                    RtcRows.Remove(item);
                }
            }
            RtcRows.Remove(row);

            UpdateCount();
        }

        /// <summary>
        /// Copies the selected activity's schedule (time, day, month and weekday bits) into a new
        /// activity, along with its commands and their action panels. Only a parent can be
        /// replicated, and the description and enabled state are not copied.
        /// </summary>
        public void ReplicateActivity()
        {
            if (RtcActivitySelected == null) return;
            if (RtcActivitySelected.IsParent == false) return;

            RtcRows.IsNotificationEnabled = false;
            var newAct = AddRtcActivity();
            newAct.Rtc.DayTime = RtcActivitySelected.Rtc.DayTime;
            newAct.Rtc.WeekDaysBits = RtcActivitySelected.Rtc.WeekDaysBits;
            newAct.Rtc.DaysBits = RtcActivitySelected.Rtc.DaysBits;
            newAct.Rtc.MonthsBits = RtcActivitySelected.Rtc.MonthsBits;

            // Here children are found by matching RowParId against the selected row's RowId.
            foreach (var child in RtcRows.Where(o => o.RowParId == RtcActivitySelected.RowId && o.IsChild).ToList())
            {
                // The source panel is built before CopyFrom reads it.
                child.ActionPanel.CreatePanel();

                if (RtcRows.FirstOrDefault(o => o.RowParId == newAct.RowParId && o.IsChild && o.Id == child.Id) == null)
                {
                    var commandRow = new RtcActivityRow(newAct.RowParId, child.Function, null, this);
                    RtcRows.Add(commandRow);
                    // The new row is added before its action panel is filled from the source
                    // child.
                    commandRow.ActionPanel.CopyFrom(child.ActionPanel);
                }
            }
            newAct.IsExpanded = "True";
            RtcRows.IsNotificationEnabled = true;
            RtcRows.RefreshBoundData();

            UpdateCount();
        }

        public FlayoutFilterViewModel FlayoutFilter
        {
            get { return _flayoutFilter; }
            set
            {
                if (Equals(_flayoutFilter, value)) return;
                _flayoutFilter = value;
                OnPropertyChanged(nameof(FlayoutFilter));
            }
        }

        public TreeListFilteringMode FilterMode
        {
            get { return _filterMode; }
            set
            {
                if (_filterMode == value) return;
                _filterMode = value;
                OnPropertyChanged(nameof(FilterMode));
            }
        }

        public bool SearchPanelAllowFilterTree
        {
            get { return _searchPanelAllowFilterTree; }
            set
            {
                if (_searchPanelAllowFilterTree == value) return;
                _searchPanelAllowFilterTree = value;
                OnPropertyChanged(nameof(SearchPanelAllowFilterTree));
            }
        }

        /// <summary>
        /// A new ImageSource is requested from ImageCache on each get.
        /// </summary>
        public ImageSource ImageMarkCurrentRowForCopy => ImageCache.SvgToImage("ModuleManager/MarkSelectedRow.svg", 20, 20);
        public ImageSource ImageRemoveMark => ImageCache.SvgToImage("ModuleManager/RemoveSelectedRow.svg", 20, 20);
        /// <summary>
        /// The brushes are looked up by name from CustomColor.
        /// </summary>
        public SolidColorBrush ColorRowForCopyBackground => ResourceLoader.Images.CustomColor.GetColor("CalmetoGreen");
        public SolidColorBrush ColorRowForCopyForeground => ResourceLoader.Images.CustomColor.GetColor("CalmetoWhite");
        /// <summary>
        /// Resolves Project.GetInstance() on each access; LoadRtcActivities uses it to list and
        /// look up functions.
        /// </summary>
        public Project Project => Project.GetInstance(); 
    }
}
