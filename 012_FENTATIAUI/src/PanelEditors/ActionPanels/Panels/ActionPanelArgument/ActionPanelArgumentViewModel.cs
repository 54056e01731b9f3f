/*
 * Edits an ActionWithArgument command as a list of selectable action rows, each possibly carrying
 * a numeric value. OnBind fills the list from the action map chosen by PartNumber and checks the
 * row matching the command's stored action. Checking a row calls back into UpdateActionSelected,
 * which keeps a single row checked; DisableUpdate guards that callback against re-entry. OnRefresh
 * applies unit, resolution and limits from the function's dynamic settings to the value rows, and
 * rebuilds the list when the hour counter input mode changes. OnSaveAndGetCommand writes the
 * checked row's key and value back into the command.
 */
#region Using

using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FnAnalogOutput10V = FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V;
using FnCounter = FENTATIA.ObjectModel.OptionModels.Functions.FnCounter;
using FnDctOutputAnalog = FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;
using FnHourCounter = FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

#endregion

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelArgument
{
    public class ActionPanelArgumentViewModel : ActionBaseViewModel
    {
        #region Private

        /// <summary>
        /// One RowAction per nonzero key of the action map for the current part number; the
        /// UpdateActionSelected callback keeps at most one of them checked.
        /// </summary>
        private AsyncObservableCollection<RowAction> actionList;

        /// <summary>
        /// Key taken from the command at bind or paste; checking another row does not update it, so
        /// saving reads the checked row instead.
        /// </summary>
        private int actionSelected;

        /// <summary>
        /// Hour counter input mode the list was built from; OnRefresh compares the current setting
        /// against it to decide whether to rebuild. Defaults to 2 when the settings are not
        /// DynamicSettingsHourCounter.
        /// </summary>
        private int inputMode;
        #endregion


        #region Ctr

        public ActionPanelArgumentViewModel()
        {
            ActionList = new AsyncObservableCollection<RowAction>();
            ActionSelected = 0;
        }

        #endregion

        #region Properties

        public AsyncObservableCollection<RowAction> ActionList
        {
            get => actionList;
            set
            {
                if (Equals(actionList, value))
                    return;
                actionList = value;
                OnPropertyChanged();
            }
        }

        public int ActionSelected
        {
            get => actionSelected;
            set
            {
                if (actionSelected == value)
                    return;
                actionSelected = value;
                OnPropertyChanged();
            }
        }

        public int InputMode
        {
            get => inputMode;
            set
            {
                if (inputMode == value)
                    return;
                inputMode = value;
                OnPropertyChanged();
            }
        }

        #endregion


        #region Method

        protected override void OnBind()
        {
            if (!(Cmd is ActionWithArgument cmd)) return;
            // Set before building so that checking the restored row below makes
            // UpdateActionSelected return at once instead of clearing rows and refreshing
            // mid-build.
            DisableUpdate = true;

            switch (PartNumber)
            {
                // In every case key 0 is skipped, so no row exists for action 0; UseValue marks
                // which keys show a value editor (here 1, 2 and 3).
                case "FxCounter":

                    foreach (var v in FnCounter.CounterEnum.GetMapAction())
                        if (v.Key != 0)
                        {
                            var row = new RowAction(v.Key, v.Value, this) { UseValue = (v.Key == 1 || v.Key == 2 || v.Key == 3) };
                            ActionList.Add(row);
                        }

                    break;

                case "FxHourCounter":

                    //Get Mode
                    InputMode = 2;
                    // The mode selects which action map is listed, so it must be read before the
                    // loop below.
                    if (Fn.GetDynamicSettings() is DynamicSettingsHourCounter fnCounterOption) InputMode = fnCounterOption.InputMode;

                    foreach (var v in FnHourCounter.HourCounterEnum.GetMapAction(InputMode))
                        if (v.Key != 0)
                        {
                            var row = new RowAction(v.Key, v.Value, this) { UseValue = v.Key == 5 };
                            ActionList.Add(row);
                        }
                    break;

                case "FxAnalogOutput10V":
                    foreach (var v in FnAnalogOutput10V.AnalogOutput10VEnum.GetMapAction())
                        if (v.Key != 0)
                        {
                            var row = new RowAction(v.Key, v.Value, this) { UseValue = v.Key == 1 || v.Key == 2 };
                            ActionList.Add(row);
                        }
                    break;

                case "FxDctOutputAnalog":
                    foreach (var v in FnDctOutputAnalog.DctOutputAnalogEnum.GetMapAction())
                        if (v.Key != 0)
                        {
                            var row = new RowAction(v.Key, v.Value, this) { UseValue = v.Key == 1 || v.Key == 2 };
                            ActionList.Add(row);
                        }
                    break;
            }

            // If no row has the stored key (for example Action 0), nothing is checked and the
            // value is not restored.
            ActionSelected = cmd.Action;
            var chkRow = ActionList.FirstOrDefault(o => o.Key == ActionSelected);
            if (chkRow != null)
            {
                chkRow.Checked = true;
                chkRow.Val = OptionHelper.DoubleFromString(cmd.Value);
            }

            // Both run while DisableUpdate is still true, so Checked changes they cause do not
            // re-enter UpdateActionSelected.
            Refresh();
            RefreshText();
            DisableUpdate = false;
        }

        /// <summary>
        /// Called from each RowAction's Checked setter after it changes. Example: row A is checked
        /// and the user checks B; B is already true, so the loop unchecks both A and B (their
        /// setters call back here and return early), then B is set true again. Unchecking B leaves
        /// no row selected.
        /// </summary>
        public void UpdateActionSelected(RowAction row, bool val)
        {
            if (DisableUpdate)
                return;

            DisableUpdate = true;
            var items = ActionList.Where(o => o.Checked);
            foreach (var item in items)
                item.Checked = false;


            // Needed because the clearing loop also unchecked the row that triggered the call.
            if (row != null)
                row.Checked = val;
            DisableUpdate = false;

            // Runs after DisableUpdate is cleared, so changes made while refreshing can again go
            // through this method.
            Refresh();
            RefreshText();
        }

        #region Over 

        /// <summary>
        /// Shows the first checked row's text, adds " (..)" when more than one is checked, and
        /// clears the text when none is.
        /// </summary>
        protected override void OnRefreshText()
        {
            var chkCounter = ActionList.Count(o => o.Checked);
            var chkRow = ActionList.FirstOrDefault(o => o.Checked);
            if (chkRow != null)
            {
                var text = chkRow.Text;
                if (chkCounter > 1)
                    text += " (..)";
                PanelVm.ActionTxt = text;
            }
            else
            {
                PanelVm.ActionTxt = string.Empty;
            }
        }

        /// <summary>
        /// Applies to every UseValue row, not only the checked one. res 0 or any unknown value
        /// gives whole steps; 1 to 3 give that many decimal places. Example: res 1, min 0, max 50,
        /// Val 73.46 gives Increment 0.1, Val 73.5, then the clamp sets Val to 50.
        /// </summary>
        private void SetValueLimit(string label, int res, double min, double max)
        {
            var items = ActionList.Where(o => o.UseValue);
            foreach (var row in items)
            {
                row.Label = label;
                switch (res)
                {
                    case 0:
                    default:
                        row.Increment = 1;
                        row.Val = Math.Round(row.Val);
                        row.Max = Math.Round(max);
                        row.Min = Math.Round(min);
                        break;
                    case 1:
                        row.Increment = 0.1;
                        row.Val = Math.Round(row.Val, 1);
                        row.Max = Math.Round(max, 1);
                        row.Min = Math.Round(min, 1);
                        break;
                    case 2:
                        row.Increment = 0.01;
                        row.Val = Math.Round(row.Val, 2);
                        row.Max = Math.Round(max, 2);
                        row.Min = Math.Round(min, 2);
                        break;
                    case 3:
                        row.Increment = 0.001;
                        row.Val = Math.Round(row.Val, 3);
                        row.Max = Math.Round(max, 3);
                        row.Min = Math.Round(min, 3);
                        break;
                }

                // Clamping follows rounding; if Min ends up above Max, the second check wins and
                // Val becomes Min.
                if (row.Val > row.Max) row.Val = row.Max;
                if (row.Val < row.Min) row.Val = row.Min;
            }
        }

        /// <summary>
        /// Returns Cmd untouched when it is not an ActionWithArgument. The value is written with
        /// the invariant culture, so 1.5 is always stored as "1.5"; with no checked row the command
        /// becomes Action 0, Value "0".
        /// </summary>
        protected override BaseAction OnSaveAndGetCommand()
        {
            if (!(Cmd is ActionWithArgument cmd)) return Cmd;
            var rowChkd = ActionList.FirstOrDefault(o => o.Checked);
            if (rowChkd != null)
            {
                cmd.Action = rowChkd.Key;
                cmd.Value = rowChkd.Val.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                cmd.Action = 0;
                cmd.Value = "0";
            }

            return Cmd;
        }

        /// <summary>
        /// Re-pastes the current command to restore its checked row and value, then refreshes to
        /// reapply limits.
        /// </summary>
        protected override void OnReload()
        {
            PasteCommand(Cmd);
            Refresh();
        }

        /// <summary>
        /// Same steps as OnReload: the current command is pasted back rather than any separate
        /// default.
        /// </summary>
        protected override void OnDefault()
        {
            PasteCommand(Cmd);
            Refresh();
        }

        protected override void OnRefresh()
        {
            // Only the first matching settings type is applied; any other settings type leaves the
            // rows' limits unchanged.
            var settingBase = Fn.GetDynamicSettings();
            if (settingBase is DynamicSettingsCounter dynamicSettingsCounter)
            {
                // Limits are ordered so swapped settings still work: LimitMin 100 and LimitMax 10
                // give minLimit 10 and maxLimit 100.
                var minLimit = dynamicSettingsCounter.LimitMin < dynamicSettingsCounter.LimitMax ? dynamicSettingsCounter.LimitMin : dynamicSettingsCounter.LimitMax;
                var maxLimit = dynamicSettingsCounter.LimitMax > dynamicSettingsCounter.LimitMin ? dynamicSettingsCounter.LimitMax : dynamicSettingsCounter.LimitMin;

                var chked = ActionList.FirstOrDefault(o => o.Checked);
                // Holds the same step size per resolution that SetValueLimit uses as Increment.
                double stepRescursive;
                switch (dynamicSettingsCounter.Resolution)
                {
                    case 0:
                    default:
                        stepRescursive = 1;
                        break;
                    case 1:
                        stepRescursive = 0.1;
                        break;
                    case 2:
                        stepRescursive = 0.01;
                        break;
                    case 3:
                        stepRescursive = 0.001;
                        break;
                }

                // The else pairs with the inner if. With no checked row, counter limits are not
                // applied at all; keys 1 and 2 get a range from one step up to the limit width
                // (resolution 1, limits 10 and 100 give 0.1 to 90), other keys get the absolute
                // limits.
                if (chked != null)
                    if (chked.Key == 1 || chked.Key == 2)
                        SetValueLimit(dynamicSettingsCounter.LabelUnit, dynamicSettingsCounter.Resolution, stepRescursive, maxLimit - minLimit);
                    else
                        SetValueLimit(dynamicSettingsCounter.LabelUnit, dynamicSettingsCounter.Resolution, minLimit, maxLimit);
            }
            else if (settingBase is DynamicSettingsHourCounter settingV2)
            {
                SetValueLimit(settingV2.LabelUnit, settingV2.Resolution, settingV2.LimitMin, settingV2.LimitMax);
            }
            else if (settingBase is DynamicSettingsDctOutputAnalog dynamicSettingsDctOutputAnalog)
            {
                SetValueLimit(dynamicSettingsDctOutputAnalog.LabelUnit, dynamicSettingsDctOutputAnalog.Resolution,
                    dynamicSettingsDctOutputAnalog.LimitMin, dynamicSettingsDctOutputAnalog.LimitMax);
            }
            else if (settingBase is DynamicSettingsAnalogOutput dynamicAnalogOutput)
            {
                SetValueLimit(dynamicAnalogOutput.LabelUnit, dynamicAnalogOutput.Resolution,
                    dynamicAnalogOutput.LimitMin, dynamicAnalogOutput.LimitMax);
            }

            //Check if Hour Changed -> change ic and text
            if (PartNumber == "FxHourCounter")
            {

                // Same default as OnBind, so a missing hour counter setting compares as mode 2.
                var tmpMode = 2;
                if (settingBase is DynamicSettingsHourCounter settingOption) tmpMode = settingOption.InputMode;
                if (tmpMode != InputMode)
                {

                    // Rebuilding discards the checked row and its value; the new rows start
                    // unchecked, and InputMode is updated only after the text is refreshed.
                    ActionList.Clear();
                    foreach (var v in FnHourCounter.HourCounterEnum.GetMapAction(tmpMode))
                        if (v.Key != 0)
                        {
                            var row = new RowAction(v.Key, v.Value, this) { UseValue = v.Key == 5 };
                            ActionList.Add(row);
                        }

                    RefreshText();

                    InputMode = tmpMode;
                }
            }
        }

        /// <summary>
        /// Copies the selection from another panel only when it uses this same view model type.
        /// Rows match by key; if the source's key has no row here, nothing stays checked.
        /// Unchecking and checking here are not wrapped in DisableUpdate, so each change goes
        /// through UpdateActionSelected and its refresh.
        /// </summary>
        protected override void OnCopyFrom(ActionPanelViewModel ap)
        {
            if (!(ap.ActionPanel.Vm is ActionPanelArgumentViewModel vmSource)) return;

            //Clear old
            var checkedRows = ActionList.Where(o => o.Checked);
            foreach (var r in checkedRows)
                r.Checked = false;

            var sourceRowChecked = vmSource.ActionList.FirstOrDefault(o => o.Checked);
            if (sourceRowChecked != null)
            {
                var rowSource = ActionList.FirstOrDefault(o => o.Key == sourceRowChecked.Key);
                if (rowSource != null)
                {
                    rowSource.Checked = true;
                    // Assigned after the Checked setter has already refreshed, so the copied value
                    // is not clamped to this panel's limits here.
                    rowSource.Val = sourceRowChecked.Val;
                }
            }
        }

        /// <summary>
        /// Ignores commands that are not ActionWithArgument. A stored action with no matching row
        /// leaves every row unchecked.
        /// </summary>
        protected override void OnPasteCommand(BaseAction cmd)
        {
            if (!(cmd is ActionWithArgument newCmd)) return;
            foreach (var r in ActionList.Where(o => o.Checked))
                r.Checked = false;

            ActionSelected = newCmd.Action;
            var chkRow = ActionList.FirstOrDefault(o => o.Key == ActionSelected);
            if (chkRow != null)
            {
                chkRow.Checked = true;
                chkRow.Val = OptionHelper.DoubleFromString(newCmd.Value);
            }
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// One selectable action: Key is the action code from the map and Text its display name; Label,
    /// Val, Min, Max and Increment drive the value editor, which is visible only for a checked
    /// UseValue row.
    /// </summary>
    public class RowAction : BaseViewModel
    {
        #region Ctr

        /// <summary>
        /// vm must not be null, since the Checked setter calls back into it; the value editor
        /// starts collapsed.
        /// </summary>
        public RowAction(int key, string text, ActionPanelArgumentViewModel vm)
        {
            _vm = vm;

            Key = key;
            Text = text;
            Label = string.Empty;
            UseValue = false;
            ValueVisibility = Visibility.Collapsed;
        }


        #endregion

        #region Private

        private ActionPanelArgumentViewModel _vm;

        private int key;
        private string text;
        private bool _Checked;
        private bool useValue;
        private string label;
        private double _Val;
        private double min;
        private double max;
        private double increment; 
        private Visibility valueVisibility;

        #endregion

        #region Properties

        public int Key
        {
            get => key;
            set
            {
                if (key == value)
                    return;
                key = value;
                OnPropertyChanged();
            }
        }

        public string Text
        {
            get => text;
            set
            {
                if (string.Equals(text, value, StringComparison.Ordinal))
                    return;
                text = value;
                OnPropertyChanged();
            }
        }

        public bool Checked
        {
            get => _Checked;
            set
            {
                if (_Checked != value)
                {
                    _Checked = value;
                    OnPropertyChanged();
                    // Visibility is worked out only when Checked changes, so setting UseValue
                    // later does not update it.
                    ValueVisibility = (UseValue && _Checked) ? Visibility.Visible : Visibility.Collapsed;
                    // The row's own state is already updated when the owner runs, which lets the
                    // owner's clearing loop see this row as checked.
                    _vm.UpdateActionSelected(this, _Checked);
                }
            }
        }

        public bool UseValue
        {
            get => useValue;
            set
            {
                if (useValue == value)
                    return;
                useValue = value;
                OnPropertyChanged();
            }
        }

        public string Label
        {
            get => label;
            set
            {
                if (string.Equals(label, value, StringComparison.Ordinal))
                    return;
                label = value;
                OnPropertyChanged();
            }
        }

        public double Val
        {
            get => _Val;
            set
            {
                // Exact double comparison, so a notification is raised only when the value really
                // differs.
                if (_Val != value)
                {
                    _Val = value;
                    OnPropertyChanged();
                }
            }
        }

        public double Min
        {
            get => min;
            set
            {
                if (min == value)
                    return;
                min = value;
                OnPropertyChanged();
            }
        }

        public double Max
        {
            get => max;
            set
            {
                if (max == value)
                    return;
                max = value;
                OnPropertyChanged();
            }
        }

        public double Increment
        {
            get => increment;
            set
            {
                if (increment == value)
                    return;
                increment = value;
                OnPropertyChanged();
            }
        }

        public Visibility ValueVisibility
        {
            get => valueVisibility;
            set
            {
                if (valueVisibility == value)
                    return;
                valueVisibility = value;
                OnPropertyChanged();
            }
        }

        #endregion

    }
}
