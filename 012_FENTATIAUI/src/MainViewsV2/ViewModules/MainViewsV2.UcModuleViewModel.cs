/*
 * Backs the modules grid of the main view. It holds the observable row collection and its
 * custom-sorted view, the current selection, and the grouping switches. It also builds the
 * DevExpress filter criteria from search text, context, live data and per-location visibility, and
 * creates one command object per context-menu action, each built with this view model. As an
 * IReactiveObserver it receives events from the collector. When a configuration event begins, it
 * mutes notifications and shows the loading panel. When the event ends, it reloads every row
 * through UcModuleViewModelHelper and turns notifications back on. Until that first load finishes,
 * live data, installation changes, location checks and forwarded events are ignored.
 * FilterCriteriaProperty is rebuilt on each read, and most filter inputs raise its change
 * notification.
 */
namespace FENTATIA.UI.MainViewsV2.ViewModules
{
    #region

    using FENTATIA.UI.Extensions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using DevExpress.Data.Filtering;
    using DevExpress.Xpf.Grid;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Configurations;
    using FENTATIA.Model.Installation.Events;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Parameters.v2.Events;
    using FENTATIA.Model.Reactive;
    using FENTATIA.ObjectModel.ConfigurationSettings;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Controls;
    using FENTATIA.UI.MainViewsV2.ViewModules.Commands;
    using FENTATIA.UI.Wizards;
    using FENTATIA.Events;
using ICommand = System.Windows.Input.ICommand;

    #endregion

    public class UcModuleViewModel : MainViewModel, IReactiveObserver
    {
        #region Fields

        ///     The module event property name
        public static string Name = "MainViewsV2.UcModuleViewModel";

        private ICommand addMasterGenEventContextualMenu;
        private ICommand addMasterGeneratorCompatibilityInLocation;
        private ICommand addMasterGeneratorWirelessInLocation;
        private ICommand addMasterGeneratorWirelessV2InLocation;
        private ICommand addMasterGeneratorCarParkInLocation;
        private ICommand addModuleEventContextualMenu;
        private ICommand contextByContextThisModule;
        private ICommand contextByAddToContext;
        private ICommand deleteModule;
        private ICommand exportLoRaFile;
        private ICommand filter;
        private ICommand moveModuleDown;
        private ICommand moveModuleUp;
        private ICommand pasteModule;
        private ICommand changeModuleLocation;
        private ICommand copyModule;
        private ICommand menuItemRemoveContextModules;
        private ICommand showDriverModule;
        private ICommand replaceModuleLoRa;
        private bool isInit;
        /// <summary>
        /// Sorted view created over installationModuleListDataSource in the constructor.
        /// </summary>
        private ICollectionView installationModuleListViewSource;
        private AsyncObservableCollection<RowModuleViewModel> installationModuleListDataSource;
        private RowModuleCache rowCache;
        private RowModuleViewModel _selectedItem;
        private List<RowModuleViewModel> selectedItems;
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, LiveDataOptionLegacyFunction>> dicDaliFlags;
        /// <summary>
        /// Readonly reference: only its entries change, never the dictionary instance.
        /// </summary>
        private readonly IDictionary<int, CriteriaOperator> _filterByLocationDictionary;
        private bool _filterInContext;
        private string _filterText;
        private bool _isGroupingByLocationEnable;
        private bool _isGroupingBySubnetEnable;
        private bool _showLoadingPanel;
        /// <summary>
        /// Holds -1 while subnet grouping is off and 0 while it is on. Within this class it is set
        /// by the constructor and UpdateGroupIndex.
        /// </summary>
        private int _submasterGroupIndex;
        private int _locationGroupIndex;
        /// <summary>
        /// Starts true, muting every notification path until LoadModules runs at the end of a
        /// configuration event.
        /// </summary>
        private bool _disableNotify = true;
        private bool _isProcessingEvent;

        /// <summary>
        ///     The reactive emitter
        /// </summary>
        private IReactiveEmitter _reactiveEmitter;

        #endregion

        #region Constructors and Destructors

