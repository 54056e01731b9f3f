using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.Common;
using FENTATIA.UI.FunctionManagers.LinkPage.Commands;
using FENTATIA.UI.FunctionManagers.LinkPage.FlayoutFilter;
using FENTATIA.UI.PanelEditors.Global;

namespace FENTATIA.UI.FunctionManagers.LinkPage;

using PanelCommand = FENTATIA.UI.FunctionManagers.LinkPage.Commands.PanelCommand;

/// <summary>
/// Base of the link pages of the function manager: one row per signal that the page's signal group
/// admits, the checked rows are the links of the local group. Derived pages create, load and save
/// their own row type through the On... hooks.
/// </summary>
public abstract class LinkPageViewModelBase : LinkPageVm
{
    private bool _loaded;
    private bool _toggleExpander;
    private LinkPageViewModelRowBase _linkedCurrent;
    private LinkPageViewModelRowBase _linkedSelected;
    private PanelEditors.Link.PanelData _panelLink;
    private IGlobalEditorPanel _panelEditorGlobal;
    private Visibility _visibilityPanelEditorLocal = Visibility.Collapsed;
    private Visibility _visibilityPanelEditorGlobal = Visibility.Collapsed;
    private ShowSearchPanelMode _searchPanelMode = ShowSearchPanelMode.Never;
    private bool _searchPanel;
    private TreeListFilteringMode _filterMode = TreeListFilteringMode.Auto;
    private string _searchString;
    private CriteriaOperator _filterCriteriaRowAvailable;
    private CriteriaOperator _filterCriteriaRowSelected;

    protected LinkPageViewModelBase(LocalGroupOptions localGroup, LocalGroupSignals signalGroup, FunctionManagerBaseViewModel fmvm, bool showLocal = true, bool showGlobal = true)
    {
        LocalGroup = localGroup;
        SignalGroup = signalGroup;
        Fvm = fmvm;
        Fun = fmvm?.FxBaseModel;
        ShowLocal = showLocal;
        ShowGlobal = showGlobal;

        Rows = new List<LinkPageViewModelRowBase>();
        RowsList = new AsyncObservableCollection<LinkPageViewModelRowBase>();
        LinkedList = new List<LinkPageViewModelRowBase>();
        LinkedSelectedRows = new ObservableCollection<LinkPageViewModelRowBase>();

        ImageUsed = ObjectTypeManager.Instance.LoadImage("FunctionManager/IsUsed.svg");
        ImageUsedGw = ObjectTypeManager.Instance.LoadImage("FunctionManager/IsUsedGw.svg");
        ImageUsedInThisFunction = ObjectTypeManager.Instance.LoadImage("FunctionManager/IsUsedInThisFunction.svg");

        CmdRowMark = new CommandRowMark(this);
        CmdRowDelete = new CommandRowDelete(this);
        PanelCmd = new PanelCommand(this);
        FlayoutFilter = new FlayoutFilterViewModel(this);
    }

    #region Properties

    public FunctionManagerBaseViewModel Fvm { get; }

    protected FnBase Fun { get; }

    protected LocalGroupOptions LocalGroup { get; }

    protected LocalGroupSignals SignalGroup { get; }

    protected bool ShowLocal { get; private set; }

    protected bool ShowGlobal { get; }

    /// <summary>
    /// While true, checking rows neither counts against the maximum nor changes links, and the list
    /// is not refreshed: set while the rows are rebuilt.
    /// </summary>
    protected bool DisableUpdate { get; set; }

    /// <summary>
    /// Every row the page offers, signals and their parent locations and providers.
    /// </summary>
    protected List<LinkPageViewModelRowBase> Rows { get; }

    /// <summary>
    /// The checked signal rows, in the order they were linked.
    /// </summary>
    public List<LinkPageViewModelRowBase> LinkedList { get; }

    public AsyncObservableCollection<LinkPageViewModelRowBase> RowsList { get; }

    public ObservableCollection<LinkPageViewModelRowBase> LinkedSelectedRows { get; }

    public CommandRowMark CmdRowMark { get; }

    public CommandRowDelete CmdRowDelete { get; }

    public PanelCommand PanelCmd { get; }

    public FlayoutFilterViewModel FlayoutFilter { get; }

    public ImageSource ImageUsed { get; }

    public ImageSource ImageUsedGw { get; }

    public ImageSource ImageUsedInThisFunction { get; }

    protected Project Project => Project.GetInstance();

    public bool ToggleExpander
    {
        get => _toggleExpander;
        set
        {
            if (_toggleExpander == value) return;
            _toggleExpander = value;
            OnPropertyChanged(nameof(ToggleExpander));
        }
    }

