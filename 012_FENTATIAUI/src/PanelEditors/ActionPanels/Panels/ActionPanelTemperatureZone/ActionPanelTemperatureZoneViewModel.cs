/*
 * Edits an ActionTemperatureZone command through a grid of RowAction rows. Keys below 50 are bit
 * positions in the command's Action mask, and keys from 50 up are disable choices shifted by 50.
 * OnBind and OnRefresh build the rows from the TemperatureZoneEnum maps for the current config
 * flags, load limits through LoadLimits, and apply ranges. UpdateAction hides rows the enum rules
 * out, unchecks them, and rebuilds the grid filter. OnSaveAndGetCommand writes checked, visible
 * rows back into the command. DisableUpdate is shared state: while it is set, UpdateAction returns
 * at once, so bulk row changes do not trigger a visibility pass partway through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FnTemperatureZone = FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelTemperatureZone
{
    /// <summary>
    /// View model for the temperature zone action panel; each setting row is found by its fixed
    /// key.
    /// </summary>
    public class ActionPanelTemperatureZoneViewModel : ActionBaseViewModel
    {
        /// <summary>
        /// The list starts empty and _configFlags is still 0, so this first UpdateAction pass works
        /// on no rows and only refreshes the text.
        /// </summary>
        public ActionPanelTemperatureZoneViewModel()
        {
            ActionList = new AsyncObservableCollection<RowAction>();
            UpdateAction();
        }

        protected override void OnBind()
        {
            var action = Cmd as ActionTemperatureZone;
            if (action == null) return;

            // DisableUpdate is left set for the whole bind; OnRefresh is where it is cleared
            // again.
            DisableUpdate = true;

            // Limits must load first, because the row maps below depend on _configFlags.
            LoadLimits();

            ActionList.Clear();
            // Action rows are keyed by their bit index in the command's Action mask.
            foreach (var item in FnTemperatureZone.TemperatureZoneEnum.GetMapActionReal(_configFlags))
                ActionList.Add(new RowAction(item.Key, item.Value, this));

            // Disable rows are shifted by 50 so their keys never collide with bit indexes; for
            // example, disable key 2 becomes row 52.
            foreach (var item in FnTemperatureZone.TemperatureZoneEnum.GetMapDisable())
                ActionList.Add(new RowAction(item.Key + 50, item.Value, this));

            // Each set bit i ticks and shows the row keyed i. For example, Action = 72 (bits 3 and
            // 6) ticks rows 3 and 6. A set bit with no matching row is ignored.
            for (var i = 0; i < 32; i++)
            {
                if ((action.Action & (1 << i)) > 0)
                {
                    var row = ActionList.FirstOrDefault(o => o.Key == i);
                    if (row != null)
                    {
                        row.Checked = true;
                        row.IsVisible = true;
                    }
                }
            }

            // Rows 51 to 54 are always made visible, and at most one of them is ticked: the one
            // whose offset equals action.Disable. A Disable of 0 ticks none.
            for (var i = 1; i < 5; i++)
            {
                var row = ActionList.FirstOrDefault(o => o.Key == i+50);
                if (row != null)
                {
                    row.IsVisible = true;
                    row.Checked = action.Disable == i;
                }

            }

            // Keys 3 and 18 hold setpoint selections, 4 to 6 and 19 to 21 setpoint values, 7 and
            // 22 offsets, and 8 and 23 fan speed modes. Here they are loaded whether or not the
            // row is ticked; stored strings are parsed with OptionHelper.DoubleFromString.
            var insel = ActionList.FirstOrDefault(o => o.Key == 3);
            if (insel != null) insel.SetSelected = action.HeatingSpSel;

            var in1 = ActionList.FirstOrDefault(o => o.Key == 4);
            if (in1 != null) in1.Value = OptionHelper.DoubleFromString(action.HeatingS1);

            var in2 = ActionList.FirstOrDefault(o => o.Key == 5);
            if (in2 != null) in2.Value = OptionHelper.DoubleFromString(action.HeatingS2);

            var in3 = ActionList.FirstOrDefault(o => o.Key == 6);
            if (in3 != null) in3.Value = OptionHelper.DoubleFromString(action.HeatingS3);

            var io = ActionList.FirstOrDefault(o => o.Key == 7);
            if (io != null) io.Value = OptionHelper.DoubleFromString(action.HeatingOffset);

            var ins = ActionList.FirstOrDefault(o => o.Key == 8);
            if (ins != null) ins.SetSelected = action.HeatingFanSpeedMode;

            var outsel = ActionList.FirstOrDefault(o => o.Key == 18);
            if (outsel != null) outsel.SetSelected = action.CoolingSpSel;

            var out1 = ActionList.FirstOrDefault(o => o.Key == 19);
            if (out1 != null) out1.Value = OptionHelper.DoubleFromString(action.CoolingS1);

            var out2 = ActionList.FirstOrDefault(o => o.Key == 20);
            if (out2 != null) out2.Value = OptionHelper.DoubleFromString(action.CoolingS2);

            var out3 = ActionList.FirstOrDefault(o => o.Key == 21);
            if (out3 != null) out3.Value = OptionHelper.DoubleFromString(action.CoolingS3);

            var oo = ActionList.FirstOrDefault(o => o.Key == 22);
            if (oo != null) oo.Value = OptionHelper.DoubleFromString(action.CoolingOffset);

            var ons = ActionList.FirstOrDefault(o => o.Key == 23);
            if (ons != null) ons.SetSelected = action.CoolingFanSpeedMode;

            // The refresh applies ranges to the rows just loaded.
            Refresh();
        }

        /// <summary>
        /// Action and Disable are rebuilt from zero, so any bit whose row is unticked or hidden is
        /// dropped. For example, rows 3, 4 and 52 ticked and visible give Action = 8 | 16 = 24 and
        /// Disable = 2. If several disable rows are ticked, the last one in list order wins.
        /// </summary>
        protected override BaseAction OnSaveAndGetCommand()
        {
            var action = Cmd as ActionTemperatureZone;
            if (action == null) return Cmd;

            action.Action = 0;
            action.Disable = 0;
            foreach (var row in ActionList)
            {
                if (row.Key >= 50)
                {
                    if (row.Checked && row.IsVisible)
                        action.Disable = (row.Key - 50);

                    continue;
                }

                if (!row.Checked || !row.IsVisible) continue;

                action.Action |= 1 << row.Key;
            }

            // Parameters are written only from ticked rows; an unticked row leaves the command's
            // earlier string as it was. Values are formatted with the invariant culture, so the
            // decimal separator is '.' whatever the UI locale.
            var insel = ActionList.FirstOrDefault(o => o.Key == 3);
            if (insel != null && insel.Checked)
                action.HeatingSpSel = insel.SetSelected;

            var in1 = ActionList.FirstOrDefault(o => o.Key == 4);
            if (in1 != null && in1.Checked)
                action.HeatingS1 = in1.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

            var in2 = ActionList.FirstOrDefault(o => o.Key == 5);
            if (in2 != null && in2.Checked)
                action.HeatingS2 = in2.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

            var in3 = ActionList.FirstOrDefault(o => o.Key == 6);
            if (in3 != null && in3.Checked)
                action.HeatingS3 = in3.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

            var io = ActionList.FirstOrDefault(o => o.Key == 7);
            if (io != null && io.Checked)
                action.HeatingOffset = io.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

            var ins = ActionList.FirstOrDefault(o => o.Key == 8);
            if (ins != null && ins.Checked)
                action.HeatingFanSpeedMode = ins.SetSelected;

            var outsel = ActionList.FirstOrDefault(o => o.Key == 18);
            if (outsel != null && outsel.Checked)
                action.CoolingSpSel = outsel.SetSelected;

            var out1 = ActionList.FirstOrDefault(o => o.Key == 19);
            if (out1 != null && out1.Checked)
                action.CoolingS1 = out1.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

            var out2 = ActionList.FirstOrDefault(o => o.Key == 20);
            if (out2 != null && out2.Checked)
                action.CoolingS2 = out2.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

            var out3 = ActionList.FirstOrDefault(o => o.Key == 21);
            if (out3 != null && out3.Checked)
                action.CoolingS3 = out3.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

            var oo = ActionList.FirstOrDefault(o => o.Key == 22);
            if (oo != null && oo.Checked)
                action.CoolingOffset = oo.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

            var ons = ActionList.FirstOrDefault(o => o.Key == 23);
            if (ons != null && ons.Checked)
                action.CoolingFanSpeedMode = ons.SetSelected;

            return Cmd;
        }

        /// <summary>
        /// Rebuilds the row list from the current maps. An existing row is reused by key, so its
        /// Checked, Value and selection survive. Rows whose key is no longer in a map are dropped,
        /// and every kept row gets its text updated.
        /// </summary>
        protected override void OnRefresh()
        {
            LoadLimits();

            var actionMap = FnTemperatureZone.TemperatureZoneEnum.GetMapActionReal(_configFlags);
            var newActionList = new List<RowAction>();

            foreach (var item in actionMap)
            {
                var row = ActionList.FirstOrDefault(o => o.Key == item.Key) ?? new RowAction(item.Key, item.Value, this);
                row.Text = item.Value;
                newActionList.Add(row);
            }

            foreach (var item in FnTemperatureZone.TemperatureZoneEnum.GetMapDisable())
            {
                var row = ActionList.FirstOrDefault(o => o.Key == item.Key + 50);
                // A disable row created here starts visible; a new action row keeps its default
                // visibility until UpdateAction decides.
                if (row == null)
                {
                    row = new RowAction(item.Key + 50, item.Value, this);
                    row.IsVisible = true;
                }
                row.Text = item.Value;
                newActionList.Add(row);
            }

            // One step increment, taken from the config flags, is shared by every numeric setpoint
            // and offset row.
            var incr = FnTemperatureZone.TemperatureZoneEnum.GetSetPointIncrement(_configFlags);

            // Notifications are paused so the bound grid never sees the list cleared and half
            // refilled; they are resumed and the binding refreshed only after the ranges and
            // visibility are set.
            ActionList.IsNotificationEnabled = false;
            ActionList.Clear();
            ActionList.AddRange(newActionList);

            // Selector rows get the number of setpoints available for heating or cooling.
            var insel = ActionList.FirstOrDefault(o => o.Key == 3);
            if (insel != null)
                insel.UpdateSelectSet(_heatSpNum);

            var in1 = ActionList.FirstOrDefault(o => o.Key == 4);
            if (in1 != null)
                in1.UpdateSet(_heatS1Def, _heatS1Min, _heatS1Max, incr);

            var in2 = ActionList.FirstOrDefault(o => o.Key == 5);
            if (in2 != null)
                in2.UpdateSet(_heatS2Def, _heatS2Min, _heatS2Max, incr);

            var in3 = ActionList.FirstOrDefault(o => o.Key == 6);
            if (in3 != null)
                in3.UpdateSet(_heatS3Def, _heatS3Min, _heatS3Max, incr);

            var io = ActionList.FirstOrDefault(o => o.Key == 7);
            // Offsets use a fixed range of -10 to 10 with a default of 0, unlike the setpoints,
            // whose range comes from the settings.
            if (io != null)
                io.UpdateSet(0, -10, 10, incr);

            var ins = ActionList.FirstOrDefault(o => o.Key == 8);
            if (ins != null) ins.UpdateSelectSpeed(_heatSpeedNum);

            var outsel = ActionList.FirstOrDefault(o => o.Key == 18);
            if (outsel != null)
                outsel.UpdateSelectSet(_coolSpNum);

            var out1 = ActionList.FirstOrDefault(o => o.Key == 19);
            if (out1 != null)
                out1.UpdateSet(_coolS1Def, _coolS1Min, _coolS1Max, incr);

            var out2 = ActionList.FirstOrDefault(o => o.Key == 20);
            if (out2 != null)
                out2.UpdateSet(_coolS2Def, _coolS2Min, _coolS2Max, incr);

            var out3 = ActionList.FirstOrDefault(o => o.Key == 21);
            if (out3 != null)
                out3.UpdateSet(_coolS3Def, _coolS3Min, _coolS3Max, incr);

            var oo = ActionList.FirstOrDefault(o => o.Key == 22);
            if (oo != null)
                oo.UpdateSet(0, -10, 10, incr);

            var ons = ActionList.FirstOrDefault(o => o.Key == 23);
            if (ons != null)
                ons.UpdateSelectSpeed(_coolSpeedNum);

            // The flag must be clear before UpdateAction, or the visibility pass would return at
            // once.
            DisableUpdate = false;
            UpdateAction();
            ActionList.IsNotificationEnabled = true;
            ActionList.RefreshBoundData();

            DisableUpdate = false;
        }

        /// <summary>
        /// Config flags copied from the function's dynamic settings; they choose which rows exist,
        /// their visibility, the step increment and the summary text. The value stays 0 until
        /// LoadLimits finds temperature zone settings.
        /// </summary>
        private int _configFlags;

        /// <summary>
        /// Number of selectable setpoints, derived from the config flags.
        /// </summary>
        private int _heatSpNum;
        private int _coolSpNum;

        /// <summary>
        /// Number of fan speeds, passed both to the speed selectors and to the visibility rules.
        /// </summary>
        private int _heatSpeedNum;
        private int _coolSpeedNum;

        /// <summary>
        /// Default, minimum and maximum for each heating and cooling setpoint, applied to the value
        /// rows in OnRefresh.
        /// </summary>
        private double _heatS1Def;
        private double _heatS1Min;
        private double _heatS1Max;

        private double _heatS2Def;
        private double _heatS2Min;
        private double _heatS2Max;

        private double _heatS3Def;
        private double _heatS3Min;
        private double _heatS3Max;

        private double _coolS1Def;
        private double _coolS1Min;
        private double _coolS1Max;

        private double _coolS2Def;
        private double _coolS2Min;
        private double _coolS2Max;

        private double _coolS3Def;
        private double _coolS3Min;
        private double _coolS3Max;

        /// <summary>
        /// Copies limits from the function's dynamic settings. If those settings are not
        /// temperature zone settings, it returns and every cached limit keeps its previous value.
        /// </summary>
        private void LoadLimits()
        {
            var settings = Fn.GetDynamicSettings() as DynamicSettingsTemperatureZone;
            if (settings == null) return;

            _configFlags = settings.ConfigFlags;

            //heat
            _heatSpNum = FnTemperatureZone.TemperatureZoneEnum.GetSetPointsHeating(_configFlags);
            _heatSpeedNum = settings.HeatingSpeedNumber;
            _heatS1Def = settings.HeatS1Def;
            _heatS1Min = settings.HeatS1Min;
            _heatS1Max = settings.HeatS1Max;
            _heatS2Def = settings.HeatS2Def;
            _heatS2Min = settings.HeatS2Min;
            _heatS2Max = settings.HeatS2Max;
            _heatS3Def = settings.HeatS3Def;
            _heatS3Min = settings.HeatS3Min;
            _heatS3Max = settings.HeatS3Max;

            //cool
            _coolSpNum = FnTemperatureZone.TemperatureZoneEnum.GetSetPointsCooling(_configFlags);
            _coolSpeedNum = settings.CoolingSpeedNumber;
            _coolS1Def = settings.CoolS1Def;
            _coolS1Min = settings.CoolS1Min;
            _coolS1Max = settings.CoolS1Max;
            _coolS2Def = settings.CoolS2Def;
            _coolS2Min = settings.CoolS2Min;
            _coolS2Max = settings.CoolS2Max;
            _coolS3Def = settings.CoolS3Def;
            _coolS3Min = settings.CoolS3Min;
            _coolS3Max = settings.CoolS3Max;
        }

        /// <summary>
        /// Reload and default both re-apply the current command to the existing rows rather than
        /// rebuilding them.
        /// </summary>
        protected override void OnReload()
        {
            PasteCommand(Cmd);
            UpdateAction();
        }

        protected override void OnDefault()
        {
            PasteCommand(Cmd);
            UpdateAction();
        }

        /// <summary>
        /// Unlike OnBind, this keeps the current rows and only sets their state from the pasted
        /// command. Ticked rows are forced visible; unticked rows keep whatever visibility they
        /// had.
        /// </summary>
        protected override void OnPasteCommand(BaseAction cmd)
        {
            var action = cmd as ActionTemperatureZone;
            if (action == null) return;

            DisableUpdate = true;

            for (var i = 0; i < 32; i++)
            {
                var row = ActionList.FirstOrDefault(o => o.Key == i);
                if (row != null)
                {
                    row.Checked = (action.Action & (1 << i)) > 0;
                    if (row.Checked)
                        row.IsVisible = true;
                }
            }

            // The offset runs from 0 here, so a disable row keyed 50 would be ticked when Disable
            // is 0.
            for (var i = 0; i < 32; i++)
            {
                var row = ActionList.FirstOrDefault(o => o.Key == i + 50);
                if (row != null)
                {
                    row.Checked = action.Disable == i;
                    if (row.Checked)
                        row.IsVisible = true;
                }
            }

            // Parameters are pasted only onto rows ticked by the command's mask; other rows keep
            // their current values.
            var insel = ActionList.FirstOrDefault(o => o.Key == 3);
            if (insel != null && insel.Checked)
                insel.SetSelected = action.HeatingSpSel;

            var in1 = ActionList.FirstOrDefault(o => o.Key == 4);
            if (in1 != null && in1.Checked)
                in1.Value = OptionHelper.DoubleFromString(action.HeatingS1);

            var in2 = ActionList.FirstOrDefault(o => o.Key == 5);
            if (in2 != null && in2.Checked)
                in2.Value = OptionHelper.DoubleFromString(action.HeatingS2);

            var in3 = ActionList.FirstOrDefault(o => o.Key == 6);
            if (in3 != null && in3.Checked)
                in3.Value = OptionHelper.DoubleFromString(action.HeatingS3);

            var io = ActionList.FirstOrDefault(o => o.Key == 7);
            if (io != null && io.Checked)
                io.Value = OptionHelper.DoubleFromString(action.HeatingOffset);

            var ins = ActionList.FirstOrDefault(o => o.Key == 8);
            if (ins != null && ins.Checked)
                ins.SetSelected = action.HeatingFanSpeedMode;

            var outsel = ActionList.FirstOrDefault(o => o.Key == 18);
            if (outsel != null && outsel.Checked)
                outsel.SetSelected = action.CoolingSpSel;

            var out1 = ActionList.FirstOrDefault(o => o.Key == 19);
            if (out1 != null && out1.Checked)
                out1.Value = OptionHelper.DoubleFromString(action.CoolingS1);

            var out2 = ActionList.FirstOrDefault(o => o.Key == 20);
            if (out2 != null && out2.Checked)
                out2.Value = OptionHelper.DoubleFromString(action.CoolingS2);

            var out3 = ActionList.FirstOrDefault(o => o.Key == 21);
            if (out3 != null && out3.Checked)
                out3.Value = OptionHelper.DoubleFromString(action.CoolingS3);

            var oo = ActionList.FirstOrDefault(o => o.Key == 22);
            if (oo != null && oo.Checked)
                oo.Value = OptionHelper.DoubleFromString(action.CoolingOffset);

            var ons = ActionList.FirstOrDefault(o => o.Key == 23);
            if (ons != null && ons.Checked)
                ons.SetSelected = action.CoolingFanSpeedMode;

            // One visibility pass after all rows are set hides and unticks what the pasted mask
            // does not allow.
            DisableUpdate = false;
            UpdateAction();
        }

        /// <summary>
        /// Raises a change only when a different collection is assigned; changes to the items
        /// inside it raise nothing here.
        /// </summary>
        private AsyncObservableCollection<RowAction> _actionList;

        public AsyncObservableCollection<RowAction> ActionList
        {
            get
            {
                return _actionList;
            }
            set
            {
                if (object.Equals(_actionList, value))
                {
                    return;
                }
                _actionList = value;
                OnPropertyChanged("ActionList");
            }
        }

        /// <summary>
        /// Grid filter limiting the displayed rows to the visible keys; UpdateActionListFilter
        /// replaces it after each visibility pass.
        /// </summary>
        private CriteriaOperator _actionListFilter;

        public CriteriaOperator ActionListFilter
        {
            get
            {
                return _actionListFilter;
            }
            set
            {
                if (object.Equals(_actionListFilter, value))
                {
                    return;
                }
                _actionListFilter = value;
                OnPropertyChanged("ActionListFilter");
            }
        }

        /// <summary>
        /// Sets DisableUpdate itself so row changes made in this pass cannot start a nested pass.
        /// Hidden rows are unticked, so a later save never writes a bit for a row the user cannot
        /// see.
        /// </summary>
        public void UpdateAction()
        {
            if (DisableUpdate) return;
            DisableUpdate = true;

            // Only keys that are both visible and ticked count as current choices for the
            // visibility rules.
            IList<int> ap = ActionList.Where(o => o.IsVisible && o.Checked).Select(o => o.Key).ToList();

            // The result is the set of keys to hide; any row whose key is not in it is shown.
            var hide = FnTemperatureZone.TemperatureZoneEnum.GetActionVisibility(_configFlags, ap, _heatSpeedNum, _coolSpeedNum);

            foreach (var row in ActionList)
            {
                row.IsVisible = !hide.Contains(row.Key);
                if (!row.IsVisible)
                    row.Checked = false;
            }

            UpdateActionListFilter();
            DisableUpdate = false;

            // Runs after the flag is cleared, so the text reflects the final ticks.
            RefreshText();
        }

        /// <summary>
        /// Builds the same mask and disable value that a save would, but from the current rows and
        /// without touching the command, then turns them into the panel's summary text. If no panel
        /// view model is attached, nothing is written.
        /// </summary>
        protected override void OnRefreshText()
        {
            var key = 0;
            var disableKey = 0;
            foreach (var item in ActionList.Where(o => o.Checked && o.IsVisible))
            {
                if (item.Key < 50)
                    key |= 1 << item.Key;
                else if (item.Checked && item.IsVisible)
                    disableKey = (item.Key - 50);
            }
            if (PanelVm != null)
                PanelVm.ActionTxt = FnTemperatureZone.TemperatureZoneEnum.GetActionString(null, null, false, key, disableKey, _configFlags);
        }

        /// <summary>
        /// Restricts the grid to keys of visible rows using an In criterion on the Key property.
        /// </summary>
        private void UpdateActionListFilter()
        {
            var filter = new List<CriteriaOperator>();

            IEnumerable<int> actions = ActionList.Where(o => o.IsVisible).Select(o => o.Key);
            filter.Add(new InOperator("Key", actions));

            // The criteria are folded together with &= starting from null; the list holds a single
            // criterion.
            CriteriaOperator fl = null;
            foreach (var item in filter)
                fl &= item;

            ActionListFilter = fl;
        }


        /// <summary>
        /// Copies only from another temperature zone panel. All local ticks are cleared first, then
        /// each ticked source row ticks the local row with the same key and copies its Value and
        /// SetSelected. Source rows count if ticked, visible or not.
        /// </summary>
        protected override void OnCopyFrom(ActionPanelViewModel ap)
        {
            var vm = ap.ActionPanel.Vm as ActionPanelTemperatureZoneViewModel;
            if (vm == null) return;

            foreach (var row in ActionList.Where(o => o.Checked))
                row.Checked = false;


            foreach (var sourceRow in vm.ActionList.Where(o => o.Checked))
                foreach (var row in ActionList.Where(o => o.Key == sourceRow.Key))
                {
                    row.Checked = true;
                    row.Value = sourceRow.Value;
                    row.SetSelected = sourceRow.SetSelected;
                }
        }
    }
}
