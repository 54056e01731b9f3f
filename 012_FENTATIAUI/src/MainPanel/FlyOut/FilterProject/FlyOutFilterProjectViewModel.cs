/*
 * Drives the project-tree filter flyout. Five switches (modules, only used, functions, delete,
 * full path) and a filter mode are restored from and saved to the IDE settings, and tree filtering
 * options are pushed into the shared MainPanelViewModel. A change to any switch or to the mode
 * runs UpdateFilter, which refreshes the OnlyUsed label and visibility, packs the switches into
 * FilterPrjEnum flags, sets the project-tree options and calls _vm.UpdateFilterCriteriaPrj.
 * GetFilerCriteria assembles the Id criteria from the main view model's project, function and
 * module lists according to the switches. LoadFilter sets _disableUpdate around its writes so that
 * restoring does not run UpdateFilter once per switch.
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


namespace FENTATIA.UI.MainPanel.FlyOut.FilterProject
{
    /// <summary>
    /// FlyOutFilterProjectViewModel
    /// </summary>
    public class FlyOutFilterProjectViewModel : FlyOutBaseViewModel
    {
        #region Construction

        /// <summary>
        /// Main panel view model that receives the project-tree options and supplies the id lists
        /// used by GetFilerCriteria.
        /// </summary>
        private readonly MainPanelViewModel _vm;

        /// <summary>
        /// Контруктор
        /// </summary>
        /// <param name="vm"></param>
        public FlyOutFilterProjectViewModel(MainPanelViewModel vm)
        {
            _vm = vm;

            // Type tags this flyout for FlyOutBaseViewModel, and Name takes the localization key
            // of its title.
            Type = "FilterProject";
            Name = Keys.MainPanel.Filter.Project.Title;

            FilterModeList = FENTATIA.ObjectModel.Settings.Data.FilterMode.GetFilterModeList();

            // At construction OnlyUsed and ShowModules are still false, so the label gets the All
            // key and the switch starts Collapsed; UpdateFilter recomputes both later.
            OnlyUsedText = OnlyUsed ? Keys.MainPanel.Filter.Signal.Used : Keys.MainPanel.Filter.Signal.All;
            OnlyUsedVisibility = ShowModules ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// The OnlyUsed switch is shown only while ShowModules is on, because OnlyUsed affects only
        /// the module ids in GetFilerCriteria.
        /// </summary>
        private Visibility _onlyUsedVisibility;

        /// <summary>
        /// Видимость слайдера
        /// </summary>
        public Visibility OnlyUsedVisibility
        {
            get => _onlyUsedVisibility;
            set
            {
                if (_onlyUsedVisibility == value)
                    return;
                _onlyUsedVisibility = value;

                OnPropertyChanged(nameof(OnlyUsedVisibility));
            }
        }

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
        /// Adds the group and module ids to the criteria and makes the OnlyUsed switch visible.
        /// </summary>
        private bool _showModules;

        /// <summary>
        /// Показывать Модуля
        /// </summary>
        public bool ShowModules
        {
            get => _showModules;
            set
            {
                if (_showModules == value)
                    return;
                _showModules = value;

                OnPropertyChanged(nameof(ShowModules));

                UpdateFilter();
            }
        }

        /// <summary>
        /// Applies only with ShowModules on; when true, the unused module ids and unused module
        /// signal ids are left out.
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

                UpdateFilter();
            }
        }

        /// <summary>
        /// Adds the function ids and function signal ids to the criteria.
        /// </summary>
        private bool _showFunctions;

        /// <summary>
        /// Показывать Функции
        /// </summary>
        public bool ShowFunctions
        {
            get => _showFunctions;
            set
            {
                if (_showFunctions == value)
                    return;
                _showFunctions = value;

                OnPropertyChanged(nameof(ShowFunctions));

                UpdateFilter();
            }
        }

        /// <summary>
        /// Stored as the Delete flag; GetFilerCriteria does not read it.
        /// </summary>
        private bool _showDelete;

        /// <summary>
        /// Показывать Удаление
        /// </summary>
        public bool ShowDelete
        {
            get => _showDelete;
            set
            {
                if (_showDelete == value)
                    return;
                _showDelete = value;

                OnPropertyChanged(nameof(ShowDelete));

                UpdateFilter();
            }
        }

        /// <summary>
        /// Stored as the FullPath flag; GetFilerCriteria does not read it.
        /// </summary>
        private bool _showPath;

        /// <summary>
        /// Показывать Путь
        /// </summary>
        public bool ShowPath
        {
            get => _showPath;
            set
            {
                if (_showPath == value)
                    return;
                _showPath = value;

                OnPropertyChanged(nameof(ShowPath));

                UpdateFilter();
            }
        }

        /// <summary>
        /// Only UpdateFilter sets it, from the tool-wide ShowFilterMode setting; it starts
        /// Collapsed.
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

        /// <summary>
        /// Selected mode; a change that passes the guard runs UpdateFilter unless _disableUpdate is
        /// set.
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
        /// True while LoadFilter restores values, so none of the six guarded setters that call
        /// UpdateFilter runs it mid-load.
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
            // Each switch is restored with HasFlag on the saved FilterOptPrj. UpdateFilter is not
            // called at the end, so the label, the switch visibility and the main view model's
            // options stay as they were until the next change.
            var filter = (FilterPrjEnum)WorkSpace.GetIdeSettings().FilterOptPrj;

            ShowModules = filter.HasFlag(FilterPrjEnum.Modules);
            OnlyUsed = filter.HasFlag(FilterPrjEnum.OnlyUsed);
            ShowFunctions = filter.HasFlag(FilterPrjEnum.Functions);
            ShowDelete = filter.HasFlag(FilterPrjEnum.Delete);
            ShowPath = filter.HasFlag(FilterPrjEnum.FullPath);
            FilterMode = WorkSpace.GetIdeSettings().FilterModePrj;
            _disableUpdate = false;
        }

        /// <summary>
        /// Update filter
        /// </summary>
        public void UpdateFilter()
        {
            // Skips everything while LoadFilter is restoring values, including the label refresh.
            if (_disableUpdate == true) return;

            OnlyUsedText = OnlyUsed ? Keys.MainPanel.Filter.Signal.Used : Keys.MainPanel.Filter.Signal.All;
            OnlyUsedVisibility = ShowModules ? Visibility.Visible : Visibility.Collapsed;

            // Packs the switches into flags starting from zero. OnlyUsed adds either OnlyUsed or
            // All, and each other switch adds its flag or nothing. For example, ShowModules and
            // OnlyUsed on with the others off gives OnlyUsed | Modules.
            FilterPrjEnum filter = 0;
            filter |= OnlyUsed ? FilterPrjEnum.OnlyUsed : FilterPrjEnum.All;
            filter |= ShowFunctions ? FilterPrjEnum.Functions : 0;
            filter |= ShowModules ? FilterPrjEnum.Modules : 0;
            filter |= ShowDelete ? FilterPrjEnum.Delete : 0;
            filter |= ShowPath ? FilterPrjEnum.FullPath : 0;

            WorkSpace.GetIdeSettings().FilterOptPrj = (int)filter;

            // The mode is applied and saved only when the tool-wide ShowFilterMode setting is on;
            // otherwise the stored FilterModePrj keeps its previous value.
            if (WorkSpace.GetToolSettings().ShowFilterMode)
            {
                FilterModeVisibility = Visibility.Visible;
                // Mode 1 allows tree filtering with mode None, 2 with Filtered, 3 with
                // FilteredPopup and 4 with Smart; 0 or any other value disables tree filtering.
                // FilterMode 2 thus gives SearchPanelAllowFilterTreePrj true and FilterModePrj
                // Filtered.
                switch (FilterMode)
                {
                    default:
                        _vm.SearchPanelAllowFilterTreePrj = false;
                        _vm.FilterModePrj = TreeListFilteringMode.None;
                        break;
                    case 1:
                        _vm.SearchPanelAllowFilterTreePrj = true;
                        _vm.FilterModePrj = TreeListFilteringMode.None;
                        break;
                    case 2:
                        _vm.SearchPanelAllowFilterTreePrj = true;
                        _vm.FilterModePrj = TreeListFilteringMode.Filtered;
                        break;
                    case 3:
                        _vm.SearchPanelAllowFilterTreePrj = true;
                        _vm.FilterModePrj = TreeListFilteringMode.FilteredPopup;
                        break;
                    case 4:
                        _vm.SearchPanelAllowFilterTreePrj = true;
                        _vm.FilterModePrj = TreeListFilteringMode.Smart;
                        break;
                }
                WorkSpace.GetIdeSettings().FilterModePrj = FilterMode;
            }
            else
            {
                // With the selector hidden, tree filtering stays allowed with mode None, whatever
                // FilterMode holds.
                _vm.SearchPanelAllowFilterTreePrj = true;
                _vm.FilterModePrj = TreeListFilteringMode.None;
                FilterModeVisibility = Visibility.Collapsed;
            }
            // Runs in both branches, after all options are set.
            _vm.UpdateFilterCriteriaPrj();
        }

        /// <summary>
        /// Get filter criteria
        /// </summary>
        public CriteriaOperator GetFilerCriteria()
        {
            var criterias = new List<CriteriaOperator>();

            #region IntIds

            // Project ids are always included. Function ids are added only with ShowFunctions on.
            // With ShowModules on, group, used module and used module signal ids are added, plus
            // the unused ones when OnlyUsed is off. With both switches off, only FilterListProject
            // remains before hidden ids are removed.
            var intIds = new List<int>();
            intIds.AddRange(_vm.FilterListProject);
            if (ShowFunctions)
            {
                intIds.AddRange(_vm.FilterListFunction);
                intIds.AddRange(_vm.FilterListFunctionSignalUsed);
                intIds.AddRange(_vm.FilterListFunctionSignalNotUsed);
            }
            if (ShowModules)
            {
                intIds.AddRange(_vm.FilterListGroup);
                intIds.AddRange(_vm.FilterListModuleUsed);
                intIds.AddRange(_vm.FilterListModuleSignalUsed);
                if (OnlyUsed == false)
                {
                    intIds.AddRange(_vm.FilterListModuleNotUsed);
                    intIds.AddRange(_vm.FilterListModuleSignalNotUsed);
                }
            }
            // Not-visible and system-hidden ids are removed afterwards. List.Remove drops only the
            // first match, so [3, 3] minus [3] leaves [3].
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
