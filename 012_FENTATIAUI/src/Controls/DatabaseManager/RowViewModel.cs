/*
 * A row in a two-level tree of providers and their leaf rows, as shown in the database manager
 * grid. A ProviderIdx of -1 makes a row a provider, and any other value makes it a node. Leaf flag
 * setters (history, event, realtime, samples, min/max) store the value and raise notifications for
 * the computed properties that read it. They then ask the owning UcDatabaseManagerViewModel to
 * refresh its aggregate flags, and sometimes its space estimate, and finally re-notify the
 * aggregates on the Provider or Parent row. Provider-level setters write the value into every
 * leaf, so the same chain runs once per leaf that changes. Leaf setters dereference _viewModel and
 * Provider without null checks, so both must be assigned before any flag changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Common.ComboBoxes;
using FENTATIA.UI.Controls.DatabaseManager.Commands;
using FENTATIA.UI.Controls.DatabaseManager.RelationshipEditor;
using FENTATIA.UI.DataSources;

namespace FENTATIA.UI.Controls.DatabaseManager
{
    public class RowViewModel : BaseViewModel
    {
        #region ==============================CONSTANT=======================

        /// <summary>
        /// Sentinel interval for the provider combo: a provider selection of 0 is stored and shown,
        /// but it is not pushed down to the leaves.
        /// </summary>
        private const int AllAvgTimeDefault = 0;

        #endregion

        #region field

        /// <summary>
        /// Assigned only by the constructor that takes the manager. Rows built with the
        /// parameterless constructor keep it null, so their setters that call back into the manager
        /// cannot run.
        /// </summary>
        private readonly UcDatabaseManagerViewModel _viewModel;

        /// <summary>
        /// Static, so every row binds to one shared interval list, built once in the static
        /// constructor.
        /// </summary>
        private static DatabaseLoggingIntervalComboDataSource _avgTimeComboDs;
        private int _avgTimeSelectedValue;

        /// <summary>
        /// A second shared list for provider rows, holding the same intervals plus the sentinel
        /// entry.
        /// </summary>
        private static DatabaseLoggingIntervalComboDataSource _avgTimeProviderComboDs;
        private int _avgTimeProviderSelectedValue;

        private ICollectionView _relationshipNameComboDs;
        /// <summary>
        /// Stored for every row, but exposed only while the row is a provider (see Leafs).
        /// </summary>
        private IList<RowViewModel> _leafs;
        private int _uId;

        /// <summary>
        /// Upward link used for the Refresh* callbacks. _parent, set separately, is the link used
        /// for the min/max and samples notifications.
        /// </summary>
        private RowViewModel _provider;
        private string _name;
        private bool _isInHistory;
        private bool _isSetHistoryBySystem;
        private bool _isEnabledMinMax;
        private bool _isNumOfSamples;
        private bool _isInEvent;
        private bool _isInRealtime;
        private bool _isUsed;
        private bool _isEnabledNumOfSamples;
        private RelationshipRowViewModel _selectedRelationshipRowVm;
        private string _locationName;
        private string _sin;
        private string _subNet;
        private string _partNumber;
        private int _providerIdx;
        private int _idx;
        private RowViewModel _parent;
        private string _imagePath;
        private bool _isNodeExpanded;
        private ObjectFamilies _family;
        private bool _isAnalogue;
        private bool _isInWarning;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds both shared interval lists once, before the first row exists.
        /// </summary>
        static RowViewModel()
        {
            _avgTimeComboDs = new DatabaseLoggingIntervalComboDataSource();
            _avgTimeComboDs.InitComboDataSource();

            _avgTimeProviderComboDs = new DatabaseLoggingIntervalComboDataSource();
            _avgTimeProviderComboDs.InitComboDataSource();

            // Appended after InitComboDataSource, so the empty-labelled 0 entry sits at the end of
            // the provider list. It gives the provider combo an item that matches its initial
            // value.
            _avgTimeProviderComboDs.ComboDataSource.Add(new ComboBoxItem<int>(BaseKey.Empty, AllAvgTimeDefault));
        }

        /// <summary>
        /// Starts every row as expanded, with an empty leaf list and the provider interval at the
        /// sentinel.
        /// </summary>
        public RowViewModel()
        {
            _leafs = new List<RowViewModel>();
            _avgTimeProviderSelectedValue = AllAvgTimeDefault;
            // Each row wraps the shared RelationshipsDataHolder.Relationships collection in its
            // own CollectionViewSource.
            RelationshipNameComboDs = new CollectionViewSource {Source = RelationshipsDataHolder.Relationships}.View;
            IsNodeExpanded = true;
        }

        public RowViewModel(UcDatabaseManagerViewModel dbVm) : this()
        {
            // Both commands receive the manager, and they stay null when the parameterless
            // constructor is used.
            PublishAllTreeItem = new PublishAllTreeItemCommand(dbVm);
            UnPublishAllTreeItem = new UnPublishAllTreeItemCommand(dbVm);

            _viewModel = dbVm;
        }

        #endregion

        #region Avg Time

        public DatabaseLoggingIntervalComboDataSource AvgTimeDataSource => _avgTimeComboDs;

        /// <summary>
        /// Each real change triggers a space recalculation in the manager, and repeated identical
        /// values are filtered out first.
        /// </summary>
        public int AvgTimeSelectedValue
        {
            get => _avgTimeSelectedValue;
            set
            {
                if (_avgTimeSelectedValue == value)
                    return;

                _avgTimeSelectedValue = value;
                OnPropertyChanged("AvgTimeSelectedValue");
                _viewModel.CalcoloSpazioDB();
            }
        }

        public DatabaseLoggingIntervalComboDataSource AvgTimeProviderDataSource => _avgTimeProviderComboDs;

        /// <summary>
        /// Fans a non-sentinel choice out to every leaf. For example, picking interval X on a
        /// provider with three leaves, one of which already has X, sets the other two and runs two
        /// space recalculations. Picking 0 changes only this row.
        /// </summary>
        public int AvgTimeProviderSelectedValue
        {
            get => _avgTimeProviderSelectedValue;
            set
            {
                if (_avgTimeProviderSelectedValue == value)
                    return;

                _avgTimeProviderSelectedValue = value;
                OnPropertyChanged("AvgTimeProviderSelectedValue");

                // Leafs returns null on non-provider rows, so this check also stops fan-out from a
                // node.
                if (Leafs != null && _avgTimeProviderSelectedValue != AllAvgTimeDefault)
                {
                    foreach (var rowViewModel in Leafs)
                    {
                        rowViewModel.AvgTimeSelectedValue = _avgTimeProviderSelectedValue;
                    }
                }
            }
        }

        #endregion

        #region Relationship

        public ICollectionView RelationshipNameComboDs
        {
            get => _relationshipNameComboDs;
            set
            {
                if (Equals(_relationshipNameComboDs, value))
                    return;

                _relationshipNameComboDs = value;
                OnPropertyChanged("RelationshipNameComboDs");
            }
        }

        /// <summary>
        /// The getter hides the list on nodes by returning null. The setter silently ignores
        /// assignments unless the row is already a provider, so ProviderIdx must be set to -1
        /// before Leafs is assigned.
        /// </summary>
        public IList<RowViewModel> Leafs
        {
            get => !IsProvider ? null : _leafs;
            set
            {
                if (Equals(_leafs, value))
                    return;

                // Every aggregate computed from the leaf list is re-raised, because replacing the
                // list can change all of them.
                if (IsProvider)
                {
                    _leafs = value; //solo i provider hanno le leaf
                    OnPropertyChanged("IsPublished");
                    OnPropertyChanged("CanEnableSetHistory");
                    OnPropertyChanged("IsProviderInHistory");
                    OnPropertyChanged("IsEnabledProviderMinMax");
                    OnPropertyChanged("IsEnabledProviderNumOfSamples");
                    OnPropertyChanged("IsProviderInEvent");
                    OnPropertyChanged("IsProviderHistory");
                    OnPropertyChanged("Leafs");
                }
            }
        }

        /// <summary>
        /// For a provider, the row counts as published when any leaf has event, history or realtime
        /// set, and an empty leaf list gives false. For any other row, the getter first makes
        /// Provider re-raise its own IsPublished, and then returns this row's flags. Because of
        /// that side effect, reading this value on a node requires Provider to be set.
        /// </summary>
        public bool IsPublished
        {
            get
            {
                if (IsProvider) // PROVIDER
                {
                    // Reads the backing fields directly, so leaf getters are not re-entered and do
                    // not trigger further provider refreshes.
                    return Leafs.Any(x => x._isInEvent || x._isInHistory || x._isInRealtime);
                }

                Provider.RefreshIsPublished();
                return _isInEvent || _isInHistory || _isInRealtime; // LEAFS o GLOBAL_ADDRESS_EDITION
            }
        }

        #endregion

        #region id

        /// <summary>
        /// UId usato per selezionare quella riga nel datagrid quando si aggiunge
        /// </summary>
        public int UId
        {
            // ProviderUId is also raised on a change, alongside UId itself.
            get => _uId;
            set
            {
                if (_uId != value)
                {
                    _uId = value;
                    OnPropertyChanged("ProviderUId");
                    OnPropertyChanged("UId");
                }
            }
        }

        /// <summary>
        /// Restituisce l'UId del provider della riga.
        /// </summary>
        public int ProviderUId => Provider.UId;

        /// <summary>
        /// Raises IsPublished and ProviderUId too, because both read through Provider.
        /// </summary>
        public RowViewModel Provider
        {
            get => _provider;
            set
            {
                if (!ReferenceEquals(_provider, value))
                {
                    _provider = value;
                    OnPropertyChanged("IsPublished");
                    OnPropertyChanged("Provider"); // dipendenza da IsPublished
                    OnPropertyChanged("ProviderUId"); // dpendenya da UId
                }
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        #endregion

        #region History

        /// <summary>
        /// Order matters: this row's own dependants are notified first, then the manager aggregates
        /// and space estimate are refreshed, then the provider is refreshed. IsInRealtime and the
        /// realtime-by-system/by-user pair are re-raised because IsNodeRealtimeBySystem and
        /// IsNodeRealtimeByUser read IsInHistory.
        /// </summary>
        public bool IsInHistory
        {
            get => _isInHistory;
            set
            {
                if (_isInHistory != value)
                {
                    _isInHistory = value;
                    OnPropertyChanged("IsPublished");
                    OnPropertyChanged("IsInHistory");

                    OnPropertyChanged("IsInRealtime");
                    OnPropertyChanged("IsNodeRealtimeBySystem");
                    OnPropertyChanged("IsNodeRealtimeByUser");

                    _viewModel.RefreshIsAllInHistory();
                    _viewModel.CalcoloSpazioDB();

                    // Updates both the all-leaves and any-leaf history aggregates on the provider.
                    Provider.RefreshIsInHistory();
                    Provider.RefreshIsPublished();
                }
            }
        }

        /// <summary>
        /// Re-raises CanEnableSetHistory, which is computed from this flag.
        /// </summary>
        public bool IsSetHistoryBySystem
        {
            get => _isSetHistoryBySystem;
            set
            {
                if (_isSetHistoryBySystem != value)
                {
                    _isSetHistoryBySystem = value;
                    OnPropertyChanged("CanEnableSetHistory");
                    OnPropertyChanged("IsSetHistoryBySystem");
                }
            }
        }

        /// <summary>
        /// For a provider, the result is true only when no leaf was set by the system, and an empty
        /// leaf list yields true. For other rows, it is the negation of this row's own flag.
        /// </summary>
        public bool CanEnableSetHistory
        {
            get
            {
                if (IsProvider)
                {
                    return Leafs.All(n => !n.IsSetHistoryBySystem); // dipendenza da IsSetHistoryBySystem
                }

                return !IsSetHistoryBySystem; // caso in cui sei un leaf o un global_address_edition
            }
        }

        /// <summary>
        /// Returns false for non-providers, because null == true is false. An empty leaf list gives
        /// true, since All of nothing holds. For example, two of three leaves in history gives
        /// false.
        /// </summary>
        public bool IsProviderInHistory
        {
            get => Leafs?.All(l => l.IsInHistory) == true; // dipendenza da IsInHistory;
            set
            {
                if (IsProviderInHistory == value)
                    return;

                // Leaves that already have the value return early. Each leaf that does change
                // notifies this provider back through RefreshIsInHistory and RefreshIsPublished.
                foreach (var leaf in Leafs)
                {
                    leaf.IsInHistory = value;
                }

                OnPropertyChanged("IsProviderInHistory");
                OnPropertyChanged("IsProviderHistory");
            }
        }

        /// <summary>
        /// Notifies the provider aggregate through Parent rather than Provider, and skips it when
        /// Parent is null. Parent is always null for provider rows.
        /// </summary>
        public bool IsEnabledMinMax
        {
            get => _isEnabledMinMax;
            set
            {
                if (_isEnabledMinMax == value)
                    return;

                _isEnabledMinMax = value;
                OnPropertyChanged("IsEnabledMinMax");

                Parent?.NotifyPropertyChanged("IsEnabledProviderMinMax");

                _viewModel.RefreshIsAllMinMax();
                _viewModel.CalcoloSpazioDB();
            }
        }

        /// <summary>
        /// All-leaves aggregate, with the same null and empty rules as IsProviderInHistory. Writing
        /// it fans the value out, and each leaf then recalculates space.
        /// </summary>
        public bool IsEnabledProviderMinMax
        {
            get => Leafs?.All(l => l.IsEnabledMinMax) == true; // dipendenza da IsEnabledMinMax
            set
            {
                if (IsEnabledProviderMinMax == value)
                    return;

                foreach (var leaf in Leafs)
                {
                    leaf.IsEnabledMinMax = value;
                }

                OnPropertyChanged("IsEnabledProviderMinMax");
                _viewModel.RefreshIsAllMinMax();
            }
        }

        #endregion

        #region NumOfSamples

        /// <summary>
        /// Unlike the history flag, this setter does not recalculate space. It refreshes the
        /// manager's samples aggregate and then the provider's notifications.
        /// </summary>
        public bool IsNumOfSamples
        {
            get => _isNumOfSamples;
            set
            {
                if (_isNumOfSamples != value)
                {
                    _isNumOfSamples = value;
                    OnPropertyChanged("IsNumOfSamples");

                    _viewModel.RefreshIsAllNumOfSamples();

                    Provider.RefreshIsNumOfSamples(); // metodo per aggiornare il provider
                    Provider.RefreshIsPublished();
                }
            }
        }

        /// <summary>
        /// True only when every leaf has samples enabled. Writing it sets each leaf, and each leaf
        /// then notifies through its Parent.
        /// </summary>
        public bool IsEnabledProviderNumOfSamples
        {
            get => Leafs?.All(l => l.IsEnabledNumOfSamples) == true; // dipendenza da IsEnabledNumOfSample
            set
            {
                if (IsEnabledProviderNumOfSamples == value)
                    return;

                foreach (var leaf in Leafs)
                {
                    leaf.IsEnabledNumOfSamples = value;
                }

                OnPropertyChanged("IsEnabledProviderNumOfSamples");
                _viewModel.RefreshIsAllNumOfSamples();
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Besides the published state, re-raises the combined analogue flag and the
        /// realtime-by-system/by-user pair, all of which read IsInEvent.
        /// </summary>
        public bool IsInEvent
        {
            get => _isInEvent;
            set
            {
                if (_isInEvent != value)
                {
                    _isInEvent = value;
                    OnPropertyChanged("IsPublished");
                    OnPropertyChanged("IsAnalogueAndIsInEvent");
                    OnPropertyChanged("IsInEvent");
                    OnPropertyChanged("IsInRealtime");
                    OnPropertyChanged("IsNodeRealtimeBySystem");
                    OnPropertyChanged("IsNodeRealtimeByUser");

                    _viewModel.RefreshIsAllInEvent();

                    // The provider re-raises IsProviderInEvent so its all-leaves check is
                    // re-evaluated.
                    Provider.RefreshIsInEvent(); // metodo per aggiornare il provider
                    Provider.RefreshIsPublished();
                }
            }
        }

        /// <summary>
        /// All-leaves aggregate for events. Writing it sets each leaf in turn, and each leaf then
        /// refreshes the manager and this provider.
        /// </summary>
        public bool IsProviderInEvent
        {
            get => Leafs?.All(l => l.IsInEvent) == true; // dipendenza da IsInEvent
            set
            {
                if (IsProviderInEvent == value)
                    return;

                foreach (var leaf in Leafs)
                {
                    leaf.IsInEvent = value;
                }

                OnPropertyChanged("IsProviderInEvent");
            }
        }

        #endregion

        #region Realtime

        /// <summary>
        /// Changes only the realtime aggregate and published state. The space estimate is not
        /// recalculated here.
        /// </summary>
        public bool IsInRealtime
        {
            get => _isInRealtime;
            set
            {
                if (_isInRealtime != value)
                {
                    _isInRealtime = value;
                    OnPropertyChanged("IsPublished");
                    OnPropertyChanged("IsInRealtime");

                    _viewModel.RefreshIsAllInRealtime();

                    Provider.RefreshIsPublished();
                }
            }
        }

        //proprietà di IsInRealtime
        public bool IsUsed
        {
            get => _isUsed;
            set
            {
                // IsUsed feeds the realtime-by-system/by-user results, so those are re-raised
                // along with IsInRealtime.
                if (_isUsed != value)
                {
                    _isUsed = value;
                    OnPropertyChanged("IsUsed");

                    OnPropertyChanged("IsInRealtime");
                    OnPropertyChanged("IsNodeRealtimeBySystem");
                    OnPropertyChanged("IsNodeRealtimeByUser");
                }
            }
        }

        /// <summary>
        /// Applies only to node rows, so both this flag and the by-user flag are false for
        /// providers. For example, a node with IsUsed false and IsInEvent true gives BySystem true
        /// and ByUser false.
        /// </summary>
        public bool IsNodeRealtimeBySystem => (IsUsed || IsInEvent || IsInHistory) && IsNode;

        public bool IsNodeRealtimeByUser => !IsUsed && !IsInEvent && !IsInHistory && IsNode;

        #endregion

        #region the other properties

        /// <summary>
        /// Notifies the provider aggregate through Parent when one is set, then refreshes the
        /// manager aggregate and the space estimate.
        /// </summary>
        public bool IsEnabledNumOfSamples
        {
            get => _isEnabledNumOfSamples;
            set
            {
                if (_isEnabledNumOfSamples == value)
                    return;

                _isEnabledNumOfSamples = value;
                OnPropertyChanged("IsEnabledNumOfSamples");

                Parent?.NotifyPropertyChanged("IsEnabledProviderNumOfSamples");

                _viewModel.RefreshIsAllNumOfSamples();
                _viewModel.CalcoloSpazioDB();
            }
        }

        public RelationshipRowViewModel SelectedRelationshipRow
        {
            get => _selectedRelationshipRowVm;
            set
            {
                if (!ReferenceEquals(_selectedRelationshipRowVm, value))
                {
                    _selectedRelationshipRowVm = value;
                    OnPropertyChanged("SelectedRelationshipRow");
                }
            }
        }

        public string LocationName
        {
            get => _locationName;
            set
            {
                // Ordinal comparison, so a change in letter case counts as a change, and null
                // equals null.
                if (string.Equals(_locationName, value, StringComparison.Ordinal))
                    return;

                _locationName = value;
                OnPropertyChanged("LocationName");
            }
        }

        public string SIN
        {
            get => _sin;
            set
            {
                if (string.Equals(_sin, value, StringComparison.Ordinal))
                    return;

                _sin = value;
                OnPropertyChanged("SIN");
            }
        }

        public string SubNet
        {
            get => _subNet;
            set
            {
                if (string.Equals(_subNet, value, StringComparison.Ordinal))
                    return;

                _subNet = value;
                OnPropertyChanged("SubNet");
            }
        }

        public string PartNumber
        {
            get => _partNumber;
            set
            {
                if (string.Equals(_partNumber, value, StringComparison.Ordinal))
                    return;

                _partNumber = value;
                OnPropertyChanged("PartNumber");
            }
        }

        /// <summary>
        /// Switching between -1 and any other value flips IsNode and IsProvider. That changes what
        /// Leafs, Parent and every leaf aggregate return, so all of them are re-raised.
        /// </summary>
        public int ProviderIdx
        {
            get => _providerIdx;
            set
            {
                if (_providerIdx == value)
                    return;

                _providerIdx = value;
                OnPropertyChanged("IsNode"); // dipendenze da ProviderIdx
                OnPropertyChanged("IsNodeRealtimeBySystem"); // dipendenze da IsNode
                OnPropertyChanged("IsNodeRealtimeByUser"); // dipendenze da IsNode
                OnPropertyChanged("Parent"); // dipendenze da IsNode
                OnPropertyChanged("IsProvider");
                OnPropertyChanged("Leafs");

                OnPropertyChanged("IsPublished");

                OnPropertyChanged("CanEnableSetHistory");
                OnPropertyChanged("IsProviderInHistory");
                OnPropertyChanged("IsEnabledProviderMinMax");
                OnPropertyChanged("IsEnabledProviderNumOfSamples");
                OnPropertyChanged("IsProviderInEvent");
                OnPropertyChanged("IsProviderHistory");
                OnPropertyChanged("ProviderIdx");

            }
        }

        public int Idx
        {
            get => _idx;
            set
            {
                if (_idx == value)
                    return;

                _idx = value;
                OnPropertyChanged("Idx");
            }
        }

        /// <summary>
        /// Any value other than -1 counts as a node, including 0 and other negative numbers.
        /// </summary>
        public bool IsNode => ProviderIdx != -1; // proprietà delle righe con indice diverso da -1

        public bool IsProvider => ProviderIdx == -1; // proprietà delle righe con indice provider uguale a -1

        /// <summary>
        /// Any-leaf variant, in contrast to IsProviderInHistory's all-leaves check. With one of
        /// three leaves in history, this returns true while IsProviderInHistory returns false.
        /// </summary>
        public bool IsProviderHistory => Leafs?.Any(l => l.IsInHistory)== true;

        /// <summary>
        /// Returns null for providers. The setter ignores the value unless the row is already a
        /// node, so ProviderIdx must be set first.
        /// </summary>
        public RowViewModel Parent
        {
            get => !IsNode ? null : _parent;
            set
            {
                // Compares against the stored field, not the getter.
                if (Equals(_parent, value))
                    return;

                if (IsNode) // solo i figli hanno un parent
                {
                    _parent = value;
                    OnPropertyChanged("Parent");
                }
            }
        }

        public string ImagePath
        {
            get => _imagePath;
            set
            {
                if (string.Equals(_imagePath, value, StringComparison.Ordinal))
                    return;

                _imagePath = value;
                OnPropertyChanged("ImagePath");
            }
        }

        public PublishAllTreeItemCommand PublishAllTreeItem { get; }
        public UnPublishAllTreeItemCommand UnPublishAllTreeItem { get; }

        #endregion

        #region Refresh method per il Provider

        /// <summary>
        /// serve a notificare il Provider che è cambiato IsPublished
        /// </summary>
        internal void RefreshIsPublished()
        {
            // Only providers raise this, so a leaf calling it on a non-provider has no effect.
            if (!IsProvider)
                return; // fermati se non sei un provider

            OnPropertyChanged("IsPublished");
        }

        /// <summary>
        /// serve a notificare il Provider che è cambiato IsInHistory
        /// </summary>
        private void RefreshIsInHistory()
        {
            // Raises both the all-leaves and the any-leaf history aggregates, because one leaf
            // change can affect either.
            OnPropertyChanged("IsProviderInHistory");
            OnPropertyChanged("IsProviderHistory");
        }

        /// <summary>
        /// serve a notificare il Provider che è cambiato IsMinMax
        /// </summary>
        private void RefreshIsMinMax()
        {
            OnPropertyChanged("IsEnabledProviderMinMax");
        }



        /// <summary>
        /// serve a notificare il Provider che è cambiato IsNumOfSamples
        /// </summary>
        private void RefreshIsNumOfSamples()
        {
            // Called by a leaf's IsNumOfSamples setter to re-raise this provider's samples
            // aggregate.
            OnPropertyChanged("IsEnabledProviderNumOfSamples");
        }

        /// <summary>
        /// serve a notificare il Provider che è cambiato IsInEvent
        /// </summary>
        private void RefreshIsInEvent()
        {
            // Called by a leaf's IsInEvent setter so that bindings re-read the all-leaves event
            // check.
            OnPropertyChanged("IsProviderInEvent");
        }


        #endregion

        /// <summary>
        /// New rows start expanded. The notification is raised even when the value does not change,
        /// so the tree view is told again on every assignment.
        /// </summary>
        public bool IsNodeExpanded
        {
            get => _isNodeExpanded;
            set
            {
                if (_isNodeExpanded != value)
                {
                    _isNodeExpanded = value;
                }

                OnPropertyChanged("IsNodeExpanded");
            }
        }

        #region Proprietà per la creazione dell'Xml File

        /// <summary>
        /// Standard change-guarded property. Equal values are ignored.
        /// </summary>
        public ObjectFamilies Family
        {
            get => _family;
            set
            {
                if (_family == value)
                    return;

                _family = value;
                OnPropertyChanged("Family");
            }
        }

        /// <summary>
        /// Also re-raises the combined IsAnalogueAndIsInEvent flag, which reads this value.
        /// </summary>
        public bool IsAnalogue
        {
            get => _isAnalogue;
            set
            {
                if (_isAnalogue == value)
                    return;

                _isAnalogue = value;
                OnPropertyChanged("IsAnalogueAndIsInEvent");
                OnPropertyChanged("IsAnalogue");
            }
        }

        /// <summary>
        /// True only for rows that are both analogue and in event. Both setters raise it.
        /// </summary>
        public bool IsAnalogueAndIsInEvent => IsAnalogue && IsInEvent;

        #endregion

        public bool IsInWarning
        {
            get => _isInWarning;
            set
            {
                // Equal values return early, so repeated warnings raise no notification.
                if (_isInWarning == value)
                    return;

                _isInWarning = value;
                OnPropertyChanged("IsInWarning");
            }
        }
    }
}