        public UcModuleViewModel()
        {
            // Starts in the init state, so the first read of FilterCriteriaProperty returns no
            // filter at all.
            this.IsInit = true;
            this.ViewModelName = "UcModuleViewModel";
            this.SelectedItems = new List<RowModuleViewModel>();

            this.InstallationModuleListDataSource = new AsyncObservableCollection<RowModuleViewModel>();
            // The cast on the next line expects the default view to be a ListCollectionView. With
            // `as` followed by member access, any other view type throws NullReferenceException
            // instead of skipping the sort.
            this.InstallationModuleListViewSource = CollectionViewSource.GetDefaultView(this.InstallationModuleListDataSource);
            ((this.InstallationModuleListViewSource as ListCollectionView)).CustomSort = new RowOrdinalSorter();
            this.DicDaliFlags = new Dictionary<int, Dictionary<int, LiveDataOptionLegacyFunction>>();
         

            // Each command receives this view model. The wireless master generator command
            // subscribes to PropertyChanged in its constructor, so from here on the view model
            // raises into it.
            this.AddMasterGenEventContextualMenu = new AddMasterGenEventContextualMenuCommand(this);
            this.AddMasterGeneratorCompatibilityInLocation = new AddMasterGeneratorCompatibilityInLocationCommand(this);
            this.AddMasterGeneratorWirelessInLocation = new AddMasterGeneratorWirelessInLocationCommand(this);
            this.AddMasterGeneratorWirelessV2InLocation = new AddMasterGeneratorWirelessV2InLocationCommand(this);
            this.AddMasterGeneratorCarParkInLocation = new AddMasterGeneratorCarParkInLocationCommand(this);
            this.AddModuleEventContextualMenu = new AddModuleEventContextualMenuCommand(this);
            this.ContextByContextThisModule = new ContextByContextThisModuleCommand(this);
            this.ContextByAddToContext = new ContextByAddToContextCommand(this);
            this.ShowDriverModule = new ShowDriverModuleCommand(this);
            this.ExportLoRaFile = new ExportLoRaFileCommand(this);
            this.MenuItemRemoveContextModules = new MenuItemRemoveContextModulesCommand(this);
            this.CopyModule = new CopyModuleCommand(this);
            this.PasteModule = new PasteModuleCommand(this);
            this.DeleteModule = new DeleteModuleCommand(this);
            this.ChangeModuleLocation = new ChangeModuleLocationCommand(this);
            this.MoveModuleDown = new MoveModuleDownCommand(this);
            this.MoveModuleUp = new MoveModuleUpCommand(this);
            this.Filter = new FilterCommand(this);
            this.ReplaceModuleLoRa = new ReplaceModuleLoRaCommand(this);

            // IsLiveDataEnabled comes from MainViewModel. The group index fields default to 0, so
            // setting them to -1 raises their change notifications.
            this.IsLiveDataEnabled = false;
            this.LocationGroupIndex = -1;
            this.SubmasterGroupIndex = -1;

            this.ShowLoadingPanel = false;

            // GetFilerCriteria reads this dictionary's Values on every non-init read.
            this._filterByLocationDictionary = new Dictionary<int, CriteriaOperator>();

            // The cache wraps the same collection that the view is built over, so both see the
            // same rows.
            this.RowCache = new RowModuleCache(this.InstallationModuleListDataSource);
        }

        #endregion

        #region Public Properties
        private static SubProjectSettingsModel CurrSubProjSettings
        {
            get
            {
                // Read through ConfigurationModel on each access, so the filter always follows the
                // current sub-project's settings.
                return ConfigurationModel.Instance.CurrentSubProjectSettings;
            }
        }

        ///     Gets or sets the add master generator event contextual menu.
        ///     <value>The add master generator event contextual menu.</value>
        public ICommand AddMasterGenEventContextualMenu
        {
            get
            {
                return this.addMasterGenEventContextualMenu;
            }
            set
            {
                // Every setter here compares with object.Equals and returns early on a match, so
                // reassigning the same value raises no PropertyChanged. For commands that is
                // reference equality unless a command type overrides Equals.
                if (object.Equals(this.addMasterGenEventContextualMenu, value))
                {
                    return;
                }

                this.addMasterGenEventContextualMenu = value;
                this.OnPropertyChanged("AddMasterGenEventContextualMenu");
            }
        }

