/*
 * Holds the filter settings of a link page flyout and applies them to the owning view model. Each
 * filter setter that changes a value calls UpdateFilter. UpdateFilter maps FilterMode onto the
 * owner's search panel and tree filtering mode, then recomputes the criteria. UpdateFilterCriteria
 * reads the owner's rows in two passes and produces two InOperator criteria on "Id": the rows that
 * are available and the checked signal rows. LoadFilter sets all settings while updates are
 * suppressed, then refilters once.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using static FENTATIA.Localization.Keys.Generic;
using FENTATIA.Model.Extensions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;

namespace FENTATIA.UI.FunctionManagers.LinkPage.FlayoutFilter;

public class FlayoutFilterViewModel : FlyOutBaseViewModel
{
    /// <summary>
    /// The owner view model whose rows are filtered. It receives the search panel flag, the
    /// filtering mode and both criteria.
    /// </summary>
    private LinkPageViewModelBase _vm;
    private bool _showProviders;
    private bool _showLocations;
    private bool _hideModuleSignals;
    private bool _hideFunctionSignals;
    private int _filterMode;
    private IDictionary<int, string> _filterModeList;
    /// <summary>
    /// While true, UpdateFilter returns at once. Only LoadFilter sets it.
    /// </summary>
    private bool _disableUpdate;
    private bool _alsoUsed;

    private string _alsoUsedTxt = (string)Tree.ShowNotUsedOnly;


    /// <summary>
    /// The mode list comes from the settings data. Type and Name identify this flyout.
    /// </summary>
    public FlayoutFilterViewModel(LinkPageViewModelBase vm)
    {
        _vm = vm;
        FilterModeList = FENTATIA.ObjectModel.Settings.Data.FilterMode.GetFilterModeList();
        Type = "LinkPageFilter";
        Name = "Filter settings";
    }


    public bool ShowProviders
    {
        get => _showProviders;
        set
        {
            if (_showProviders == value) return;
            _showProviders = value;
            OnPropertyChanged(nameof(ShowProviders));
            UpdateFilter();
        }
    }

    public bool ShowLocations
    {
        get => _showLocations;
        set
        {
            if (_showLocations == value) return;
            _showLocations = value;
            OnPropertyChanged(nameof(ShowLocations));
            UpdateFilter();
        }
    }

    public bool HideModuleSignals
    {
        get => _hideModuleSignals;
        set
        {
            if (_hideModuleSignals == value) return;
            _hideModuleSignals = value;
            OnPropertyChanged(nameof(HideModuleSignals));
            UpdateFilter();
        }
    }

    public bool HideFunctionSignals
    {
        get => _hideFunctionSignals;
        set
        {
            if (_hideFunctionSignals == value) return;
            _hideFunctionSignals = value;
            OnPropertyChanged(nameof(HideFunctionSignals));
            UpdateFilter();
        }
    }

    public int FilterMode
    {
        get => _filterMode;
        set
        {
            if (_filterMode == value) return;
            _filterMode = value;
            OnPropertyChanged(nameof(FilterMode));
            UpdateFilter();
        }
    }

    public IDictionary<int, string> FilterModeList
    {
        get => _filterModeList;
        set
        {
            if (Equals(_filterModeList, value)) return;
            _filterModeList = value;
            OnPropertyChanged(nameof(FilterModeList));
        }
    }

    /// <summary>
    /// Sets the mode and the flags with updates suppressed, so none of them causes a refilter.
    /// One refilter then runs with the new mode and flags.
    /// </summary>
    public void LoadFilter(int mode, int opt)
    {
        // opt is read as LinkFilterEnum flags. For example, an opt with FilterLocals and
        // HideModuleSignals set turns ShowLocations and HideModuleSignals on and the other two
        // off. AlsoUsed is not part of opt and keeps its current value.
        _disableUpdate = true;
        FilterMode = mode;
        var fData = (LinkFilterEnum)opt;
        ShowLocations = fData.HasFlag(LinkFilterEnum.FilterLocals);
        ShowProviders = fData.HasFlag(LinkFilterEnum.FilterProviders);
        HideModuleSignals = fData.HasFlag(LinkFilterEnum.HideModuleSignals);
        HideFunctionSignals = fData.HasFlag(LinkFilterEnum.HideFunctionSignals);
        _disableUpdate = false;
        UpdateFilter();
    }


    public bool AlsoUsed
    {
        get => _alsoUsed;
        set
        {
            if (_alsoUsed == value) return;
            _alsoUsed = value;
            OnPropertyChanged(nameof(AlsoUsed));
            // The label switches between the two localized texts to match the new state.
            AlsoUsedTxt = _alsoUsed ? Tree.ShowNotUsedAlso.Localize() : Tree.ShowNotUsedOnly.Localize();
            UpdateFilter();
        }
    }

    public string AlsoUsedTxt
    {
        get => _alsoUsedTxt;
        set
        {
            if (_alsoUsedTxt == value) return;
            _alsoUsedTxt = value;
            OnPropertyChanged(nameof(AlsoUsedTxt));
        }
    }


    /// <summary>
    /// Modes 1 to 4 show the search panel with Auto, ParentBranch, EntireBranch or Smart filtering.
    /// Any other value, including 0, hides the panel and uses Auto. The criteria are always
    /// recomputed afterwards.
    /// </summary>
    public void UpdateFilter()
    {
        if (_disableUpdate) return;
        switch (FilterMode)
        {
            case 1:
                _vm.SearchPanel = true;
                _vm.FilterMode = TreeListFilteringMode.Auto;
                break;
            case 2:
                _vm.SearchPanel = true;
                _vm.FilterMode = TreeListFilteringMode.ParentBranch;
                break;
            case 3:
                _vm.SearchPanel = true;
                _vm.FilterMode = TreeListFilteringMode.EntireBranch;
                break;
            case 4:
                _vm.SearchPanel = true;
                _vm.FilterMode = TreeListFilteringMode.Smart;
                break;
            default:
                _vm.SearchPanel = false;
                _vm.FilterMode = TreeListFilteringMode.Auto;
                break;
        }

        UpdateFilterCriteria();
    }

    public void UpdateFilterCriteria()
    {
        IList<int> rowKeys = new List<int>();
        IList<int> parentRowKeys = new List<int>();
        int colData;
        // ShowLocations wins over ShowProviders. For example, if both are on, colData is 2. The
        // value is only passed to ChangedParentId on every row.
        if (ShowLocations)
            colData = 2;
        else if (ShowProviders)
            colData = 1;
        else
            colData = 0;

        var searchItems = new List<string>();
        // A search string that is quoted at both ends becomes one term with all quotes removed, so
        // "\"ab cd\"" gives "ab cd". Anything else is split at each single space, so consecutive
        // spaces produce empty terms, and an empty term is contained in every string. A null
        // string gives no terms.
        if (_vm.SearchString != null)
        {
            if (_vm.SearchString.StartsWith("\"") && _vm.SearchString.EndsWith("\""))
                searchItems.Add(_vm.SearchString.Replace("\"", ""));
            else
                searchItems = _vm.SearchString.Split(' ').ToList();
        }

        // First pass: the Ids of rows whose Sin contains any term are collected. In the second
        // pass, rows with one of these Ids as ParentId become visible.
        foreach (var row in _vm.RowsList)
        {
            if (row.Sin != null && searchItems.Any(searchItem =>
                    row.Sin.ToLower().Contains(searchItem.ToLower()))
                && !parentRowKeys.Contains(row.Id))
            {
                parentRowKeys.Add(row.Id);
            }
        }

        foreach (var row in _vm.RowsList)
        {
            // With no terms, every row passes the text test.
            var bVisible = searchItems.Count == 0;

            // Mode 0 needs any term to appear in Name or Path. Other modes need every term. For
            // example, with the terms "pump" and "start", a row named "pump A" passes in mode 0
            // only, unless "start" is in its Name or Path.
            switch (FilterMode)
            {
                case 0:
                    bVisible |= searchItems.Any(searchItem =>
                        row.Name.ToLower().Contains(searchItem.ToLower()) ||
                        row.Path.ToLower().Contains(searchItem.ToLower()));
                    break;
                default:
                    bVisible |= searchItems.All(searchItem =>
                        row.Name.ToLower().Contains(searchItem.ToLower()) ||
                        row.Path.ToLower().Contains(searchItem.ToLower()));
                    break;
            }

            // A match in Sin makes the row visible in every mode.
            if (row.Sin != null)
                bVisible = bVisible || searchItems.Any(searchItem =>
                    row.Sin.ToLower().Contains(searchItem.ToLower()));

            var bShowLoc = ShowLocations && row.Location != null;
            var bShowPro =
                ShowProviders && row.Signal == null && row.Location == null &&
                ((row.Function == null && !HideFunctionSignals) || (row.Module == null && !HideModuleSignals));
            var bShowSignal =
                (row.IsSignaFunction && !HideFunctionSignals) || (row.IsSignaModule && !HideModuleSignals);
            // The row passes the usage check if AlsoUsed is on, if the row is unused, or if it is
            // used by this function.
            var bUsed = AlsoUsed || !row.IsUsed || row.IsUsedInThisFunction;
            var bChecked = row.Checked;

            if (parentRowKeys.Contains(row.ParentId))
                bVisible = true;

            // A row is kept only if it passes the text test and it is a shown location, a shown
            // provider, checked, or a shown signal that passes the usage check. Checked rows still
            // need to pass the text test.
            if (!bVisible) continue;
            if (!(bShowLoc || bShowPro || bChecked || (bShowSignal && bUsed))) continue;
            rowKeys.Add(row.Id);
        }

        // Called on every row after the visible set is chosen, with the column choice made above.
        foreach (var importRow in _vm.RowsList)
            importRow.ChangedParentId(colData);

        _vm.FilterCriteriaRowAvailable = new InOperator("Id", rowKeys);

        // The selected set holds every checked row that has a Signal, whatever the search and the
        // flags.
        IList<int> rowKeysS = new List<int>();
        rowKeysS.AddRange(_vm.RowsList
            .Where(o => o.Signal != null && o.Checked)
            .Select(o => o.Id)
            .ToList());
        _vm.FilterCriteriaRowSelected = new InOperator("Id", rowKeysS);
    }

    protected override void OnOpenPanel()
    {
        // Opening this flyout shows the panel's command area.
        PanelCmdVisibility = System.Windows.Visibility.Visible;
    }
}
