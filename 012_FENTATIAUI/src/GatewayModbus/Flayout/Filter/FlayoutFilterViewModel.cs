/*
 * Holds the settings of a filter flyout and turns them into a DevExpress filter on the parent
 * GatewayModbusViewModel. Every setting setter raises PropertyChanged and then calls UpdateFilter.
 * UpdateFilter picks the tree filtering mode from FilterMode and builds an InOperator listing the
 * RowIds of ItemList rows that stay visible. Which rows are listed depends on two suppressible
 * groups, module and function, and on the HidePubblished and HideUnpubblished pair. DisabledFilter
 * and EnableFilter bracket batches of changes so the filter can be rebuilt once, by an explicit
 * UpdateFilter call afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.GatewayModbus;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using static FENTATIA.Localization.Keys.GatewayModbus;
using FENTATIA.Localization.Keys;
using DevExpress.Xpf.Grid;
using RegEnum = FENTATIA.Model.GatewayModbus.RegEnum;

namespace FENTATIA.UI.GatewayModbus.Flayout.Filter
{
    public class FlayoutFilterViewModel : FlyOutBaseViewModel
    {
        /// <summary>
        /// Parent tree view model: UpdateFilter reads its ItemList and writes its search settings
        /// and FilterCriteria.
        /// </summary>
        private readonly GatewayModbusViewModel _vm;
        private bool _HideModules;
        private bool _HideFunctions;
        private bool _ShowPropertyNotUsed;
        private int _filterMode;
        private bool _HidePubblished;
        private bool _HideUnpubblished;
        /// <summary>
        /// When true, UpdateFilter returns at once; DisabledFilter sets it and EnableFilter clears
        /// it.
        /// </summary>
        private bool _disableUpdateFilter;


        /// <summary>
        /// No filter is built here. All flags start false and FilterMode starts at 0 until a setter
        /// or UpdateFilter runs.
        /// </summary>
        public FlayoutFilterViewModel(GatewayModbusViewModel vm)
        {
            _vm = vm;
            Type = "GatewayModbusFilterSettings";
            Name = (string)FENTATIA.Localization.Keys.GatewayModbus.Filter.Title;
            FilterModeList = FENTATIA.ObjectModel.Settings.Data.FilterMode.GetFilterModeList();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the modules are hidden.
        /// </summary>
        public bool HideModules
        {
            get { return _HideModules; }
            set
            {
                // Every setting setter follows this pattern: an unchanged value is ignored, while
                // a new one is announced and the whole filter is rebuilt from ItemList.
                if (_HideModules != value)
                {
                    _HideModules = value;
                    OnPropertyChanged(nameof(HideModules));
                    UpdateFilter();
                }
            }
        }

        public bool HideFunctions
        {
            get { return _HideFunctions; }
            set
            {
                if (_HideFunctions != value)
                {
                    _HideFunctions = value;
                    OnPropertyChanged(nameof(HideFunctions));
                    UpdateFilter();
                }
            }
        }

        public bool ShowPropertyNotUsed
        {
            get { return _ShowPropertyNotUsed; }
            set
            {
                if (_ShowPropertyNotUsed != value)
                {
                    _ShowPropertyNotUsed = value;
                    OnPropertyChanged(nameof(ShowPropertyNotUsed));
                    UpdateFilter();
                }
            }
        }

        public int FilterMode
        {
            get { return _filterMode; }
            set
            {
                // A new mode reruns UpdateFilter, which maps the number onto the tree's search and
                // filtering behaviour.
                if (_filterMode != value)
                {
                    _filterMode = value;
                    OnPropertyChanged(nameof(FilterMode));
                    UpdateFilter();
                }
            }
        }

        public bool HidePubblished
        {
            get { return _HidePubblished; }
            set
            {
                if (_HidePubblished != value)
                {
                    _HidePubblished = value;
                    OnPropertyChanged(nameof(HidePubblished));
                    UpdateFilter();
                }
            }
        }

        public bool HideUnpubblished
        {
            get { return _HideUnpubblished; }
            set
            {
                if (_HideUnpubblished != value)
                {
                    _HideUnpubblished = value;
                    OnPropertyChanged(nameof(HideUnpubblished));
                    UpdateFilter();
                }

            }
        }

        /// <summary>
        /// Suspends rebuilding during a batch of setting changes; changes made meanwhile are stored
        /// and notified but not applied.
        /// </summary>
        public void DisabledFilter()
        {
            _disableUpdateFilter = true;
        }

        /// <summary>
        /// Resumes rebuilding but does not rebuild itself; call UpdateFilter afterwards to apply
        /// changes made while disabled.
        /// </summary>
        public void EnableFilter()
        {
            _disableUpdateFilter = false;
        }

        public void UpdateFilter()
        {
            if (_disableUpdateFilter)
                return;

            // Reset first, so that only mode 1 leaves the row-content check on.
            _vm.EnableCheckFiltered = false; // Function Mode #2 require to check each row for a specific content.
            var hideP = HidePubblished;
            var hideU = HideUnpubblished;
            var filterLevel = new List<string>();
            // Values outside 0 to 4 match no case: SearchPanelAllowFilterTree and FilteringMode
            // stay as they were, and the row check stays off.
            switch (FilterMode)
            {
                // Mode 0 keeps the search panel from filtering the tree. Every other mode lets it:
                // mode 1 also turns on the per-row check, and modes 2 to 4 each choose a
                // DevExpress node filtering mode.
                case 0:
                    _vm.SearchPanelAllowFilterTree = false;
                    _vm.FilteringMode = TreeListFilteringMode.Default;
                    break;
                case 1:
                    _vm.SearchPanelAllowFilterTree = true;
                    _vm.FilteringMode = TreeListFilteringMode.Default;
                    _vm.EnableCheckFiltered = true;
                    break;
                case 2:
                    _vm.SearchPanelAllowFilterTree = true;
                    _vm.FilteringMode = TreeListFilteringMode.FilterNodesStrict;
                    break;
                case 3:
                    _vm.SearchPanelAllowFilterTree = true;
                    _vm.FilteringMode = TreeListFilteringMode.FilterNodesNoAutoExpand;
                    break;
                case 4:
                    _vm.SearchPanelAllowFilterTree = true;
                    _vm.FilteringMode = TreeListFilteringMode.FilterNodesPopup;
                    break;
            }

            var filters = new List<DevExpress.Data.Filtering.CriteriaOperator>();
            filterLevel = new List<string>();


            // ALL is  false-false
            if (!(hideP && hideU))
            {
                // Module group: Module rows, Node rows that are not register functions, and
                // Property rows. Node and Property rows marked IsNotVisible are left out; Module
                // rows are not checked for it.
                if (!HideModules)
                {
                    // With hideU false, each flag test (flag == hideU || !flag == hideP) reduces
                    // to !flag when hideP is true, and to true otherwise. Example: with hideP
                    // true, a row with IsPublished false and DriverA true fails the DriverA test,
                    // since both sides are false. So only rows with none of the four flags stay,
                    // while with hideP false every row of these kinds passes.
                    if (!hideU)
                    {
                        filterLevel.AddRange(_vm.ItemList.Where(o => o.NodeType == RegEnum.NodeType.Module
                                                                  && (o.IsPublished == hideU || !o.IsPublished == hideP)
                                                                  && (o.DriverA == hideU || !o.DriverA == hideP)
                                                                  && (o.DriverB == hideU || !o.DriverB == hideP)
                                                                  && (o.DriverC == hideU || !o.DriverC == hideP)).Select(o => o.RowId).ToList());
                        // Register-function Node rows go to the function group instead, so each
                        // Node row can land in only one group.
                        filterLevel.AddRange(_vm.ItemList.Where(o => o.NodeType == RegEnum.NodeType.Node
                                                                  && !o.IsRegFunction
                                                                  && !o.IsNotVisible
                                                                  && (o.IsPublished == hideU || !o.IsPublished == hideP)
                                                                  && (o.DriverA == hideU || !o.DriverA == hideP)
                                                                  && (o.DriverB == hideU || !o.DriverB == hideP)
                                                                  && (o.DriverC == hideU || !o.DriverC == hideP)).Select(o => o.RowId).ToList());
                        filterLevel.AddRange(_vm.ItemList.Where(o => o.NodeType == RegEnum.NodeType.Property
                                                                  && !o.IsNotVisible
                                                                  && (o.IsPublished == hideU || !o.IsPublished == hideP)
                                                                  && (o.DriverA == hideU || !o.DriverA == hideP)
                                                                  && (o.DriverB == hideU || !o.DriverB == hideP)
                                                                  && (o.DriverC == hideU || !o.DriverC == hideP)).Select(o => o.RowId).ToList());
                    }
                    // Here hideP must be false, because both-true was excluded above. So this
                    // branch keeps rows with at least one of IsPublished, DriverA, DriverB or
                    // DriverC set.
                    if (hideU)
                    {
                        filterLevel.AddRange(_vm.ItemList.Where(o => o.NodeType == RegEnum.NodeType.Module
                                                                  && (o.IsPublished || o.DriverA || o.DriverB || o.DriverC)
                                                                ).Select(o => o.RowId).ToList());
                        filterLevel.AddRange(_vm.ItemList.Where(o => o.NodeType == RegEnum.NodeType.Node
                                                                  && !o.IsRegFunction
                                                                  && !o.IsNotVisible
                                                                  && (o.IsPublished || o.DriverA || o.DriverB || o.DriverC)
                                                                ).Select(o => o.RowId).ToList());
                        filterLevel.AddRange(_vm.ItemList.Where(o => o.NodeType == RegEnum.NodeType.Property
                                                                  && !o.IsNotVisible
                                                                  && (o.IsPublished || o.DriverA || o.DriverB || o.DriverC)
                                                                ).Select(o => o.RowId).ToList());
                    }
                }
                // The function group mirrors the module group with Driver rows, register-function
                // Node rows and Setting rows. IsNotVisible applies to Node and Setting rows only,
                // and the flag rules are the same.
                if (!HideFunctions)
                {
                    if (!hideU)
                    {
                        filterLevel.AddRange(_vm.ItemList.Where(o => o.NodeType == RegEnum.NodeType.Driver
                                                                  && (o.IsPublished == hideU || !o.IsPublished == hideP)
                                                                  && (o.DriverA == hideU || !o.DriverA == hideP)
                                                                  && (o.DriverB == hideU || !o.DriverB == hideP)
                                                                  && (o.DriverC == hideU || !o.DriverC == hideP)).Select(o => o.RowId).ToList());
                        filterLevel.AddRange(_vm.ItemList.Where(o => o.NodeType == RegEnum.NodeType.Node
                                                                  && o.IsRegFunction
                                                                  && !o.IsNotVisible
                                                                  && (o.IsPublished == hideU || !o.IsPublished == hideP)
                                                                  && (o.DriverA == hideU || !o.DriverA == hideP)
                                                                  && (o.DriverB == hideU || !o.DriverB == hideP)
                                                                  && (o.DriverC == hideU || !o.DriverC == hideP)).Select(o => o.RowId).ToList());
                        filterLevel.AddRange(_vm.ItemList.Where(o => o.NodeType == RegEnum.NodeType.Setting
                                                                  && !o.IsNotVisible
                                                                  && (o.IsPublished == hideU || !o.IsPublished == hideP)
                                                                  && (o.DriverA == hideU || !o.DriverA == hideP)
                                                                  && (o.DriverB == hideU || !o.DriverB == hideP)
                                                                  && (o.DriverC == hideU || !o.DriverC == hideP)).Select(o => o.RowId).ToList());
                    }

                    if (hideU)
                    {
                        filterLevel.AddRange(_vm.ItemList.Where(o => o.NodeType == RegEnum.NodeType.Driver
                                                                  && (o.IsPublished || o.DriverA || o.DriverB || o.DriverC)
                                                                ).Select(o => o.RowId).ToList());
                        filterLevel.AddRange(_vm.ItemList.Where(o => o.NodeType == RegEnum.NodeType.Node
                                                                  && o.IsRegFunction
                                                                  && !o.IsNotVisible
                                                                  && (o.IsPublished || o.DriverA || o.DriverB || o.DriverC)
                                                                ).Select(o => o.RowId).ToList());
                        filterLevel.AddRange(_vm.ItemList.Where(o => o.NodeType == RegEnum.NodeType.Setting
                                                                  && !o.IsNotVisible
                                                                  && (o.IsPublished || o.DriverA || o.DriverB || o.DriverC)
                                                                ).Select(o => o.RowId).ToList());
                    }
                }
            }

            // The filter is an allow-list: rows whose RowId was not collected are filtered out,
            // including every NodeType not named above. Each query targets a distinct kind of row,
            // and the two branches exclude each other, so a row is added at most once.
            filters.Add(new DevExpress.Data.Filtering.InOperator(nameof(GatewayModbusRowViewModel.RowId), filterLevel));


            // Combining starts from null; with the single criterion added above, the result is
            // that InOperator.
            DevExpress.Data.Filtering.CriteriaOperator criteria = null;

            foreach (var item in filters)
            {
                criteria &= item;
            }

            // This replaces the previous criteria entirely, so each call rebuilds from scratch
            // rather than narrowing the last result.
            _vm.FilterCriteria = criteria;
        }

        /// <summary>
        /// Maps mode number to display text and is filled once in the constructor. The setter
        /// compares with Equals, which for dictionaries means reference identity.
        /// </summary>
        private IDictionary<int, string> _FilterModeList;
        public IDictionary<int, string> FilterModeList
        {
            get { return _FilterModeList; }
            set
            {
                if (Equals(_FilterModeList, value))
                    return;
                _FilterModeList = value;
                OnPropertyChanged(nameof(FilterModeList));
            }
        }
    }
}