        ///     Gets or sets the AddMasterGeneratorCompatibilityInLocation.
        ///     <value>The AddMasterGeneratorCompatibilityInLocation.</value>
        public ICommand AddMasterGeneratorCompatibilityInLocation
        {
            get
            {
                return this.addMasterGeneratorCompatibilityInLocation;
            }
            set
            {
                if (object.Equals(this.addMasterGeneratorCompatibilityInLocation, value))
                {
                    return;
                }

                this.addMasterGeneratorCompatibilityInLocation = value;
                this.OnPropertyChanged("AddMasterGeneratorCompatibilityInLocation");
            }
        }

        ///     Gets or sets the AddMasterGeneratorWirelessInLocation.
        ///     <value>The AddMasterGeneratorWirelessInLocation.</value>
        public ICommand AddMasterGeneratorWirelessInLocation
        {
            get
            {
                return this.addMasterGeneratorWirelessInLocation;
            }
            set
            {
                if (object.Equals(this.addMasterGeneratorWirelessInLocation, value))
                {
                    return;
                }

                this.addMasterGeneratorWirelessInLocation = value;
                this.OnPropertyChanged("AddMasterGeneratorWirelessInLocation");
            }
        }

        ///     Gets or sets the AddMasterGeneratorWirelessV2InLocation.
        ///     <value>The AddMasterGeneratorWirelessV2InLocation.</value>
        public ICommand AddMasterGeneratorWirelessV2InLocation
        {
            get
            {
                return this.addMasterGeneratorWirelessV2InLocation;
            }
            set
            {
                if (object.Equals(this.addMasterGeneratorWirelessV2InLocation, value))
                {
                    return;
                }

                this.addMasterGeneratorWirelessV2InLocation = value;
                this.OnPropertyChanged("AddMasterGeneratorWirelessV2InLocation");
            }
        }

        ///     Gets or sets the AddMasterGeneratorCarParkInLocation.
        ///     <value>The AddMasterGeneratorCarParkInLocation.</value>
        public ICommand AddMasterGeneratorCarParkInLocation
        {
            get
            {
                return this.addMasterGeneratorCarParkInLocation;
            }
            set
            {
                if (object.Equals(this.addMasterGeneratorCarParkInLocation, value))
                {
                    return;
                }

                this.addMasterGeneratorCarParkInLocation = value;
                this.OnPropertyChanged("AddMasterGeneratorCarParkInLocation");
            }
        }

        ///     Gets or sets the add module event contextual menu.
        ///     <value>The add module event contextual menu.</value>
        public ICommand AddModuleEventContextualMenu
        {
            get
            {
                return this.addModuleEventContextualMenu;
            }
            set
            {
                if (object.Equals(this.addModuleEventContextualMenu, value))
                {
                    return;
                }

                this.addModuleEventContextualMenu = value;
                this.OnPropertyChanged("AddModuleEventContextualMenu");
            }
        }

        public ICommand ContextByContextThisModule
        {
            get
            {
                return this.contextByContextThisModule;
            }
            set
            {
                if (object.Equals(this.contextByContextThisModule, value))
                {
                    return;
                }

                this.contextByContextThisModule = value;
                this.OnPropertyChanged("ContextByContextThisModule");
            }
        }

        public ICommand ContextByAddToContext
        {
            get
            {
                return this.contextByAddToContext;
            }
            set
            {
                if (object.Equals(this.contextByAddToContext, value))
                {
                    return;
                }

                this.contextByAddToContext = value;
                this.OnPropertyChanged("ContextByAddToContext");
            }
        }

        public ICommand ShowDriverModule
        {
            get
            {
                return this.showDriverModule;
            }
            set
            {
                if (object.Equals(this.showDriverModule, value))
                {
                    return;
                }

                this.showDriverModule = value;
                this.OnPropertyChanged("ShowDriverModule");
            }
        }

