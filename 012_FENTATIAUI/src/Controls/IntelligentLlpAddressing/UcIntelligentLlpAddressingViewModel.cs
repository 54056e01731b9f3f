/*
 * Backs the intelligent LLP addressing window. On construction it creates its four commands and
 * its labels, then reads every location of the current installation. Each Function location
 * becomes an editable row; every other location is listed as a choice of indicator location. Each
 * row also gets its current LLP through one synchronous CarParkLlpManager request. Two addressing
 * modes are offered with localized names, with SensorFirst and the root location preselected. The
 * commands receive this view model and share its IsWorking, IsDone and IsConfirm flags.
 */
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using FENTATIA.UI.Controls.IntelligentLlpAddressing.Commands;
using FENTATIA.UI.Controls.ModuleMatch;
using FENTATIA.Events;
using static FENTATIA.Localization.Keys.Application;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Controls.IntelligentLlpAddressing
{
    public class UcIntelligentLlpAddressingViewModel : BaseViewModel
    {
        #region Attributes

        private bool _isDone = false;
        private MoveDownCommand _moveDown = null;
        private MoveUpCommand _moveUp = null;
        private CancelCommand _cancel = null;
        private ConfirmCommand _confirm = null;
        /// <summary>
        /// Backing field of IsConfirm.
        /// </summary>
        private bool _confirm_done = false;
        private bool _isWorking = false;
        private Localization _localization = null;
        /// <summary>
        /// Starts false and changes only through IsIndicatorModeEnabled.
        /// </summary>
        private bool _isIndicatorModeEnabled = false;
        private IntelligentLlpAddressingViewModel _selectedLocationsItem = null;
        /// <summary>
        /// Maps each addressing mode to the label shown for it. ThreadInitInstallationTree fills it
        /// with exactly two entries.
        /// </summary>
        private Dictionary<ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode, String> _availableIndicatorAdressingMode = null;
        private ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode _selectedAdressingMode;
        /// <summary>
        /// Maps a location UId to its name for every location that is not a Function. A duplicate
        /// UId would make Dictionary.Add throw.
        /// </summary>
        private Dictionary<int, String> _availableIndicatorFxLocation = null;
        /// <summary>
        /// UId of the chosen indicator location. It is set to the root location's UId after
        /// loading.
        /// </summary>
        private int _selectedIndicatorFx = 0;
        /// <summary>
        /// Rows for Function locations, in the order AllLocations yields them.
        /// </summary>
        private AsyncObservableCollection<IntelligentLlpAddressingViewModel> _intelligentLlpAddressingItems = null;
        private ListCollectionView _intelligentLlpAddressingItemsViewSource;

        #endregion

        #region Constructor(s)
        public UcIntelligentLlpAddressingViewModel()
        {
            // The collection and both dictionaries must exist before ThreadInitInstallationTree
            // runs, because it clears and fills them.
            _intelligentLlpAddressingItems = new AsyncObservableCollection<IntelligentLlpAddressingViewModel>();
            AvailableIndicatorFxLocation = new Dictionary<int, String>();
            AvailableIndicatorAdressingMode = new Dictionary<ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode, string>();
            // IsConfirm is already false by default, so this raises no PropertyChanged.
            IsConfirm = false;
            MoveDown = new MoveDownCommand(this);
            MoveUp = new MoveUpCommand(this);
            Cancel = new CancelCommand(this);
            Confirm = new ConfirmCommand(this);
            // Locals must be assigned before InitLocalization, which writes into it. Assigning it
            // raises PropertyChanged for Locals.
            Locals = new Localization();
            InitLocalization();
            // Runs on the constructor's thread, so the view model is fully loaded, with IsWorking
            // back to false, when the constructor returns. Any delay in the LLP requests delays
            // construction.
            ThreadInitInstallationTree();
        }
        #endregion

        #region Properties

        public MoveDownCommand MoveDown
        {
            get { return _moveDown; }
            set
            {
                // The command property setters skip equal values via object.Equals and raise
                // PropertyChanged otherwise.
                if (Equals(_moveDown, value)) return;
                _moveDown = value;
                OnPropertyChanged("MoveDown");
            }
        }
        public MoveUpCommand MoveUp
        {
            get { return _moveUp; }
            set
            {
                if (Equals(_moveUp, value)) return;
                _moveUp = value;
                OnPropertyChanged("MoveUp");
            }
        }
        public CancelCommand Cancel
        {
            get { return _cancel; }
            set
            {
                if (Equals(_cancel, value)) return;
                _cancel = value;
                OnPropertyChanged("Cancel");
            }
        }
        public ConfirmCommand Confirm
        {
            get { return _confirm; }
            set
            {
                if (Equals(_confirm, value)) return;
                _confirm = value;
                OnPropertyChanged("Confirm");
            }
        }
        /// <summary>
        /// Exposes _confirm_done and raises PropertyChanged only on a real change.
        /// </summary>
        public bool IsConfirm
        {
            get { return _confirm_done; }
            set
            {
                if (_confirm_done == value) return;
                _confirm_done = value;
                OnPropertyChanged("IsConfirm");
            }
        }

        /// <summary>
        /// Fetched from FactoryEventService on every access rather than stored.
        /// </summary>
        protected IEventService EvtService
        {
            get { return FactoryEventService.GetEventService(); }
        }
        #endregion

        #region Private Methods

        private void ThreadInitInstallationTree()
        {

            // Set at the start of the load and cleared at the end. Each change also notifies
            // IsNotWorking.
            IsWorking = true;
            // Clearing first keeps the Add calls below from throwing on existing keys if the
            // method runs again.
            AvailableIndicatorAdressingMode.Clear();
            AvailableIndicatorFxLocation.Clear();
            AvailableIndicatorAdressingMode.Add(ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode.IndicatorFirst, UILabels.IndicatorFirst.Localize());
            AvailableIndicatorAdressingMode.Add(ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode.SensorFirst, UILabels.SensorFirst.Localize());
            // Example: location A (Function, UId 5) and location B (another family, UId 9) yield
            // one row for A, and an entry mapping 9 to B's name in AvailableIndicatorFxLocation.
            foreach (FENTATIA.Model.Interfaces.ILocation location in CurrInstallation.AllLocations)
            {
                // Only the Function family becomes a row. Every other family goes to the indicator
                // location list, so each location lands in exactly one of the two.
                if (location.Family == FENTATIA.Model.Common.ElementFamilies.Function)
                {
                    // New rows start disabled, with DelaySec 10 and no modules. IsEnabled = false
                    // matches the field default, so the index of 1 set by the row's constructor
                    // stands.
                    var row = new IntelligentLlpAddressingViewModel()
                    {
                        IsEnabled = false,
                        Family = location.Family,
                        Id = location.UId,
                        Name = location.Name,
                        ParentId = -1,
                        ImagePath = FENTATIA.UI.Helpers.ImageLoaderHelper.GetImageFileInfo(location, false),
                        DelaySec = 10,
                        NumberOfModules = 0,
                    };
                    // One synchronous request is made per Function location. The `as` cast yields
                    // null if the response is missing or of another type.
                    var resLlp = FENTATIA.Model.Management.CarParkLlpManager.CarParkLlpManager.Instance.ProcessToken(
    FENTATIA.Model.Management.CarParkLlpManager.TokenFactory.GetLlpElementTokenRequest(location.UId)) as GetLlpElementTokenResponse;
                    if (resLlp != null && resLlp.CarParkLlpObj != null)
                    {
                        row.Llp = resLlp.CarParkLlpObj.Lane.ToString() + "," + resLlp.CarParkLlpObj.Line.ToString() + "," + resLlp.CarParkLlpObj.Position.ToString();
                    }
                    // Added after the LLP lookup, so each row enters the collection with its Llp
                    // already set.
                    _intelligentLlpAddressingItems.Add(row);
                }
                else
                {
                    AvailableIndicatorFxLocation.Add(location.UId, location.Name);
                }
            }
            // Defaults are chosen after the lists are filled: SensorFirst as the addressing mode
            // and the installation root as the indicator location.
            SelectedAdressingMode = ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode.SensorFirst;
            SelectedIndicatorFx = CurrInstallation.RootLocation.UId; 
            // Cleared only after the defaults are set, so IsNotWorking turns true once the lists
            // and selections are complete.
            IsWorking = false;
        }

        /// <summary>
        /// Fills the nested Localization object. The name and the Cancel and Confirm labels are
        /// taken from CommonEntries as they are; every other label is passed through Localize().
        /// </summary>
        private void InitLocalization()
        {
            Locals.NameLabel = FENTATIA.Localization.Keys.Application.CommonEntries.Name;
            // UILabels texts are localized once here. Localization raises no notifications, so
            // later changes to these properties are not announced to bindings.
            Locals.ExecutionIndexLabel = FENTATIA.UI.Common.UILabels.ExecutionIndex.Localize();
            Locals.NumberOfModulesLabel = FENTATIA.UI.Common.UILabels.NumberOfModules.Localize();
            Locals.DelaySecLabel = FENTATIA.UI.Common.UILabels.DelaySec.Localize();
            Locals.CmdMoveDownLabel = FENTATIA.UI.Common.UILabels.MoveDown.Localize();
            Locals.CmdMoveUpLabel = FENTATIA.UI.Common.UILabels.MoveUp.Localize();
            Locals.CmdCancelLabel = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel;
            Locals.CmdConfirmLabel = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok;
            Locals.WindowTitle = FENTATIA.UI.Common.UILabels.IntelligentLlpAddressing.Localize();
            Locals.EnableIndicatorMode = FENTATIA.UI.Common.UILabels.EnableIndicatorMode.Localize();
            Locals.AdressingOptions = FENTATIA.UI.Common.UILabels.AdressingOptions.Localize();
            Locals.CreateFunctionInLocation = FENTATIA.UI.Common.UILabels.CreateFunctionInLocation.Localize();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Raises PropertyChanged only on a real change, so setting it to true twice notifies once.
        /// </summary>
        public bool IsDone
        {
            get
            {
                return _isDone;
            }
            set
            {
                if (_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged("IsDone");
                }
            }
        }
        /// <summary>
        /// Computed from IsWorking and notified by the IsWorking setter, for bindings that need the
        /// inverse.
        /// </summary>
        public bool IsNotWorking
        {
            get
            {
                return !IsWorking;
            }
        }
        public bool IsWorking
        {
            get
            {
                return _isWorking;
            }
            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged("IsWorking");
                    OnPropertyChanged("IsNotWorking");
                }
            }
        }

        public bool IsIndicatorModeEnabled
        {
            get
            {
                return _isIndicatorModeEnabled;
            }
            set
            {
                if (_isIndicatorModeEnabled != value)
                {
                    _isIndicatorModeEnabled = value;
                    OnPropertyChanged("IsIndicatorModeEnabled");
                }
            }
        }

        /// <summary>
        /// Compared by reference, so selecting the same row again raises no change.
        /// </summary>
        public IntelligentLlpAddressingViewModel SelectedLocationsItem
        {
            get
            {
                return _selectedLocationsItem;
            }
            set
            {
                if (_selectedLocationsItem != value)
                {
                    _selectedLocationsItem = value;
                    OnPropertyChanged("SelectedLocationsItem");
                }
            }
        }

        /// <summary>
        /// The setter compares dictionaries by reference. Filling the existing dictionary raises no
        /// change notification; only assigning a new instance does.
        /// </summary>
        public Dictionary<ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode, string> AvailableIndicatorAdressingMode
        {
            get
            {
                return _availableIndicatorAdressingMode;
            }
            set
            {
                if (_availableIndicatorAdressingMode != value)
                {
                    _availableIndicatorAdressingMode = value;
                    OnPropertyChanged("AvailableIndicatorAdressingMode");
                }
            }
        }
        /// <summary>
        /// Set to SensorFirst by ThreadInitInstallationTree. Until then it holds the enum's default
        /// value.
        /// </summary>
        public ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode SelectedAdressingMode
        {
            get
            {
                return _selectedAdressingMode;
            }
            set
            {
                if (_selectedAdressingMode != value)
                {
                    _selectedAdressingMode = value;
                    OnPropertyChanged("SelectedAdressingMode");
                }
            }
        }
        /// <summary>
        /// As with the addressing-mode dictionary, adding entries raises no notification from this
        /// property; only assigning a new dictionary does.
        /// </summary>
        public Dictionary<int, String> AvailableIndicatorFxLocation
        {
            get
            {
                return _availableIndicatorFxLocation;
            }
            set
            {
                if (_availableIndicatorFxLocation != value)
                {
                    _availableIndicatorFxLocation = value;
                    OnPropertyChanged("AvailableIndicatorFxLocation");
                }
            }
        }
        /// <summary>
        /// Set to the root location's UId after loading; before that it is 0.
        /// </summary>
        public int SelectedIndicatorFx
        {
            get
            {
                return _selectedIndicatorFx;
            }
            set
            {
                if (_selectedIndicatorFx != value)
                {
                    _selectedIndicatorFx = value;
                    OnPropertyChanged("SelectedIndicatorFx");
                }
            }
        }

        /// <summary>
        /// This property notifies only when a different collection instance is assigned.
        /// </summary>
        public AsyncObservableCollection<IntelligentLlpAddressingViewModel> IntelligentLlpAddressingItems
        {
            get { return _intelligentLlpAddressingItems; }
            set
            {
                if (Equals(_intelligentLlpAddressingItems, value))
                {
                    return;
                }

                _intelligentLlpAddressingItems = value;
                OnPropertyChanged("IntelligentLlpAddressingItems");
            }
        }

        /// <summary>
        /// Exposes the field _intelligentLlpAddressingItemsViewSource under this property name. It
        /// starts null.
        /// </summary>
        public ListCollectionView LocationsModulesItemsViewSource
        {
            get { return _intelligentLlpAddressingItemsViewSource; }
            set
            {
                if (Equals(_intelligentLlpAddressingItemsViewSource, value))
                {
                    return;
                }

                _intelligentLlpAddressingItemsViewSource = value;
                OnPropertyChanged("LocationsModulesItemsViewSource");
            }
        }

        public Localization Locals
        {
            get { return _localization; }
            set
            {
                if (Equals(_localization, value))
                {
                    return;
                }

                _localization = value;
                OnPropertyChanged("Locals");
            }
        }

        #region Language

        /// <summary>
        /// Plain holder of label texts for the view. Its properties raise no change notifications,
        /// so the labels need to be filled before the view reads them, as the constructor does.
        /// </summary>
        public class Localization
        {
            #region Public Properties

            /// <summary>
            /// Receives CommonEntries.Name directly rather than a Localize() result.
            /// </summary>
            public string NameLabel { get; set; }

            /// <summary>
            /// Gets or sets the value of the property 'ExecutionIndexLabel'.
            /// </summary>
            /// <value>
            /// The execution index label.
            /// </value>
            public string ExecutionIndexLabel { get; set; }

            /// <summary>
            /// Gets or sets the value of the property 'NumberOfModulesLabel'.
            /// </summary>
            /// <value>
            /// The number of modules label.
            /// </value>
            public string NumberOfModulesLabel { get; set; }

            /// <summary>
            /// Gets or sets the value of the property 'DelaySecLabel'.
            /// </summary>
            /// <value>
            /// The delay label.
            /// </value>
            public string DelaySecLabel { get; set; }

            /// <summary>
            /// Gets or sets the value of the property 'MoveUpCommand'.
            /// </summary>
            /// <value>
            /// The value of the property 'CmdMoveUpLabel'.
            /// </value>
            public string CmdMoveUpLabel { get; set; }
            /// <summary>
            /// Gets or sets the value of the property 'MoveDownCommand'.
            /// </summary>
            /// <value>
            /// The value of the property 'CmdMoveDownLabel'.
            /// </value>
            public string CmdMoveDownLabel { get; set; }
            /// <summary>
            /// Gets or sets the value of the property 'CancelCommand'.
            /// </summary>
            /// <value>
            /// The value of the property 'CmdCancelLabel'.
            /// </value>
            public string CmdCancelLabel { get; set; }
            /// <summary>
            /// Gets or sets the value of the property 'ConfirmCommand'.
            /// </summary>
            /// <value>
            /// The value of the property 'CmdConfirmLabel'.
            /// </value>
            public string CmdConfirmLabel { get; set; }
            /// <summary>
            /// Gets or sets the window title.
            /// </summary>
            /// <value>
            /// The window title.
            /// </value>
            public string WindowTitle { get; set; }

            /// <summary>
            /// Gets or sets the value of the property 'EnableIndicatorModeLabel'.
            /// </summary>
            /// <value>
            /// The value of the property 'Enable Indicator Mode'.
            /// </value>
            public string EnableIndicatorMode { get; set; }

            /// <summary>
            /// Gets or sets the value of the property 'AdressingOptionsLabel'.
            /// </summary>
            /// <value>
            /// The value of the property 'Adressing Options'.
            /// </value>
            public string AdressingOptions { get; set; }

            /// <summary>
            /// Gets or sets the value of the property 'CreateFunctionInLocationLabel'.
            /// </summary>
            /// <value>
            /// The value of the property 'Create Function In Location'.
            /// </value>
            public string CreateFunctionInLocation { get; set; }

            #endregion
        }

        #endregion

        /// <summary>
        /// Returns Installation.GetInstance() on every access. ThreadInitInstallationTree reads it
        /// twice, once for AllLocations and once for RootLocation.
        /// </summary>
        private FENTATIA.Model.Installation.Installation CurrInstallation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }

        #endregion
    }
}
