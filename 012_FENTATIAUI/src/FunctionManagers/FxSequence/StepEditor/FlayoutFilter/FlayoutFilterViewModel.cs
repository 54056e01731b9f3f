/*
 * Drives a filter flyout for the step editor. It offers a list of filter modes and translates the
 * selected integer into two settings on the owning StepEditorViewModel: whether the search panel
 * filters the tree, and which tree-list filtering mode applies.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSequence.StepEditor.FlayoutFilter;

public class FlayoutFilterViewModel : BaseViewModel
{
    StepEditorViewModel _vm;
    public FlayoutFilterViewModel(StepEditorViewModel vm)
    {
        _vm = vm;

        // The fully qualified name is needed because the FilterMode property of this class hides
        // the FilterMode type.
        FilterModeList = FENTATIA.ObjectModel.Settings.Data.FilterMode.GetFilterModeList();
    }
    bool isOpen;

    public bool IsOpen
    {
        get { return isOpen; }
        set
        {
            if (isOpen == value)
                return;

            isOpen = value;

            OnPropertyChanged(nameof(IsOpen));
        }
    }

    int _filterMode;

    public int FilterMode
    {
        get { return _filterMode; }
        set
        {
            if (_filterMode == value)
                return;

            _filterMode = value;

            OnPropertyChanged(nameof(FilterMode));

            // The step editor is updated only on change, so the initial value 0 is never pushed to
            // it until another mode is selected.
            UpdateFilterMode();
        }
    }
    void UpdateFilterMode()
    {
        // None turns tree filtering off with Auto mode, and every other listed mode turns it on.
        // For example, ShowSelected selects EntireBranch.
        switch (FilterMode)
        {
            case (int)EFilterMode.None:
                _vm.SearchPanelAllowFilterTree = false;
                _vm.FilterMode = DevExpress.Xpf.Grid.TreeListFilteringMode.Auto;
                break;
            case (int)EFilterMode.Both:
                _vm.SearchPanelAllowFilterTree = true;
                _vm.FilterMode = DevExpress.Xpf.Grid.TreeListFilteringMode.Auto;
                break;
            case (int)EFilterMode.Show:
                _vm.SearchPanelAllowFilterTree = true;
                _vm.FilterMode = DevExpress.Xpf.Grid.TreeListFilteringMode.ParentBranch;
                break;
            case (int)EFilterMode.ShowSelected:
                _vm.SearchPanelAllowFilterTree = true;
                _vm.FilterMode = DevExpress.Xpf.Grid.TreeListFilteringMode.EntireBranch;
                break;
            case (int)EFilterMode.ShowCheckedAndParents:
                _vm.SearchPanelAllowFilterTree = true;
                _vm.FilterMode = DevExpress.Xpf.Grid.TreeListFilteringMode.Nodes;
                break;
            // Unknown values leave the step editor settings as they were.
            default:
                break;
        }
    }
    IDictionary<int, string> _filterModeList;

    public IDictionary<int, string> FilterModeList
    {
        get { return _filterModeList; }
        set
        {
            if (Equals(_filterModeList, value))
                return;

            _filterModeList = value;

            OnPropertyChanged(nameof(FilterModeList));
        }
    }
}
