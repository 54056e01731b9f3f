/*
 * Drives a bit editor panel. It keeps a working list of a variable's bit rows in EditorBitList,
 * separate from the content list received through StateContent, and applies the Open, Close, Add,
 * Undo and Delete commands passed in by PanelCommand. Close writes the working rows back into the
 * content list, and Undo copies the content list over the working one. Both go through
 * ReplaceBitList, which rebuilds the target only when the two lists differ. BitRow describes one
 * bit, with equality by value over its fields and a flag set by any property change after
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.DataTypeEditor;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.BitEditor
{
    public class BitEditorViewModel : BaseViewModel
    {
        private bool _isEnabledEditing;
        private AsyncObservableCollection<BitRow> _EditorBitList;
        private BitRow _CurrentRow;
        private AsyncObservableCollection<BitRow> _SelectedRows;
        private ICollection<BitRow> _ContentBitModeList;
        private PanelRowVarViewModel _pbvm;
        private BitEditorContent _StateContent;
        private PanelCommand _PanelCmd;
        private bool _ShowPanel;
        /// <summary>
        /// Set to false once the working list holds 52 rows, and set back to true when Delete
        /// brings it below 52.
        /// </summary>
        private bool _IsAddEnabled = true;

        public BitEditorViewModel()
        {
            PanelCmd = new PanelCommand(this);
            EditorBitList = new AsyncObservableCollection<BitRow>();
            SelectedRows = new AsyncObservableCollection<BitRow>();
        }

        public bool IsEnabledEditing
        {
            get { return _isEnabledEditing; }
            set
            {
                if (_isEnabledEditing == value) { return; }
                _isEnabledEditing = value;
                OnPropertyChanged("IsEnabledEditing");
            }
        }

        public AsyncObservableCollection<BitRow> EditorBitList
        {
            get { return _EditorBitList; }
            set
            {
                if (Equals(_EditorBitList, value)) { return; }
                _EditorBitList = value;
                OnPropertyChanged("EditorBitList");
            }
        }

        public BitRow CurrentRow
        {
            get { return _CurrentRow; }
            set
            {
                if (Equals(_CurrentRow, value)) { return; }
                _CurrentRow = value;
                OnPropertyChanged("CurrentRow");
            }
        }

        public AsyncObservableCollection<BitRow> SelectedRows
        {
            get { return _SelectedRows; }
            set
            {
                if (Equals(_SelectedRows, value)) { return; }
                _SelectedRows = value;
                OnPropertyChanged("SelectedRows");
            }
        }

        private ICollection<BitRow> __ContentBitModeList
        {
            get { return _ContentBitModeList; }
            set
            {
                if (Equals(_ContentBitModeList, value)) { return; }
                _ContentBitModeList = value;
                OnPropertyChanged(nameof(_ContentBitModeList));
            }
        }

        public bool IsAddEnabled
        {
            get { return _IsAddEnabled; }
            set
            {
                if (_IsAddEnabled == value) return;
                _IsAddEnabled = value;
                OnPropertyChanged(nameof(IsAddEnabled));
            }
        }

        public BitEditorContent StateContent
        {
            get { return _StateContent; }
            set
            {
                // Null and the reference already held are both ignored. The second case ends the
                // round trip with BitEditorUc, whose handler for the notification raised below
                // sets the same content back.
                if (!ReferenceEquals(_StateContent, value) && value != null)
                {
                    _StateContent = value;
                    OnPropertyChanged("StateContent");
                    // Registers this view model on the content so that a later Reload on it calls
                    // UploadBitList here.
                    _StateContent.SetViewModel(this);
                    __ContentBitModeList = StateContent.BitModeList;
                    // Must be assigned before UploadBitList below, which returns at once while
                    // _pbvm is null.
                    _pbvm = StateContent.PanelBaseViewModel;
                    UploadBitList();
                }
            }
        }

        public void UploadBitList()
        {
            // Leaves EditorBitList untouched until a panel view model has arrived through
            // StateContent, and also while the content list is null.
            if (_pbvm == null) return;
            if (__ContentBitModeList != null)
                EditorBitList.UpdateCollection(__ContentBitModeList);
        }

        public PanelCommand PanelCmd
        {
            get { return _PanelCmd; }
            set
            {
                if (Equals(_PanelCmd, value)) { return; }
                _PanelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        public bool ShowPanel
        {
            get { return _ShowPanel; }
            set
            {
                if (_ShowPanel == value) { return; }
                _ShowPanel = value;
                OnPropertyChanged("ShowPanel");
            }
        }

        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd)) return;
            switch (cmd)
            {
                case "Open":
                    // Editing is enabled only when a panel view model is present and its own
                    // IsEnabledEditing is true; with no panel, the pattern yields false.
                    IsEnabledEditing = _pbvm is { IsEnabledEditing: true };
                    ShowPanel = true;
                    break;
                case "Close":
                    ShowPanel = false;
                    if(_pbvm != null && __ContentBitModeList != null)
                    {
                        // First swaps every row edited since its creation for a fresh copy.
                        // ReplaceBitList then writes the working list into the content list, but
                        // only if the two differ.
                        ManageReplacementForChangedEditorBitListRows();
                        ReplaceBitList(__ContentBitModeList, EditorBitList);
                    }
                    break;
                case "Add":
                    {
                        int newPos = 0;
                        // Finds the row with the highest BitPos. For positions 0, 3 and 1 that is
                        // 3, so the new row gets position 4 and the name "Bit 4". An empty list
                        // leaves newPos at 0, which gives "Bit 0".
                        var maxValue = EditorBitList
                            .OrderBy(o => o.BitPos)
                            .ToList()
                            .LastOrDefault();
                        if (maxValue != null) newPos = maxValue.BitPos + 1;

                        EditorBitList.Add(new BitRow(newPos, "Bit " + newPos));

                        // IsAddEnabled is updated only here and in Delete, not when the list is
                        // loaded or restored.
                        if (EditorBitList.Count() >= 52)
                            IsAddEnabled = false;
                        break;
                    }
                case "Undo":
                    // Copies the content list over the working list and drops unsaved edits.
                    // Nothing happens if either list is null or the two already match.
                    ReplaceBitList(EditorBitList, __ContentBitModeList);
                    break;
                case "Delete":
                    // Notifications are switched off for the batch of removals, and
                    // RefreshBoundData is called once afterwards.
                    EditorBitList.IsNotificationEnabled = false;
                    // A copy is taken because SelectedRows is cleared before the rows are removed.
                    var selectedRows01 = SelectedRows.ToList();
                    SelectedRows.Clear();
                    foreach (var selectedRow in selectedRows01)
                    {
                        EditorBitList.Remove(selectedRow);

                        if (EditorBitList.Count() < 52)
                            IsAddEnabled = true;
                    }
                    EditorBitList.IsNotificationEnabled = true;
                    EditorBitList.RefreshBoundData();

                    break;
            }
        }

        /// <summary>
        /// Compares the two lists as multisets using BitRow.Equals: each old row must match a
        /// distinct new row not yet matched, and a difference in count decides at once. Only when
        /// the lists differ is bitsOld cleared and refilled with new BitRow copies of bitsNew. The
        /// return value tells whether that rebuild happened. Example: old rows at positions 0 and 1
        /// against new rows at 0, 1 and 2 fail the count check, so bitsOld ends up holding three
        /// copies.
        /// </summary>
        private bool ReplaceBitList(ICollection<BitRow> bitsOld, ICollection<BitRow> bitsNew)
        {
            if (bitsOld == null || bitsNew == null) return false;
            ICollection<BitRow> newBitsLeft = new List<BitRow>();
            // A separate working copy lets each matched new row be removed, so two equal old rows
            // cannot both match the same new row.
            foreach (var bit in bitsNew) { newBitsLeft.Add(bit); }
            var delete = bitsOld.Count() != bitsNew.Count();
            foreach (var bit in bitsOld)
            {
                if (delete) break;
                BitRow match = null;
                foreach (var newBit in newBitsLeft)
                {
                    if (!bit.Equals(newBit)) continue;
                    match = newBit; break;
                }

                delete |= match == null;
                newBitsLeft.Remove(match);
            }

            if (delete)
            {
                bitsOld.Clear();
                foreach (var bit in bitsNew)
                {
                    // An empty name is replaced with "Bit " plus the position on the source row
                    // itself, before copying, so bitsNew is changed as well.
                    if (string.IsNullOrEmpty(bit.Name)) bit.Name = "Bit " + bit.BitPos;
                    var newBit = new BitRow(bit.BitPos, bit.Name, bit.LabelOff, bit.LabelOn, bit.MakeSignal);
                    bitsOld.Add(newBit);
                }
            }
            return delete;
        }

        /// <summary>
        /// Replaces each row that HashChanged reports with a new BitRow holding the same values.
        /// The copy starts unflagged because its constructor subscribes to PropertyChanged only
        /// after setting its fields.
        /// </summary>
        private void ManageReplacementForChangedEditorBitListRows()
        {
            // Iterates over a snapshot because the loop assigns into EditorBitList.
            var list = EditorBitList.ToList();
            foreach (var bitRow in list)
            {
                if (bitRow.HashChanged())
                {
                    var replace = new BitRow(bitRow.BitPos, bitRow.Name, bitRow.LabelOff, bitRow.LabelOn, bitRow.MakeSignal);
                    var index = EditorBitList.IndexOf(bitRow);
                    EditorBitList[index] = replace;
                }
            }
        }
    }


    /// <summary>
    /// One editable bit entry: its position, a name, labels for the off and on states, and a
    /// MakeSignal flag.
    /// </summary>
    public class BitRow : BaseViewModel
    {
        private int _BitPos;
        private string _Name;
        private string _LabelOff;
        private string _LabelOn;
        private bool _MakeSignal;

        private bool _hashChanged;

        public BitRow(int bitPos, string name) : this(bitPos, name, string.Empty, string.Empty, false) {}
        public BitRow(int bitPos, string name, string labelOff, string labelOn, bool makeSignal)
        {
            BitPos = bitPos;
            Name = name;
            // Null or empty labels default to "OFF" and "ON". A row built with empty labels
            // therefore equals one built with explicit "OFF" and "ON".
            LabelOff = string.IsNullOrEmpty(labelOff) ? "OFF" : labelOff;
            LabelOn = string.IsNullOrEmpty(labelOn) ? "ON" : labelOn;
            MakeSignal = makeSignal;
            // Subscribed after the fields are set, so construction itself does not set the changed
            // flag.
            PropertyChanged += OnViewModelPropertyChanged;
        }

        public override bool Equals(object obj)
        {
            // Equality is by value over all five fields, with the name and labels compared as
            // strings. ReplaceBitList matches rows on this.
            if (obj is not BitRow r) return false;
            return (BitPos == r.BitPos) && (Name == r.Name) && (LabelOff == r.LabelOff) && (LabelOn == r.LabelOn) && (MakeSignal == r.MakeSignal);
        }
        public override int GetHashCode() { return base.GetHashCode(); }

        public int BitPos
        {
            get { return _BitPos; }
            set
            {
                if (_BitPos == value) { return; }
                _BitPos = value;
                OnPropertyChanged("BitPos");
            }
        }
        public string Name
        {
            get { return _Name; }
            set
            {
                if (string.Equals(_Name, value, System.StringComparison.Ordinal)) { return; }
                _Name = value;
                OnPropertyChanged("Name");
            }
        }
        public string LabelOff
        {
            get { return _LabelOff; }
            set
            {
                if (string.Equals(_LabelOff, value, System.StringComparison.Ordinal)) { return; }
                _LabelOff = value;
                OnPropertyChanged("LabelOff");
            }
        }
        public string LabelOn
        {
            get { return _LabelOn; }
            set
            {
                if (string.Equals(_LabelOn, value, System.StringComparison.Ordinal)) { return; }
                _LabelOn = value;
                OnPropertyChanged("LabelOn");
            }
        }
        public bool MakeSignal
        {
            get { return _MakeSignal; }
            set
            {
                if (_MakeSignal == value) { return; }
                _MakeSignal = value;
                OnPropertyChanged("MakeSignal");
            }
        }

        public bool HashChanged()
        {
            return _hashChanged;
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change marks the row. Nothing resets the flag; replacing the row with a
            // new copy is the only way to get an unflagged row.
            _hashChanged = true;
        }
    }

    /// <summary>
    /// Passes its parameter, cast to string, to PanelCmdExecute. CanExecute always returns true, so
    /// the command is always available. A non-string parameter makes the cast throw
    /// InvalidCastException, while null passes the cast and is ignored by PanelCmdExecute.
    /// </summary>
    public class PanelCommand : ICommand
    {
        private readonly BitEditorViewModel _vm;

        public PanelCommand(BitEditorViewModel vm)
        {
            _vm = vm;
        }

        public event EventHandler CanExecuteChanged = delegate { };

        public bool CanExecute(object parameter) { return true; }

        public void Execute(object parameter)
        {
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
