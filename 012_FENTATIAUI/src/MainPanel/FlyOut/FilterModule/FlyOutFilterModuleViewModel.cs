/*
 * Drives the module-tree filter flyout. It restores and saves an OnlyUsed flag and a filter mode
 * in the IDE settings and pushes search-panel and tree filtering options into the shared
 * MainPanelViewModel. Changing OnlyUsed or FilterMode runs UpdateFilter, which saves both, sets
 * the main view model's module-tree options and then calls its UpdateFilterList and
 * UpdateFilterCriteriaMod. GetFilerCriteria builds an Id criteria from the main view model's
 * module lists, chosen by its SelectedFilterAvailable value. LoadFilter sets _disableUpdate around
 * its writes so that restoring values does not trigger UpdateFilter.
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


namespace FENTATIA.UI.MainPanel.FlyOut.FilterModule
{
    /// <summary>
    /// FlyOutFilterModuleViewModel
    /// </summary>
    public class FlyOutFilterModuleViewModel : FlyOutBaseViewModel
    {
        #region Construction

        /// <summary>
        /// Main panel view model that receives the module-tree options and supplies both the id
        /// lists and the SelectedFilterAvailable value read by GetFilerCriteria.
        /// </summary>
        private readonly MainPanelViewModel _vm;

        /// <summary>
        /// Контруктор
        /// </summary>
        /// <param name="vm"></param>
        public FlyOutFilterModuleViewModel(MainPanelViewModel vm)
        {
            _vm = vm;

            // Type tags this flyout for FlyOutBaseViewModel, and Name takes the localization key
            // of its title.
            Type = "FilterModule";
            Name = Keys.MainPanel.Filter.Modules.Title;

            // Options for FilterMode, filled once here.
            FilterModeList = FENTATIA.ObjectModel.Settings.Data.FilterMode.GetFilterModeList();
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// Localized label for the OnlyUsed switch. Only the OnlyUsed setter sets it, so it stays
        /// null until OnlyUsed first changes.
        /// </summary>
        private string _onlyUsedText;

        /// <summary>
        /// Название слайдера
        /// </summary>
        public string OnlyUsedText
        {
            get => _onlyUsedText;
            set
            {
                if (string.Equals(_onlyUsedText, value, StringComparison.Ordinal))
                    return;

                _onlyUsedText = value;

                OnPropertyChanged(nameof(OnlyUsedText));
            }
        }

        /// <summary>
        /// Whether only used modules are wanted; it is stored as the OnlyUsed flag in FilterOptMod.
        /// </summary>
        private bool _onlyUsed;

        /// <summary>
        /// Только необходимые
        /// </summary>
        public bool OnlyUsed
        {
            get => _onlyUsed;
            set
            {
                if (_onlyUsed == value)
                    return;
                _onlyUsed = value;

                OnPropertyChanged(nameof(OnlyUsed));

                // Refreshes the label before UpdateFilter runs, and does so even while LoadFilter
                // has updates disabled.
                OnlyUsedText = OnlyUsed ? Keys.MainPanel.Filter.Signal.Used.Localize() : Keys.MainPanel.Filter.Signal.All.Localize();

                UpdateFilter();
            }
        }

        /// <summary>
        /// Visibility form of FilterModeIsVisible; it starts Collapsed and only UpdateFilter sets
        /// it.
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
        /// Selected mode; a change that passes the guard calls UpdateFilter unless _disableUpdate
        /// is set.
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
        /// True while LoadFilter restores values, so the OnlyUsed and FilterMode setters do not run
        /// UpdateFilter mid-load.
        /// </summary>
        private bool _disableUpdate;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Load filter
        /// </summary>
        public void LoadFilter()
        {
            _disableUpdate = true;
            // Reads the saved option flags, and HasFlag then restores OnlyUsed. UpdateFilter is
            // not called afterwards, so loading does not update the main view model.
            var filter = (FilterModEnum)WorkSpace.GetIdeSettings().FilterOptMod;

            OnlyUsed = filter.HasFlag(FilterModEnum.OnlyUsed);
            FilterMode = WorkSpace.GetIdeSettings().FilterModeMod;
            _disableUpdate = false;
        }

        /// <summary>
        /// Update filter
        /// </summary>
        public void UpdateFilter()
        {

            if (_disableUpdate == true) return;

            // Builds the flags from zero, adding OnlyUsed when the switch is on and All when it is
            // off.
            FilterModEnum filter = 0;
            filter |= OnlyUsed ? FilterModEnum.OnlyUsed : FilterModEnum.All;

            WorkSpace.GetIdeSettings().FilterOptMod = (int)filter;

            // The tool-wide ShowFilterMode setting decides whether the selector is shown and
            // whether FilterMode is applied.
            FilterModeIsVisible = WorkSpace.GetToolSettings().ShowFilterMode;

            if (FilterModeIsVisible)
            {
                FilterModeVisibility = Visibility.Visible;
                // Mode 1 allows tree filtering with mode None, 2 with Filtered, 3 with
                // FilteredPopup and 4 with Smart; 0 or any other value, such as 9, disables tree
                // filtering. FilterMode 4 thus gives SearchPanelAllowFilterTreeMod true and
                // FilterModeMod Smart.
                switch (FilterMode)
                {
                    default:
                        _vm.SearchPanelAllowFilterTreeMod = false;
                        _vm.FilterModeMod = TreeListFilteringMode.None;
                        break;
                    case 1:
                        _vm.SearchPanelAllowFilterTreeMod = true;
                        _vm.FilterModeMod = TreeListFilteringMode.None;
                        break;
                    case 2:
                        _vm.SearchPanelAllowFilterTreeMod = true;
                        _vm.FilterModeMod = TreeListFilteringMode.Filtered;
                        break;
                    case 3:
                        _vm.SearchPanelAllowFilterTreeMod = true;
                        _vm.FilterModeMod = TreeListFilteringMode.FilteredPopup;
                        break;
                    case 4:
                        _vm.SearchPanelAllowFilterTreeMod = true;
                        _vm.FilterModeMod = TreeListFilteringMode.Smart;
                        break;
                }
            }
            else
            {
                // Only the filtering mode is reset here; SearchPanelAllowFilterTreeMod keeps
                // whatever value it last had.
                _vm.FilterModeMod = TreeListFilteringMode.None;
                FilterModeVisibility = Visibility.Collapsed;
            }
            // The mode is saved whether or not the selector is shown.
            WorkSpace.GetIdeSettings().FilterModeMod = FilterMode;
            // Both calls run after every option above is set, with the list refresh ahead of the
            // criteria update.
            _vm.UpdateFilterList();
            _vm.UpdateFilterCriteriaMod();


        }

        /// <summary>
        /// Get filter criteria
        /// </summary>
        public CriteriaOperator GetFilerCriteria()
        {
            var criterias = new List<CriteriaOperator>();

            #region IntIds

            // The choice comes from the main view model's SelectedFilterAvailable, not from
            // OnlyUsed. A value of 1 takes the used module and used module signal ids, 2 takes the
            // unused ones, and any other value takes all five lists. Only that last case adds
            // FilterListGroup.
            var intIds = new List<int>();
            if (_vm.SelectedFilterAvailable == 1)
            {
                intIds.AddRange(_vm.FilterListModuleUsed);
                intIds.AddRange(_vm.FilterListModuleSignalUsed);
            }
            else if (_vm.SelectedFilterAvailable == 2)
            {
                intIds.AddRange(_vm.FilterListModuleNotUsed);
                intIds.AddRange(_vm.FilterListModuleSignalNotUsed);
            }
            else
            {
                intIds.AddRange(_vm.FilterListModuleUsed);
                intIds.AddRange(_vm.FilterListModuleSignalUsed);
                intIds.AddRange(_vm.FilterListGroup);
                intIds.AddRange(_vm.FilterListModuleNotUsed);
                intIds.AddRange(_vm.FilterListModuleSignalNotUsed);
            }
            // List.Remove drops only the first match, so a duplicate id keeps a copy: [4, 4, 8]
            // minus not-visible [4] leaves [4, 8].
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

            // CriteriaOperator's & treats the null start as absent, so the single InOperator is
            // returned as is.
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
