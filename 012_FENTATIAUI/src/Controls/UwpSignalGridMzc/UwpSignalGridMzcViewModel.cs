/*
 * Holds the consumed-signal rows shown in a grid for one FunctionItemSignal. BindGridViewModel
 * sets FiSignal and rebuilds the rows, looking up each stored signal id in the Installation
 * instance. The rows live in an observable collection that is displayed through a
 * CollectionViewSource sorted by Ordinal. The add, remove, move and reindex methods change row
 * ordinals in place, can optionally update FiSignal as well, and then call UpdateUi to re-sort the
 * view. The double-click and delete commands receive this instance and edit its rows and FiSignal
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;
using FENTATIA.UI.Controls.UwpSignalGridMzc.Commands;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Finder;

using System.Collections.ObjectModel;
using System.ComponentModel;

namespace FENTATIA.UI.Controls.UwpSignalGridMzc
{
    public class UwpSignalGridMzcViewModel : BaseViewModel
    {
        #region Fields

        private DoubleClickCommand rowDoubleClick;
        private PressDeleteCommand pressDelete;
        private UwpSignalGridMzcViewModel fiToCheck;
        private UwpSignalGridMzcViewModel viewModelSecondary;

        private AsyncObservableCollection<ConsumedSignalRow> _consumedSignalsRowSource;
        private CollectionViewSource consumedSignalsViewSource;
        private ObservableCollection<ConsumedSignalRow> _selectedItems;

        private ConsumedSignalRow _currentSelectedItem;
        private String _userNotes;

        private FunctionItemSignal fiSignal; //la signal function item associata

        #endregion

        #region Constructors

        public UwpSignalGridMzcViewModel()
        {
            // The collection has to exist before the commands are built, because their
            // constructors subscribe to its CollectionChanged event.
            ConsumedSignalsRowSource = new AsyncObservableCollection<ConsumedSignalRow>();
            _selectedItems = new ObservableCollection<ConsumedSignalRow>();

            RowDoubleClick = new DoubleClickCommand(this);
            PressDelete = new PressDeleteCommand(this);

            // The view source is tied to this collection instance. The sort makes the grid order
            // follow Ordinal rather than insertion order.
            ConsumedSignalsViewSource = new CollectionViewSource {Source = _consumedSignalsRowSource};
            ConsumedSignalsViewSource.SortDescriptions.Add(new SortDescription("Ordinal", ListSortDirection.Ascending));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Command per selezionare i segnali via doubleClick su riga
        /// </summary>
        public DoubleClickCommand RowDoubleClick
        {
            get { return rowDoubleClick; }
            set
            {
                if (Equals(rowDoubleClick, value)) return;
                rowDoubleClick = value;
                OnPropertyChanged("RowDoubleClick");
            }
        }

        /// <summary>
        /// Command per eliminare last scelte via pressione canc
        /// </summary>
        public PressDeleteCommand PressDelete
        {
            get { return pressDelete; }
            set
            {
                if (Equals(pressDelete, value)) return;
                pressDelete = value;
                OnPropertyChanged("PressDelete");
            }
        }


        /// <summary>
        /// FiToCheck and ViewModelSecondary link to other grid view models. DoubleClickCommand
        /// sends a selected signal to ViewModelSecondary when the signal is linked to the row this
        /// grid represents.
        /// </summary>
        public UwpSignalGridMzcViewModel FiToCheck
        {
            get { return fiToCheck; }
            set
            {
                if (Equals(fiToCheck, value)) return;
                fiToCheck = value;
                OnPropertyChanged("FiToCheck");
            }
        }
        public UwpSignalGridMzcViewModel ViewModelSecondary
        {
            get { return viewModelSecondary; }
            set
            {
                if (Equals(viewModelSecondary, value)) return;
                viewModelSecondary = value;
                OnPropertyChanged("ViewModelSecondary");
            }
        }

        /// <summary>
        /// ViewModel specifico x ciascun reverse item, e' la source della ds
        /// </summary>
        public AsyncObservableCollection<ConsumedSignalRow> ConsumedSignalsRowSource
        {
            get { return _consumedSignalsRowSource; }
            set
            {
                if (_consumedSignalsRowSource != value)
                {
                    _consumedSignalsRowSource = value;
                    OnPropertyChanged("ConsumedSignalsRowSource");
                }
            }
        }

        public CollectionViewSource ConsumedSignalsViewSource
        {
            get { return consumedSignalsViewSource; }
            set
            {
                if (Equals(consumedSignalsViewSource, value)) return;
                consumedSignalsViewSource = value;
                OnPropertyChanged("ConsumedSignalsViewSource");
            }
        }

        /// <summary>
        /// per gestione delle selezioni multiple
        /// uso nel command pressDelete
        /// </summary>
        public ObservableCollection<ConsumedSignalRow> SelectedItems
        {
            get { return _selectedItems; }
            set
            {
                if (_selectedItems != value)
                {
                    _selectedItems = value;
                    OnPropertyChanged("SelectedItems");
                }
            }
        }

        public ConsumedSignalRow CurrentSelectedItem
        {
            get { return _currentSelectedItem; }
            set
            {
                if (_currentSelectedItem != value)
                {
                    _currentSelectedItem = value;
                    OnPropertyChanged("CurrentSelectedItem");
                }
            }
        }

        /// <summary>
        /// Derived from UserNotes, so the UserNotes setter also raises the change notification for
        /// this property.
        /// </summary>
        public Boolean HasUserNotes 
        {
            get { return !String.IsNullOrEmpty(_userNotes); }
        }

        public string UserNotes
        {
            get { return _userNotes; }
            set
            {
                if (_userNotes != value)
                {
                    _userNotes = value;
                    OnPropertyChanged("UserNotes");
                    OnPropertyChanged("HasUserNotes");
                }
            }
        }

        public string TxtSignal
        {
            get { return UILabels.Signals.Localize(); }
        }

        public string TxtUserNotes
        {
            get { return UILabels.Notes.Localize(); }
        }

        /// <summary>
        /// la FunctionItem 
        /// </summary>
        public FunctionItemSignal FiSignal
        {
            get { return fiSignal; }
            private set
            {
                if (Equals(fiSignal, value)) return;
                fiSignal = value;
                OnPropertyChanged("FiSignal");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Must be called before any other method that touches FiSignal. PopulateData reads
        /// FiSignal without a null check.
        /// </summary>
        public void BindGridViewModel(
            FunctionItemSignal functionItemSignalFirst,
            bool showOptionPanel = true) 
        {
            FiSignal = functionItemSignalFirst;
            PopulateData();
        }

        public void UnBindGridViewModel()
        {
            // Grid edits to the notes are written back to the function item before the reference
            // is dropped.
            if (FiSignal != null)
                FiSignal.UserNotes = UserNotes;

            FiSignal = null;
            ViewModelSecondary = null;
        }

        /// <summary>
        /// Rebuilds the rows from scratch. Ids that don't resolve to an ISignal in the installation
        /// are skipped. Each row keeps its stored ordinal, and nothing is re-registered because
        /// AddConsumedSignal runs with its flag off.
        /// </summary>
        public void PopulateData()
        {
            ConsumedSignalsRowSource.Clear();
            UserNotes = FiSignal.UserNotes;
            foreach (ConsumedSignal.ConsumedSignalObject consumedSignalObject in FiSignal.ConsumedSignals())
            {
                var signal = CurrInstallation[consumedSignalObject.SignalId] as ISignal;
                if (signal == null) continue;

                AddConsumedSignal(signal, consumedSignalObject.Ordinal);
            }
        }

        /// <summary>
        /// Builds one row from the signal's current state. IsUsed is true when UsedTimes is above
        /// 0. The signal's provider and its CurrentLocation must be non-null because both are
        /// dereferenced. DoubleClickCommand passes Count + 1, so with 3 rows the new one gets
        /// ordinal 4 and sorts last.
        /// </summary>
        public void AddConsumedSignal(ISignal signal, int ordinal, bool addtoConsumedSignalManager = false)
        {
            ConsumedSignalRow consumedSignalLastRow = new ConsumedSignalRow();
            consumedSignalLastRow.Uid = signal.UId;
            consumedSignalLastRow.Name = signal.Name;
            consumedSignalLastRow.LocationName = signal.Provider.CurrentLocation.Name;
            consumedSignalLastRow.Ordinal = ordinal;
            consumedSignalLastRow.IsUsed = signal.UsedTimes > 0;
            consumedSignalLastRow.IsEnabled = signal.IsEnabled;
            consumedSignalLastRow.IsVisible = signal.Visibility ==  Visibilities.Visible;
            consumedSignalLastRow.WorkModeImagePathSignal = ImageLoaderHelper.GetImageFileInfo(signal);
            
            ConsumedSignalsRowSource.Add(consumedSignalLastRow);
            // Only new selections set this flag. It registers the signal on FiSignal with an empty
            // option list and then sets its sequence position to the same ordinal as the row.
            if (addtoConsumedSignalManager)
            {
                FiSignal.AddConsumedSignalTokenRequest(signal.UId, new List<Option>()).EditSequenceOptions(newOrdinal: ordinal);
            }
        }

        /// <summary>
        /// Forwards the move request to the linker manager singleton. The response is not read.
        /// </summary>
        public void MoveToOtherConsumedSignal(int sgnId, string functionItemStartName, string functionItemStopName, string functionPartNumber)
        {
            ConsumedSignalsLinkerManager.Instance.ProcessToken(
                TokenFactory.MoveToOtherConsumedSignalTokenRequest(sgnId, functionItemStartName, functionItemStopName, functionPartNumber));
        }

        public Boolean CheckIfOtherFunctionMustBeChanged(int sgnId, string functionItemStartName, string functionItemStopName, string functionPartNumber)
        {
            var resp = ConsumedSignalsLinkerManager.Instance.ProcessToken(
                TokenFactory.CheckIfOtherFunctionMustBeChanged(sgnId, functionItemStartName, functionItemStopName, functionPartNumber)) as CheckIfOtherFunctionMustBeChangedResponse;

            // Returns false both when the manager answers false and when the response is null or
            // of another type.
            return resp != null && resp.MustBeChanged;
        }

        internal void RemoveConsumedSignal(ISignal signal, bool addtoConsumedSignalManager = false)
        {
            // Removes every row with the signal's Uid. The ToList copy is needed because removing
            // from a collection while enumerating it throws. Remaining ordinals are left unchanged
            // here; UpdateIndexAfterRemove is the method that shifts them.
            foreach (ConsumedSignalRow tr in ConsumedSignalsRowSource.Where(p => p.Uid == signal.UId).ToList())
            {
                ConsumedSignalsRowSource.Remove(tr);

                if (addtoConsumedSignalManager)
                {
                    // Each row's own ordinal tells FiSignal which stored entry to remove.
                    FiSignal.RemoveConsumedSignal(signal, tr.Ordinal);
                }
            }
            UpdateUi();
        }

        internal void MoveUpConsumedSignal(ISignal signal, int indexToMoveUp, bool changeConsumedSignalManager = false)
        {
            // Swaps two positions. The row at indexToMoveUp takes the ordinal above it, and the
            // row above takes its place. For example, with rows 1, 2, 3, moving 3 up gives the old
            // row 3 ordinal 2 and the old row 2 ordinal 3. The else-if puts each row in at most
            // one branch.
            foreach (ConsumedSignalRow obj in ConsumedSignalsRowSource)
            {
                if (obj.Ordinal == indexToMoveUp)
                {
                    obj.Ordinal--;
                }
                else if (obj.Ordinal == (indexToMoveUp - 1))
                {
                    obj.Ordinal++;
                }
            }

            // The stored entries are updated separately from the rows, starting from those still
            // recorded at indexToMoveUp.
            foreach (var consumedSignal in FiSignal.ConsumedSignals().Where(p => p.Ordinal == indexToMoveUp).ToList())
            {
                consumedSignal.MoveUpEditSequenceSignal(indexToMoveUp);
            }
            UpdateUi();
        }

        internal void MoveDownConsumedSignal(ISignal signal, int indexToMoveDown, bool changeConsumedSignalManager = false)
        {
            // The mirror of the move-up swap. For rows 1, 2, 3, moving 2 down gives the old row 2
            // ordinal 3 and the old row 3 ordinal 2.
            foreach (ConsumedSignalRow obj in ConsumedSignalsRowSource)
            {
                if (obj.Ordinal == indexToMoveDown)
                {
                    obj.Ordinal++;
                }
                else if (obj.Ordinal == (indexToMoveDown + 1))
                {
                    obj.Ordinal--;
                }
            }

            foreach (var consumedSignal in FiSignal.ConsumedSignals().Where(p => p.Ordinal == indexToMoveDown).ToList())
            {
                consumedSignal.MoveDownEditSequenceSignal(indexToMoveDown);
            }

            UpdateUi();
        }

        /// <summary>
        /// Call this after the row is already removed, as DoubleClickCommand does. Every later row
        /// shifts down one. For example, removing ordinal 2 from 1 to 4 makes 3 and 4 into 2 and 3.
        /// </summary>
        internal void UpdateIndexAfterRemove(ConsumedSignalRow tr)
        {
            foreach (ConsumedSignalRow row in ConsumedSignalsRowSource)
            {
                if (tr.Ordinal < row.Ordinal)
                {
                    row.Ordinal--;
                }
            }
            
            UpdateUi();
        }

        /// <summary>
        /// Changing Ordinal on an existing row does not re-sort the view by itself, so the edit
        /// methods end here to refresh it. Raising CurrentSelectedItem makes bindings read the
        /// selection again.
        /// </summary>
        public void UpdateUi()
        {
            ConsumedSignalsViewSource.View.Refresh();
            OnPropertyChanged("CurrentSelectedItem");
        }

        #endregion

        #region InstallationAccessor

        /// <summary>
        /// Each access fetches the shared Installation through GetInstance; no reference is held.
        /// </summary>
        private Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
        }

        #endregion
    }
}
