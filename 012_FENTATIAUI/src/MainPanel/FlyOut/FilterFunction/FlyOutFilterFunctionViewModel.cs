/*
 * Drives the function-tree filter flyout. It restores and saves a filter mode in the IDE settings
 * and pushes search-panel and tree filtering options into the shared MainPanelViewModel. Changing
 * FilterMode runs UpdateFilter, which saves the choice, sets the main view model's function-tree
 * options and then calls its UpdateFilterCriteriaFun. GetFilerCriteria builds an Id criteria from
 * the main view model's function lists. LoadFilter sets _disableUpdate around its writes so that
 * restoring values does not trigger UpdateFilter.
 */
using DevExpress.Data.Filtering;
using Keys = FENTATIA.Localization.Keys;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.Localization;
using static FENTATIA.UI.MainPanel.Components.FlyOutBase.FlyOutBaseViewModel;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;


namespace FENTATIA.UI.MainPanel.FlyOut.FilterFunction
{
    /// <summary>
    /// FlyOutFilterFunctionViewModel
    /// </summary>
    public class FlyOutFilterFunctionViewModel : FlyOutBaseViewModel
    {
        #region Construction

        /// <summary>
        /// Main panel view model that receives the function-tree options and supplies the id lists
        /// read by GetFilerCriteria; it is set once, in the constructor.
        /// </summary>
        private readonly MainPanelViewModel _vm;