        public ICommand ExportLoRaFile
        {
            get
            {
                return this.exportLoRaFile;
            }
            set
            {
                if (object.Equals(this.exportLoRaFile, value))
                {
                    return;
                }

                this.exportLoRaFile = value;
                this.OnPropertyChanged("ExportLoRaFile");
            }
        }

        public ICommand MenuItemRemoveContextModules
        {
            get
            {
                return this.menuItemRemoveContextModules;
            }
            set
            {
                if (object.Equals(this.menuItemRemoveContextModules, value))
                {
                    return;
                }

                this.menuItemRemoveContextModules = value;
                this.OnPropertyChanged("MenuItemRemoveContextModules");
            }
        }

        public ICommand CopyModule
        {
            get
            {
                return this.copyModule;
            }
            set
            {
                if (object.Equals(this.copyModule, value))
                {
                    return;
                }

                this.copyModule = value;
                this.OnPropertyChanged("CopyModule");
            }
        }

        public ICommand PasteModule
        {
            get
            {
                return this.pasteModule;
            }
            set
            {
                if (object.Equals(this.pasteModule, value))
                {
                    return;
                }

                this.pasteModule = value;
                this.OnPropertyChanged("PasteModule");
            }
        }

        public ICommand DeleteModule
        {
            get
            {
                return this.deleteModule;
            }
            set
            {
                if (object.Equals(this.deleteModule, value))
                {
                    return;
                }

                this.deleteModule = value;
                this.OnPropertyChanged("DeleteModule");
            }
        }

        public ICommand ChangeModuleLocation
        {
            get
            {
                return this.changeModuleLocation;
            }
            set
            {
                if (object.Equals(this.changeModuleLocation, value))
                {
                    return;
                }

                this.changeModuleLocation = value;
                this.OnPropertyChanged("ChangeModuleLocation");
            }
        }

        public ICommand MoveModuleDown
        {
            get
            {
                return this.moveModuleDown;
            }
            set
            {
                if (object.Equals(this.moveModuleDown, value))
                {
                    return;
                }

                this.moveModuleDown = value;
                this.OnPropertyChanged("MoveModuleDown");
            }
        }

        public ICommand MoveModuleUp
        {
            get
            {
                return this.moveModuleUp;
            }
            set
            {
                if (object.Equals(this.moveModuleUp, value))
                {
                    return;
                }

                this.moveModuleUp = value;
                this.OnPropertyChanged("MoveModuleUp");
            }
        }

        ///     Gets or sets the filter.
        ///     <value>The filter.</value>
        public ICommand Filter
        {
            get
            {
                return this.filter;
            }
            set
            {
                if (object.Equals(this.filter, value))
                {
                    return;
                }

                this.filter = value;
                this.OnPropertyChanged("Filter");
            }
        }

        /// <summary>
        /// Gets or sets the replace lo ra command
        /// </summary>
        /// <value>The replace lo ra.</value>
        public ICommand ReplaceModuleLoRa
        {
            get
            {
                return this.replaceModuleLoRa;
            }
            set
            {
                if (object.Equals(this.replaceModuleLoRa, value))
                {
                    return;
                }

                this.replaceModuleLoRa = value;
                this.OnPropertyChanged("ReplaceModuleLoRa");
            }
        }

        ///     Gets or sets a value indicating whether this instance is initialize.
        ///     <value>
        ///         <c>true</c> if this instance is initialize; otherwise, <c>false</c>.
        ///     </value>
        public bool IsInit
        {
            get
            {
                return this.isInit;
            }
            set
            {
                if (this.isInit == value)
                {
                    return;
                }

                // Besides IsInit, a change raises FilterCriteriaProperty, prompting a bound view
                // to read the criteria again.
                this.isInit = value;

                this.OnPropertyChanged("FilterCriteriaProperty");
                this.OnPropertyChanged("IsInit");
            }
        }

