/*
 * Drives the state editor panel. Each row maps an integer key to a label, and marking a row
 * default clears the flag on rows with other keys. As in the rule editor, rows are edited in
 * EditorStateList and copied to and from the content's state list. Assigning StateContent loads
 * the rows. Close commits them and sets the parent panel's minimum and maximum limits from the
 * keys. Undo recopies the content, and Add and Delete change only the working list. DefaultState
 * is the first loaded row flagged default.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using AsyncStateList = FENTATIA.UI.Common.AsyncObservableCollection<FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.StateEditor.StateRow>;
using StateList = System.Collections.Generic.ICollection<FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.StateEditor.StateRow>;
using BitArray = System.Collections.BitArray;

#endregion

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.StateEditor
{
    public class StateEditorViewModel : BaseViewModel
    {
        #region Constructor
        public StateEditorViewModel()
        {
            PanelCmd = new PanelCommand(this);
            EditorStateList = new AsyncObservableCollection<StateRow>();
            SelectedRows = new AsyncObservableCollection<StateRow>();
        }

        #endregion

        #region Data Fields
        private bool _IsEnabledEditing;
        private AsyncStateList _editorStateList;
        private StateRow _currentState;
        private StateRow _defaultState;
        private AsyncStateList _SelectedRows;
        private StateList _contentStateModeList;
        /// <summary>
        /// Parent panel view model. Without it nothing loads, Close commits nothing and updates no
        /// limits, and Open turns editing off.
        /// </summary>
        private PanelRowVarViewModel _pbvm;
        private StateEditorContent _StateContent;
        private PanelCommand _panelCmd;
        private bool _showPanel;

        #endregion

        #region Public Members

        public bool IsEnabledEditing
        {
            get { return _IsEnabledEditing; }
            set
            {
                if (_IsEnabledEditing == value)
                    return;

                _IsEnabledEditing = value;
                OnPropertyChanged("IsEnabledEditing");
            }
        }

        public AsyncStateList EditorStateList
        {
            get { return _editorStateList; }
            set
            {
                if (Equals(_editorStateList, value))
                    return;

                _editorStateList = value;
                OnPropertyChanged("EditorStateList");
            }
        }

        public StateRow CurrentState
        {
            get { return _currentState; }
            set
            {
                if (Equals(_currentState, value))
                    return;

                _currentState = value;
                OnPropertyChanged("CurrentState");
            }
        }

        public StateRow DefaultState
        {
            get { return _defaultState; }
            set
            {
                if (Equals(_defaultState, value))
                    return;

                _defaultState = value;
                OnPropertyChanged("DefaultState");
            }
        }

        public AsyncStateList SelectedRows
        {
            get { return _SelectedRows; }
            set
            {
                if (Equals(_SelectedRows, value))
                    return;

                _SelectedRows = value;
                OnPropertyChanged("SelectedRows");
            }
        }

        /// <summary>
        /// State list of the current StateContent. It is the target of Close and the source for
        /// loading and Undo.
        /// </summary>
        private StateList _ContentStateModeList
        {
            get { return _contentStateModeList; }
            set
            {
                if (Equals(_contentStateModeList, value))
                    return;

                _contentStateModeList = value;
                OnPropertyChanged("_ContentStateModeList");
            }
        }

        public StateEditorContent StateContent
        {
            get
            {
                return _StateContent;
            }
            set
            {
                // Null and the same instance are both ignored, so the content already attached is
                // kept.
                if (_StateContent == value || value == null)
                    return;

                _StateContent = value;
                OnPropertyChanged("StateContent");
                _StateContent.SetViewModel(this);

                // Both values must be set before UploadStateList runs, because it needs _pbvm and
                // reads this list.
                _ContentStateModeList = this.StateContent.StateModeList;
                _pbvm = this.StateContent.PanelBaseViewModel;
                UploadStateList();
            }
        }

        /// <summary>
        /// Fixed bounds that do not depend on the rows.
        /// </summary>
        public int StateRowKeyMin
        { get { return -2000000000; } }

        public int StateRowKeyMax
        { get { return 2000000000; } }

        public void UploadStateList()
        {
            if (_pbvm == null)
                return;

            // Reset first, so that a list with no default row, or no list at all, leaves
            // DefaultState null.
            DefaultState = null;
            if (_ContentStateModeList != null)
            {
                // UpdateCollection brings the working list into line with the content list.
                // FirstOrDefault then picks the first row flagged default.
                this.EditorStateList.UpdateCollection(_ContentStateModeList);
                DefaultState = this.EditorStateList.FirstOrDefault(o => o.IsDefault);
            }
        }

        public PanelCommand PanelCmd
        {
            get { return _panelCmd; }
            set
            {
                if (Equals(_panelCmd, value))
                    return;

                _panelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        public bool ShowPanel
        {
            get { return _showPanel; }
            set
            {
                if (_showPanel == value)
                    return;

                _showPanel = value;
                OnPropertyChanged("ShowPanel");
            }
        }


        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;

            switch (cmd)
            {
                case "Open":
                    // Editing follows the parent panel, and is off when there is no parent panel.
                    this.IsEnabledEditing = (_pbvm != null && _pbvm.IsEnabledEditing);
                    this.ShowPanel = true;
                    break;
                case "Close":
                    this.ShowPanel = false;
                    if (_pbvm != null)
                    {
                        if (_ContentStateModeList != null)
                        {
                            // Rows whose default flag changed are first swapped for fresh
                            // instances. The content list is then rewritten only if it differs
                            // from the working rows.
                            this.ManageReplacementForChangedEditorStateListRows();
                            this.ReplaceStateList(_ContentStateModeList, EditorStateList);
                        }
                        // Limits come from the committed content keys and are updated only when
                        // the list has rows, even if nothing changed. For keys 3, 7 and 5, the
                        // minimum becomes 3 and the maximum 7.
                        if (_pbvm.LimitMinValue != null && _ContentStateModeList != null && _ContentStateModeList.Any())
                            _pbvm.LimitMinValue.Value = _ContentStateModeList.Min(o => o.Key);
                        if (_pbvm.LimitMaxValue != null && _ContentStateModeList != null && _ContentStateModeList.Any())
                            _pbvm.LimitMaxValue.Value = _ContentStateModeList.Max(o => o.Key);
                    }
                    break;
                case "Add":
                    {
                        var key = 0;
                        // The new key is one above the largest key, or 0 for an empty list; with
                        // keys 2 and 9 the new row gets 10. New rows are labelled "new", are not
                        // default, and are tied to EditorStateList for default handling.
                        var maxRow = EditorStateList.OrderBy(o => o.Key).ToList().LastOrDefault();
                        if (maxRow != null)
                        {
                            key = maxRow.Key + 1;
                        }
                        EditorStateList.Add(new StateRow(key, "new", false, EditorStateList));
                    }
                    break;
                case "Undo":
                    // Discards edits by copying the content rows over the working rows. Nothing
                    // happens when there is no content list.
                    this.ReplaceStateList(EditorStateList, _ContentStateModeList);
                    break;

                case "Delete":
                    {
                        // Notifications are off during removal and are restored before
                        // RefreshBoundData runs.
                        this.EditorStateList.IsNotificationEnabled = false;

                        // The selection is copied and cleared before any rows are removed.
                        var rows = this.SelectedRows.ToList();
                        this.SelectedRows.Clear();
                        foreach (var item in rows)
                        {
                            // Remove matches rows with StateRow.Equals, which compares key, label
                            // and default flag.
                            EditorStateList.Remove(item);
                        }

                        this.EditorStateList.IsNotificationEnabled = true;
                        this.EditorStateList.RefreshBoundData();
                    }
                    break;

                default:
                    break;
            }
        }

        #endregion


        #region Private Members

        /// <summary>
        /// Uses the same multiset comparison as the rule editor. Order is ignored, rows match by
        /// key, label and default flag, and statesOld is rebuilt only when the lists differ. Null
        /// on either side returns false.
        /// </summary>
        private bool ReplaceStateList(StateList statesOld, StateList statesNew)
        {
            if (statesOld == null || statesNew == null)
                return false;

            var statesNewList = new List<StateRow>();

            foreach (var state in statesNew)
            {
                statesNewList.Add(state);
            }

            // Example: old [(1,a),(2,b)] against new [(2,b),(1,a)] matches, so nothing changes.
            // Editing any label leaves one old row unmatched, which triggers the rebuild.
            var hasDifference = statesOld.Count() != statesNew.Count();
            foreach (var stateOld in statesOld)
            {
                if (hasDifference)
                    break;

                StateRow foundState = null;
                foreach (var sn in statesNewList)
                {
                    if (stateOld.Equals(sn))
                    {
                        foundState = sn;
                        break;
                    }
                }

                hasDifference |= (foundState == null);

                statesNewList.Remove(foundState);
            }

            if (hasDifference)
            {
                statesOld.Clear();
                foreach (var state in statesNew)
                {
                    // The copies are new StateRow objects, each tied to EditorStateList. Their
                    // default handling therefore acts on the working list.
                    var newState = new StateRow(state.Key, state.Label, state.IsDefault, EditorStateList);
                    statesOld.Add(newState);
                }
            }
            return hasDifference;
        }

        /// <summary>
        /// Replaces each row whose IsDefault changed after construction with a new row holding the
        /// same key, label and flag. The new row's change flag starts out false.
        /// </summary>
        private void ManageReplacementForChangedEditorStateListRows()
        {
            // Iterates a snapshot, because assigning through the indexer changes the collection
            // and would make a live enumeration throw.
            var editorRows = EditorStateList.ToList();
            foreach (var row in editorRows)
            {
                if (row.HashChanged())
                {
                    var newState = new StateRow(row.Key, row.Label, row.IsDefault, EditorStateList);
                    // IndexOf matches by Equals, so it returns the first row with this key, label
                    // and flag.
                    var index = EditorStateList.IndexOf(row);
                    EditorStateList[index] = newState;
                }

            }
        }

        #endregion
    }
}
