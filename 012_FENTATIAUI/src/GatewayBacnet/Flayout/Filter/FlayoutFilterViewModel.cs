/*
 * Holds the filter choices for the gateway BACnet flyout: five boolean hide/show switches and a
 * numeric filter mode picked from a list built at construction. Each real change to a switch or to
 * the mode is announced for binding and then makes the owning GatewayBacnetViewModel run
 * UpdateFilter, so the parent view follows the flyout while the user edits it. The mode setter
 * also sets the parent's EnableCheckFiltered flag.
 */
using System;
using System.Collections.Generic;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using System.Net.NetworkInformation;
using System.Windows;
using FENTATIA.ObjectModel.Settings.Data;

namespace FENTATIA.UI.GatewayBacnet.Flayout.Filter
{
    public class FlayoutFilterViewModel : FlyOutBaseViewModel
    {
        /// <summary>
        /// Owning view model that every setter calls back into. The constructor does not check it,
        /// so a null value surfaces as a NullReferenceException on the first real change.
        /// </summary>
        private GatewayBacnetViewModel _vm;
        public FlayoutFilterViewModel(GatewayBacnetViewModel vm)
        {
            _vm = vm;
            Type = "GatewayBacnetFilterSettings";
            Name = FENTATIA.Localization.Keys.GatewayBacnet.Filter.Title;

            // The mode choices are built once here and change later only through the
            // FilterModeList setter.
            FilterModeList = FENTATIA.ObjectModel.Settings.Data.FilterMode.GetFilterModeList();


        }

        /// <summary>
        /// Each bool switch below runs in the same order: store the value, notify bindings, then
        /// call UpdateFilter. Assigning the current value does nothing, so there is no redundant
        /// filter run.
        /// </summary>
        public bool HideModules
        {
            get => _HideModules;
            set
            {
                if (_HideModules != value)
                {
                    _HideModules = value;
                    OnPropertyChanged(nameof(HideModules));
                    _vm.UpdateFilter();
                }
            }
        }
        private bool _HideModules = default;

        public bool HideFunctions
        {
            get => _HideFunctions;
            set
            {
                if (_HideFunctions != value)
                {
                    _HideFunctions = value;
                    OnPropertyChanged(nameof(HideFunctions));
                    _vm.UpdateFilter();
                }
            }
        }
        private bool _HideFunctions = default;

        public bool ShowPropertyNotUsed
        {
            get => _ShowPropertyNotUsed;
            set
            {
                if (_ShowPropertyNotUsed != value)
                {
                    _ShowPropertyNotUsed = value;
                    OnPropertyChanged(nameof(ShowPropertyNotUsed));
                    _vm.UpdateFilter();
                }
            }
        }
        private bool _ShowPropertyNotUsed = default;

        public bool HidePubblished
        {
            get => _HidePubblished;
            set
            {
                if (_HidePubblished != value)
                {
                    _HidePubblished = value;
                    OnPropertyChanged(nameof(HidePubblished));
                    _vm.UpdateFilter();
                }
            }
        }
        private bool _HidePubblished = default;

        public bool HideUnpubblished
        {
            get => _HideUnpubblished;
            set
            {
                if (_HideUnpubblished != value)
                {
                    _HideUnpubblished = value;
                    OnPropertyChanged(nameof(HideUnpubblished));
                    _vm.UpdateFilter();
                }
            }
        }
        private bool _HideUnpubblished = default;

        public int FilterMode
        {
            get => _filterMode;
            set
            {
                if (_filterMode != value)
                {
                    _filterMode = value;
                    OnPropertyChanged(nameof(FilterMode));
                    _vm.UpdateFilter();
                }
                // This runs on every assignment, even when the value is unchanged, so the parent's
                // EnableCheckFiltered is set again each time. Mode 1 turns it on, and any other
                // value such as 0 or 2 turns it off.
                if (FilterMode == 1)
                {
                    _vm.EnableCheckFiltered = true;
                }
                else
                {
                    _vm.EnableCheckFiltered = false;
                }
            }
        }
        private int _filterMode;

        public IDictionary<int, string> FilterModeList
        {
            get => _filterModeList;
            set
            {
                // Equals stops the same list from being announced twice. Replacing the list never
                // triggers UpdateFilter.
                if (Equals(_filterModeList, value))
                    return;
                _filterModeList = value;
                OnPropertyChanged(nameof(FilterModeList));
            }
        }
        private IDictionary<int, string> _filterModeList;

        /// <summary>
        /// Makes the panel command area visible each time the flyout opens.
        /// </summary>
        protected override void OnOpenPanel()
        {
            PanelCmdVisibility = Visibility.Visible;
        }
    }
}
