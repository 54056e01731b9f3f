/*
 * Edits an ActionMultistate command for a digital or multistate output: the user checks one action
 * row and, for some actions, picks a value. OnBind builds one RowAction per non-zero entry of the
 * part number's action map, loads labels from the function's dynamic settings and checks the row
 * matching the command; OnSaveAndGetCommand writes the checked row back. Each RowAction calls back
 * into this view model when Checked or Val changes, and UpdateActionSelected keeps a single row
 * checked. DisableUpdate guards against those callbacks re-entering during bulk changes. For
 * multistate outputs a row's Val is a position in LabelList, not a label key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Mvvm;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FnDctOutputDigital = FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital;
using FnDctOutputMultistate = FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate;
using FENTATIA.UI.Common;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelMultistate
{
    public class ActionPanelMultistateViewModel : ActionBaseViewModel
    {
        public ActionPanelMultistateViewModel()
        {
            ActionList = new AsyncObservableCollection<RowAction>();
            ActionSelected = 0;
            // Starts empty so the Count checks in OnBind and OnSaveAndGetCommand work when no
            // dynamic settings provide labels.
            LabelList = new Dictionary<Int32, String>();
        }

        private AsyncObservableCollection<RowAction> actionList;
        public AsyncObservableCollection<RowAction> ActionList
        {
            get => actionList;
            set
            {
                if (Equals(actionList, value)) return;
                actionList = value;
                OnPropertyChanged(nameof(ActionList));
            }
        }

        IDictionary<Int32, String> labelList;
        public IDictionary<Int32, String> LabelList
        {
            get => labelList;
            set
            {
                if (Equals(labelList, value)) return;
                labelList = value;
                OnPropertyChanged(nameof(LabelList));
            }
        }

        protected override void OnBind()
        {
            // Any other command type leaves the panel without rows.
            if (Cmd is not ActionMultistate cmd) return;
            // Set so that checking a row during binding does not run UpdateActionSelected's
            // clearing and text refresh.
            DisableUpdate = true;
            // Any other part number leaves ActionList empty, so no row can be checked and saving
            // writes Action 0.
            switch (PartNumber)
            {
                case "FxDctOutputMultistate":
                    foreach (var dct in FnDctOutputMultistate.DctOutputMultistateEnum.GetMapAction())
                    {
                        // Key 0 gets no row; when nothing is checked, OnSaveAndGetCommand writes
                        // Action 0 instead.
                        if (dct.Key == 0) continue;

                        // Only keys 1 and 2 get UseValue, which makes the value editor visible
                        // once their row is checked.
                        var r = new RowAction(dct.Key, dct.Value, this)
                        {
                            UseValue = dct.Key == 1 || dct.Key == 2
                        };
                        ActionList.Add(r);
                    }

                    break;

                case "FxDctOutputDigital":
                    foreach (var dct in FnDctOutputDigital.DctOutputDigitalEnum.GetMapAction())
                    {
                        if (dct.Key == 0) continue;

                        var r = new RowAction(dct.Key, dct.Value, this)
                        {
                            UseValue = dct.Key == 1 || dct.Key == 2
                        };
                        ActionList.Add(r);
                    }

                    break;
            }

            // With other dynamic settings the previous LabelList, initially empty, stays in place.
            if (Fn.GetDynamicSettings() is DynamicSettingsDctOutputMultistate dynamicSettings)
            {
                LabelList = dynamicSettings.Labels;
            }

            ActionSelected = cmd.Action;

            var rowChecked = ActionList.FirstOrDefault(o => o.Key == ActionSelected);

            if (rowChecked != null)
            {
                rowChecked.Checked = true;

                if (PartNumber == "FxDctOutputMultistate")
                {
                    // If no label key equals the command value, Val keeps this starting value: the
                    // first label's key, or 0 with no labels.
                    rowChecked.Val = LabelList.Count > 0 ? LabelList.FirstOrDefault().Key : 0;

                    var idx = 0;
                    // Turns the command's label key into its position in the dictionary's
                    // enumeration order, e.g. labels {10, 20, 30} and cmd.Value 20 give Val 1.
                    foreach (var dct in LabelList)
                    {
                        if (cmd.Value == dct.Key)
                        {
                            rowChecked.Val = idx;
                            break;
                        }

                        idx++;
                    }
                }
                else if (PartNumber == "FxDctOutputDigital")
                {
                    rowChecked.Val = cmd.Value;
                }
            }

            RefreshText();
            Refresh();
            DisableUpdate = false;
        }

        int actionSelected;
        public int ActionSelected
        {
            get => actionSelected;
            set
            {
                if (actionSelected == value) return;
                actionSelected = value;
                OnPropertyChanged(nameof(ActionSelected));
            }
        }

        /// <summary>
        /// Keeps the checked row exclusive: every checked row is cleared, then the given row gets
        /// val. DisableUpdate makes the Checked setters fired by this loop return at once instead
        /// of recursing.
        /// </summary>
        public void UpdateActionSelected(RowAction row, Boolean val)
        {
            if (DisableUpdate) return;
            DisableUpdate = true;
            // The row that triggered the call is itself checked, so it is cleared here too and
            // restored by the assignment below.
            foreach (var rw in ActionList.Where(o => o.Checked))
            {
                rw.Checked = false;
            }

            if (row != null)
            {
                row.Checked = val;
            }

            DisableUpdate = false;

            RefreshText();
        }

        protected override void OnRefreshText()
        {
            // More than one checked row is shown by appending " (..)" to the first checked row's
            // text.
            var s = ActionList.Count(o => o.Checked);

            var row = ActionList.FirstOrDefault(o => o.Checked);
            if (row != null)
            {
                var txt = row.Text;
                if (s > 1)
                {
                    txt += " (..)";
                }

                PanelVm.ActionTxt = txt;
            }
            else
            {
                PanelVm.ActionTxt = string.Empty;
            }
        }

        protected override BaseAction OnSaveAndGetCommand()
        {
            // Non-multistate commands are returned unchanged.
            if (Cmd is not ActionMultistate cmd) return Cmd;

            var rowChecked = ActionList.FirstOrDefault(o => o.Checked);

            if (rowChecked != null)
            {
                cmd.Action = rowChecked.Key;
                if (PartNumber == "FxDctOutputMultistate")
                {
                    // Fallback when Val is beyond the label count: the first label key, or 0 with
                    // no labels.
                    cmd.Value = LabelList.Count > 0 ? LabelList.FirstOrDefault().Key : 0;

                    var idx = 0;
                    // Reverses OnBind's conversion: position 1 in labels {10, 20, 30} saves
                    // cmd.Value 20.
                    foreach (var dct in LabelList)
                    {
                        if (idx == rowChecked.Val)
                        {
                            cmd.Value = dct.Key;
                            break;
                        }

                        idx++;
                    }
                }
                else if (PartNumber == "FxDctOutputDigital")
                {
                    cmd.Value = rowChecked.Val;
                }
            }
            else
            {
                // With nothing checked both Action and Value are reset to 0.
                cmd.Action = 0;
                cmd.Value = 0;
            }

            return Cmd;
        }

        protected override void OnReload()
        {
            PasteCommand(Cmd);
            Refresh();
        }

        protected override void OnDefault()
        {
            PasteCommand(Cmd);
            Refresh();
        }

        protected override void OnRefresh()
        {
            if (Fn.GetDynamicSettings() is DynamicSettingsDctOutputMultistate dynamicSettings)
            {
                LabelList = dynamicSettings.Labels;
            }
        }

        /// <summary>
        /// Copies only the checked action and its Val from another multistate panel; other panel
        /// types are ignored.
        /// </summary>
        protected override void OnCopyFrom(ActionPanelViewModel ap)
        {
            if (ap.ActionPanel.Vm is not ActionPanelMultistateViewModel panelVm) return;

            // These unchecks run without DisableUpdate, so each one calls UpdateActionSelected and
            // refreshes the text.
            foreach (var rw in ActionList.Where(o => o.Checked))
            {
                rw.Checked = false;
            }

            var sourceRowChecked = panelVm.ActionList.FirstOrDefault(o => o.Checked);

            if (sourceRowChecked != null)
            {
                var destinationRow = ActionList.FirstOrDefault(o => o.Key == sourceRowChecked.Key);

                if (destinationRow != null)
                {
                    destinationRow.Checked = true;
                    // Val is copied as is, so for multistate outputs it is a position in the
                    // source panel's label list.
                    destinationRow.Val = sourceRowChecked.Val;
                }
            }
        }

        protected override void OnPasteCommand(BaseAction cmd)
        {
            if (cmd is not ActionMultistate cmdSetMultistate) return;

            // Clearing first ensures that only the pasted action stays checked.
            foreach (var rw in ActionList.Where(o => o.Checked))
            {
                rw.Checked = false;
            }

            ActionSelected = cmdSetMultistate.Action;

            var row = ActionList.FirstOrDefault(o => o.Key == ActionSelected);

            if (row != null)
            {
                row.Checked = true;
                // As in OnBind, for multistate outputs the label key is converted into its position
                // in the label list; for digital outputs the command value is used directly.
                if (PartNumber == "FxDctOutputMultistate")
                {
                    // IndexOf returns -1 when the value is not a label key, and Math.Max turns
                    // that into position 0.
                    row.Val = Math.Max(0, LabelList.Keys.ToList().IndexOf(cmdSetMultistate.Value));
                }
                else
                {
                    row.Val = cmdSetMultistate.Value;
                }
            }
        }
    }

    /// <summary>
    /// One selectable action in the panel, holding the action-map key, its display text, a checked
    /// flag and an optional integer value; changes are reported to the owning panel view model.
    /// </summary>
    public class RowAction : BaseViewModel
    {
        public RowAction(int key, string text, ActionPanelMultistateViewModel vm)
        {
            _vm = vm;
            Key = key;
            Text = text;
            UseValue = false;
            ValueVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The owning panel; its UpdateActionSelected and RefreshText are called from the Checked
        /// and Val setters.
        /// </summary>
        private ActionPanelMultistateViewModel _vm;

        private int key;
        public int Key
        {
            get => key;
            set
            {
                if (key == value) return;
                key = value;
                OnPropertyChanged("Key");
            }
        }

        private string text;
        public string Text
        {
            get => text;
            set
            {
                if (string.Equals(text, value, StringComparison.Ordinal)) return;
                text = value;
                OnPropertyChanged("Text");
            }
        }

        private bool _Checked;
        public bool Checked
        {
            get => _Checked;
            set
            {
                if (_Checked != value)
                {
                    _Checked = value;
                    OnPropertyChanged("Checked");
                    // ValueVisibility is recomputed only here, so it follows UseValue as it stood
                    // when Checked last changed.
                    ValueVisibility = UseValue && _Checked ? Visibility.Visible : Visibility.Collapsed;
                    // Lets the panel uncheck the other rows and update its summary text, unless
                    // its DisableUpdate is set.
                    _vm.UpdateActionSelected(this, _Checked);
                }
            }
        }

        bool useValue;
        public bool UseValue
        {
            get => useValue;
            set
            {
                if (useValue == value) return;
                useValue = value;
                OnPropertyChanged("UseValue");
            }
        }

        private int val;
        public int Val
        {
            get => val;
            set
            {
                if (val != value)
                {
                    val = value;
                    OnPropertyChanged("Val");
                    // Every change to the value refreshes the panel's summary text.
                    _vm.RefreshText();
                }
            }
        }

        Visibility visibility;
        public Visibility ValueVisibility
        {
            get => visibility;
            set
            {
                if (visibility == value) return;
                visibility = value;
                OnPropertyChanged("ValueVisibility");
            }
        }
    }
}