        /// <summary>
        /// Контруктор
        /// </summary>
        /// <param name="vm"></param>
        public FlyOutFilterFunctionViewModel(MainPanelViewModel vm)
        {
            _vm = vm;

            // Type tags this flyout for FlyOutBaseViewModel, and Name takes the localization key
            // of its title.
            Type = "FilterFunction";
            Name = Keys.MainPanel.Filter.Functions.Title;

            // Options for FilterMode, filled once here and not replaced elsewhere in this class.
            FilterModeList = FENTATIA.ObjectModel.Settings.Data.FilterMode.GetFilterModeList();
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// Visibility form of FilterModeIsVisible for the view; it starts Collapsed and only
        /// UpdateFilter sets it.
        /// </summary>
        private Visibility _filterModeVisibility = Visibility.Collapsed;

        /// <summary>     
        /// Видимость фильтра выбора настроек фильтра     
        /// </summary>     
        public Visibility FilterModeVisibility
        {
            get => _filterModeVisibility;
            set
            {
                if (_filterModeVisibility == value)
                    return;
                _filterModeVisibility = value;

                OnPropertyChanged(nameof(FilterModeVisibility));
            }
        }

        private bool _filterModeIsVisible;

        /// <summary>     
        /// Видимость фильтра выбора настроек фильтра     
        /// </summary>     
        public bool FilterModeIsVisible
        {
            get => _filterModeIsVisible;
            set
            {
                if (_filterModeIsVisible == value)
                    return;
                _filterModeIsVisible = value;

                OnPropertyChanged(nameof(FilterModeIsVisible));
            }
        }

        /// <summary>
        /// Selected filter mode; a change that passes the equality guard calls UpdateFilter, unless
        /// LoadFilter has set _disableUpdate.
        /// </summary>
        private int _filterMode;

        /// <summary>
        /// Режим фильтра
        /// </summary>
        public int FilterMode
        {
            get => _filterMode;
            set
            {
                if (_filterMode == value)
                    return;
                _filterMode = value;

                OnPropertyChanged(nameof(FilterMode));

                UpdateFilter();
            }
        }

        private IDictionary<int, string> _filterModeList;

        /// <summary>
        /// Список режимов фильтра
        /// </summary>
        public IDictionary<int, string> FilterModeList
        {
            get => _filterModeList;
            set
            {
                if (Equals(_filterModeList, value))
                    return;
                _filterModeList = value;

                OnPropertyChanged(nameof(FilterModeList));
            }
        }

        /// <summary>
        /// True while LoadFilter restores saved values, so the FilterMode setter does not run
        /// UpdateFilter and write the settings back mid-load.
        /// </summary>
        private bool _disableUpdate;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Load filter
        /// </summary>
        public void LoadFilter()
        {
            // UpdateFilter is not called at the end, so the main view model keeps its current
            // options until FilterMode next changes; if the stored mode equals the current one,
            // the setter returns early and nothing at all happens.
            _disableUpdate = true;
            _ = WorkSpace.GetIdeSettings().FilterOptFun;

            FilterMode = WorkSpace.GetIdeSettings().FilterModeFun;
            _disableUpdate = false;
        }

        /// <summary>
        /// Update filter
        /// </summary>
        public void UpdateFilter()
        {

            // Skips everything while LoadFilter is restoring values.
            if (_disableUpdate == true) return;


            // No option flags are collected for functions, so every update stores zero in
            // FilterOptFun.
            FilterFunEnum filter = 0;

            WorkSpace.GetIdeSettings().FilterOptFun = (int)filter;

            // The tool-wide ShowFilterMode setting decides whether the mode selector is shown and
            // whether FilterMode is applied at all.
            FilterModeIsVisible = WorkSpace.GetToolSettings().ShowFilterMode;
            if (FilterModeIsVisible)
            {
                FilterModeVisibility = Visibility.Visible;
                // Mode 1 allows tree filtering with mode None, 2 with Filtered, 3 with
                // FilteredPopup and 4 with Smart; 0 or any other value, such as 7, turns tree
                // filtering off. FilterMode 3 thus gives SearchPanelAllowFilterTreeFun true and
                // FilterModeFun FilteredPopup.
                switch (FilterMode)
                {
                    default:
                        _vm.SearchPanelAllowFilterTreeFun = false;
                        _vm.FilterModeFun = TreeListFilteringMode.None;
                        break;
                    case 1:
                        _vm.SearchPanelAllowFilterTreeFun = true;
                        _vm.FilterModeFun = TreeListFilteringMode.None;
                        break;
                    case 2:
                        _vm.SearchPanelAllowFilterTreeFun = true;
                        _vm.FilterModeFun = TreeListFilteringMode.Filtered;
                        break;
                    case 3:
                        _vm.SearchPanelAllowFilterTreeFun = true;
                        _vm.FilterModeFun = TreeListFilteringMode.FilteredPopup;
                        break;
                    case 4:
                        _vm.SearchPanelAllowFilterTreeFun = true;
                        _vm.FilterModeFun = TreeListFilteringMode.Smart;
                        break;
                }
            }
            else
            {

                // With the selector hidden, the saved mode is ignored and tree filtering stays
                // allowed with mode None.
                _vm.SearchPanelAllowFilterTreeFun = true;
                _vm.FilterModeFun = TreeListFilteringMode.None;
                FilterModeVisibility = Visibility.Collapsed;
            }
            // The mode is saved whether or not the selector is shown, so hiding the selector keeps
            // the chosen value.
            WorkSpace.GetIdeSettings().FilterModeFun = FilterMode;

            // Runs last, after all options above are set on the main view model.
            _vm.UpdateFilterCriteriaFun();

        }

        /// <summary>
        /// Get filter criteria
        /// </summary>
        public CriteriaOperator GetFilerCriteria()
        {
            // Gathers the function ids and the used and unused function signal ids, then drops any
            // id listed as not visible or system-hidden.
            var criterias = new List<CriteriaOperator>();

            #region IntIds

            var intIds = new List<int>();
            intIds.AddRange(_vm.FilterListFunction);
            intIds.AddRange(_vm.FilterListFunctionSignalUsed);
            intIds.AddRange(_vm.FilterListFunctionSignalNotUsed);
            // List.Remove drops only the first match, so an id gathered twice keeps one copy: [5,
            // 5, 6] minus not-visible [5] leaves [5, 6].
            foreach (var item in _vm.FilterListNotVisible.ToList())
            {
                if (intIds.Contains(item))
                    intIds.Remove(item);
            }
            foreach (var item in _vm.FilterListNotVisibleSystem.ToList())
            {
                if (intIds.Contains(item))
                    intIds.Remove(item);
            }

            criterias.Add(new InOperator("Id", intIds));

            #endregion IntIds

            // CriteriaOperator's & treats the null start as absent, so with this single entry the
            // result is the InOperator itself.
            CriteriaOperator result = null;
            foreach (var criteria in criterias)
            {
                result &= criteria;
            }

            return result;
        }

        #endregion Methods
    }
}
