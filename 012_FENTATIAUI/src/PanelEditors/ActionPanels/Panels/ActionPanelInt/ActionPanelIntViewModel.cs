/*
 * Edits an ActionInt command by showing every action the function offers, except key 0, as a
 * checkable row, and keeping at most one row checked. Each RowAction calls UpdateActionSelected
 * when its Checked flag changes; that method clears every checked row and re-applies the new state
 * under DisableUpdate, so the callbacks raised by the clearing return early. Saving writes the key
 * of the checked row, or 0 when none is checked, and binding, pasting and copying find rows by
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelInt;

public class ActionPanelIntViewModel : ActionBaseViewModel
    {
        /// <summary>
        /// One row per action from Fn.GetListAction(); the rows' Checked flags are the selection
        /// that gets saved.
        /// </summary>
        private AsyncObservableCollection<RowAction> _actionList;
        /// <summary>
        /// Action key last loaded from a command; user clicks change the rows' Checked flags but
        /// not this value.
        /// </summary>
        private int _actionSelected;

        public ActionPanelIntViewModel()
        {
            ActionList = new AsyncObservableCollection<RowAction>();
            ActionSelected = 0;
        }

        #region outside

        ///<summary>
        ///List of Action    
        ///</summary>
        public AsyncObservableCollection<RowAction> ActionList
        {
            get { return _actionList; }
            set
            {
                if (Equals(_actionList, value)) return;
                _actionList = value;

                OnPropertyChanged("ActionList");
            }
        }

        #endregion

        #region internal

        #region override

        /// <summary>
        /// Returns before building rows if Cmd is not an ActionInt. Rows are built under
        /// DisableUpdate so checking the bound row does not call UpdateActionSelected; key 0 gets
        /// no row, matching the 0 that OnSaveAndGetCommand writes when nothing is checked.
        /// </summary>
        protected override void OnBind()
        {
            ActionInt cmd = Cmd as ActionInt;
            if(cmd == null) return;
            IDictionary<int, string> list = Fn.GetListAction();
            DisableUpdate = true;
            foreach (var item in list)
            {
                if(item.Key != 0) ActionList.Add(new RowAction(item.Key, item.Value, this));
            }
            ActionSelected = cmd.Action;
            // If the stored action has no row, for example 0, every row stays unchecked.
            RowAction row = ActionList.FirstOrDefault(o => o.Key == ActionSelected);
            if (row != null) row.Checked = true;
            DisableUpdate = false;
        }

        protected override void OnReload()
        {
            PasteCommand(Cmd);
        }

        protected override void OnDefault()
        {
        }

        #endregion

        #region other

        public int ActionSelected
        {
            get { return _actionSelected; }
            set
            {
                if (_actionSelected == value) return;
                _actionSelected = value;

                OnPropertyChanged("ActionSelected");
            }
        }

        /// <summary>
        /// Keeps the rows exclusive. Trace: row A is checked and the user checks B; B's setter
        /// calls here, both A and B are cleared, their callbacks return early because of
        /// DisableUpdate, then B is set back to true. Unchecking B instead leaves no row checked.
        /// </summary>
        public void UpdateActionSelected(RowAction row, bool val)
        {
            if(DisableUpdate) return;
            DisableUpdate = true;
            foreach (var item in ActionList.Where(o => o.Checked))
            {
                item.Checked = false;
            }

            if(row != null) row.Checked = val;
            DisableUpdate = false;
            RefreshText();
        }

        /// <summary>
        /// Action text is the checked row's label, or empty when none is checked.
        /// </summary>
        protected override void OnRefreshText()
        {
            RowAction row = ActionList.FirstOrDefault(o => o.Checked);
            if (row != null)
            {
                PanelVm.ActionTxt = row.Text;
            }
            else
            {
                PanelVm.ActionTxt = string.Empty;
            }
        }

        /// <summary>
        /// Action is reset to 0 first so a panel with no checked row saves 0; the returned object
        /// is the same Cmd instance.
        /// </summary>
        protected override BaseAction OnSaveAndGetCommand()
        {
            ActionInt cmd = Cmd as ActionInt;
            if(cmd == null) return Cmd;
            cmd.Action = 0;
            RowAction row = ActionList.FirstOrDefault(o => o.Checked);
            if (row != null)
            {
                cmd.Action = row.Key;
            }
            return Cmd;
        }

        /// <summary>
        /// Rows of the other panel are separate objects, so its checked row is matched by Key;
        /// without a matching key everything stays unchecked. The clearing runs without
        /// DisableUpdate, so each row's callback reaches UpdateActionSelected.
        /// </summary>
        protected override void OnCopyFrom(ActionPanelViewModel ap)
        {
            ActionPanelIntViewModel vm = ap.ActionPanel.Vm as ActionPanelIntViewModel;
            if(vm == null) return;
            foreach (var item in ActionList.Where(o => o.Checked))
            {
                item.Checked = false;
            }

            RowAction sourceRowChecked = vm.ActionList.FirstOrDefault(o => o.Checked);
            if (sourceRowChecked != null)
            {
                RowAction rowdestination = ActionList.FirstOrDefault(o => o.Key == sourceRowChecked.Key);
                if (rowdestination != null)
                {
                    rowdestination.Checked = true;
                }
            }
        }

        /// <summary>
        /// Clears the checked rows, then checks the row whose key matches the pasted action; while
        /// updates are enabled, that row's callback clears again and leaves only it checked.
        /// </summary>
        protected override void OnPasteCommand(BaseAction cmd)
        {
            ActionInt com = cmd as ActionInt;
            if(com == null) return;
            foreach (var item in ActionList.Where(o => o.Checked))
            {
                item.Checked = false;
            }

            ActionSelected = com.Action;
            RowAction row = ActionList.FirstOrDefault(o => o.Key == ActionSelected);
            if (row != null) row.Checked = true;
        }

        #endregion

        #endregion

    }

    /// <summary>
    /// One selectable action: key, display text and a Checked flag that reports each change back to
    /// the owning ActionPanelIntViewModel.
    /// </summary>
    public class RowAction : BaseViewModel
    {
        /// <summary>
        /// Owner told of every Checked change; set once in the constructor.
        /// </summary>
        private ActionPanelIntViewModel _vm;
        
        public RowAction(int key, string text, ActionPanelIntViewModel vm)
        {
            _vm = vm;
            Key = key;
            Text = text;
        }

        #region properties

        private int _key;
        ///<summary>
        ///Key    
        ///</summary>
        public int Key
        {
            get { return _key; }
            set
            {
                if (_key == value) return;
                _key = value;

                OnPropertyChanged("Key");
            }
        }

        private string _text;

        ///<summary>
        ///Text    
        ///</summary>
        public string Text
        {
            get { return _text; }
            set
            {
                if (String.Equals(_text, value, StringComparison.Ordinal)) return;
                _text = value;

                OnPropertyChanged("Text");
            }
        }

        private bool _Checked;
        public bool Checked 
        { 
            get { return _Checked; }
            set
            {
                if (this._Checked != value)
                {
                    this._Checked = value;
                    OnPropertyChanged("Checked");
                    // Runs after the field and notification, so the owner sees the new value; the
                    // owner may set Checked on this row again from inside this call.
                    _vm.UpdateActionSelected(this, _Checked);
                }
            }
        }
        
        #endregion
    }
