/*
 * Backs a window that lists the BACnet objects of the current installation as a flat observable
 * list shaped like a two-level tree. Each owning function or module gets a provider row, followed
 * by rows for the objects it owns. At runtime the constructor starts a worker thread. That thread
 * asks the BACnet manager singleton to compile, requests the object list through a token, and
 * passes the response to FillBacnetObject, which builds the rows and drives the progress bar
 * through the dispatcher. Each command is built with a reference to this view model. Filter
 * changes re-run the apply-filters command, with text input deferred by a 150 ms timer, and a
 * second timer collapses the status labels after ten seconds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.Tokens;
using FENTATIA.Model.Management.Bacnet.Tokens.Response;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.BacnetManager.Commands;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using Installation = FENTATIA.Model.Installation.Installation;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.BacnetManager
{
    public class BacnetManagerViewModel : BaseViewModel
    {
        /// <summary>
        /// Strings the view binds for its title, buttons and column headers; InitLocalization fills
        /// them once in the constructor.
        /// </summary>
        private Localization _locals;

        /// <summary>
        /// Each command field below is assigned once in the constructor with this view model passed
        /// in; the property setters skip the change notification when the same instance is assigned
        /// again.
        /// </summary>
        private SaveCommand _save;

        private ValidateBacnetObjectsCommand _validateBacnetObjects;

        private ResetCommand _reset;

        private CancelCommand _cancel;

        private ApplyFiltersCommand _applyFilters;

        private CollapseTreeViewCommand _collapseTreeView;

        private ExpandTreeViewCommand _expandTreeView;

        private UnPublishAllFunctionsCommand _unPublishAllFunctions;

        private PublishAllFunctionsCommand _publishAllFunctions;

        private UnPublishAllModulesCommand _unPublishAllModules;

        private PublishAllModulesCommand _publishAllModules;

        private PublishAllFilteredCommand _publishAllFiltered;

        private UnPublishAllFilteredCommand _unPublishAllFiltered;

        /// <summary>
        /// True while FilterBacnetObjectText holds a non-empty string; only the text setter and the
        /// constructor change it.
        /// </summary>
        private bool _filterOn;

        /// <summary>
        /// Holds provider rows and their leaf rows in one list, in the order FillBacnetObject adds
        /// them, so each row's Idx equals its position when the list is built from empty.
        /// </summary>
        private AsyncObservableCollection<BacnetObjectViewModel> _bacnetObjectList;

        /// <summary>
        /// Debounce timer for the text filter; the text setter starts it and its own tick stops it,
        /// so the filter runs on the tick rather than inside the setter.
        /// </summary>
        private readonly DispatcherTimer _inputDelayTimer;

        /// <summary>
        /// Ten-second timer that hides the status labels; it stops itself on its first tick, so
        /// each start gives exactly one tick.
        /// </summary>
        internal readonly DispatcherTimer TimerLabelCheck;

        /// <summary>
        /// Wraps the list created in the constructor; no filter, sort or grouping is set on it in
        /// this class.
        /// </summary>
        private ListCollectionView _bacnetManagerViewSource;

        private BacnetObjectViewModel _selectedBacnetObject;

        /// <summary>
        /// Initialised to false in the constructor; nothing else in this class changes it.
        /// </summary>
        private bool _isDone;

        /// <summary>
        /// Set true before the loading thread starts and false when that thread finishes.
        /// </summary>
        private bool _isWorking;

        /// <summary>
        /// The three Visibility fields are the view-side state of the status labels; the ten-second
        /// timer tick resets all of them to Collapsed.
        /// </summary>
        private Visibility _lblError;

        private Visibility _lblErrorMaxObjectNumberReached;

        private Visibility _lblOk;

        /// <summary>
        /// The two boolean filter flags re-run the filters as soon as they change, with no
        /// debounce.
        /// </summary>
        private bool _filterBacnetObjectErrors;

        private bool _filterBacnetObjectPublished;

        private string _filterBacnetObjectText;

        /// <summary>
        /// Progress text and value are written only by UpdateProgressBarValues, through the
        /// dispatcher.
        /// </summary>
        private string _progressBarContent;

        private int _progressBarValue;

        private Visibility _progressBarVisibility;

        public Localization Locals
        {
            get
            {
                return _locals;
            }
            set
            {
                // Object.Equals handles null on either side, so assigning null over null raises no
                // notification.
                if (Equals(_locals, value))
                {
                    return;
                }
                _locals = value;
                OnPropertyChanged("Locals");
            }
        }

        /// <summary>
        /// The application dispatcher when an Application exists, otherwise the dispatcher of the
        /// thread that ran the constructor; UpdateProgressBarValues queues its UI updates through
        /// it.
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        /// <summary>
        /// Fetches the installation singleton on every access instead of caching it; the static
        /// lookup helpers index it by element id.
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();

        public SaveCommand Save
        {
            get
            {
                return _save;
            }
            set
            {
                if (Equals(_save, value))
                {
                    return;
                }
                _save = value;
                OnPropertyChanged("Save");
            }
        }

        public ValidateBacnetObjectsCommand ValidateBacnetObjects
        {
            get
            {
                return _validateBacnetObjects;
            }
            set
            {
                if (Equals(_validateBacnetObjects, value))
                {
                    return;
                }
                _validateBacnetObjects = value;
                OnPropertyChanged("ValidateBacnetObjects");
            }
        }

        public ResetCommand Reset
        {
            get
            {
                return _reset;
            }
            set
            {
                if (Equals(_reset, value))
                {
                    return;
                }
                _reset = value;
                OnPropertyChanged("Reset");
            }
        }

        public CancelCommand Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                if (Equals(_cancel, value))
                {
                    return;
                }
                _cancel = value;
                OnPropertyChanged("Cancel");
            }
        }

        public ApplyFiltersCommand ApplyFilters
        {
            get
            {
                return _applyFilters;
            }
            set
            {
                if (Equals(_applyFilters, value))
                {
                    return;
                }
                _applyFilters = value;
                OnPropertyChanged("ApplyFilters");
            }
        }

        public CollapseTreeViewCommand CollapseTreeView
        {
            get
            {
                return _collapseTreeView;
            }
            set
            {
                if (Equals(_collapseTreeView, value))
                {
                    return;
                }
                _collapseTreeView = value;
                OnPropertyChanged("CollapseTreeView");
            }
        }

        public ExpandTreeViewCommand ExpandTreeView
        {
            get
            {
                return _expandTreeView;
            }
            set
            {
                if (Equals(_expandTreeView, value))
                {
                    return;
                }
                _expandTreeView = value;
                OnPropertyChanged("ExpandTreeView");
            }
        }

        public UnPublishAllFunctionsCommand UnPublishAllFunctions
        {
            get
            {
                return _unPublishAllFunctions;
            }
            set
            {
                if (Equals(_unPublishAllFunctions, value))
                {
                    return;
                }
                _unPublishAllFunctions = value;
                OnPropertyChanged("UnPublishAllFunctions");
            }
        }

        public PublishAllFunctionsCommand PublishAllFunctions
        {
            get
            {
                return _publishAllFunctions;
            }
            set
            {
                if (Equals(_publishAllFunctions, value))
                {
                    return;
                }
                _publishAllFunctions = value;
                OnPropertyChanged("PublishAllFunctions");
            }
        }

        public UnPublishAllModulesCommand UnPublishAllModules
        {
            get
            {
                return _unPublishAllModules;
            }
            set
            {
                if (Equals(_unPublishAllModules, value))
                {
                    return;
                }
                _unPublishAllModules = value;
                OnPropertyChanged("UnPublishAllModules");
            }
        }

        public PublishAllModulesCommand PublishAllModules
        {
            get
            {
                return _publishAllModules;
            }
            set
            {
                if (Equals(_publishAllModules, value))
                {
                    return;
                }
                _publishAllModules = value;
                OnPropertyChanged("PublishAllModules");
            }
        }

        public PublishAllFilteredCommand PublishAllFiltered
        {
            get
            {
                return _publishAllFiltered;
            }
            set
            {
                if (Equals(_publishAllFiltered, value))
                {
                    return;
                }
                _publishAllFiltered = value;
                OnPropertyChanged("PublishAllFiltered");
            }
        }

        public UnPublishAllFilteredCommand UnPublishAllFiltered
        {
            get
            {
                return _unPublishAllFiltered;
            }
            set
            {
                if (Equals(_unPublishAllFiltered, value))
                {
                    return;
                }
                _unPublishAllFiltered = value;
                OnPropertyChanged("UnPublishAllFiltered");
            }
        }

        /// <summary>
        /// Written by FilterBacnetObjectText on every assignment, so it never needs to be set
        /// separately when the text changes.
        /// </summary>
        public bool FilterOn
        {
            get
            {
                return _filterOn;
            }
            set
            {
                if (_filterOn == value)
                {
                    return;
                }
                _filterOn = value;
                OnPropertyChanged("FilterOn");
            }
        }

        /// <summary>
        /// Replacing the collection does not rebuild BacnetManagerViewSource, which keeps wrapping
        /// the instance it was created with in the constructor.
        /// </summary>
        public AsyncObservableCollection<BacnetObjectViewModel> BacnetObjectList
        {
            get
            {
                return _bacnetObjectList;
            }
            set
            {
                if (Equals(_bacnetObjectList, value))
                {
                    return;
                }
                _bacnetObjectList = value;
                OnPropertyChanged("BacnetObjectList");
            }
        }

        public ListCollectionView BacnetManagerViewSource
        {
            get
            {
                return _bacnetManagerViewSource;
            }
            set
            {
                if (Equals(_bacnetManagerViewSource, value))
                {
                    return;
                }
                _bacnetManagerViewSource = value;
                OnPropertyChanged("BacnetManagerViewSource");
            }
        }

        /// <summary>
        /// Compared by reference unless the row type overloads the operator, so reassigning the
        /// same row raises nothing.
        /// </summary>
        public BacnetObjectViewModel SelectedBacnetObject
        {
            get
            {
                return _selectedBacnetObject;
            }
            set
            {
                if (_selectedBacnetObject != value)
                {
                    _selectedBacnetObject = value;
                    OnPropertyChanged("SelectedBacnetObject");
                }
            }
        }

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
        /// Raises IsNotWorking together with IsWorking, because IsNotWorking has no setter and no
        /// notification of its own.
        /// </summary>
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

        /// <summary>
        /// Derived value for bindings that need the inverse of IsWorking, for example enabling
        /// controls only after loading finishes.
        /// </summary>
        public bool IsNotWorking
        {
            get
            {
                return !_isWorking;
            }
        }

        public Visibility LblError
        {
            get
            {
                return _lblError;
            }
            set
            {
                if (_lblError != value)
                {
                    _lblError = value;
                    OnPropertyChanged("LblError");
                }
            }
        }

        /// <summary>
        /// Also raises a change notification under the name MaxObjectNumberReached, so bindings
        /// registered on that name refresh whenever this label's visibility changes.
        /// </summary>
        public Visibility LblErrorMaxObjectNumberReached
        {
            get
            {
                return _lblErrorMaxObjectNumberReached;
            }
            set
            {
                if (_lblErrorMaxObjectNumberReached != value)
                {
                    _lblErrorMaxObjectNumberReached = value;
                    OnPropertyChanged("LblErrorMaxObjectNumberReached");
                    OnPropertyChanged("MaxObjectNumberReached");
                }
            }
        }

        public Visibility LblOk
        {
            get
            {
                return _lblOk;
            }
            set
            {
                if (_lblOk != value)
                {
                    _lblOk = value;
                    OnPropertyChanged("LblOk");
                }
            }
        }

        /// <summary>
        /// Unlike the text filter, toggling this flag applies the filters at once through
        /// RaiseApplyFiltersCommand.
        /// </summary>
        public bool FilterBacnetObjectErrors
        {
            get
            {
                return _filterBacnetObjectErrors;
            }
            set
            {
                if (_filterBacnetObjectErrors != value)
                {
                    _filterBacnetObjectErrors = value;
                    OnPropertyChanged("FilterBacnetObjectErrors");
                    // RaiseApplyFiltersCommand reads ApplyFilters, so this setter only works once
                    // the constructor has assigned the commands.
                    RaiseApplyFiltersCommand();
                }
            }
        }

        public bool FilterBacnetObjectPublished
        {
            get
            {
                return _filterBacnetObjectPublished;
            }
            set
            {
                if (_filterBacnetObjectPublished != value)
                {
                    _filterBacnetObjectPublished = value;
                    OnPropertyChanged("FilterBacnetObjectPublished");
                    RaiseApplyFiltersCommand();
                }
            }
        }

        /// <summary>
        /// The change notification fires immediately, but the filter itself waits for the
        /// input-delay timer tick.
        /// </summary>
        public string FilterBacnetObjectText
        {
            get
            {
                return _filterBacnetObjectText;
            }
            set
            {
                if (_filterBacnetObjectText != value)
                {
                    _filterBacnetObjectText = value;
                    OnPropertyChanged("FilterBacnetObjectText");
                    // Starting the timer is the only trigger for applying the text filter;
                    // OnInputDelayTimerTick performs the work after 150 ms.
                    _inputDelayTimer.Start();
                }

                // Runs on every assignment, even an unchanged value: null or "" sets FilterOn to
                // false, and "ab" sets it to true.
                if (!string.IsNullOrEmpty(_filterBacnetObjectText))
                {
                    FilterOn = true;
                }
                else
                {
                    FilterOn = false;
                }
            }
        }

        public string ProgressBarContent
        {
            get
            {
                return _progressBarContent;
            }
            set
            {
                if (_progressBarContent != value)
                {
                    _progressBarContent = value;
                    OnPropertyChanged("ProgressBarContent");
                }
            }
        }

        public int ProgressBarValue
        {
            get
            {
                return _progressBarValue;
            }
            set
            {
                if (_progressBarValue != value)
                {
                    _progressBarValue = value;
                    OnPropertyChanged("ProgressBarValue");
                }
            }
        }

        public Visibility ProgressBarVisibility
        {
            get
            {
                return _progressBarVisibility;
            }
            set
            {
                if (_progressBarVisibility != value)
                {
                    _progressBarVisibility = value;
                    OnPropertyChanged("ProgressBarVisibility");
                }
            }
        }

        /// <summary>
        /// Sets the initial state, builds the timers, localization and the empty list with its
        /// view, starts loading, and then creates the commands.
        /// </summary>
        public BacnetManagerViewModel()
        {
            // Falls back to the current thread's dispatcher when there is no running Application,
            // so the property is never left unset.
            Dispatcher = Application.Current != null
                ? Application.Current.Dispatcher
                : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            // Starts with no status labels shown and no work in progress.
            IsDone = false;
            IsWorking = false;
            LblError = Visibility.Collapsed;
            LblErrorMaxObjectNumberReached = Visibility.Collapsed;
            LblOk = Visibility.Collapsed;
            _inputDelayTimer = new DispatcherTimer();
            _inputDelayTimer.Tick += OnInputDelayTimerTick;
            // 150 milliseconds between the text being set and the filter being applied.
            _inputDelayTimer.Interval = new TimeSpan(0, 0, 0, 0, 150);
            TimerLabelCheck = new DispatcherTimer();
            TimerLabelCheck.Tick += OnTimerLabelCheckTick;
            // Status labels stay visible for 10 seconds after the timer is started.
            TimerLabelCheck.Interval = new TimeSpan(0, 0, 0, 10, 0);
            Locals = new Localization();
            InitLocalization(Locals);
            BacnetObjectList = new AsyncObservableCollection<BacnetObjectViewModel>();
            // The view must be created after the collection, because it wraps that exact instance.
            BacnetManagerViewSource = new ListCollectionView(BacnetObjectList);
            // The list was created on the line before and is still empty, so this clear changes
            // nothing here.
            ResetBacnetObjectViewModelList();
            // A throwaway DependencyObject is enough to ask WPF whether the code is running in the
            // designer, where no data is loaded.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                DesignTimeSetupData();
            }
            else
            {
                // Busy is set before the thread starts, so the view shows the working state until
                // RuntimeSetupData clears it.
                IsWorking = true;
                // The constructor returns while the worker thread still loads, so the command
                // assignments below can run while the list is being filled.
                var thread = new System.Threading.Thread(RuntimeSetupData);
                thread.Start();
            }

            // Each command gets this view model, so the commands share the list, the filters and
            // the status labels defined here.
            Save = new SaveCommand(this);
            ValidateBacnetObjects = new ValidateBacnetObjectsCommand(this);
            Reset = new ResetCommand(this);
            Cancel = new CancelCommand(this);
            ApplyFilters = new ApplyFiltersCommand(this);
            ExpandTreeView = new ExpandTreeViewCommand(this);
            CollapseTreeView = new CollapseTreeViewCommand(this);
            UnPublishAllFunctions = new UnPublishAllFunctionsCommand(this);
            PublishAllFunctions = new PublishAllFunctionsCommand(this);
            UnPublishAllModules = new UnPublishAllModulesCommand(this);
            PublishAllModules = new PublishAllModulesCommand(this);
            PublishAllFiltered = new PublishAllFilteredCommand(this);
            UnPublishAllFiltered = new UnPublishAllFilteredCommand(this);
            // FilterOn was never set true earlier in the constructor, so this assignment keeps it
            // false and raises no notification.
            FilterOn = false;
        }

        /// <summary>
        /// Stops the timer first, so the labels are collapsed once per start rather than every ten
        /// seconds.
        /// </summary>
        private void OnTimerLabelCheckTick(object sender, EventArgs e)
        {
            TimerLabelCheck.Stop();
            LblError = Visibility.Collapsed;
            LblErrorMaxObjectNumberReached = Visibility.Collapsed;
            LblOk = Visibility.Collapsed;
        }

        /// <summary>
        /// Stops the one-shot timer, raises FilterBacnetObjectText again, and applies the filters
        /// against whatever text is current at the tick.
        /// </summary>
        private void OnInputDelayTimerTick(object sender, EventArgs e)
        {
            _inputDelayTimer.Stop();
            OnPropertyChanged("FilterBacnetObjectText");
            RaiseApplyFiltersCommand();
        }

        /// <summary>
        /// In the designer only the Locals notification is raised; no list data is produced.
        /// </summary>
        private void DesignTimeSetupData()
        {
            OnPropertyChanged("Locals");
        }

        /// <summary>
        /// Runs on the worker thread started by the constructor.
        /// </summary>
        private void RuntimeSetupData()
        {
            var instance = FENTATIA.Model.Management.Bacnet.BacnetManager.Instance;
            // The compile step runs before the object list is requested, so the token query runs
            // after ProcessCompile returns.
            instance.ProcessCompile();
            // The as-cast yields null for any other response type, and in that case the list stays
            // empty.
            var getBacnetObjectListResponse = instance.ProcessToken(TokenFactory.GetBacnetObjectList()) as GetBacnetObjectListResponse;
            if (getBacnetObjectListResponse != null)
            {
                FillBacnetObject(getBacnetObjectListResponse.BacnetObjectList);
            }

            // Cleared whether or not the list was filled, so the busy state always ends once this
            // method completes without an exception.
            IsWorking = false;
        }

        /// <summary>
        /// Clearing the collection also empties the view that wraps it.
        /// </summary>
        internal void ResetBacnetObjectViewModelList()
        {
            BacnetObjectList.Clear();
        }

        /// <summary>
        /// Builds provider rows and leaf rows from the full object list. Each object is used only
        /// to discover its owner. The first object seen for a function or module owner creates that
        /// owner's provider, then the owner's objects are fetched with a separate by-owner token
        /// and added as leaves. Later objects with the same owner find the existing provider and
        /// add nothing. Owners that are neither functions nor modules are skipped, but they still
        /// count toward the progress bar.
        /// </summary>
        public void FillBacnetObject(IList<BacnetObject> bacnetObjectList)
        {
            // The bar is shown here and is not hidden by this method.
            ProgressBarVisibility = Visibility.Visible;
            var instance = FENTATIA.Model.Management.Bacnet.BacnetManager.Instance;
            // index numbers every added row, provider or leaf, in order: owner A with two objects
            // gives provider 0 and leaves 1 and 2, and owner B with one object gives provider 3
            // and leaf 4.
            var index = 0;
            var processed = 0;
            foreach (var bacnetObject in bacnetObjectList)
            {
                // Reports progress before each object as well as after it, so the bar reflects the
                // start of the current item.
                UpdateProgressBarValues(processed, bacnetObjectList.Count());
                var currInstallation = CurrInstallation;
                var ownerId = bacnetObject.OwnerId;
                var installationId = ownerId.Value;
                // The owner id is used as the key into the installation; the element type decides
                // which branch builds the provider.
                var iElement = currInstallation[installationId];
                if (iElement is IFunction)
                {
                    var function = iElement as IFunction;
                    // Providers are the rows with ProviderIdx -1, and this check looks for one
                    // whose UId text equals the owner id, so each owner is expanded once.
                    if (!BacnetObjectList.Any(x =>
                        x.ProviderIdx == -1 && x.UId == bacnetObject.OwnerId.Value.ToString()))
                    {
                        var provider = new BacnetObjectViewModel(this)
                        {
                            Name = function.Name,
                            ProviderIdx = -1
                        };
                        provider.Idx = index++;
                        provider.PartNumber = GetPartNumber(function.UId);
                        provider.LocationName = GetLocationName(function.UId);
                        var uId = function.UId;
                        provider.UId = uId.ToString();
                        // Starts as published; the RefreshIsPublished pass after the loop runs on
                        // each provider once all leaves exist.
                        provider.IsPublished = true;
                        provider.ImagePath = GetImagePath(iElement.UId);
                        // Provider rows are synthetic: instance number -1 and an empty subnet,
                        // since function providers have no subnet here.
                        provider.InstanceNumber = -1;
                        provider.SubNet = string.Empty;
                        BacnetObjectList.Add(provider);
                        ownerId = bacnetObject.OwnerId;
                        // Fetches every object of this owner in one token call, which includes the
                        // object currently being iterated.
                        foreach (var ownedObject in (instance.ProcessToken(TokenFactory.GetBacnetObjectListByOwnerId(ownerId.Value)) as GetBacnetObjectListByOwnerIdResponse).BacnetObjectList)
                        {
                            var bacnetObjectViewModel = CreateBacnetObjectViewModel(ownedObject);
                            bacnetObjectViewModel.Idx = index++;
                            // Links the leaf to its provider by Idx, and below by the Parent
                            // reference and the provider's Leafs list, so the tree can be walked
                            // both ways.
                            bacnetObjectViewModel.ProviderIdx = provider.Idx;
                            bacnetObjectViewModel.PartNumber = provider.PartNumber;
                            bacnetObjectViewModel.LocationName = provider.LocationName;
                            // Leaves of a function provider are tagged Function; the module branch
                            // tags them Module.
                            bacnetObjectViewModel.Family = ObjectFamilies.Function;
                            provider.Leafs.Add(bacnetObjectViewModel);
                            bacnetObjectViewModel.Parent = provider;
                            BacnetObjectList.Add(bacnetObjectViewModel);
                        }
                    }
                }
                else if (iElement is IModule)
                {
                    var module = iElement as IModule;
                    if (!BacnetObjectList.Any(x =>
                        x.ProviderIdx == -1 && x.UId == bacnetObject.OwnerId.Value.ToString()))
                    {
                        var provider = new BacnetObjectViewModel(this)
                        {
                            Name = module.Name,
                            ProviderIdx = -1
                        };
                        provider.Idx = index++;
                        provider.PartNumber = GetPartNumber(module.UId);
                        provider.LocationName = GetLocationName(module.UId);
                        var uId = module.UId;
                        provider.UId = uId.ToString();
                        provider.IsPublished = true;
                        provider.ImagePath = GetImagePath(module.UId);
                        provider.SIN = GetSIN(module.UId);
                        provider.InstanceNumber = -1;
                        provider.SubNet = GetSubnet(iElement.UId);
                        BacnetObjectList.Add(provider);
                        ownerId = bacnetObject.OwnerId;
                        foreach (var ownedObject in (instance.ProcessToken(TokenFactory.GetBacnetObjectListByOwnerId(ownerId.Value)) as GetBacnetObjectListByOwnerIdResponse).BacnetObjectList)
                        {
                            var bacnetObjectViewModel = CreateBacnetObjectViewModel(ownedObject);
                            bacnetObjectViewModel.Idx = index++;
                            bacnetObjectViewModel.ProviderIdx = provider.Idx;
                            bacnetObjectViewModel.PartNumber = provider.PartNumber;
                            bacnetObjectViewModel.LocationName = provider.LocationName;
                            bacnetObjectViewModel.Family = ObjectFamilies.Module;
                            provider.Leafs.Add(bacnetObjectViewModel);
                            bacnetObjectViewModel.Parent = provider;
                            BacnetObjectList.Add(bacnetObjectViewModel);
                        }
                    }
                }

                // processed is pre-incremented, so after the last object this reports count of
                // count, which is 100%.
                UpdateProgressBarValues(++processed, bacnetObjectList.Count());
            }

            // Forces 100% even for an empty input list, because 0 of 0 takes the equality branch
            // in UpdateProgressBarValues.
            UpdateProgressBarValues(bacnetObjectList.Count(), bacnetObjectList.Count());
            // Runs after all leaves are attached, so each provider's refresh sees its complete
            // Leafs list.
            foreach (var provider in BacnetObjectList.Where(bacnjetObject => bacnjetObject.IsProvider))
            {
                provider.RefreshIsPublished();
            }
        }

        /// <summary>
        /// Converts a model object into a leaf row and fills its display columns from the owner
        /// element; both error flags start false until validation sets them.
        /// </summary>
        private BacnetObjectViewModel CreateBacnetObjectViewModel(BacnetObject bacnetObject)
        {
            if (bacnetObject == null)
            {
                return null;
            }

            // The owner id is the text before the first underscore of the object's UId: "42_3"
            // gives 42, and "42" gives 42. Convert.ToInt32 throws when that prefix is not an
            // integer.
            var ownerId = Convert.ToInt32(bacnetObject.UId.Split('_')[0]);
            return new BacnetObjectViewModel(this)
            {
                UId = bacnetObject.UId,
                InstanceNumber = bacnetObject.InstanceNumber,
                IsAvailable = bacnetObject.IsAvailable,
                IsPublished = bacnetObject.IsPublished,
                Name = bacnetObject.Name,
                Ordinal = bacnetObject.Ordinal,
                OwnerId = ownerId,
                ObjectType = bacnetObject.ObjectType,
                ObjectTypeString = bacnetObject.ObjectTypeString,
                MeasureUnit = bacnetObject.MeasureUnitText,
                CovIncrement = bacnetObject.CovIncrement,
                SIN = GetSIN(ownerId),
                SubNet = GetSubnet(ownerId),
                PartNumber = GetPartNumber(ownerId),
                HasDuplicate = false,
                HasInvalidInstanceNumber = false,
                LocationName = GetLocationName(ownerId),
                ImagePath = GetImagePath(ownerId)
            };
        }

        /// <summary>
        /// Maps a leaf row back to a model object. It returns null for null and for provider rows,
        /// since providers have no model object. Only UId, instance number, published flag, object
        /// type and COV increment are carried back.
        /// </summary>
        internal BacnetObject CreateBacnetObject(BacnetObjectViewModel bacnetObjectViewModel)
        {
            if (bacnetObjectViewModel == null)
            {
                return null;
            }

            if (bacnetObjectViewModel.IsProvider)
            {
                return null;
            }

            return new BacnetObject
            {
                UId = bacnetObjectViewModel.UId,
                InstanceNumber = bacnetObjectViewModel.InstanceNumber,
                IsPublished = bacnetObjectViewModel.IsPublished,
                ObjectType = bacnetObjectViewModel.ObjectType,
                CovIncrement = bacnetObjectViewModel.CovIncrement
            };
        }

        /// <summary>
        /// Marshals to the UI thread through Dispatcher.InvokeIfRequired, so it can be called from
        /// the loading thread.
        /// </summary>
        internal void UpdateProgressBarValues(double actualProgress, double maxProgress)
        {
            Dispatcher.InvokeIfRequired(delegate
            {
                // A zero difference means done: actual equal to max, including 0 of 0, shows 100%
                // and avoids dividing by zero.
                if (Math.Abs(actualProgress - maxProgress) <= 0.0)
                {
                    ProgressBarContent = 100 + "%";
                    ProgressBarValue = 100;
                }
                else
                {
                    // 3 of 8 gives 100 / 8 * 3 = 37.5, which the int cast truncates to 37 for both
                    // the text and the value.
                    var percentage = 100.0 / maxProgress * actualProgress;
                    ProgressBarContent = (int)percentage + "%";
                    ProgressBarValue = (int)percentage;
                }
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Returns the formatted SIN of a module, or of the module that provides a signal module. A
        /// missing id, a provider that is not a module, or any other element type gives an empty
        /// string.
        /// </summary>
        private static string GetSIN(int? installationId)
        {
            if (!installationId.HasValue)
            {
                return string.Empty;
            }

            var iElement = CurrInstallation[installationId.Value];
            if (iElement is IModule)
            {
                return (iElement as IModule).FormattedSin;
            }

            if (iElement is ISignalModule)
            {
                var module = (iElement as ISignalModule).Provider as IModule;
                if (module != null)
                {
                    return module.FormattedSin;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// A module gives its part number and a signal module gives its provider's part number. A
        /// function gives its localized family instead, so function rows show the family in the
        /// part-number column.
        /// </summary>
        private static string GetPartNumber(int? installationId)
        {
            if (!installationId.HasValue)
            {
                return string.Empty;
            }

            var iElement = CurrInstallation[installationId.Value];
            if (iElement is IModule)
            {
                return (iElement as IModule).PartNumber.ToUserString();
            }

            if (iElement is ISignalModule)
            {
                return (iElement as ISignalModule).Provider.PartNumber.ToUserString();
            }

            if (iElement is IFunction)
            {
                return (iElement as IFunction).Family.Localize();
            }

            return string.Empty;
        }

        /// <summary>
        /// Chooses a row icon from the element type. A missing id or an unmatched type gives the
        /// built-in parameter icon resource. Branches are tested in order, so an element that
        /// matches IModule never reaches the ISignal check.
        /// </summary>
        private static string GetImagePath(int? installationId)
        {
            if (!installationId.HasValue)
            {
                // Pack URI of the fallback icon inside the application's resources; the same value
                // is returned at the end for unmatched types.
                return "pack://application:,,,/UWP.UI;component/Resources/parameter-32x32.png";
            }

            var iElement = CurrInstallation[installationId.Value];
            if (iElement is IModule)
            {
                return (iElement as IModule).Informations.ImageFileInfo.FullName;
            }

            if (iElement is ISignal)
            {
                return ImageLoaderHelper.GetImageFileInfo(iElement as ISignal);
            }

            if (iElement is IFunction)
            {
                return ImageLoaderHelper.GetImageFileInfo(iElement as IFunction, false);
            }

            return "pack://application:,,,/UWP.UI;component/Resources/parameter-32x32.png";
        }

        /// <summary>
        /// Localizes the network owned by the sub-master of the module's network; a signal module
        /// uses its provider module's network. Functions and other types give an empty string.
        /// </summary>
        private static string GetSubnet(int? installationId)
        {
            if (!installationId.HasValue)
            {
                return string.Empty;
            }

            var iElement = CurrInstallation[installationId.Value];
            if (iElement is IModule)
            {
                return (iElement as IModule).GetNetwork().SubMaster.OwnedNetwork.LocalizeNetwork();
            }

            if (iElement is ISignalModule)
            {
                var module = (iElement as ISignalModule).Provider as IModule;
                return module.GetNetwork().SubMaster.OwnedNetwork.LocalizeNetwork();
            }

            return string.Empty;
        }

        /// <summary>
        /// Location name of the element itself for modules and functions, and of the provider for
        /// signal modules and signals; a missing id or other type gives an empty string.
        /// </summary>
        private static string GetLocationName(int? installationId)
        {
            if (!installationId.HasValue)
            {
                return string.Empty;
            }

            var iElement = CurrInstallation[installationId.Value];
            if (iElement is IModule)
            {
                return (iElement as IModule).CurrentLocation.Name;
            }

            if (iElement is ISignalModule)
            {
                return ((iElement as ISignalModule).Provider as IModule).CurrentLocation.Name;
            }

            if (iElement is IFunction)
            {
                return (iElement as IFunction).CurrentLocation.Name;
            }

            // Tested after ISignalModule, so an element matching both uses the provider cast to
            // IModule above.
            if (iElement is ISignal)
            {
                return (iElement as ISignal).Provider.CurrentLocation.Name;
            }

            return string.Empty;
        }

        /// <summary>
        /// Fills the label strings once. Entries from UILabels are localized here, while entries
        /// from Keys are assigned as they are, with no Localize call in this method.
        /// </summary>
        private static void InitLocalization(Localization locals)
        {
            locals.WindowTitle = UILabels.BacnetManager.Localize();
            locals.CmdSaveLabel = Keys.Application.CommonEntries.Button.Ok;
            locals.CmdCancelLabel = Keys.Application.CommonEntries.Button.Cancel;
            locals.CmdValidateLabel = UILabels.CheckData.Localize();
            locals.CmdRegenerateBacnetObjecstLabel = UILabels.RegenerateBacnetObjecstLabel.Localize();
            locals.ColName = Keys.Application.CommonEntries.Name;
            locals.ColLocation = Keys.Application.CommonEntries.Location;
            locals.ColPartNumber = Keys.Application.CommonEntries.PartNumber;
            locals.ColBacnetObjectType = UILabels.ObjectType.Localize();
            locals.ColInstanceNumber = UILabels.Instance.Localize();
            locals.ColSubnet = Keys.Application.CommonEntries.Subnet;
            locals.Loading = UILabels.Loading.Localize();
            locals.LblOk = UILabels.Ok.Localize();
            locals.LblError = UILabels.Error.Localize();
            // Set empty, so the max-object-number label has no text unless it is assigned
            // elsewhere.
            locals.LblErrorMaxObjectNumberReached = string.Empty;
            locals.HasError = UILabels.HasError.Localize();
            locals.IsPublished = UILabels.IsPublished.Localize();
            locals.FilterOptions = UILabels.FilterOptions.Localize();
            locals.LblShowHideFunctions = UILabels.ShowHideAllFunctions.Localize();
            locals.LblShowHideModules = UILabels.ShowHideAllModules.Localize();
            locals.CmdCollapseTreeView = Keys.Application.CommonEntries.Button.CollapseAll;
            locals.CmdExpandTreeView = Keys.Application.CommonEntries.Button.ExpandAll;
            locals.ColCovIncrement = UILabels.CovIncrement.Localize();
        }

        /// <summary>
        /// Marks the rows whose UIds appear in the given list and their parent providers. Flags are
        /// cleared on all rows first, so a null or empty list leaves every row unflagged.
        /// </summary>
        internal void SetBacnetObjectViewModelHasInstanceNumberInvalid(IList<BacnetObject> listInstanceNumberInvalid)
        {
            SetBacnetObjectViewModelHasInstanceNumberValid();
            if (listInstanceNumberInvalid == null)
            {
                return;
            }

            if (!listInstanceNumberInvalid.Any())
            {
                return;
            }

            foreach (var bacnetObject in listInstanceNumberInvalid)
            {
                // Entries without a UId cannot match a row and are skipped.
                if (string.IsNullOrEmpty(bacnetObject.UId))
                {
                    continue;
                }

                // Looks for the single row with the same UId; the message and category are passed
                // to the helper for the case where more than one row matches.
                var singleOrDefault = CollectionHelper.GetSingleOrDefault(
                    BacnetObjectList,
                    x => x.UId == bacnetObject.UId,
                    $"A BACnet object has more than one occurence with id: {bacnetObject.UId}",
                    "BacnetManager");
                if (singleOrDefault != null)
                {
                    singleOrDefault.HasInvalidInstanceNumber = true;
                    // The parent provider is flagged too, so a collapsed tree still shows that one
                    // of its leaves has a problem.
                    singleOrDefault.Parent.HasInvalidInstanceNumber = true;
                }
            }
        }

        /// <summary>
        /// Marks every row whose UId appears in any list of the dictionary, and its parent, as a
        /// duplicate. Flags are cleared on all rows first, so the result reflects only this call's
        /// dictionary.
        /// </summary>
        internal void SetBacnetObjectViewModelHasDup(
            Dictionary<uint, List<BacnetObject>> dicDuplicati)
        {
            SetBacnetObjectViewModelHasNoDup();
            if (dicDuplicati == null)
            {
                return;
            }

            if (!dicDuplicati.Any())
            {
                return;
            }

            // Flattens the lists under every key into one list of UIds; ToList evaluates it once
            // before the rows are changed.
            foreach (var id in dicDuplicati.Keys.SelectMany(k => dicDuplicati[k]).Select(x => x.UId).ToList())
            {
                // Uses Where rather than a single match, so every row with that UId is flagged;
                // the ToList snapshot is taken before the flags are set.
                foreach (var bacnetObjectViewModel in BacnetObjectList.Where(a => a.UId == id).ToList())
                {
                    bacnetObjectViewModel.HasDuplicate = true;
                    bacnetObjectViewModel.Parent.HasDuplicate = true;
                }
            }
        }

        /// <summary>
        /// Clears the duplicate flag on every row, providers included, so flags set on parents
        /// earlier are also removed.
        /// </summary>
        private void SetBacnetObjectViewModelHasNoDup()
        {
            foreach (var item in BacnetObjectList)
            {
                item.HasDuplicate = false;
            }
        }

        /// <summary>
        /// Clears the invalid-instance-number flag on every row, providers included.
        /// </summary>
        private void SetBacnetObjectViewModelHasInstanceNumberValid()
        {
            foreach (var item in BacnetObjectList)
            {
                item.HasInvalidInstanceNumber = false;
            }
        }

        /// <summary>
        /// Executes the filter command only when it reports it can run with a null parameter, and
        /// never throws for a disabled command here.
        /// </summary>
        private void RaiseApplyFiltersCommand()
        {
            if (ApplyFilters.CanExecute(null))
            {
                ApplyFilters.Execute(null);
            }
        }

        /// <summary>
        /// Change-notifying holder for the window's label texts. Its LblOk, LblError and
        /// LblErrorMaxObjectNumberReached are strings, separate from the same-named Visibility
        /// properties of the outer view model.
        /// </summary>
        public class Localization : BaseViewModel
        {
            private string _cmdSaveLabel;

            private string _cmdCancelLabel;

            private string _cmdValidateLabel;

            private string _windowTitle;

            private string _cmdRegenerateBacnetObjecstLabel;

            private string _colName;

            private string _colLocation;

            private string _colPartNumber;

            private string _colBacnetObjectType;

            private string _colInstanceNumber;

            private string _colSubnet;

            private string _loading;

            private string _lblOk;

            private string _lblError;

            private string _lblErrorMaxObjectNumberReached;

            private string _hasError;

            private string _isPublished;

            private string _filterOptions;

            private string _lblShowHideFunctions;

            private string _lblShowHideModules;

            private string _cmdCollapseTreeView;

            private string _cmdExpandTreeView;

            private string _colCovIncrement;

            public string CmdSaveLabel
            {
                get
                {
                    return _cmdSaveLabel;
                }
                set
                {
                    // Ordinal comparison treats texts that differ only in case or culture as
                    // different values, and two nulls as equal, so no notification is raised for
                    // them.
                    if (string.Equals(_cmdSaveLabel, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _cmdSaveLabel = value;
                    OnPropertyChanged("CmdSaveLabel");
                }
            }

            public string CmdCancelLabel
            {
                get
                {
                    return _cmdCancelLabel;
                }
                set
                {
                    if (string.Equals(_cmdCancelLabel, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _cmdCancelLabel = value;
                    OnPropertyChanged("CmdCancelLabel");
                }
            }

            public string CmdValidateLabel
            {
                get
                {
                    return _cmdValidateLabel;
                }
                set
                {
                    if (string.Equals(_cmdValidateLabel, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _cmdValidateLabel = value;
                    OnPropertyChanged("CmdValidateLabel");
                }
            }

            public string WindowTitle
            {
                get
                {
                    return _windowTitle;
                }
                set
                {
                    if (string.Equals(_windowTitle, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _windowTitle = value;
                    OnPropertyChanged("WindowTitle");
                }
            }

            /// <summary>
            /// The binding path must use this property name exactly as spelled here for the label
            /// to appear.
            /// </summary>
            public string CmdRegenerateBacnetObjecstLabel
            {
                get
                {
                    return _cmdRegenerateBacnetObjecstLabel;
                }
                set
                {
                    if (string.Equals(_cmdRegenerateBacnetObjecstLabel, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _cmdRegenerateBacnetObjecstLabel = value;
                    OnPropertyChanged("CmdRegenerateBacnetObjecstLabel");
                }
            }

            public string ColName
            {
                get
                {
                    return _colName;
                }
                set
                {
                    if (string.Equals(_colName, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _colName = value;
                    OnPropertyChanged("ColName");
                }
            }

            public string ColLocation
            {
                get
                {
                    return _colLocation;
                }
                set
                {
                    if (string.Equals(_colLocation, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _colLocation = value;
                    OnPropertyChanged("ColLocation");
                }
            }

            public string ColPartNumber
            {
                get
                {
                    return _colPartNumber;
                }
                set
                {
                    if (string.Equals(_colPartNumber, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _colPartNumber = value;
                    OnPropertyChanged("ColPartNumber");
                }
            }

            public string ColBacnetObjectType
            {
                get
                {
                    return _colBacnetObjectType;
                }
                set
                {
                    if (string.Equals(_colBacnetObjectType, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _colBacnetObjectType = value;
                    OnPropertyChanged("ColBacnetObjectType");
                }
            }

            public string ColInstanceNumber
            {
                get
                {
                    return _colInstanceNumber;
                }
                set
                {
                    if (string.Equals(_colInstanceNumber, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _colInstanceNumber = value;
                    OnPropertyChanged("ColInstanceNumber");
                }
            }

            public string ColSubnet
            {
                get
                {
                    return _colSubnet;
                }
                set
                {
                    if (string.Equals(_colSubnet, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _colSubnet = value;
                    OnPropertyChanged("ColSubnet");
                }
            }

            public string Loading
            {
                get
                {
                    return _loading;
                }
                set
                {
                    if (string.Equals(_loading, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _loading = value;
                    OnPropertyChanged("Loading");
                }
            }

            /// <summary>
            /// Text of the success label; whether it is shown is controlled by the outer LblOk
            /// visibility.
            /// </summary>
            public string LblOk
            {
                get
                {
                    return _lblOk;
                }
                set
                {
                    if (string.Equals(_lblOk, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _lblOk = value;
                    OnPropertyChanged("LblOk");
                }
            }

            /// <summary>
            /// Text of the error label; whether it is shown is controlled by the outer LblError
            /// visibility.
            /// </summary>
            public string LblError
            {
                get
                {
                    return _lblError;
                }
                set
                {
                    if (string.Equals(_lblError, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _lblError = value;
                    OnPropertyChanged("LblError");
                }
            }

            /// <summary>
            /// InitLocalization sets this to an empty string.
            /// </summary>
            public string LblErrorMaxObjectNumberReached
            {
                get
                {
                    return _lblErrorMaxObjectNumberReached;
                }
                set
                {
                    if (string.Equals(_lblErrorMaxObjectNumberReached, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _lblErrorMaxObjectNumberReached = value;
                    OnPropertyChanged("LblErrorMaxObjectNumberReached");
                }
            }

            public string HasError
            {
                get
                {
                    return _hasError;
                }
                set
                {
                    if (string.Equals(_hasError, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _hasError = value;
                    OnPropertyChanged("HasError");
                }
            }

            public string IsPublished
            {
                get
                {
                    return _isPublished;
                }
                set
                {
                    if (string.Equals(_isPublished, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _isPublished = value;
                    OnPropertyChanged("IsPublished");
                }
            }

            public string FilterOptions
            {
                get
                {
                    return _filterOptions;
                }
                set
                {
                    if (string.Equals(_filterOptions, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _filterOptions = value;
                    OnPropertyChanged("FilterOptions");
                }
            }

            /// <summary>
            /// Both show/hide label texts are filled by InitLocalization from UILabels.
            /// </summary>
            public string LblShowHideFunctions
            {
                get
                {
                    return _lblShowHideFunctions;
                }
                set
                {
                    if (string.Equals(_lblShowHideFunctions, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _lblShowHideFunctions = value;
                    OnPropertyChanged("LblShowHideFunctions");
                }
            }

            public string LblShowHideModules
            {
                get
                {
                    return _lblShowHideModules;
                }
                set
                {
                    if (string.Equals(_lblShowHideModules, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _lblShowHideModules = value;
                    OnPropertyChanged("LblShowHideModules");
                }
            }

            public string CmdCollapseTreeView
            {
                get
                {
                    return _cmdCollapseTreeView;
                }
                set
                {
                    if (string.Equals(_cmdCollapseTreeView, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _cmdCollapseTreeView = value;
                    OnPropertyChanged("CmdCollapseTreeView");
                }
            }

            public string CmdExpandTreeView
            {
                get
                {
                    return _cmdExpandTreeView;
                }
                set
                {
                    if (string.Equals(_cmdExpandTreeView, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _cmdExpandTreeView = value;
                    OnPropertyChanged("CmdExpandTreeView");
                }
            }

            /// <summary>
            /// Header text for the COV increment column; the value shown comes from each row's
            /// CovIncrement, which CreateBacnetObjectViewModel copies from the model object.
            /// </summary>
            public string ColCovIncrement
            {
                get
                {
                    return _colCovIncrement;
                }
                set
                {
                    if (string.Equals(_colCovIncrement, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    _colCovIncrement = value;
                    OnPropertyChanged("ColCovIncrement");
                }
            }
        }
    }
}
