/*
 * Drives the rule editor panel. Rows are edited in a separate working list, EditorRuleList, and
 * move to and from the content's rule list only as copies made by ReplaceRuleList. Assigning
 * StateContent links the content back to this view model, takes its rule list and parent panel
 * view model, and fills the working list. Panel commands arrive as strings: Open sets the editing
 * state from the parent panel, Close writes the working rows back, Undo recopies the content rows,
 * and Add and Delete change only the working list.
 */
#region Using

using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using AsyncRuleList = FENTATIA.UI.Common.AsyncObservableCollection<FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.RuleEditor.RuleRow>;
using RuleList = System.Collections.Generic.ICollection<FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.RuleEditor.RuleRow>;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using System.ComponentModel.DataAnnotations;

#endregion


namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.RuleEditor
{
    public class RuleEditorViewModel : BaseViewModel
    {
        #region Constructor
        public RuleEditorViewModel()
        {
            PanelCmd = new PanelCommand(this);
            EditorRuleList = new AsyncObservableCollection<RuleRow>();
            SelectedRows = new AsyncObservableCollection<RuleRow>();
            // Keys are the integer values of the enum, the same int type as RuleRow's Operator1
            // and Operator2. Values are the descriptions returned by GetDescription, six entries
            // in all.
            RuleOperatorList = new Dictionary<int, string>()
            {
                [(int)VariableRuleEnum.READ] = VariableRuleEnum.READ.GetDescription(),
                [(int)VariableRuleEnum.WRITE] = VariableRuleEnum.WRITE.GetDescription(),
                [(int)VariableRuleEnum.ADDITION] = VariableRuleEnum.ADDITION.GetDescription(),
                [(int)VariableRuleEnum.MULTIPLICATION] = VariableRuleEnum.MULTIPLICATION.GetDescription(),
                [(int)VariableRuleEnum.SCALING] = VariableRuleEnum.SCALING.GetDescription(),
                [(int)VariableRuleEnum.ROUNDING] = VariableRuleEnum.ROUNDING.GetDescription(),
            };
        }

        #endregion

        #region Data Fields

        private bool _IsEnabledEditing;
        private bool _IsReadOnly;
        private double _Opacity;
        /// <summary>
        /// These working rows are edited in the panel. Rows reach the content list only as new
        /// instances copied by ReplaceRuleList.
        /// </summary>
        private AsyncRuleList _editorRuleList;
        private RuleRow _currentRow;
        private AsyncRuleList _SelectedRows;
        /// <summary>
        /// Rule list of the current StateContent. EditorRuleList is copied into it on Close, and
        /// out of it on load and on Undo.
        /// </summary>
        private RuleList _contentRuleList;
        /// <summary>
        /// Parent panel view model. While it is null, loading and the Close write-back are skipped,
        /// and Open turns editing off.
        /// </summary>
        private PanelRowVarViewModel _pbvm;
        private RuleEditorContent _StateContent;
        private IDictionary<int, string> _ruleOperatorList;
        private PanelCommand _panelCmd;
        private bool _showPanel;

        #endregion

        #region Public Members

        public bool IsEnabledEditing
        {
            get { return _IsEnabledEditing; }
            set
            {
                if (_IsEnabledEditing != value)
                {
                    _IsEnabledEditing = value;
                    OnPropertyChanged("IsEnabledEditing");
                }
            }
        }

        public bool IsReadOnly
        {
            get { return _IsReadOnly; }
            set
            {
                if (_IsReadOnly != value)
                {
                    _IsReadOnly = value;
                    OnPropertyChanged("IsReadOnly");
                }
            }
        }

        public double Opacity
        {
            get { return _Opacity; }
            set
            {
                if (_Opacity != value)
                {
                    _Opacity = value;
                    OnPropertyChanged("Opacity");
                }
            }
        }

        public AsyncRuleList EditorRuleList
        {
            get { return _editorRuleList; }
            set
            {
                if (Equals(_editorRuleList, value))
                    return;

                _editorRuleList = value;
                OnPropertyChanged("EditorRuleList");
            }
        }

        public RuleRow CurrentRow
        {
            get { return _currentRow; }
            set
            {
                if (Equals(_currentRow, value))
                    return;

                _currentRow = value;
                OnPropertyChanged("CurrentRow");
            }
        }

        public AsyncRuleList SelectedRows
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
        /// Assigned only from the StateContent setter.
        /// </summary>
        private RuleList _ContentRuleList
        {
            get { return _contentRuleList; }
            set
            {
                if (Equals(_contentRuleList, value))
                    return;

                _contentRuleList = value;
                OnPropertyChanged("_ContentRuleList");
            }
        }

        public RuleEditorContent StateContent
        {
            get
            {
                return _StateContent;
            }
            set
            {
                // Null and the same instance are both ignored, so the content already attached
                // stays in place.
                if (_StateContent == value || value == null)
                    return;

                _StateContent = value;
                OnPropertyChanged("StateContent");
                _StateContent.SetViewModel(this);

                // The list and the panel view model must be taken before UploadRuleList runs. That
                // method returns early while _pbvm is null and reads from _ContentRuleList.
                _ContentRuleList = this.StateContent.RuleList;
                _pbvm = this.StateContent.PanelBaseViewModel;
                UploadRuleList();
            }
        }

        public void UploadRuleList()
        {
            // Without a parent panel view model nothing is loaded, even when a rule list is
            // present.
            if (_pbvm == null)
                return;


            // Copies only when the lists differ, so an unchanged content list leaves the existing
            // working row instances in place.
            ReplaceRuleList(EditorRuleList, _ContentRuleList);

        }

        public IDictionary<int, string> RuleOperatorList
        {
            get { return _ruleOperatorList; }
            set
            {
                if (Equals(_ruleOperatorList, value))
                    return;

                _ruleOperatorList = value;
                OnPropertyChanged("RuleOperatorList");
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


        /// <summary>
        /// Empty and unknown command names are ignored.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;

            switch (cmd)
            {
                case "Open":
                    // Editing is allowed only when a parent panel exists and permits it.
                    // IsReadOnly and Opacity follow from that: with editing disabled, IsReadOnly
                    // is true and Opacity is 0.5.
                    this.IsEnabledEditing = (_pbvm != null && _pbvm.IsEnabledEditing);
                    this.IsReadOnly = !this.IsEnabledEditing;
                    this.Opacity = this.IsEnabledEditing ? 1 : 0.5;
                    this.ShowPanel = true;
                    break;
                case "Close":
                    this.ShowPanel = false;
                    // Rows are committed to the content list only on Close, and only with a parent
                    // panel view model. Without one, the edits remain in EditorRuleList alone.
                    if (_pbvm != null)
                    {
                        this.ReplaceRuleList(_ContentRuleList, EditorRuleList);
                    }
                    break;
                case "Add":
                    {
                        // A new row has both operators set to 0, Value1 set to 0, no Value2 or
                        // Result, and ApplyAfterScaling false.
                        EditorRuleList.Add(new RuleRow());
                    }
                    break;
                case "Undo":
                    // Copies the content rows over the working rows, dropping edits made since the
                    // last load or Close.
                    this.ReplaceRuleList(EditorRuleList, _ContentRuleList);
                    break;

                case "Delete":
                    {
                        // Notifications stay off while rows are removed. They are restored before
                        // RefreshBoundData updates the bound view.
                        EditorRuleList.IsNotificationEnabled = false;

                        // The selection is copied and then cleared before removal starts, so it
                        // never holds rows that are leaving the list.
                        var rows = this.SelectedRows.ToList();
                        this.SelectedRows.Clear();
                        foreach (var item in rows)
                        {
                            // Remove matches rows with RuleRow's value Equals. When two rows hold
                            // identical values, the first of them is the one removed.
                            EditorRuleList.Remove(item);
                        }

                        EditorRuleList.IsNotificationEnabled = true;
                        EditorRuleList.RefreshBoundData();
                    }
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Makes rulesOld equal to rulesNew. It compares the lists as multisets with
        /// RuleRow.Equals, ignoring order, and rebuilds rulesOld only when they differ, returning
        /// true. It returns false without changes when the lists match or either list is null.
        /// </summary>
        private bool ReplaceRuleList(RuleList rulesOld, RuleList rulesNew)
        {
            if (rulesOld == null || rulesNew == null)
                return false;
            // A scratch copy of rulesNew. Each matched row is taken out of it, so a single new row
            // cannot match two old rows.
            var rulesNewList = new List<RuleRow>();

            foreach (var state in rulesNew)
            {
                rulesNewList.Add(state);
            }

            // Different counts decide the result at once, and the loop below breaks on its first
            // pass.
            var hasDifference = rulesOld.Count() != rulesNew.Count();
            foreach (var stateOld in rulesOld)
            {
                if (hasDifference)
                    break;

                RuleRow foundState = null;
                foreach (var sn in rulesNewList)
                {
                    if (stateOld.Equals(sn))
                    {
                        foundState = sn;
                        break;
                    }
                }

                // Example: old [A, A] against new [A, B]. The first A removes new A from the
                // scratch list, the second A finds no match, and the lists differ. Old [A, B]
                // against new [B, A] matches fully, and nothing is replaced.
                hasDifference |= (foundState == null);

                rulesNewList.Remove(foundState);
            }

            if (hasDifference)
            {
                rulesOld.Clear();
                foreach (var state in rulesNew)
                {
                    // Each row is a new RuleRow filled by CopyFields, so the two lists share no
                    // row instances.
                    var newState = new RuleRow();
                    newState.CopyFields(state);
                    rulesOld.Add(newState);
                }
            }
            return hasDifference;
        }

        #endregion
    }
}
