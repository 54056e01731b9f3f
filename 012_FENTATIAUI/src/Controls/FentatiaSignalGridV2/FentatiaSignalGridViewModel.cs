/*
 * Keeps the rows of a consumed-signal grid in step with one bound FunctionItemSignal and its
 * consumed-signal list. BindGridViewModel stores the item, and PopulateData rebuilds the rows by
 * resolving each consumed signal's id through the Installation singleton. UnBindGridViewModel
 * writes the edited notes back to the item before dropping it. Rows are shown through a
 * CollectionViewSource sorted by Ordinal. Add, remove and move operations change Ordinal values on
 * the rows and on the item, then call UpdateUi to re-sort the view. PopulateData and the move
 * methods use FiSignal without a null check, so BindGridViewModel must run first.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Options;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Controls.UwpSignalGridV2.Commands;

namespace FENTATIA.UI.Controls.FentatiaSignalGridV2
{
    public class FentatiaSignalGridViewModel : BaseViewModel
    {
        #region Commands

        private DoubleClickCommand _rowDoubleClick;
        public DoubleClickCommand RowDoubleClick
        {
            get { return _rowDoubleClick; }
            set
            {
                if (Equals(_rowDoubleClick, value))
                    return;

                _rowDoubleClick = value;
                OnPropertyChanged("RowDoubleClick");
            }
        }

        private PressDeleteCommand _pressDelete;
        public PressDeleteCommand PressDelete
        {
            get { return _pressDelete; }
            set
            {
                if (Equals(_pressDelete, value))
                    return;

                _pressDelete = value;
                OnPropertyChanged("PressDelete");
            }
        }

        #endregion

        #region Atributos

        private FentatiaSignalGridViewModel _fiToCheck;

        #endregion

        #region Propiedades

        public FentatiaSignalGridViewModel FiToCheck
        {
            get { return _fiToCheck; }
            set
            {
                if (Equals(_fiToCheck, value))
                    return;

                _fiToCheck = value;
                OnPropertyChanged("FiToCheck");
            }
        }


        public AsyncObservableCollection<ConsumedSignalRow> ConsumedSignalsRowSource
        {
            get { return _consumedSignalsRowSource; }
            set
            {
                if (_consumedSignalsRowSource == value) return;
                _consumedSignalsRowSource = value;
                OnPropertyChanged("ConsumedSignalsRowSource");
            }
        }

        private CollectionViewSource _consumedSignalsViewSource;

        public CollectionViewSource ConsumedSignalsViewSource
        {
            get { return _consumedSignalsViewSource; }
            set
            {
                if (Equals(_consumedSignalsViewSource, value))
                    return;

                _consumedSignalsViewSource = value;
                OnPropertyChanged("ConsumedSignalsViewSource");
            }
        }

        private AsyncObservableCollection<ConsumedSignalRow> _consumedSignalsRowSource;

        private ObservableCollection<ConsumedSignalRow> _selectedItems;
        public ObservableCollection<ConsumedSignalRow> SelectedItems
        {
            get { return _selectedItems; }
            set
            {
                if (_selectedItems == value) return;

                _selectedItems = value;
                OnPropertyChanged("SelectedItems");
            }
        }

        private ConsumedSignalRow _currentSelectedItem;
        public ConsumedSignalRow CurrentSelectedItem
        {
            get { return _currentSelectedItem; }
            set
            {
                if (_currentSelectedItem == value) return;

                _currentSelectedItem = value;
                OnPropertyChanged("CurrentSelectedItem");
            }
        }

        /// <summary>
        /// Reads the backing field rather than a stored flag, so it is true for any non-empty notes
        /// and false for both null and "".
        /// </summary>
        public bool HasUserNotes => !(string.IsNullOrEmpty(_userNotes));

        private string _userNotes;
        public string UserNotes
        {
            get { return _userNotes; }
            set
            {
                if (_userNotes == value) return;

                _userNotes = value;
                OnPropertyChanged("UserNotes");
                // HasUserNotes has no setter of its own, so this second notification is what makes
                // bindings on it re-read after the notes change.
                OnPropertyChanged("HasUserNotes");
            }
        }

        public string TxtSignal => UILabels.Signals.Localize();

        public string TxtUserNotes => UILabels.Notes.Localize();

        private FunctionItemSignal _fiSignal;
        /// <summary>
        /// Only BindGridViewModel and UnBindGridViewModel can change this, because the setter is
        /// private.
        /// </summary>
        public FunctionItemSignal FiSignal
        {
            get { return _fiSignal; }
            private set
            {
                if (Equals(_fiSignal, value))
                    return;

                _fiSignal = value;
                OnPropertyChanged("FiSignal");
            }
        }


        #endregion

        #region Constructores

        public FentatiaSignalGridViewModel()
        {
            // This must run before the view source is built, because the setter is what fills
            // _consumedSignalsRowSource, which is read further down.
            ConsumedSignalsRowSource = new AsyncObservableCollection<ConsumedSignalRow>();
            _selectedItems = new ObservableCollection<ConsumedSignalRow>();

            RowDoubleClick = new DoubleClickCommand(this);
            PressDelete = new PressDeleteCommand(this);

            ConsumedSignalsViewSource = new CollectionViewSource { Source = _consumedSignalsRowSource };
            // The view shows rows by ascending Ordinal whatever order they were added in. A
            // changed Ordinal on an existing row shows up only after UpdateUi refreshes the view.
            ConsumedSignalsViewSource.SortDescriptions.Add(new SortDescription("Ordinal", ListSortDirection.Ascending));
        }
        #endregion

        #region Methods

        #region Bind/Unbind
        public void BindGridViewModel(FunctionItemSignal functionItemSignal, bool showOptionPanel = true)
        {
            // The item is set before PopulateData runs, because PopulateData reads the notes and
            // consumed signals from FiSignal.
            FiSignal = functionItemSignal;
            PopulateData();
        }

        public void UnBindGridViewModel()
        {
            // Notes typed into the grid reach the item only here. If nothing is bound, the notes
            // are not saved anywhere.
            if (FiSignal != null)
                FiSignal.UserNotes = UserNotes;
            FiSignal = null;
        }
        #endregion

        #region Populate Data

        public void PopulateData()
        {
            // The same collection is cleared and refilled, so the view source built in the
            // constructor stays attached to it.
            ConsumedSignalsRowSource.Clear();
            UserNotes = FiSignal.UserNotes;
            foreach (ConsumedSignalObject consumedSignals in FiSignal.ConsumedSignals())
            {
                // The as cast gives null for an entry that is not an ISignal, and such an entry
                // gets no row. The rows are added without pushing them to the item, because the
                // item already holds them.
                var signal = CurrInstallation[consumedSignals.SignalId] as ISignal;
                if (signal != null)
                    AddConsumedSignal(signal, consumedSignals.Ordinal);
            }

        }

        #endregion

        #region Add/Remove ConsumedSignal

        /// <summary>
        /// Builds a row from the signal's current values; a signal with UsedTimes 0 gets IsUsed
        /// false, and any count above 0 gives true. Only when the flag is true is the signal also
        /// registered on FiSignal with an empty option list and the given ordinal.
        /// </summary>
        public void AddConsumedSignal(ISignal signal, int ordinal, bool addtoConsumedSignalManager = false)
        {
            var elements = new ConsumedSignalRow
            {
                Uid = signal.UId,
                Name = signal.Name,
                LocationName = signal.Provider.CurrentLocation.Name,
                Ordinal = ordinal,
                IsUsed = signal.UsedTimes > 0,
                IsEnabled = signal.IsEnabled,
                IsVisible = signal.Visibility == Visibilities.Visible,
                WorkModeImagePathSignal = ImageLoaderHelper.GetImageFileInfo(signal)
            };
            // The row holds the values copied at this moment. A later change on the signal does
            // not update the row unless the rows are rebuilt.
            ConsumedSignalsRowSource.Add(elements);
            if (addtoConsumedSignalManager)
            {
                FiSignal.AddConsumedSignalTokenRequest(signal.UId, new System.Collections.Generic.List<Option>(), -1, 0).EditSequenceOptions(null, null, ordinal, null);
            }

        }

        internal void RemoveConsumedSignal(ISignal signal, bool addtoConsumedSignalManager = false)
        {
            // ToList fixes the matches before any removal, so removing from the collection does
            // not break the enumeration. Every row with the signal's Uid goes, duplicates
            // included. The remaining ordinals are not renumbered here; UpdateIndexAfterRemove
            // does that.
            foreach (var item in ConsumedSignalsRowSource.Where(p => p.Uid == signal.UId).ToList())
            {
                ConsumedSignalsRowSource.Remove(item);
                if (addtoConsumedSignalManager)
                {
                    FiSignal.RemoveConsumedSignal(signal, item.Ordinal);
                }
            }
            UpdateUi();
        }
        #endregion

        #region MoveUp/MoveDwon

        /// <summary>
        /// Swaps ordinals with the row above. With rows 0, 1, 2 and indexToMoveUp 2, row 2 becomes
        /// 1 and row 1 becomes 2.
        /// </summary>
        internal void MoveUpConsumedSignal(ISignal signal, int indexToMoveUp, bool changeConsumedSignalManager = false)
        {
            foreach (var item in ConsumedSignalsRowSource)
            {
                if (item.Ordinal == indexToMoveUp)
                {
                    item.Ordinal--;
                }
                else if (item.Ordinal == indexToMoveUp - 1)
                {
                    item.Ordinal++;
                }
            }

            // ToList fixes which model entries match before any of them moves, so an entry whose
            // ordinal changes inside the loop is neither skipped nor visited twice.
            foreach (var consumedSignal in FiSignal.ConsumedSignals().Where(p => p.Ordinal == indexToMoveUp).ToList())
            {
                consumedSignal.MoveUpEditSequenceSignal(indexToMoveUp);
            }
            UpdateUi();
        }

        /// <summary>
        /// Mirror of MoveUpConsumedSignal. With rows 0, 1, 2 and indexToMoveDown 0, row 0 becomes 1
        /// and row 1 becomes 0; the else keeps the raised row from being lowered again.
        /// </summary>
        internal void MoveDownConsumedSignal(ISignal signal, int indexToMoveDown, bool changeConsumedSignalManager = false)
        {
            foreach (var item in ConsumedSignalsRowSource)
            {
                if (item.Ordinal == indexToMoveDown)
                {
                    item.Ordinal++;
                }
                else if (item.Ordinal == indexToMoveDown + 1)
                {
                    item.Ordinal--;
                }
            }
            foreach (var consumedSignal in FiSignal.ConsumedSignals().Where(p => p.Ordinal == indexToMoveDown).ToList())
            {
                consumedSignal.MoveDownEditSequenceSignal(indexToMoveDown);
            }

            UpdateUi();
        }

        #endregion

        /// <summary>
        /// Closes the gap left by a removed row by shifting every higher ordinal down one. Removing
        /// ordinal 1 from 0, 1, 2, 3 leaves 0, 1, 2. Rows equal to tr.Ordinal are left alone.
        /// </summary>
        internal void UpdateIndexAfterRemove(ConsumedSignalRow tr)
        {
            foreach (var item in ConsumedSignalsRowSource)
            {
                if (tr.Ordinal < item.Ordinal)
                    item.Ordinal--;
            }
            UpdateUi();
        }

        public void UpdateUi()
        {
            // The refresh re-applies the Ordinal sort after the in-place ordinal changes. The
            // CurrentSelectedItem notification then makes selection bindings re-read it.
            ConsumedSignalsViewSource.View.Refresh();
            OnPropertyChanged("CurrentSelectedItem");
        }


        #endregion

        #region Helpers
        /// <summary>
        /// Fetched from the singleton on each access rather than cached.
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();
        #endregion
    }
}
