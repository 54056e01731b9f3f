/*
 * Lets the user pick which math actions an ActionMath command performs, and the numbers those
 * actions use. OnBind fills ActionList with one RowAction per entry from Fn.GetListAction, checks
 * the rows whose bit is set in cmd.Action, and loads their values from Val1 to Val4.
 * OnSaveAndGetCommand writes the checked, visible rows back as a bitmask and as value strings.
 * OnRefresh applies the limits and unit labels from DynamicSettingsMath, then re-enables
 * UpdateAction. Each RowAction calls UpdateAction when its check state changes, and the shared
 * DisableUpdate flag stops those calls while rows are being loaded or changed by UpdateAction
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using DevExpress.Data.Filtering;
using DevExpress.Mvvm;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FnMath = FENTATIA.ObjectModel.OptionModels.Functions.FnMath;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelMath
{
    /// <summary>
    /// Eight of the actions carry a value, and they share four value slots in pairs: Set and Sub
    /// use Val1, Sum and Set2 use Val2, Sub2 and Sum2 use Val3, and Set3 and Sub3 use Val4.
    /// </summary>
    public class ActionPanelMathViewModel : ActionBaseViewModel
    {
        private AsyncObservableCollection<RowAction> _actionList;
        private CriteriaOperator _actionListFilter;

        public ActionPanelMathViewModel() : base()
        {
            ActionList = new AsyncObservableCollection<RowAction>();
        }

        /// <summary>
        /// Rebuilds the rows from the function's action list and the command's current state; it
        /// does nothing if Cmd is not an ActionMath.
        /// </summary>
        protected override void OnBind()
        {
            if (!(Cmd is ActionMath cmd)) return;

            // Set so that the Checked changes below do not each run UpdateAction through
            // RowAction; in this class it is cleared again in OnRefresh.
            DisableUpdate = true;

            ActionList.Clear();

            foreach (var fa in Fn.GetListAction())
            {
                // Every new row starts hidden and unchecked, with a range of 0 to 0, until the
                // steps below and OnRefresh adjust it.
                ActionList.Add(new RowAction(fa.Key, fa.Value,this));
            }
            
            // Bit i of cmd.Action selects the row with Key i; for example, Action 5 (binary 101)
            // checks and shows the rows with keys 0 and 2. A bit with no matching row is ignored.
            for (var i = 0; i < 32; i++)
            {
                if ((cmd.Action & 1 << i) > 0)
                {
                    var r = ActionList.FirstOrDefault(o => o.Key == i);
                    if (r != null)
                    {
                        // Checked is set before IsVisible, and the IsVisible setter only unchecks
                        // a row when it goes to false, so the row stays checked.
                        r.Checked = true;
                        r.IsVisible = true;
                    }
                }
            }

            // Each value-carrying row loads its slot whether or not it is checked, and its value
            // editor is made visible; the rows of other actions keep ValueVisibility Hidden.
            var row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Set);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.Val1);
                row.ValueVisibility = Visibility.Visible;
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sub);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.Val1);
                row.ValueVisibility = Visibility.Visible;
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sum);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.Val2);
                row.ValueVisibility = Visibility.Visible;
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Set2);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.Val2);
                row.ValueVisibility = Visibility.Visible;
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sub2);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.Val3);
                row.ValueVisibility = Visibility.Visible;
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sum2);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.Val3);
                row.ValueVisibility = Visibility.Visible;
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Set3);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.Val4);
                row.ValueVisibility = Visibility.Visible;
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sub3);
            if (row != null)
            {
                row.Value = OptionHelper.DoubleFromString(cmd.Val4);
                row.ValueVisibility = Visibility.Visible;
            }

            Refresh();
        }

        /// <summary>
        /// Writes the editor state back into the same command object and returns it; any other
        /// command type is returned unchanged.
        /// </summary>
        protected override BaseAction OnSaveAndGetCommand()
        {
            if (!(Cmd is ActionMath cmd)) return Cmd;

            // The mask is rebuilt from zero, so only rows that are both checked and visible end up
            // in it; a row with Key 3 adds 8.
            cmd.Action = 0;
            foreach (var a in ActionList)
            {
                if (a.Checked && a.IsVisible)
                {
                    cmd.Action |= 1 << a.Key;
                }
            }

            // A value is written only for a checked row, so unchecked slots keep their previous
            // strings. Because two actions share a slot, the later block wins when both are
            // checked; for example, Sub overwrites Val1 after Set.
            var row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Set && o.Checked);
            if (row != null && row.Checked)
            {
                // Invariant culture keeps '.' as the decimal separator whatever the user's locale
                // is.
                cmd.Val1 = row.Value.ToString(CultureInfo.InvariantCulture);
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sub && o.Checked);
            if (row != null && row.Checked)
            {
                cmd.Val1 = row.Value.ToString(CultureInfo.InvariantCulture);
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sum && o.Checked);
            if (row != null && row.Checked)
            {
                cmd.Val2 = row.Value.ToString(CultureInfo.InvariantCulture);
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Set2 && o.Checked);
            if (row != null && row.Checked)
            {
                cmd.Val2 = row.Value.ToString(CultureInfo.InvariantCulture);
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sub2 && o.Checked);
            if (row != null && row.Checked)
            {
                cmd.Val3 = row.Value.ToString(CultureInfo.InvariantCulture);
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sum2 && o.Checked);
            if (row != null && row.Checked)
            {
                cmd.Val3 = row.Value.ToString(CultureInfo.InvariantCulture);
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Set3 && o.Checked);
            if (row != null && row.Checked)
            {
                cmd.Val4 = row.Value.ToString(CultureInfo.InvariantCulture);
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sub3 && o.Checked);
            if (row != null && row.Checked)
            {
                cmd.Val4 = row.Value.ToString(CultureInfo.InvariantCulture);
            }

            return Cmd;
        }

        /// <summary>
        /// Applies the per-function limits, resolution and unit labels to the value rows, then
        /// re-enables and runs UpdateAction. If the dynamic settings are not DynamicSettingsMath,
        /// it returns before touching any rows or flags.
        /// </summary>
        protected override void OnRefresh()
        {
            if (!(Fn.GetDynamicSettings() is DynamicSettingsMath dynamicFj)) return;


            // Collection notifications are paused while the rows are reconfigured, and resumed
            // just before RefreshBoundData.
            ActionList.IsNotificationEnabled = false;
            var row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Set);
            if (row != null)
            {
                // UpdateSet clamps the stored value into the new range, so it can change a value
                // that OnBind loaded.
                row.UpdateSet(label: dynamicFj.Val1Label, res: dynamicFj.Val1Resolution, min: dynamicFj.Val1Min, max: dynamicFj.Val1Max);
                // The row's Text is the base text, so the unit is added once per refresh; a row
                // without text gets an empty result.
                row.TextWithEu = GetTextWithEu(row.Text, dynamicFj.Val1Label);
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sub);
            if (row != null)
            {
                row.UpdateSet(label: dynamicFj.Val1Label, res: dynamicFj.Val1Resolution, min: dynamicFj.Val1Min, max: dynamicFj.Val1Max);
                row.TextWithEu = GetTextWithEu(row.Text, dynamicFj.Val1Label);
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sum);
            if (row != null)
            {
                row.UpdateSet(label: dynamicFj.Val2Label, res: dynamicFj.Val2Resolution, min: dynamicFj.Val2Min, max: dynamicFj.Val2Max);
                row.TextWithEu = GetTextWithEu(row.Text, dynamicFj.Val2Label);
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Set2);
            if (row != null)
            {
                row.UpdateSet(label: dynamicFj.Val2Label, res: dynamicFj.Val2Resolution, min: dynamicFj.Val2Min, max: dynamicFj.Val2Max);
                row.TextWithEu = GetTextWithEu(row.Text, dynamicFj.Val2Label);
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sub2);
            if (row != null)
            {
                row.UpdateSet(label: dynamicFj.Val3Label, res: dynamicFj.Val3Resolution, min: dynamicFj.Val3Min, max: dynamicFj.Val3Max);
                row.TextWithEu = GetTextWithEu(row.Text, dynamicFj.Val3Label);
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sum2);
            if (row != null)
            {
                row.UpdateSet(label: dynamicFj.Val3Label, res: dynamicFj.Val3Resolution, min: dynamicFj.Val3Min, max: dynamicFj.Val3Max);
                row.TextWithEu = GetTextWithEu(row.Text, dynamicFj.Val3Label);
            }
            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Set3);
            if (row != null)
            {
                row.UpdateSet(label: dynamicFj.Val4Label, res: dynamicFj.Val4Resolution, min: dynamicFj.Val4Min, max: dynamicFj.Val4Max);
                row.TextWithEu = GetTextWithEu(row.Text, dynamicFj.Val4Label);
            }

            row = ActionList.FirstOrDefault(o => o.Key == (int)EnumFnActionMath.Sub3);
            if (row != null)
            {
                row.UpdateSet(label: dynamicFj.Val4Label, res: dynamicFj.Val4Resolution, min: dynamicFj.Val4Min, max: dynamicFj.Val4Max);
                row.TextWithEu = GetTextWithEu(row.Text, dynamicFj.Val4Label);
            }

            // Cleared first so that the UpdateAction call that follows is not skipped by its own
            // guard.
            DisableUpdate = false;
            UpdateAction();
            ActionList.IsNotificationEnabled = true;
            ActionList.RefreshBoundData();
            DisableUpdate = false;
        }

       
        /// <summary>
        /// Appends the unit in parentheses; for example, text "Set" with eu "V" gives "Set (V)",
        /// and an empty unit leaves the text as it is.
        /// </summary>
        private string GetTextWithEu(string text, string eu)
        {

            if (string.IsNullOrEmpty(text)) return string.Empty;
            if (!string.IsNullOrEmpty(eu))
            {
                text += " ("+eu+")";
            }
            return text;
        }

        public AsyncObservableCollection<RowAction> ActionList
        {
            get { return _actionList; }
            set
            {
                if (Equals(_actionList, value))
                    return;

                _actionList = value;
                OnPropertyChanged("ActionList");
            }
        }
        /// <summary>
        /// Criteria built by UpdateAction that keep only the visible rows, by Key; each change
        /// raises a notification.
        /// </summary>
        public CriteriaOperator ActionListFilter
        {
            get { return _actionListFilter; }
            set
            {
                if (Equals(_actionListFilter, value)) return;

                _actionListFilter = value;
                OnPropertyChanged("ActionListFilter");
            }
        }

        /// <summary>
        /// Recomputes which rows are shown after a check change, then refreshes the summary text.
        /// Every RowAction.Checked change calls it. Hiding a row here unchecks it, which calls back
        /// into this method, so the DisableUpdate guard makes those nested calls return at once.
        /// </summary>
        public void UpdateAction()
        {
            if (DisableUpdate)
                return;
            DisableUpdate = true;

            List<CriteriaOperator> lsCriteriaOperator = new List<CriteriaOperator>();

            // The hide list is computed only from rows that are checked and visible. Any row whose
            // key it contains becomes hidden, and the IsVisible setter then unchecks it.
            var hideEnums = FnMath.MathEnum.GetActionHideList(ActionList.Where(o => o.Checked && o.IsVisible).Select(o => o.Key).ToList());
            foreach (var o in ActionList)
            {
                o.IsVisible = !hideEnums.Contains(o.Key);
            }

            // For example, if keys 0, 2 and 5 remain visible, the filter becomes Key In (0, 2, 5).
            var list = ActionList.Where(o => o.IsVisible).Select(o => o.Key).ToList();
            lsCriteriaOperator.Add(new InOperator( "Key" ,list));
          


            CriteriaOperator cop = null;
            foreach (var critaria in lsCriteriaOperator)
            {
                cop &= critaria;
            }
            ActionListFilter = cop;

            DisableUpdate = false;
            RefreshText();
        }

        /// <summary>
        /// Shows the text of the first checked row, adding " ..." when more rows are checked; for
        /// example, two checked rows give "Set ...". With none checked the text is empty. Checked
        /// rows are counted whether or not they are visible.
        /// </summary>
        protected override void OnRefreshText()
        {
            var count = ActionList.Count(o => o.Checked);
            var row = ActionList.FirstOrDefault(o => o.Checked);
            if (row != null)
            {
                var text = row.Text;
                if (count > 1)
                {
                    text += " ...";
                }
                PanelVm.ActionTxt = text;
                return;
            }
            PanelVm.ActionTxt = string.Empty;
        }

      

        /// <summary>
        /// Copies the checked actions and their values from another math panel, matched by Key; if
        /// the source's view model is of another type, nothing changes.
        /// </summary>
        protected override void OnCopyFrom(ActionPanelViewModel ap)
        {
            if (!(ap.ActionPanel.Vm is ActionPanelMathViewModel tagActionVm)) return;

            // Every row is unchecked first so that only the source's selection remains. Each
            // Checked change runs UpdateAction, so row visibility and the filter follow each
            // change.
            foreach (var o in ActionList.Where(o =>
                         o.Checked))
            {
                o.Checked = false;
            }

            foreach (var sourceRow in tagActionVm.ActionList.Where(o => o.Checked))
            {
                foreach (var row in ActionList.Where(o => o.Key == sourceRow.Key))
                {
                    row.Checked = true;
                    row.Value = sourceRow.Value;
                }
            }
        }

    }

    /// <summary>
    /// One selectable action. Its Key is both its bit position in ActionMath.Action and the value
    /// used by the Key filter, and value rows also carry a numeric range and step.
    /// </summary>
    public class RowAction : BaseViewModel
    {
        private ActionPanelMathViewModel _vm;
        /// <summary>
        /// Checked and IsVisible already hold false, so their setters change nothing here, and
        /// _vm.UpdateAction is not called during construction; Value starts at Min, which is 0.
        /// </summary>
        public RowAction(int key, string text, ActionPanelMathViewModel vm)
        {
            _vm = vm;
            Key = key;
            Text = text;
            IsVisible = false;
            Checked = false; 
            Max = 0d;
            Min = 0d;
            Increment = 0.1d;
            Value = Min;
            ValueVisibility = Visibility.Hidden;
        }


        private int _key;
        public int Key
        {
            get { return _key; }
            set
            {
                if (_key == value)
                {
                    return;
                }
                _key = value;
                OnPropertyChanged(nameof(Key));
            }
        }

        private string _text;
        public string Text
        {
            get { return _text; }
            set
            {
                if (string.Equals(_text, value, StringComparison.Ordinal))
                {
                    return;
                }
                _text = value;
                OnPropertyChanged(nameof(Text));
            }
        }
        private string _textWithEu;
        public string TextWithEu
        {
            get { return _textWithEu; }
            set
            {
                if (string.Equals(_textWithEu, value, StringComparison.Ordinal))
                {
                    return;
                }
                _textWithEu = value;
                OnPropertyChanged(nameof(TextWithEu));
            }
        }


        private bool _Checked;
        /// <summary>
        /// Each real change notifies the owning view model through UpdateAction, so toggling one
        /// row can hide, and so uncheck, other rows.
        /// </summary>
        public bool Checked
        {
            get { return _Checked; }
            set
            {
                if (_Checked != value)
                {
                    _Checked = value;
                    OnPropertyChanged("Checked");
                    _vm.UpdateAction();
                }
            }
        }


        private bool _IsVisible;
        /// <summary>
        /// Hiding a row also unchecks it, and that unchecking calls UpdateAction in turn.
        /// </summary>
        public bool IsVisible
        {
            get { return _IsVisible; }
            set
            {
                if (_IsVisible != value)
                {
                    _IsVisible = value;
                    OnPropertyChanged("IsVisible");
                    if (!_IsVisible)
                    {
                        Checked = false;
                    }
                }
            }
        }
        #region Set

        private double _max;

        public double Max
        {
            get => _max;
            set
            {
                if (_max == value)
                {
                    return;
                }
                _max = value;
                OnPropertyChanged(nameof(Max));
            }
        }

        private double _min;

        public double Min
        {
            get => _min;
            set
            {
                if (_min == value)
                {
                    return;
                }
                _min = value;
                OnPropertyChanged(nameof(Min));
            }
        }

        private double _increment;

        public double Increment
        {
            get => _increment;
            set
            {
                if (_increment == value)
                {
                    return;
                }
                _increment = value;
                OnPropertyChanged(nameof(Increment));
            }
        }

        private double _value;

        public double Value
        {
            get => _value;
            set
            {
                if (_value == value)
                {
                    return;
                }
                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }

        private Visibility _valueVisibility;

        public Visibility ValueVisibility
        {
            get => _valueVisibility;
            set
            {
                if (_valueVisibility == value)
                {
                    return;
                }
                _valueVisibility = value;
                OnPropertyChanged(nameof(ValueVisibility));
            }
        }

        /// <summary>
        /// Applies new limits and a new resolution. A value outside [min, max] is reset to min; for
        /// example, Value 50 with a range of 0 to 10 becomes 0. A res of 0 keeps the current
        /// Increment, 1 to 3 give 0.1, 0.01 and 0.001, and any other value gives a step of 1.
        /// </summary>
        public void UpdateSet(string label, int res, double min, double max)
        {
            Min = min;
            Max = max;

            if (Value < Min || Value > Max)
            {
                Value = Min;
                if (Value < Min || Value > Max)
                {
                    Value = Min;
                }
            }

            switch (res)
            {
                case 0:
                    break;
                case 1:
                    Increment = 0.1;
                    break;
                case 2:
                    Increment = 0.01;
                    break;
                case 3:
                    Increment = 0.001;
                    break;
                default:
                    Increment = 1;
                    break;
            }
        }
        #endregion
    }
}
