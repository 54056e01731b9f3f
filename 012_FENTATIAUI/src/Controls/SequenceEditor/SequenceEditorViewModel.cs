/*
 * Backs a sequence editor. It holds the configured sequence items, the candidate signals, the
 * locations, the current selection and a text filter. The sequence is shown through a
 * CollectionViewSource sorted by Ordinal. Each command is built with this instance, so the
 * commands can read and change these lists. Items are loaded by FillCandidatesItem, FillLocations
 * and FillAlreadyConfiguredItems. Drag moves go through MoveRows, which shifts ordinals and, for
 * already ordered items, calls Reorder to renumber from 1 and refresh the sorted view.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using FENTATIA.UI.Controls.SequenceEditor.Commands;

namespace FENTATIA.UI.Controls.SequenceEditor
{
    public class SequenceEditorViewModel : BaseViewModel
    {


        #region commands

        private AddCommand _add;
        public AddCommand Add
        {
            get { return _add; }
            set
            {
                // The guard skips the assignment and the PropertyChanged notification when the
                // same command instance is assigned again; the other setters here follow the same
                // pattern.
                if (Equals(_add, value)) return;
                _add = value;
                OnPropertyChanged(nameof(Add));
            }
        }
        private ApplyToAllCommand _applyToAll;
        public ApplyToAllCommand ApplyToAll
        {
            get { return _applyToAll; }
            set
            {
                if (Equals(_applyToAll, value)) return;
                _applyToAll = value;
                OnPropertyChanged(nameof(ApplyToAll));
            }
        }

        private DeleteCommand _delete;
        public DeleteCommand Delete
        {
            get { return _delete; }
            set
            {
                if (Equals(_delete, value)) return;
                _delete = value;
                OnPropertyChanged(nameof(Delete));
            }
        }

        private DownCommand _down;
        public DownCommand Down
        {
            get { return _down; }
            set
            {
                if (Equals(_down, value)) return;
                _down = value;
                OnPropertyChanged(nameof(Down));
            }
        }

        private SaveCommand _save;
        public SaveCommand Save
        {
            get { return _save; }
            set
            {
                if (Equals(_save, value)) return;
                _save = value;
                OnPropertyChanged(nameof(Save));
            }
        }

        private UpCommand _up;
        public UpCommand Up
        {
            get { return _up; }
            set
            {
                if (Equals(_up, value)) return;
                _up = value;
                OnPropertyChanged(nameof(Up));
            }
        }

        private ClearTextCommand _clearText;

        public ClearTextCommand ClearText
        {
            get { return _clearText; }
            set
            {
                if (Equals(_clearText, value)) return;
                _clearText = value;
                OnPropertyChanged(nameof(ClearText));
            }
        }

        #endregion

        #region ctor

        /// <summary>
        /// The collections are assigned to their fields before SequenceViewSource is built, because
        /// the view source is bound to this particular _sequenceList instance.
        /// </summary>
        public SequenceEditorViewModel()
        {
            SelectedAvailableItems = new ObservableCollection<SequenceEditorItemViewModel>();
            _sequenceList = new ObservableCollection<SequenceEditorItemViewModel>();
            _availableSignals = new ObservableCollection<SequenceEditorItemViewModel>();
            _locations = new ObservableCollection<LocationViewModel>();

            SequenceViewSource = new CollectionViewSource { Source = _sequenceList  };
            // The view sorts by Ordinal ascending, so the displayed order follows the ordinals
            // rather than the insertion order; Reorder refreshes the view so that it re-sorts
            // after ordinals change.
            SequenceViewSource.SortDescriptions.Add(new System.ComponentModel.SortDescription("Ordinal", System.ComponentModel.ListSortDirection.Ascending));
            // Commands
            ApplyToAll = new ApplyToAllCommand(this);
            // Every command receives this view model, so the commands act on the same collections
            // and selection that the bindings use.
            Delete = new DeleteCommand(this);
            Down = new DownCommand(this);
            Up = new UpCommand(this);
            Save = new SaveCommand(this);
            Add = new AddCommand(this);
            ClearText = new ClearTextCommand(this);
        }
        #endregion

        #region fields

        private ObservableCollection<SequenceEditorItemViewModel> _sequenceList;
        private ObservableCollection<SequenceEditorItemViewModel> _availableSignals;
        private ObservableCollection<LocationViewModel> _locations;

        private CollectionViewSource _sequenceViewSource;
        private string _filter;
        private LocationViewModel _selectedLocation;
        private SequenceEditorItemViewModel _selectedSequenceItem;
        private ObservableCollection<SequenceEditorItemViewModel> _selectedAvailableItems;

        #endregion

        #region properties

        public CollectionViewSource SequenceViewSource
        {
            get
            {
                return _sequenceViewSource;
            }
            set
            {
                if (Equals(_sequenceViewSource, value)) return;
                _sequenceViewSource = value;
                OnPropertyChanged(nameof(SequenceViewSource));
            }
        }


        #endregion

        #region methods

        /// <summary>
        /// Appends to the existing candidates without clearing them, so calling it twice with the
        /// same items adds them twice.
        /// </summary>
        public void FillCandidatesItem(IList<SequenceEditorItemViewModel> candidates)
        {
            foreach (var item in candidates)
            {
                _availableSignals.Add(item);
            }
        }

        /// <summary>
        /// Appends like FillCandidatesItem; earlier locations are kept.
        /// </summary>
        public void FillLocations(IList<LocationViewModel> locations)
        {
            foreach (var item in locations)
            {
                _locations.Add(item);
            }
        }
        #endregion

        /// <summary>
        /// Filter sequence list
        /// </summary>
        public string Filter
        {
            get { return _filter; }
            set
            {
                if (value == _filter)
                    return;

                _filter = value;
                OnPropertyChanged(nameof(Filter));
                // IsVisibleButton is computed from the filter, so its change is raised here so
                // that bindings to it update with each filter edit.
                OnPropertyChanged(nameof(IsVisibleButton));
            }
        }
        /// <summary>
        /// True only for a non-empty filter: null gives false, "" gives false and "a" gives true.
        /// </summary>
        public bool IsVisibleButton
        {
            get
            {
                if (_filter == null)
                {
                    return false;
                }
                else
                {
                    return _filter.Length > 0;
                }

            }
        }

        /// <summary>
        /// Set and Get the value of the selected location view model
        /// </summary>
        public LocationViewModel SelectedLocation
        {
            get
            {
                return _selectedLocation;
            }

            set
            {
                if (_selectedLocation != value)
                {
                    _selectedLocation = value;
                    OnPropertyChanged(nameof(SelectedLocation));
                }
            }
        }

        /// <summary>
        /// Set and Get the value of the SelectedSequence
        /// </summary>
        public SequenceEditorItemViewModel SelectedSequenceItem
        {
            get
            {
                return _selectedSequenceItem;
            }

            set
            {
                if (_selectedSequenceItem != value)
                {
                    _selectedSequenceItem = value;
                    OnPropertyChanged(nameof(SelectedSequenceItem));
                }
            }
        }

        /// <summary>
        /// Set and Get the list of Selected Available Items
        /// </summary>
        public ObservableCollection<SequenceEditorItemViewModel> SelectedAvailableItems
        {
            get { return _selectedAvailableItems; }
            set
            {
                if (Equals(_selectedAvailableItems, value)) return;
                _selectedAvailableItems = value;
                OnPropertyChanged(nameof(SelectedAvailableItems));
            }
        }

        /// <summary>
        /// Get and set the available signal list
        /// </summary>
        public ObservableCollection<SequenceEditorItemViewModel> AvailableSignals
        {
            get
            {
                return _availableSignals;
            }
            set
            {
                if (Equals(_availableSignals, value)) return;
                _availableSignals = value;
                OnPropertyChanged(nameof(AvailableSignals));
            }
        }

        /// <summary>
        /// Get and set the list of the configured sequences
        /// </summary>
        public ObservableCollection<SequenceEditorItemViewModel> SequenceList
        {
            get
            {
                return _sequenceList;
            }
            set
            {
                if (Equals(_sequenceList, value)) return;
                _sequenceList = value;
                OnPropertyChanged("SequenceList");
            }
        }

        /// <summary>
        /// Get and set the location list
        /// </summary>
        public ObservableCollection<LocationViewModel> Locations
        {
            get
            {
                return _locations;
            }

            set
            {
                if (Equals(_locations, value)) return;
                _locations = value;
                OnPropertyChanged("Locations");
            }
        }

        /// <summary>
        /// Get the maximun orderminal
        /// </summary>
        /// <returns>the maximun ordinal</returns>
        internal int GetMaxOrdinal()
        {
            // The ordinals are sorted descending and the first one is taken, so ordinals 3, 1 and
            // 5 give 5. An empty list gives 0 through FirstOrDefault, so the next ordinal becomes
            // 1. If every ordinal is negative, the result is the largest of them, for example -1.
            return SequenceList.OrderByDescending(i => i.Ordinal).Select(i => i.Ordinal).FirstOrDefault(); ;
        }

        /// <summary>
        /// Renumbers every item to 1..n in its current ordinal order, closing gaps and duplicates.
        /// For example, ordinals 2, 5 and 9 become 1, 2 and 3, and ordinals -1 and 3 become 1 and
        /// 2.
        /// </summary>
        internal void Reorder()
        {
            int order = 1;
            // ToList fixes the order before any ordinal is overwritten, so the renumbering cannot
            // change the sequence it is walking.
            foreach (var item in SequenceList.OrderBy(i => i.Ordinal).ToList())
            {
                item.Ordinal = order++;
            }
            // Refresh makes the sorted view apply the new ordinals.
            SequenceViewSource.View.Refresh();
        }

        /// <summary>
        /// Move selected items to a new position
        /// </summary>
        /// <param name="targetItem">the item dragged to</param>
        /// <param name="listDraggedItems">the list of items dragged</param>
        /// <param name="dropTargetType">position after or before</param>
        internal void MoveRows(SequenceEditorItemViewModel targetItem, List<SequenceEditorItemViewModel> listDraggedItems, DropTargetType dropTargetType)
        {
            // Only the first dragged item is repositioned; an empty list throws here.
            var draggedItem = listDraggedItems[0];

            // set drag to an ordered position
            if (draggedItem.Ordinal > 0)
            {
                // After-drop on ordered items: items past the target are bumped by one to open the
                // slot target+1, and Reorder then compacts the ordinals. For example, with A1 B2
                // C3 D4 and A dropped after C, D becomes 5 and A becomes 4, and Reorder then gives
                // B1 C2 A3 D4.
                if (dropTargetType == DropTargetType.AfterTargetItem)
                {
                    foreach (var item in SequenceList.Where(i => i.Ordinal > targetItem.Ordinal).OrderBy(i => i.Ordinal).ToList())
                    {
                        item.Ordinal += 1;
                    }
                    draggedItem.Ordinal = targetItem.Ordinal + 1;
                    Reorder();
                }
                else if (dropTargetType == DropTargetType.BeforeTargetItem)
                {
                    // The >= set is fixed by ToList while the target still has its old ordinal, so
                    // the target itself is bumped too. Target.Ordinal - 1 is therefore the
                    // target's original ordinal. For example, with A1 B2 C3 and C dropped before
                    // B, B becomes 3 and C becomes 4, then C is set to 2, and Reorder gives A1 C2
                    // B3.
                    foreach (var item in SequenceList.Where(i => i.Ordinal >= targetItem.Ordinal).OrderBy(i => i.Ordinal).ToList())
                    {
                        item.Ordinal += 1;
                    }
                    draggedItem.Ordinal = targetItem.Ordinal - 1;
                    Reorder();
                }
            }
            // set drag to a not ordered position
            if (draggedItem.Ordinal < 0)
            {
                // With no drop target, the unordered item is appended after the current highest
                // ordinal, or gets 1 when the list is empty.
                if (targetItem == null)
                {
                    // set the ordinal to the maximun plus one
                    draggedItem.Ordinal = GetMaxOrdinal() + 1;
                    // Nothing else is shifted, so the method returns without running the
                    // positional cases.
                    return;
                }

                // Unlike the ordered branch, these cases do not call Reorder, so no renumbering or
                // view refresh happens in this method for a negative-ordinal item.
                switch (dropTargetType)
                {
                    case DropTargetType.AfterTargetItem:
                        // increment the ordinal after the target
                        foreach (var item in SequenceList.Where(item => item.Ordinal > targetItem.Ordinal))
                        {
                            // For example, with target 3, items 4 and 5 become 5 and 6, and the
                            // dragged item takes 4.
                            item.Ordinal += 1;
                        }
                        draggedItem.Ordinal = targetItem.Ordinal + 1;
                        break;
                    case DropTargetType.BeforeTargetItem:
                        // The target's ordinal is saved first because the loop below increments
                        // the target itself, since its ordinal is >= its own. For example, a
                        // target at 4 moves to 5 and the dragged item takes 4.
                        var ord = targetItem.Ordinal;
                        // increment the ordinal from the target on
                        foreach (var item in SequenceList.Where(item => item.Ordinal >= targetItem.Ordinal))
                        {
                            item.Ordinal += 1;
                        }
                        // return the target ordinal
                        draggedItem.Ordinal = ord;
                        break;
                }
            }
        }

        /// <summary>
        /// Fill the items that have been previosuly configured
        /// </summary>
        /// <param name="gridViewModel"></param>
        internal void FillAlreadyConfiguredItems(UWPSignalGridViewModel gridViewModel)
        {
            // The installation is indexed by uid, and each lookup below is cast with as, so a uid
            // that maps to another type yields null and that step is skipped.
            var fentatia = Model.Installation.Installation.GetInstance();
            foreach (var row in gridViewModel.GridRowsCollection)
            {
                // Only consumed-signal rows become sequence items; every other row type in the
                // grid is ignored.
                if (row is UWPSignalGridRowSignalConsumedViewModel signalItem)
                {
                    var sequenceItem = new SequenceEditorItemViewModel
                    {
                        GetSequenceEventLabel = signalItem.GetSequenceEventLabel,
                        Name = signalItem.Name,
                        PartNumber = signalItem.PartNumber,
                        Ordinal = signalItem.Ordinal,
                        WorkModeImagePath = signalItem.WorkModeImagePathSignal,
                        Uid = signalItem.UidKey
                    };

                    // If the uid does not resolve to a signal state, LocationId, MinValue and
                    // MaxValue keep their defaults on the new item.
                    var s = fentatia[signalItem.UidKey] as Model.Interfaces.ISignalState;
                    if (s != null)
                    {
                        // The location comes from the provider's current location, and the same
                        // provider's uid is used to find the function that supplies the maximum
                        // value.
                        sequenceItem.LocationId = s.Provider.CurrentLocation.UId;
                        var function = fentatia[s.Provider.UId] as Model.Interfaces.IFunction;
                        // MinValue is fixed at 0. MaxValue is set only when the provider resolves
                        // to a function.
                        sequenceItem.MinValue = 0;
                        if (function != null)
                            sequenceItem.MaxValue = function.StateOption.InfoEvent.MaxValue;
                    }
                    sequenceItem.Action = signalItem.SequenceSelectedAction;
                    sequenceItem.DelayHours = signalItem.SequenceDelayHours;
                    sequenceItem.DelayMinutes = signalItem.SequenceDelayMinutes;
                    sequenceItem.DelaySeconds = signalItem.SequenceDelaySeconds;

                    // This lookup uses LocationId, which is filled only when the signal state was
                    // found; otherwise it runs with the item's default LocationId.
                    var loc = fentatia[sequenceItem.LocationId] as Model.Interfaces.ILocation;
                    if (loc != null)
                    {
                        sequenceItem.LocationName = loc.Name;
                    }

                    // Items are appended without clearing SequenceList, so a second call adds the
                    // rows again. Their order on screen comes from the copied Ordinal through the
                    // sorted view.
                    SequenceList.Add(sequenceItem);
                }
            }
        }

    }

}
