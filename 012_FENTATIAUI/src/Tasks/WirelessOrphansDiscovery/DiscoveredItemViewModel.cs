/*
 * Presents one discovered wireless device, either a module or a submaster, as a bindable row. It
 * holds the Discovered model, listens to its PropertyChanged, and rebuilds the candidate list when
 * MatchingModules or MatchingSubmasters changes. UpdateAction recomputes the row action after a
 * rebind, a candidate change or a new bound element: a bound device gets 0, one with candidates
 * gets 3, and any other gets 1. Most displayed values read straight from the model, their setters
 * only raise notifications, and every notification is dispatched through the application
 * dispatcher.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks.WirelessOrphansDiscovery;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery
{
    public class DiscoveredItemViewModel : INotifyPropertyChanged
    {
        #region Enumerators

        /// <summary>
        /// These are the row action codes exposed through ActionNumber; UpdateAction chooses among
        /// 0, 1 and 3.
        /// </summary>
        const int ROW_ACT_NON_VISIBLE = 0;
        const int ROW_ACT_ADD = 1;
        const int ROW_ACT_CHANGE_NETWORK = 2;
        const int ROW_ACT_LINK_MODULE = 3;
        const int ROW_ACT_CHANGE_MODULE_PARTNUMBER = 5;

        #endregion

        /// <summary>
        /// This is the bound model. Each rebind unsubscribes from the previous instance before
        /// subscribing to the new one, so one row never listens to two models.
        /// </summary>
        protected Discovered _discovered;

        private int _actionNumber;
        protected int _id;
        protected int _idParent;
        protected string _sin;
        protected string _partNumber;
        protected string _fwRevision;
        protected string _imagePath;
        private bool _isSubMaster;
        protected string _name;
        protected bool _hasCandidates;
        private ObservableCollection<InstallationCandidateViewModel> _matchingInstallationItems;

        public event PropertyChangedEventHandler PropertyChanged;

        #region Methods

        /// <summary>
        /// The handler is captured before dispatching, so the subscribers present at call time are
        /// the ones notified, even if the call runs later on the UI thread.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            // If this ViewModel is updated on WORKER_THREAD we need to synch on UI_THREAD
            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }, DispatcherPriority.Normal);
        }

        #endregion

        #region Public Propreties

        public Discovered Discovered
        {
            get { return _discovered; }
        }

        /// <summary>
        /// This constructor leaves _discovered and MatchingInstallationItems null. A subclass must
        /// bind a model before Id, Name, PartNumber and similar getters are read, because they
        /// dereference _discovered.
        /// </summary>
        protected DiscoveredItemViewModel() { }

        /// <summary>
        /// The submaster test comes first and returns, so an object that passes both tests binds as
        /// a submaster. An object of neither type leaves the row unbound.
        /// </summary>
        public DiscoveredItemViewModel(Model.Tasks.WirelessOrphansDiscovery.Discovered disco)
        {
            if (disco is Model.Tasks.WirelessOrphansDiscovery.DiscoveredSubmaster)
            {
                UpdateDiscovered(disco as Model.Tasks.WirelessOrphansDiscovery.DiscoveredSubmaster);
                return;
            }
            if (disco is Model.Tasks.WirelessOrphansDiscovery.DiscoveredModule)
            {
                UpdateDiscovered(disco as Model.Tasks.WirelessOrphansDiscovery.DiscoveredModule);
            }
        }

        /// <summary>
        /// The overloads bind by static type and skip the runtime checks of the general
        /// constructor.
        /// </summary>
        public DiscoveredItemViewModel(Model.Tasks.WirelessOrphansDiscovery.DiscoveredSubmaster subMaster)
        {
            UpdateDiscovered(subMaster);
        }

        public DiscoveredItemViewModel(Model.Tasks.WirelessOrphansDiscovery.DiscoveredModule module)
        {
            UpdateDiscovered(module);
        }

        private DiscoveredModule GetDiscoveredModule()
        {
            return _discovered as DiscoveredModule;
        }

        private DiscoveredSubmaster GetDiscoveredSubmaster()
        {
            return _discovered as DiscoveredSubmaster;
        }

        /// <summary>
        /// Unlike the constructor, this tests for a module first. The empty property name
        /// afterwards tells WPF that every property changed, which covers fields like _isSubMaster
        /// that the private overloads set without notifying. Any other type is ignored.
        /// </summary>
        public void UpdateDiscovered(Model.Tasks.WirelessOrphansDiscovery.Discovered discovered)
        {
            if (discovered is Model.Tasks.WirelessOrphansDiscovery.DiscoveredModule)
            {
                UpdateDiscovered(discovered as Model.Tasks.WirelessOrphansDiscovery.DiscoveredModule);
                OnPropertyChanged(string.Empty);
                return;
            }
            if (discovered is Model.Tasks.WirelessOrphansDiscovery.DiscoveredSubmaster)
            {
                UpdateDiscovered(discovered as Model.Tasks.WirelessOrphansDiscovery.DiscoveredSubmaster);
                OnPropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Detaching first keeps a replaced model from still driving this row's candidates and
        /// action.
        /// </summary>
        private void UpdateDiscovered(Model.Tasks.WirelessOrphansDiscovery.DiscoveredModule module)
        {
            if (_discovered != null)
                _discovered.PropertyChanged -= OnDiscoveredPropertyChanged;

            _isSubMaster = false;
            // The image path is fixed at bind time from the raw part number and does not follow
            // later part number changes.
            _imagePath = DescriptiveInformationHelper.GetModuleImagePathByPartNumber(module.PartNumber);
            _discovered = module;
            _discovered.PropertyChanged += OnDiscoveredPropertyChanged;

            // The first bind creates the collection through its setter, which notifies
            // HasCandidates. Later binds clear the existing instance, so bound views keep the same
            // collection. Candidates are not reloaded from the new model here; they arrive only on
            // a later Matching... change or through AddMatchingItem.
            if (MatchingInstallationItems == null)
                MatchingInstallationItems = new ObservableCollection<InstallationCandidateViewModel>();
            else
                MatchingInstallationItems.Clear();

            // THIS SHOULD BE THE ONLY PLACE TO UPDATE THE ROW !!!!!
            UpdateAction();
        }

        /// <summary>
        /// The handler reacts only to the two matching-list property names, compared as exact
        /// strings; every other model change is ignored here.
        /// </summary>
        private void OnDiscoveredPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MatchingModules")
            {
                MatchingInstallationItems.Clear();
                // The type check means a MatchingModules event on a submaster model only empties
                // the list.
                if (_discovered is DiscoveredModule)
                {
                    foreach (IModule module in (_discovered as DiscoveredModule).MatchingModules)
                        MatchingInstallationItems.Add(new InstallationCandidateViewModel(module));
                }
                // HasCandidates reads the live count, so it is re-announced after the refill,
                // before UpdateAction may change the action.
                OnPropertyChanged(nameof(HasCandidates));

                // THIS SHOULD BE THE ONLY PLACE TO UPDATE THE ROW !!!!!
                UpdateAction();
            }
            else if (e.PropertyName == "MatchingSubmasters")
            {
                MatchingInstallationItems.Clear();
                if (_discovered is DiscoveredSubmaster)
                {
                    foreach (IModuleSubMasterBase submaster in (_discovered as DiscoveredSubmaster).MatchingSubmasters)
                        MatchingInstallationItems.Add(new InstallationCandidateViewModel(submaster));
                }
                OnPropertyChanged(nameof(HasCandidates));

                // THIS SHOULD BE THE ONLY PLACE TO UPDATE THE ROW !!!!!
                UpdateAction();
            }
        }

        private void UpdateDiscovered(Model.Tasks.WirelessOrphansDiscovery.DiscoveredSubmaster subMaster)
        {
            if (_discovered != null)
                _discovered.PropertyChanged -= OnDiscoveredPropertyChanged;

            // The submaster path mirrors the module path but sets the flag to true, which makes
            // IsRowDisable false for this row.
            _isSubMaster = true;
            _imagePath = DescriptiveInformationHelper.GetModuleImagePathByPartNumber(subMaster.PartNumber);
            _discovered = subMaster;
            _discovered.PropertyChanged += OnDiscoveredPropertyChanged;

            if (MatchingInstallationItems == null)
                MatchingInstallationItems = new ObservableCollection<InstallationCandidateViewModel>();
            else
                MatchingInstallationItems.Clear();

            // THIS SHOULD BE THE ONLY PLACE TO UPDATE THE ROW !!!!!
            UpdateAction();
        }

        /// <summary>
        /// A bound element wins over candidates. For example, an unbound module with two matching
        /// modules gets 3, the same module once bound gets 0, and one with a null or empty list
        /// gets 1. A model of neither type keeps the previous number, and a notification is raised
        /// only when the number actually changes.
        /// </summary>
        private void UpdateAction()
        {
            int actionNumberBefore = _actionNumber;
            if (_discovered is DiscoveredModule)
            {
                DiscoveredModule disco = (_discovered as DiscoveredModule);
                if (disco.BoundElement != null)
                {
                    _actionNumber = ROW_ACT_NON_VISIBLE;
                }
                else if (disco.MatchingModules != null && disco.MatchingModules.Count > 0)
                {
                    _actionNumber = ROW_ACT_LINK_MODULE;
                }
                else
                {
                    _actionNumber = ROW_ACT_ADD;
                }
            }
            else if (_discovered is DiscoveredSubmaster)
            {
                DiscoveredSubmaster disco = (_discovered as DiscoveredSubmaster);
                if (disco.BoundElement != null)
                {
                    _actionNumber = ROW_ACT_NON_VISIBLE;
                }
                else if (disco.MatchingSubmasters != null && disco.MatchingSubmasters.Count > 0)
                {
                    // Submasters with candidates reuse the link-module code, so views cannot tell
                    // the two kinds apart by action number.
                    _actionNumber = ROW_ACT_LINK_MODULE;
                }
                else
                {
                    _actionNumber = ROW_ACT_ADD;
                }
            }

            if (actionNumberBefore != _actionNumber)
                OnPropertyChanged(nameof(ActionNumber));
        }

        private void RefreshNetwork()
        {
        }

        /// <summary>
        /// Appending does not rerun UpdateAction, so ActionNumber is unchanged; the collection must
        /// already exist, which a bound instance guarantees.
        /// </summary>
        public void AddMatchingItem(InstallationCandidateViewModel matchToAdd)
        {
            MatchingInstallationItems.Add(matchToAdd);
            OnPropertyChanged(nameof(HasCandidates));
        }

        #endregion

        #region Properties of the Entity

        protected DescriptiveInformationHelper PartNumberHelper { get { return DescriptiveInformationHelper.GetInstance(); } }

        /// <summary>
        /// The getter reads the module's Netowrk or the submaster's OwnedNetwork, and "Undefined"
        /// when unbound. The setter stores nothing: a different value only makes bindings re-read
        /// Network and the two properties derived from it.
        /// </summary>
        public string Network
        {
            get
            {
                string network = "Undefined";
                if (_discovered is DiscoveredModule)
                {
                    return GetDiscoveredModule().Netowrk;
                }
                else if (_discovered is DiscoveredSubmaster)
                {
                    return GetDiscoveredSubmaster().OwnedNetwork;
                }
                return network;
            }
            set
            {
                if (string.Equals(Network, value, System.StringComparison.Ordinal))
                    return;

                OnPropertyChanged(nameof(IsRowDisable));
                OnPropertyChanged(nameof(NetworkName));
                OnPropertyChanged(nameof(Network));
            }
        }
        /// <summary>
        /// A row is disabled only for a non-submaster whose network reads exactly "Undefined"; a
        /// submaster row is never disabled.
        /// </summary>
        public bool IsRowDisable
        {
            get => Network == "Undefined" && !IsSubmaster;
            set
            {
                if (IsRowDisable == value) return;
                OnPropertyChanged(nameof(IsRowDisable));
            }
        }

        public string NetworkName
        {
            // The localized name is derived from Network on every read, so it changes whenever
            // Network changes.
            get => Model.Extensions.LocalizationExtensions.LocalizeNetwork(Network);
            set
            {
                if (string.Equals(NetworkName, value, System.StringComparison.Ordinal))
                    return;

                OnPropertyChanged(nameof(NetworkName));
            }
        }

        public int ActionNumber
        {
            get { return _actionNumber; }
            // A value stored here is overwritten by the next UpdateAction run.
            set
            {
                if (_actionNumber != value)
                {
                    _actionNumber = value;
                    OnPropertyChanged(nameof(ActionNumber));
                }
            }
        }

        /// <summary>
        /// Id, IdParent, Sin, PartNumber, FwRevision and Name all read live from the model. Their
        /// setters compare the value with a backing field, store nothing and only raise a
        /// notification.
        /// </summary>
        public int Id
        {
            get => _discovered.Id;
            set
            {
                if (_id == value) return;
                OnPropertyChanged(nameof(Id));
            }
        }

        public int IdParent
        {
            get => _discovered.OwnerId;
            set
            {
                if (_idParent == value) return;
                OnPropertyChanged(nameof(IdParent));
            }
        }

        public string Sin
        {
            get => _discovered.SinAsString;
            set
            {
                if (string.Equals(_sin, value, System.StringComparison.Ordinal))
                    return;

                OnPropertyChanged(nameof(Sin));
            }
        }

        public string PartNumber
        {
            // Underscores are shown as hyphens, so "AB_12" displays as "AB-12";
            // ModuleMaxFwRevisionInTool still uses the raw value.
            get { return _discovered.PartNumber.Replace('_', '-'); }
            set
            {
                if (string.Equals(_partNumber, value, System.StringComparison.Ordinal))
                    return;

                OnPropertyChanged(nameof(PartNumber));
            }
        }

        public bool HasValidPartNumber
        {
            get
            {
                // This is false when no model is bound or the part number is exactly "NONE",
                // compared case-sensitively. No notification is ever raised for this property.
                if (_discovered != null && _discovered.PartNumber != "NONE")
                    return true;
                else
                    return false;
            }
        }

        public string FwRevision
        {
            get
            {
                // "0.0.0" shows as "rev. 0". Otherwise, for example, firmware "1.2.3" with a tool
                // maximum of "1.4.0" shows as "rev. 1.2.3 ( 1.4.0 )".
                if (_discovered.FirmwareRevision == "0.0.0")
                    return "rev. 0";
                return "rev. " + _discovered.FirmwareRevision + " ( " + ModuleMaxFwRevisionInTool + " )";
            }
            set
            {
                if (string.Equals(_fwRevision, value, System.StringComparison.Ordinal))
                    return;

                OnPropertyChanged(nameof(FwRevision));
            }
        }

        /// <summary>
        /// This is looked up on every read from the raw part number, underscores included.
        /// </summary>
        public string ModuleMaxFwRevisionInTool => Model.Core.Modules.FactoryModule.GetModuleMaxFwRevision(_discovered.PartNumber);

        /// <summary>
        /// Binding sets the backing field directly without notifying; only this setter announces a
        /// new image.
        /// </summary>
        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                if (_imagePath != value)
                {
                    _imagePath = value;
                    OnPropertyChanged(nameof(ImagePath));
                }
            }
        }

        /// <summary>
        /// The setter does not write to the model; SetLocationId is the way to change the location.
        /// </summary>
        public int LocationId
        {
            get { return _discovered.GetLocationId(); }
            set
            {
                if (LocationId == value)
                    return;

                OnPropertyChanged(nameof(LocationId));
            }
        }

        public string LocationName
        {
            get { return _discovered.GetLocationName(); }
            set
            {
                if (string.Equals(LocationName, value, System.StringComparison.Ordinal))
                    return;

                OnPropertyChanged(nameof(LocationName));
            }
        }

        /// <summary>
        /// IsRowDisable depends on this flag, so both are announced together.
        /// </summary>
        public bool IsSubmaster
        {
            get { return _isSubMaster; }
            set
            {
                if (_isSubMaster != value)
                {
                    _isSubMaster = value;
                    OnPropertyChanged(nameof(IsSubmaster));
                    OnPropertyChanged(nameof(IsRowDisable));
                }
            }
        }

        public string Name
        {
            get => _discovered.DisplayName;
            set
            {
                if (string.Equals(_name, value, System.StringComparison.Ordinal))
                    return;

                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// The getter uses the live collection count. The setter compares with a field and only
        /// notifies, so the value always comes from the collection.
        /// </summary>
        public bool HasCandidates
        {
            get
            {
                if (_matchingInstallationItems == null)
                    return false;

                return _matchingInstallationItems.Count > 0;
            }
            set
            {
                if (_hasCandidates == value)
                    return;

                OnPropertyChanged(nameof(HasCandidates));
            }
        }

        public ObservableCollection<InstallationCandidateViewModel> MatchingInstallationItems
        {
            get => _matchingInstallationItems;
            // The reference check skips re-assigning the same collection. A new one announces
            // HasCandidates, because the count may differ, as well as the collection itself.
            protected set
            {
                if (Equals(_matchingInstallationItems, value))
                    return;

                _matchingInstallationItems = value;
                OnPropertyChanged(nameof(HasCandidates));
                OnPropertyChanged(nameof(MatchingInstallationItems));
            }
        }

        #endregion

        /// <summary>
        /// The location is written to the model first, so the LocationId and LocationName
        /// notifications make bindings read the new values.
        /// </summary>
        internal void SetLocationId(int p)
        {
            this.Discovered.SetLocationId(p);
            OnPropertyChanged(nameof(LocationId));
            OnPropertyChanged(nameof(LocationName));
        }

        /// <summary>
        /// The new bound element is set on the model, and the dependent properties are
        /// re-announced. UpdateAction then moves the row to 0 for a non-null element; a null
        /// element returns it to 3 or 1, depending on candidates.
        /// </summary>
        internal void SetNewBoundElement(IModule added)
        {
            this.Discovered.BoundElement = added;
            OnPropertyChanged(nameof(LocationId));
            OnPropertyChanged(nameof(LocationName));
            OnPropertyChanged(nameof(Network));
            OnPropertyChanged(nameof(ImagePath));
            OnPropertyChanged(nameof(IdParent));
            OnPropertyChanged(nameof(Id));
            this.UpdateAction();
        }

        internal void ResetSinAddress()
        {
        }
    }
}