        public ICollectionView InstallationModuleListViewSource
        {
            get
            {
                return this.installationModuleListViewSource;
            }
            set
            {
                if (object.Equals(this.installationModuleListViewSource, value))
                {
                    return;
                }

                this.installationModuleListViewSource = value;
                this.OnPropertyChanged("InstallationModuleListViewSource");
            }
        }

        public AsyncObservableCollection<RowModuleViewModel> InstallationModuleListDataSource
        {
            get
            {
                return this.installationModuleListDataSource;
            }
            set
            {
                if (object.Equals(this.installationModuleListDataSource, value))
                {
                    return;
                }

                this.installationModuleListDataSource = value;
                this.OnPropertyChanged("InstallationModuleListDataSource");
            }
        }

        /// <summary>
        ///     Gets or sets the cached Row
        /// </summary>
        internal RowModuleCache RowCache
        {
            get
            {
                return this.rowCache;
            }
            private set
            {
                // Private setter: within this class only the constructor assigns the cache.
                if (object.Equals(this.rowCache, value))
                {
                    return;
                }

                this.rowCache = value;
                this.OnPropertyChanged("RowCache");
            }
        }


        public RowModuleViewModel SelectedItem
        {
            get
            {
                return this._selectedItem;
            }
            set
            {
                // Setting null stores it without raising PropertyChanged, so listeners such as the
                // commands keep their last state. A non-null row updates
                // Context.LastSelectedElement only when the installation maps its Id to an
                // IModule, but it raises the change either way.
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    if (_selectedItem != null)
                    {
                        if (CurrInstallation[_selectedItem.Id] is IModule selectedModule)
                        {
                            Context.LastSelectedElement = selectedModule;
                        }
                        this.OnPropertyChanged("SelectedItem");
                    }
                }
            }
        }

        internal void UpdateSelectedModule()
        {
            // Raises SelectedItem without changing the field. Callers can then force listeners to
            // re-evaluate while the selection stays the same.
            OnPropertyChanged("SelectedItem");
        }

        public List<RowModuleViewModel> SelectedItems
        {
            get
            {
                return this.selectedItems;
            }
            set
            {
                // Only replacing the list raises the change. Adding or removing items in the
                // current list raises nothing.
                if (object.Equals(this.selectedItems, value))
                {
                    return;
                }

                this.selectedItems = value;
                this.OnPropertyChanged("SelectedItems");

            }
        }

