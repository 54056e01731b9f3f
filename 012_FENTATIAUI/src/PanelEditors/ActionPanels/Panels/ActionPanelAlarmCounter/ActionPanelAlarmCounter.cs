/*
 * Backs an editor panel that shows an alarm-counter command's action bit mask as checkable rows,
 * eight of which also carry a numeric threshold. OnBind builds one RowAction per entry of the
 * enum's action map, checks the rows whose bits are set and loads the count and time thresholds
 * from the command's strings. OnRefresh then applies unit, resolution and limits from the
 * function's dynamic settings. UpdateContent hides rows according to control mode and current
 * selection and filters the grid to the visible keys. Each RowAction calls back into UpdateContent
 * when its Checked changes, and the DisableUpdate flag stops that callback from nesting;
 * OnSaveAndGetCommand writes checked, visible rows back as bits and invariant-culture strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using DevExpress.Data.Filtering;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using CounterAlarmEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm.CounterAlarmEnum;
namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelAlarmCounter
{
    public class ActionPanelAlarmCounterViewModel : ActionBaseViewModel
    {
        /// <summary>
        /// Control mode taken from the dynamic settings in OnRefresh and passed by UpdateContent to
        /// the hide-list lookup, so it is 0 until the first refresh that finds counter-alarm
        /// settings.
        /// </summary>
        private int _controlMode;

        public ActionPanelAlarmCounterViewModel()
        {
            ActionList = new AsyncObservableCollection<RowAction>();
        }

        protected override void OnBind()
        {
            var cmd = Cmd as ActionAlarmCounter;
            if (cmd == null) return;
            // Kept true through loading so that checking rows below does not run UpdateContent,
            // which would apply the hide list before every row is set; OnRefresh sets it back to
            // false.
            DisableUpdate = true;

            // Rows are rebuilt from scratch on each bind, so checks and values from a previously
            // bound command do not carry over.
            ActionList.Clear();

            foreach (var value in CounterAlarmEnum.GetMapAction())
                ActionList.Add(new RowAction(value.Key, value.Value, this));

            // Each set bit i of the mask checks and shows the row whose Key is i, e.g. Action 48
            // (bits 4 and 5) checks the count-warning rows 4 and 5; set bits with no matching row
            // are ignored.
            for (var i = 0; i < 32; i++)
            {
                if ((cmd.Action & (1 << i)) > 0)
                {
                    var RowAction = ActionList.FirstOrDefault(o => o.Key == i);
                    if (RowAction != null)
                    {
                        RowAction.Checked = true;
                        RowAction.IsVisible = true;
                    }
                }
            }

            // Count discret warning
            var row = ActionList.FirstOrDefault(o => o.Key == 4);
            // The discret and event variants of each threshold read the same command field, so
            // both rows of a pair start with one value.
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.CountWarning);
                // Only these eight threshold rows show a value editor; every other row keeps the
                // Collapsed visibility set by the RowAction constructor.
                row.ValueVisibility = Visibility.Visible;
            }

            // Count event warning
            row = ActionList.FirstOrDefault(o => o.Key == 5);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.CountWarning);
                row.ValueVisibility = Visibility.Visible;
            }

            // Count discret alarm
            row = ActionList.FirstOrDefault(o => o.Key == 6);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.CountAlarm);
                row.ValueVisibility = Visibility.Visible;
            }

            // Count event alarm
            row = ActionList.FirstOrDefault(o => o.Key == 7);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.CountAlarm);
                row.ValueVisibility = Visibility.Visible;
            }

            // Time discret warning
            row = ActionList.FirstOrDefault(o => o.Key == 8);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.TimeWarning);
                row.ValueVisibility = Visibility.Visible;
            }

            // Time event warning
            row = ActionList.FirstOrDefault(o => o.Key == 9);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.TimeWarning);
                row.ValueVisibility = Visibility.Visible;
            }

            // Time discret alarm
            row = ActionList.FirstOrDefault(o => o.Key == 10);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.TimeAlarm);
                row.ValueVisibility = Visibility.Visible;
            }

            // Time event alarm
            row = ActionList.FirstOrDefault(o => o.Key == 11);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.TimeAlarm);
                row.ValueVisibility = Visibility.Visible;
            }

            Refresh();
        }

        /// <summary>
        /// Rebuilds the mask from rows that are both checked and visible, and writes a threshold
        /// only for a checked row, so an unchecked row leaves its field holding the previous
        /// string; without a matching command Cmd is returned unchanged.
        /// </summary>
        protected override BaseAction OnSaveAndGetCommand()
        {
            var cmd = Cmd as ActionAlarmCounter;
            if (cmd == null) return Cmd;

            // Reset first so that bits of rows unchecked or hidden since binding are dropped, e.g.
            // rows 4 and 6 checked give Action = 16 | 64 = 80.
            cmd.Action = 0;
            foreach (var RowAction in ActionList)
            {
                if (RowAction.Checked && RowAction.IsVisible)
                    cmd.Action = cmd.Action | (1 << RowAction.Key);
            }

            // Keys 4 and 5 share CountWarning, as 6/7, 8/9 and 10/11 share their fields; when both
            // rows of a pair are checked, the later, higher key overwrites the earlier one.
            var row = ActionList.FirstOrDefault(o => o.Key == 4);
            // InvariantCulture keeps '.' as the decimal separator whatever the UI culture, so 2.5
            // is stored as "2.5".
            if (row != null && row.Checked)
                cmd.CountWarning = row.Value.ToString(CultureInfo.InvariantCulture);

            row = ActionList.FirstOrDefault(o => o.Key == 5);
            if (row != null && row.Checked)
                cmd.CountWarning = row.Value.ToString(CultureInfo.InvariantCulture);

            row = ActionList.FirstOrDefault(o => o.Key == 6);
            if (row != null && row.Checked)
                cmd.CountAlarm = row.Value.ToString(CultureInfo.InvariantCulture);

            row = ActionList.FirstOrDefault(o => o.Key == 7);
            if (row != null && row.Checked)
                cmd.CountAlarm = row.Value.ToString(CultureInfo.InvariantCulture);

            row = ActionList.FirstOrDefault(o => o.Key == 8);
            if (row != null && row.Checked)
                cmd.TimeWarning = row.Value.ToString(CultureInfo.InvariantCulture);

            row = ActionList.FirstOrDefault(o => o.Key == 9);
            if (row != null && row.Checked)
                cmd.TimeWarning = row.Value.ToString(CultureInfo.InvariantCulture);

            row = ActionList.FirstOrDefault(o => o.Key == 10);
            if (row != null && row.Checked)
                cmd.TimeAlarm = row.Value.ToString(CultureInfo.InvariantCulture);

            row = ActionList.FirstOrDefault(o => o.Key == 11);
            if (row != null && row.Checked)
                cmd.TimeAlarm = row.Value.ToString(CultureInfo.InvariantCulture);

            return Cmd;
        }

        /// <summary>
        /// Applies the dynamic settings to the threshold rows: discret rows get the absolute
        /// limits, event rows get 1 up to the width of that range. For LimitCountMin 10 and
        /// LimitCountMax 110, rows 4 and 6 accept 10 to 110 and rows 5 and 7 accept 1 to 100; the
        /// time rows follow the same pattern. Settings of any other type make the cast yield null
        /// and end the refresh.
        /// </summary>
        protected override void OnRefresh()
        {
            var dyn = Fn.GetDynamicSettings() as DynamicSettingsCounterAlarm;
            if (dyn == null) return;
            _controlMode = dyn.Mode;
            // Collection notifications stay off while the rows are updated and are switched on
            // again just before RefreshBoundData.
            ActionList.IsNotificationEnabled = false;

            // Count
            var row = ActionList.FirstOrDefault(o => o.Key == 4);
            if (row != null)
            {
                // UpdateSet moves Value to the new minimum when the bound value lies outside the
                // new range.
                row.UpdateSet(dyn.CountUnit, dyn.Resolution, dyn.LimitCountMin, dyn.LimitCountMax);
                // The row's Text is the base text, so the unit is added once per refresh.
                row.TextWithEu = GetTextWithEu(row.Text, dyn.CountUnit);
            }

            row = ActionList.FirstOrDefault(o => o.Key == 5);
            if (row != null)
            {
                row.UpdateSet(dyn.CountUnit, dyn.Resolution, 1, dyn.LimitCountMax - dyn.LimitCountMin);
                row.TextWithEu = GetTextWithEu(row.Text, dyn.CountUnit);
            }

            row = ActionList.FirstOrDefault(o => o.Key == 6);
            if (row != null)
            {
                row.UpdateSet(dyn.CountUnit, dyn.Resolution, dyn.LimitCountMin, dyn.LimitCountMax);
                row.TextWithEu = GetTextWithEu(row.Text, dyn.CountUnit);
            }

            row = ActionList.FirstOrDefault(o => o.Key == 7);
            if (row != null)
            {
                row.UpdateSet(dyn.CountUnit, dyn.Resolution, 1, dyn.LimitCountMax - dyn.LimitCountMin);
                row.TextWithEu = GetTextWithEu(row.Text, dyn.CountUnit);
            }

            // Time
            row = ActionList.FirstOrDefault(o => o.Key == 8);
            if (row != null)
            {
                row.UpdateSet(dyn.TimeLabel, dyn.TimeResolution, dyn.LimitTimeMin, dyn.LimitTimeMax);
                row.TextWithEu = GetTextWithEu(row.Text, dyn.TimeLabel);
            }

            row = ActionList.FirstOrDefault(o => o.Key == 9);
            if (row != null)
            {
                row.UpdateSet(dyn.TimeLabel, dyn.TimeResolution, 1, dyn.LimitTimeMax - dyn.LimitTimeMin);
                row.TextWithEu = GetTextWithEu(row.Text, dyn.TimeLabel);
            }

            row = ActionList.FirstOrDefault(o => o.Key == 10);
            if (row != null)
            {
                row.UpdateSet(dyn.TimeLabel, dyn.TimeResolution, dyn.LimitTimeMin, dyn.LimitTimeMax);
                row.TextWithEu = GetTextWithEu(row.Text, dyn.TimeLabel);
            }

            row = ActionList.FirstOrDefault(o => o.Key == 11);
            if (row != null)
            {
                row.UpdateSet(dyn.TimeLabel, dyn.TimeResolution, 1, dyn.LimitTimeMax - dyn.LimitTimeMin);
                row.TextWithEu = GetTextWithEu(row.Text, dyn.TimeLabel);
            }

            // Cleared before UpdateContent, which returns at once while the flag is set; this call
            // applies the hide list to the rows checked in OnBind.
            DisableUpdate = false;
            UpdateContent();
            ActionList.IsNotificationEnabled = true;
            ActionList.RefreshBoundData();
            DisableUpdate = false;
        }

        /// <summary>
        /// Appends the unit in parentheses, e.g. "Limit" and "pcs" give "Limit (pcs)"; null or
        /// empty text is returned as is, and an empty unit leaves the text unchanged.
        /// </summary>
        private string GetTextWithEu(string text, string eu)
        {
            if (string.IsNullOrEmpty(text)) return text;
            if (!string.IsNullOrEmpty(eu))
            {
                text += " (" + eu + ")";
            }
            return text;
        }

        #region Bindings

        /// <summary>
        /// Hidden rows stay in this list; UpdateContent only changes their IsVisible and the
        /// filter.
        /// </summary>
        private AsyncObservableCollection<RowAction> _ActionList;

        public AsyncObservableCollection<RowAction> ActionList
        {
            get
            {
                return _ActionList;
            }
            set
            {
                if (Equals(_ActionList, value)) return;
                _ActionList = value;
                OnPropertyChanged("ActionList");
            }
        }

        /// <summary>
        /// Criterion on the rows' Key property, rebuilt by UpdateContent to keep only the visible
        /// keys.
        /// </summary>
        private CriteriaOperator _ActionListFilter;

        public CriteriaOperator ActionListFilter
        {
            get
            {
                return _ActionListFilter;
            }
            set
            {
                if (Equals(_ActionListFilter, value)) return;
                _ActionListFilter = value;
                OnPropertyChanged("ActionListFilter");
            }
        }

        /// <summary>
        /// Recomputes visibility from the control mode and the keys currently checked on visible
        /// rows, then rebuilds the Key filter and the action text. Hiding a row unchecks it, and
        /// that Checked change calls back here; DisableUpdate makes such nested calls return at
        /// once, so each outer call evaluates the hide list once, from the selection taken before
        /// any row is hidden.
        /// </summary>
        public void UpdateContent()
        {
            if (DisableUpdate) return;
            DisableUpdate = true;

            List<CriteriaOperator> operators = new List<CriteriaOperator>();

            // The hidden set can depend on what is already selected as well as on the mode.
            var visibleChecked = ActionList.Where(o => o.Checked && o.IsVisible).Select(o => o.Key).ToList();
            var hideList = CounterAlarmEnum.GetActionHideList(_controlMode, visibleChecked);
            foreach (var row in ActionList)
            {
                // A row hidden here is also unchecked by its IsVisible setter, so it drops out of
                // the saved mask and of the action text.
                row.IsVisible = !hideList.Contains(row.Key);
            }
            var visible = ActionList.Where(o => o.IsVisible).Select(o => o.Key).ToList();
            // Visible keys 0, 4 and 6, for example, give the criterion Key In (0, 4, 6).
            operators.Add(new InOperator("Key", visible));

            // Starting from null, the loop ANDs each collected operator into one clause; with the
            // single In operator built above, that is the whole filter.
            CriteriaOperator whereClause = null;
            foreach (var CriteriaOperator in operators)
            {
                whereClause = whereClause & CriteriaOperator;
            }

            ActionListFilter = whereClause;
            // Cleared before RefreshText so the flag does not stay set; the text is built from the
            // final row states.
            DisableUpdate = false;
            RefreshText();
        }

        /// <summary>
        /// Builds the same mask as OnSaveAndGetCommand without touching the command and shows it as
        /// text on the owning panel; nothing is set while PanelVm is null.
        /// </summary>
        protected override void OnRefreshText()
        {
            var value = 0;
            foreach (var RowAction in ActionList)
            {
                if (RowAction.Checked && RowAction.IsVisible)
                    value = value | (1 << RowAction.Key);
            }
            if (PanelVm != null)
            {
                PanelVm.ActionTxt = CounterAlarmEnum.GetActionString(value, null);
            }
        }

        #endregion

        /// <summary>
        /// Copies selection and threshold values from another panel of this type, matching rows by
        /// Key; limits, units and visibility are not copied. Unchecking first makes rows that are
        /// checked here but not in the source end up unchecked. Each Checked change can run
        /// UpdateContent, so visibility is recomputed while rows are toggled.
        /// </summary>
        protected override void OnCopyFrom(ActionPanelViewModel ap)
        {
            var vm = ap.ActionPanel.Vm as ActionPanelAlarmCounterViewModel;
            if (vm == null) return;

            //Clear
            foreach (var item in ActionList.Where(o => o.Checked))
                item.Checked = false;

            //Add
            foreach (var sourceRow in vm.ActionList.Where(o => o.Checked))
            {
                foreach (var targetRow in ActionList.Where(o => o.Key == sourceRow.Key))
                {
                    targetRow.Checked = true;
                    targetRow.Value = sourceRow.Value;
                }
            }
        }
    }

    /// <summary>
    /// One selectable action: Key is its bit position in the command's mask, and Value is the
    /// threshold edited within Min..Max in steps of Increment.
    /// </summary>
    public class RowAction : BaseViewModel
    {
        /// <summary>
        /// Owning view model, called from the Checked setter to re-evaluate visibility and
        /// filtering.
        /// </summary>
        private ActionPanelAlarmCounterViewModel _vm;

        /// <summary>
        /// Rows start hidden and unchecked with range 0..0; OnBind and OnRefresh then fill in
        /// checks, thresholds and limits.
        /// </summary>
        public RowAction(int key, string text, ActionPanelAlarmCounterViewModel vm)
        {
            _vm = vm;
            Key = key;
            Text = text;
            IsVisible = false;
            Checked = false;
            Max = 0;
            Min = 0;
            Increment = 0.1;
            // Starts at Min, i.e. 0, until UpdateSet applies a real range.
            Value = Min;
            ValueVisibility = Visibility.Collapsed;
        }

        private int _Key;
        public int Key
        {
            get
            {
                return _Key;
            }
            set
            {
                if (_Key == value) return;
                _Key = value;
                OnPropertyChanged("Key");
            }
        }

        private string _Text;
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                if (string.Equals(_Text, value, StringComparison.Ordinal)) return;
                _Text = value;
                OnPropertyChanged("Text");
            }
        }

        private string _TextWithEu;

        public string TextWithEu
        {
            get
            {
                return _TextWithEu;
            }
            set
            {
                if (string.Equals(_TextWithEu, value, StringComparison.Ordinal)) return;
                _TextWithEu = value;
                OnPropertyChanged("TextWithEu");
            }
        }

        private bool _Checked;
        public bool Checked
        {
            get
            {
                return _Checked;
            }
            set
            {
                // Only a real change notifies and calls UpdateContent, so assigning the current
                // value does not re-filter the panel.
                if (_Checked != value)
                {
                    _Checked = value;
                    OnPropertyChanged("Checked");
                    _vm.UpdateContent();
                }
            }
        }

        private bool _IsVisible;

        public bool IsVisible
        {
            get
            {
                return _IsVisible;
            }
            set
            {
                if (_IsVisible != value)
                {
                    _IsVisible = value;
                    OnPropertyChanged("IsVisible");
                    // Hiding clears the check through the Checked setter; showing a row again does
                    // not restore it.
                    if (!_IsVisible)
                    {
                        Checked = false;
                    }
                }
            }
        }

        private double _Max;

        public double Max
        {
            get
            {
                return _Max;
            }
            set
            {
                if (_Max == value) return;
                _Max = value;
                OnPropertyChanged("Max");
            }
        }

        private double _Min;

        public double Min
        {
            get
            {
                return _Min;
            }
            set
            {
                if (_Min == value) return;
                _Min = value;
                OnPropertyChanged("Min");
            }
        }

        private double _Increment;

        public double Increment
        {
            get
            {
                return _Increment;
            }
            set
            {
                if (_Increment == value) return;
                _Increment = value;
                OnPropertyChanged("Increment");
            }
        }

        private double _Value;

        public double Value
        {
            get
            {
                return _Value;
            }
            set
            {
                if (_Value == value) return;
                _Value = value;
                OnPropertyChanged("Value");
            }
        }

        private Visibility _ValueVisibility;

        public Visibility ValueVisibility
        {
            get
            {
                return _ValueVisibility;
            }
            set
            {
                if (_ValueVisibility == value) return;
                _ValueVisibility = value;
                OnPropertyChanged("ValueVisibility");
            }
        }

        /// <summary>
        /// Sets the allowed range and step from a resolution code. A Value outside the new range is
        /// moved to Min, e.g. Value 0 with range 10..110 becomes 10. Codes 1, 2 and 3 give steps of
        /// 0.1, 0.01 and 0.001; 0 and any other code give 1.
        /// </summary>
        public void UpdateSet(string label, int res, double min, double max)
        {
            // Min and Max are assigned before the range check, so the check compares Value against
            // the new limits.
            Min = min;
            Max = max;
            if(Value<Min || Value > Max)
            {
                Value = Min;
                if (Value < Min || Value > Max)
                {
                    Value = Min;
                }
            }
            switch (res)
            {
                case 0://NONE
                default:
                    Increment = 1;
                    break;
                case 1://DECI
                    Increment = 0.1;
                    break;
                case 2://CENTI
                    Increment = 0.01;
                    break;
                case 3://MILLI
                    Increment = 0.001;
                    break;
            }
        }
    }
}