    /// <summary>
    /// The row under the cursor: selecting a signal row shows its local link editor and its global
    /// editor.
    /// </summary>
    public LinkPageViewModelRowBase LinkedCurrent
    {
        get => _linkedCurrent;
        set
        {
            if (Equals(_linkedCurrent, value)) return;
            _linkedCurrent = value;
            OnPropertyChanged(nameof(LinkedCurrent));
            if (_linkedCurrent?.Signal == null) return;

            OnLinkSelectedLocal(_linkedCurrent);

            if (ShowGlobal && _linkedCurrent.EditorGlobal == null)
                _linkedCurrent.EditorGlobal = GlobalPanelEditorHelper.GetEditor(_linkedCurrent.Signal, Fun?.RawFunction, Fvm);
            PanelEditorGlobal = ShowGlobal ? _linkedCurrent.EditorGlobal : null;
            VisibilityPanelEditorGlobal = PanelEditorGlobal != null ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    public LinkPageViewModelRowBase LinkedSelected
    {
        get => _linkedSelected;
        set
        {
            if (Equals(_linkedSelected, value)) return;
            _linkedSelected = value;
            OnPropertyChanged(nameof(LinkedSelected));
        }
    }

    public PanelEditors.Link.PanelData PanelLink
    {
        get => _panelLink;
        set
        {
            if (Equals(_panelLink, value)) return;
            _panelLink = value;
            OnPropertyChanged(nameof(PanelLink));
        }
    }

    public IGlobalEditorPanel PanelEditorGlobal
    {
        get => _panelEditorGlobal;
        set
        {
            if (Equals(_panelEditorGlobal, value)) return;
            _panelEditorGlobal = value;
            OnPropertyChanged(nameof(PanelEditorGlobal));
        }
    }

    public Visibility VisibilityPanelEditorLocal
    {
        get => _visibilityPanelEditorLocal;
        set
        {
            if (_visibilityPanelEditorLocal == value) return;
            _visibilityPanelEditorLocal = value;
            OnPropertyChanged(nameof(VisibilityPanelEditorLocal));
        }
    }

    public Visibility VisibilityPanelEditorGlobal
    {
        get => _visibilityPanelEditorGlobal;
        set
        {
            if (_visibilityPanelEditorGlobal == value) return;
            _visibilityPanelEditorGlobal = value;
            OnPropertyChanged(nameof(VisibilityPanelEditorGlobal));
        }
    }

    public ShowSearchPanelMode SearchPanelMode
    {
        get => _searchPanelMode;
        set
        {
            if (_searchPanelMode == value) return;
            _searchPanelMode = value;
            OnPropertyChanged(nameof(SearchPanelMode));
        }
    }

    public bool SearchPanel
    {
        get => _searchPanel;
        set
        {
            if (_searchPanel == value) return;
            _searchPanel = value;
            OnPropertyChanged(nameof(SearchPanel));
            SearchPanelMode = _searchPanel ? ShowSearchPanelMode.Always : ShowSearchPanelMode.Never;
        }
    }

    public TreeListFilteringMode FilterMode
    {
        get => _filterMode;
        set
        {
            if (_filterMode == value) return;
            _filterMode = value;
            OnPropertyChanged(nameof(FilterMode));
        }
    }

    /// <summary>
    /// Text of the search panel; every change filters the rows again.
    /// </summary>
    public string SearchString
    {
        get => _searchString;
        set
        {
            if (string.Equals(_searchString, value)) return;
            _searchString = value;
            OnPropertyChanged(nameof(SearchString));
            FlayoutFilter.UpdateFilterCriteria();
        }
    }

    public CriteriaOperator FilterCriteriaRowAvailable
    {
        get => _filterCriteriaRowAvailable;
        set
        {
            if (Equals(_filterCriteriaRowAvailable, value)) return;
            _filterCriteriaRowAvailable = value;
            OnPropertyChanged(nameof(FilterCriteriaRowAvailable));
        }
    }

    public CriteriaOperator FilterCriteriaRowSelected
    {
        get => _filterCriteriaRowSelected;
        set
        {
            if (Equals(_filterCriteriaRowSelected, value)) return;
            _filterCriteriaRowSelected = value;
            OnPropertyChanged(nameof(FilterCriteriaRowSelected));
        }
    }

    #endregion Properties

    #region Rows

    protected LinkPageViewModelRowBase CreateRow(ISignal iSig, int priority, OptionFamilies optf) => OnCreateRow(iSig, priority, optf);

    protected void LoadRow(LinkPageViewModelRowBase row, BaseLink link) => OnLoadRow(row, link);

    protected void SaveRow(LinkPageViewModelRowBase row) => OnSaveRow(row);

    /// <summary>
    /// Adds the row of the signal's location once, so the tree can group signals by location.
    /// </summary>
    protected void AddParentRowLocation(LinkPageViewModelRowBase row)
    {
        AddParentRow(row?.Element?.ParentLoc);
    }

    /// <summary>
    /// Adds the row of the module or function that provides the signal once.
    /// </summary>
    protected void AddParentRowProvider(LinkPageViewModelRowBase row)
    {
        AddParentRow(row?.Signal?.Provider);
    }

    private void AddParentRow(IElement parent)
    {
        // A parent row needs its own parent location; the root location has none and gets no row.
        if (parent?.ParentLoc == null || Rows.Any(o => o.Id == parent.UId)) return;
        Rows.Add(new LinkPageViewModelRowBase(parent, this));
    }

    /// <summary>
    /// Builds one row for each visible signal whose modality the signal group admits, with that
    /// modality's priority and family. Signals of the function being edited are left out.
    /// </summary>
    protected virtual void BuildRows()
    {
        Rows.Clear();
        foreach (ISignal iSig in Project.GetAllSignals())
        {
            if (iSig.Provider == null || Fun == null || iSig.Provider.UId == Fun.RawFunction.UId) continue;
            if (iSig.Visibility != Visibilities.Visible) continue;
            if (!SignalGroup.IncludedSignalMode.TryGetValue(iSig.GetSignalModality(), out LocalGroupRow mode)) continue;

            LinkPageViewModelRowBase row = CreateRow(iSig, mode.Priority, mode.Familty);
            Rows.Add(row);
            AddParentRowLocation(row);
            AddParentRowProvider(row);
        }
    }

    /// <summary>
    /// Reloads the rows and ticks those the local group links, then lets the page adapt them.
    /// </summary>
    protected void ReloadRows()
    {
        DisableUpdate = true;
        LocalGroup.LoadLinks();
        BuildRows();

        LinkedList.Clear();
        foreach (BaseLink link in LocalGroup.LinksList)
        {
            LinkPageViewModelRowBase row = Rows.FirstOrDefault(o => o.Signal != null && o.Id == link?.Id);
            if (row == null) continue;
            row.Checked = true;
            LoadRow(row, link);
            LinkedList.Add(row);
        }

        RowsList.IsNotificationEnabled = false;
        RowsList.Clear();
        RowsList.AddRange(Rows);
        ToggleExpander = LocalGroup.ShowSignals.Value;
        DisableUpdate = false;
    }

    /// <summary>
    /// True while another signal may be checked: the checked signals are fewer than the group's
    /// maximum.
    /// </summary>
    public bool CheckMax()
    {
        if (DisableUpdate) return true;
        return RowsList.Count(o => o.Signal != null && o.Checked) < SignalGroup.SignalNumberMax;
    }

    /// <summary>
    /// Called by a row whose check changed: keeps the linked list in step, lets the page build the
    /// link, and tells the other pages of the function.
    /// </summary>
    public void ChangeLink(LinkPageViewModelRowBase row, bool force)
    {
        if (DisableUpdate || row == null) return;

        if (row.Checked && !LinkedList.Contains(row))
            LinkedList.Add(row);
        else if (!row.Checked)
            LinkedList.Remove(row);

        OnChangeLink(row, force);
        UpdateList();
        Fvm?.UpdateLinks();
    }

    /// <summary>
    /// Swaps the current row with the row it is dropped on, then numbers the rows in their new
    /// order.
    /// </summary>
    public void MoveSteps(LinkPageViewModelRowBase dest)
    {
        LinkPageViewModelRowBase src = LinkedCurrent;
        if (src == null || dest == null || ReferenceEquals(src, dest)) return;
        int srcIdx = RowsList.IndexOf(src);
        int dstIdx = RowsList.IndexOf(dest);
        if (srcIdx < 0 || dstIdx < 0) return;

        RowsList[dstIdx] = src;
        RowsList[srcIdx] = dest;
        int idx = 1;
        foreach (LinkPageViewModelRowBase row in RowsList)
            row.Index = idx++;
    }

    /// <summary>
    /// Marks the row with the given id as the source of a paste; only one row is marked at a time.
    /// </summary>
    public void CommandRowMark(int id)
    {
        foreach (LinkPageViewModelRowBase row in RowsList.Where(o => o.IsMarked == 1))
            row.IsMarked = 0;
        LinkPageViewModelRowBase marked = RowsList.FirstOrDefault(o => o.Id == id);
        if (marked != null)
            marked.IsMarked = 1;
    }

    /// <summary>
    /// Removes the link of the row with the given id by unchecking it.
    /// </summary>
    public void CommandRowDelete(int id)
    {
        LinkPageViewModelRowBase row = RowsList.FirstOrDefault(o => o.Id == id);
        if (row != null)
            row.Checked = false;
    }

    /// <summary>
    /// "LocalPaste" copies the marked row's link settings to the selected rows, "LocalUndo" and
    /// "LocalDefault" reset the selected rows to their stored or default settings; any other
    /// command goes to the page.
    /// </summary>
    public void PanelCommand(string cmd)
    {
        if (string.IsNullOrEmpty(cmd)) return;
        IList<LinkPageViewModelRowBase> selected = LinkedSelectedRows.Count > 0
            ? LinkedSelectedRows.ToList()
            : LinkedCurrent != null ? new List<LinkPageViewModelRowBase> { LinkedCurrent } : new List<LinkPageViewModelRowBase>();
        switch (cmd)
        {
            case "LocalPaste":
                LinkPageViewModelRowBase source = RowsList.FirstOrDefault(o => o.IsMarked == 1);
                if (source == null) return;
                foreach (LinkPageViewModelRowBase dest in selected.Where(o => !ReferenceEquals(o, source)))
                    OnLocalPaste(source, dest);
                break;
            case "LocalUndo":
                foreach (LinkPageViewModelRowBase row in selected)
                    OnLocalUndo(row);
                break;
            case "LocalDefault":
                foreach (LinkPageViewModelRowBase row in selected)
                    OnLocalDefault(row);
                break;
            default:
                OnPanelCommand(cmd);
                break;
        }
    }

    #endregion Rows

    #region LinkPageVm

    protected override void OnInit0()
    {
        if (_loaded || LocalGroup == null || SignalGroup == null) return;
        ReloadRows();
        _loaded = true;
        UpdateList();
    }

    protected override void OnRefresh0()
    {
        if (!_loaded) return;
        OnReloadViewModel();
        UpdateList();
    }

    protected override void OnUpdateList0()
    {
        if (DisableUpdate) return;
        FlayoutFilter.UpdateFilterCriteria();
        OnUpdateList();
        RowsList.IsNotificationEnabled = true;
    }

    /// <summary>
    /// A page that was never opened keeps its links; forceClean removes them all.
    /// </summary>
    protected override void OnSave0(bool forceClean = false)
    {
        if (LocalGroup == null) return;
        if (forceClean)
        {
            LocalGroup.ClearLinks();
            return;
        }
        if (!_loaded) return;

        LocalGroup.ClearLinks();
        foreach (LinkPageViewModelRowBase row in RowsList.Where(o => o.Signal != null && o.Checked).ToList())
            SaveRow(row);
        LocalGroup.ShowSignals.Value = ToggleExpander;
        OnSave();
        LocalGroup.SaveLinks();
    }

    protected override void OnSetShowLocal0(bool showLocal)
    {
        ShowLocal = showLocal;
        if (!ShowLocal)
            VisibilityPanelEditorLocal = Visibility.Collapsed;
    }

    protected override IList<LinkPageSignalInfo> OnGetSelectedSignals0() => OnGetSelectedSignals();

    protected override IList<LinkPageSignalInfo> OnGetAllSignals0() => OnGetAllSignals();

    #endregion LinkPageVm

    #region Hooks

    protected virtual LinkPageViewModelRowBase OnCreateRow(ISignal iSig, int priority, OptionFamilies optf)
    {
        return new LinkPageViewModelRowBase(iSig, priority, optf, this);
    }

    protected virtual void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link) { }

    protected virtual void OnSaveRow(LinkPageViewModelRowBase rowBase) { }

    protected virtual void OnSave() { }

    protected virtual void OnReloadViewModel() { }

    protected virtual void OnUpdateList() { }

    protected virtual void OnLinkSelectedLocal(LinkPageViewModelRowBase rowBase) { }

    protected virtual void OnChangeLink(LinkPageViewModelRowBase rowBase, bool force = false) { }

    protected virtual void OnPanelCommand(string cmd) { }

    protected virtual void OnLocalPaste(LinkPageViewModelRowBase source, LinkPageViewModelRowBase dest) { }

    protected virtual void OnLocalUndo(LinkPageViewModelRowBase row) { }

    protected virtual void OnLocalDefault(LinkPageViewModelRowBase row) { }

    protected virtual IList<LinkPageSignalInfo> OnGetSelectedSignals() => new List<LinkPageSignalInfo>();

    protected virtual IList<LinkPageSignalInfo> OnGetAllSignals() => new List<LinkPageSignalInfo>();

    #endregion Hooks
}