        /// <summary>
        ///     Gets the compatibility mode enabled visibility.
        /// </summary>
        public Visibility IsCompatibilityModeEnabledVisibility
        {
            get
            {
                // Computed from the installation document on each read. This class raises no
                // change notification for it.
                if (!CurrInstallation.Document.EnableCompatibilityMode)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, LiveDataOptionLegacyFunction>> DicDaliFlags
        {
            get
            {
                return this.dicDaliFlags;
            }
            set
            {
                // Only the outer reference is compared, so edits inside the nested int-keyed
                // dictionaries raise nothing.
                if (object.Equals(this.dicDaliFlags, value))
                {
                    return;
                }

                this.dicDaliFlags = value;
                this.OnPropertyChanged("DicDaliFlags");
            }
        }


        public ContextHelper Context
        {
            get
            {

                // Returns the shared instance on each read. The commands take LastSelectedLocation
                // from it.
                return ContextHelper.GetInstance();
            }
        }

        internal IDictionary<int, CriteriaOperator> FilterByLocationDictionary
        {
            get
            {
                // Each value is ANDed into the grid filter at the next criteria read. Editing the
                // dictionary raises nothing, so a change shows only after a FilterCriteriaProperty
                // notification, such as the one UpdateFilterCriteria raises.
                return this._filterByLocationDictionary;
            }
        }

        public CriteriaOperator FilterCriteriaProperty
        {
            get
            {
                // Rebuilt on every read rather than cached, so it reflects all inputs at that
                // moment.
                return this.GetFilerCriteria();
            }
        }

        private CriteriaOperator GetFilerCriteria()
        {
            // The first read while IsInit is true returns null and clears IsInit. Clearing it
            // raises FilterCriteriaProperty again, so a listener that reads once more gets the
            // full criteria.
            if (IsInit)
            {
                this.IsInit = false;
                return null;
            }

            List<CriteriaOperator> filters = new List<CriteriaOperator>();

            // The context switch and simple live mode both add the same restriction to rows in
            // context. With both on, the duplicate still keeps the same rows.
            if (FilterInContext)
            {
                filters.Add(new BinaryOperator("IsInContext", true, BinaryOperatorType.Equal));
            }
            
            if (CurrSubProjSettings.EnableSimpleLive.Value && CurrInstallation.IsLiveDataEnabled)
            {
                filters.Add(new BinaryOperator("IsInContext", true, BinaryOperatorType.Equal));
            }
            
            // Always added, so outside the init state the result is never null.
            filters.Add(new BinaryOperator("IsVisibilityByLocation", true, BinaryOperatorType.Equal));
            if (!string.IsNullOrEmpty(this.FilterText))
            {
                // The five Contains checks are ORed, so a row passes when any of Name,
                // LocationName, SubnetLocalized, PartNumberDisplay or SinAsString contains the
                // text. For example, text 12 keeps a row whose SinAsString contains 12 even if its
                // name does not.
                filters.Add(new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Name"), FilterText) |
                           new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("LocationName"), FilterText) |
                           new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("SubnetLocalized"), FilterText) |
                           new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("PartNumberDisplay"), FilterText) |
                           new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("SinAsString"), FilterText));
            }

            if (this.IsGroupingBySubnetEnable)
            {
                // Under subnet grouping, only rows whose IsSubmaster is false remain.
                filters.Add(new BinaryOperator("IsSubmaster", false, BinaryOperatorType.Equal));
            }
            //Active les filtres de visibilités par locations
            List<CriteriaOperator> locationFilters = _filterByLocationDictionary.Values.ToList();
            filters.AddRange(locationFilters);

            // Starting from null, the DevExpress & operator drops a null operand. So filters A, B
            // and C fold into A & B & C, and a single filter comes back alone.
            CriteriaOperator criteriaOperator = null;

            foreach (CriteriaOperator filterCriteria in filters)
            {
                criteriaOperator = criteriaOperator & filterCriteria;
            }

            return criteriaOperator;
        }


        public bool FilterInContext
        {
            get
            {
                return this._filterInContext;
            }
            set
            {
                // Also raises FilterCriteriaProperty, so toggling the switch refilters the grid.
                if (this._filterInContext != value)
                {
                    this._filterInContext = value;
                    this.OnPropertyChanged("FilterInContext");
                    this.OnPropertyChanged("FilterCriteriaProperty");
                }
            }
        }

        /// <summary>
        /// Update criteria filter
        /// </summary>
        public void UpdateFilterCriteria()
        {
            Application.Current.InvokeIfNotNullAndRequired(
                () =>
                    {
                        // Runs through the application's dispatcher when needed. On the first
                        // notification a listener gets null and IsInit resets to false, which
                        // clears the filter. On the second notification the listener reads the
                        // rebuilt criteria.
                        this.IsInit = true;
                        this.OnPropertyChanged("FilterCriteriaProperty");
                        this.IsInit = false;
                        this.OnPropertyChanged("FilterCriteriaProperty");
                    });
        }

        public string FilterText
        {
            get
            {
                return this._filterText;
            }
            set
            {
                // Compared by value. A null or empty text drops the search filter at the next
                // read.
                if (this._filterText != value)
                {
                    this._filterText = value;
                    this.OnPropertyChanged("FilterText");
                    this.OnPropertyChanged("FilterCriteriaProperty");
                }
            }
        }

        public bool IsGroupingByLocationEnable
        {
            get
            {
                return this._isGroupingByLocationEnable;
            }
            set
            {
                if (this._isGroupingByLocationEnable != value)
                {
                    this._isGroupingByLocationEnable = value;
                    this.OnPropertyChanged("IsGroupingByLocationEnable");
                    // Location and subnet grouping exclude each other. For example, with subnet
                    // on, setting this true runs the subnet setter with false, which recomputes
                    // the indexes. The final recomputation leaves LocationGroupIndex 0 and
                    // SubmasterGroupIndex -1.
                    if (this._isGroupingByLocationEnable)
                    {
                        this.IsGroupingBySubnetEnable = false;
                    }

                    // This condition holds for every combination of the two flags, so each change
                    // recomputes the indexes.
                    if (this._isGroupingByLocationEnable || !this._isGroupingBySubnetEnable || !this._isGroupingByLocationEnable)
                    {
                        this.UpdateGroupIndex();
                    }
                }
            }
        }

        public bool IsGroupingBySubnetEnable
        {
            get
            {
                return this._isGroupingBySubnetEnable;
            }
            set
            {
                if (this._isGroupingBySubnetEnable != value)
                {
                    this._isGroupingBySubnetEnable = value;
                    // Raised first because turning subnet grouping on or off adds or removes the
                    // IsSubmaster filter.
                    this.OnPropertyChanged("FilterCriteriaProperty");
                    this.OnPropertyChanged("IsGroupingBySubnetEnable");
                    if (this._isGroupingBySubnetEnable)
                    {
                        this.IsGroupingByLocationEnable = false;
                    }
                    if (this._isGroupingBySubnetEnable || !this._isGroupingBySubnetEnable || !this._isGroupingByLocationEnable)
                    {
                        this.UpdateGroupIndex();
                    }
                }
            }
        }

        public bool ShowLoadingPanel
        {
            get
            {
                return this._showLoadingPanel;
            }
            set
            {
                if (this._showLoadingPanel != value)
                {
                    this._showLoadingPanel = value;
                    this.OnPropertyChanged("ShowLoadingPanel");
                }
            }
        }

        public int SubmasterGroupIndex
        {
            get
            {
                return this._submasterGroupIndex;
            }
            set
            {
                if (this._submasterGroupIndex == value)
                {
                    return;
                }

                this._submasterGroupIndex = value;
                this.OnPropertyChanged("SubmasterGroupIndex");
            }
        }

        public int LocationGroupIndex
        {
            get
            {
                return _locationGroupIndex;
            }
            set
            {
                if (this._locationGroupIndex == value)
                {
                    return;
                }

                this._locationGroupIndex = value;
                this.OnPropertyChanged("LocationGroupIndex");
            }
        }

        private void UpdateGroupIndex()
        {
            // Both indexes reset to -1, then the active grouping's index becomes 0. With neither
            // grouping on, both stay -1.
            LocationGroupIndex = -1;
            SubmasterGroupIndex = -1;
            

            if (this._isGroupingByLocationEnable)
            {
                this.LocationGroupIndex = 0;
            }
            if (this._isGroupingBySubnetEnable)
            {
                this.SubmasterGroupIndex = 0;
            }
            // Raised so the filter is rebuilt against the new grouping state.
            this.OnPropertyChanged("FilterCriteriaProperty");
        }
        #endregion

        #region IReactiveObserver
        /// <summary>
        ///     Gets the name of the observer to pass to IReactiveEventModel.Send
        /// </summary>
        /// <value>
        ///     The name of the observer.
        /// </value>
        public string ObserverName { get { return UcModuleViewModel.Name; } }
        /// <summary>
        ///     Gets a value indicating whether this instance is processing event.
        /// </summary>
        /// <value><c>true</c> if this instance is processing event; otherwise, <c>false</c>.</value>
        public bool IsProcessingEvent
        {
            get
            {
                return this._isProcessingEvent;
            }

            private set
            {
                if (this._isProcessingEvent == value)
                {
                    return;
                }

                this._isProcessingEvent = value;
                // Raised on whatever thread sets it. SetLoadingPanel sets it outside the
                // dispatcher call.
                this.OnPropertyChanged("IsProcessingEvent");
            }
        }

        /// <summary>
        ///     Notifies the live data event.
        /// </summary>
        /// <param name="liveDataBaseEvent">The live data base event.</param>
        public void NotifyLiveData(LiveDataOptionBaseEvent liveDataBaseEvent)
        {
            // _disableNotify starts true and only LoadModules clears it. Live data that arrives
            // before the first load, or while a configuration event is running, is dropped.
            if (this._disableNotify)
            {
                return;
            }

            // Stays true for the duration of the helper call, which receives this view model to
            // update its rows.
            this.IsProcessingEvent = true;

            UcModuleViewModelHelper.ManageNotifyLiveData(this, liveDataBaseEvent);

            this.IsProcessingEvent = false;
        }

        /// <summary>
        /// The collector hands every observer the installation's changes, the configuration events
        /// and the reactive events the other panes forward. A configuration's load, creation, import
        /// or sub-project change shows the loading panel when it begins and loads the rows again
        /// when it ends (a save or a compile changes no row); changes update the loaded rows, and a location
        /// checked or unchecked in the locations pane shows or hides its modules.
        /// </summary>
        public void NotifyOther(IEventModel eventModel)
        {
            switch (eventModel)
            {
                // Matched before the base configuration case, so a save or a compile neither shows
                // the panel nor triggers a reload.
                case FENTATIA.Model.Configurations.Events.Save _:
                case FENTATIA.Model.Configurations.Events.Compiled _:
                    break;
                case ConfigurationEventBase configurationEvent:
                    // Any state other than Begin is treated as the end. Begin mutes notifications
                    // until that end reloads the rows.
                    if (configurationEvent.State == ConfigurationEventBase.States.Begin)
                    {
                        this._disableNotify = true;
                        this.SetLoadingPanel(true);
                    }
                    else
                    {
                        this.LoadModules();
                    }
                    break;
                case InstallationChanged installationChanged:
                    // While muted, installation changes are dropped rather than queued.
                    // LoadModules at the end of the configuration event reloads the rows.
                    if (!this._disableNotify)
                        this.ManageInstallationChanged(installationChanged);
                    break;
                case ReactiveEvents.ReactiveLocationCheckedChanged locationCheckedChanged:
                    if (!this._disableNotify)
                        this.ManageLocationCheckedChanged(locationCheckedChanged);
                    break;
            }
        }

        /// <summary>
        ///     Gets the additional message to subscribe.
        /// </summary>
        /// <returns>A list of additional messages any class wants to subscribe to.</returns>
        public IList<string> GetOtherMessageNamesToSubscribe()
        {
            // No extra message names. Each call returns a new empty list.
            return new List<string>();
        }

        /// <summary>
        ///     Sets the reactive emitter.
        /// </summary>
        /// <param name="emitter">The emitter.</param>
        public void SetReactiveEmitter(IReactiveEmitter emitter)
        {
            // Forward emits nothing until an emitter has been set here.
            this._reactiveEmitter = emitter;
        }
        #endregion

        #region IUIViewModelController
        /// <summary>
        /// Sets the loading panel.
        /// </summary>
        /// <param name="isVisible">if set to <c>true</c> [is visible].</param>
        public void SetLoadingPanel(bool isVisible)
        {
            // The busy flag is set at once on the calling thread. Only the panel visibility goes
            // through the application's dispatcher.
            IsProcessingEvent = isVisible;
            Application.Current.InvokeIfNotNullAndRequired(
                 () =>
                 {
                     this.ShowLoadingPanel = isVisible;
                 });
        }
        /// <summary>
        /// Forwards the specified evt to forward.
        /// </summary>
        /// <param name="evtToForward">The evt to forward.</param>
        public void Forward(IReactiveEventModel evtToForward)
        {
            // Skipped while notifications are muted, so nothing is emitted during a configuration
            // load or before the first one ends.
            if (_reactiveEmitter != null && !_disableNotify)
            {
                _reactiveEmitter.Emit(evtToForward);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Loads all modules, hides the loading panel and enables notifications.
        /// </summary>
        private void LoadModules()
        {
            // Rows load before the panel hides and notifications resume. Installation changes and
            // live data raised during the load are therefore ignored.
            UcModuleViewModelHelper.LoadAllModules(this);
            this.SetLoadingPanel(false);
            this._disableNotify = false;
        }
        #endregion
    }
}
