/*
 * Drives the hour-counter detail panel by binding to an FnHourCounter, turning its live status
 * into display strings and writing operator commands back to the controller. OnBind captures the
 * model and builds the action panel. OnUpdateLive reformats state, value, unit label and lamp each
 * time a live update runs. OnCmdExexute maps view command strings to action codes, which Send or
 * the Custom branch write into the model's action parameter before pushing that parameter through
 * OptManager. FxModel is the shared state: it is set on bind and cleared on unbind.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter;
using System.Globalization;
using System.Windows;
using FENTATIA.EngUnit;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxHourCounter.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.MainPanel.DetailFunction.HourCounter
{
    public class HourCounterViewModel : DetailFunctionBase
    {
        /// <summary>
        /// Set only between OnBind and OnUnbind, and commands and live updates dereference it
        /// without a null check.
        /// </summary>
        public FnHourCounter FxModel;

        private string state;
        private string value;
        private string valueDesc;
        private string valueSec;
        private string lamp;
        private bool isNotAlwaysCountingMode;

        /// <summary>
        /// Each setter compares ordinally and returns early on equal text, so repeated live
        /// refreshes raise PropertyChanged only when the shown value changes.
        /// </summary>
        public string State { get => state; set { if (string.Equals(state, value, System.StringComparison.Ordinal)) { return; } state = value; OnPropertyChanged(nameof(State)); } }
        public string Value { get => value; set { if (string.Equals(this.value, value, System.StringComparison.Ordinal)) { return; } this.value = value; OnPropertyChanged(nameof(Value)); } }
        public string ValueDesc { get => valueDesc; set { if (string.Equals(valueDesc, value, System.StringComparison.Ordinal)) { return; } valueDesc = value; OnPropertyChanged(nameof(ValueDesc)); } }
        public string ValueSec { get => valueSec; set { if (string.Equals(valueSec, value, System.StringComparison.Ordinal)) { return; } valueSec = value; OnPropertyChanged(nameof(ValueSec)); } }
        public string Lamp { get => lamp; set { if (string.Equals(lamp, value, System.StringComparison.Ordinal)) { return; } lamp = value; OnPropertyChanged(nameof(Lamp)); } }
        public bool IsNotAlwaysCountingMode { get => isNotAlwaysCountingMode; set { if (isNotAlwaysCountingMode == value) { return; } isNotAlwaysCountingMode = value; OnPropertyChanged(nameof(IsNotAlwaysCountingMode)); } }

        protected override void OnBind(IFunction iFun)
        {
            // Reads the base class's FxBase rather than iFun, and requires it to be an
            // FnHourCounter because the next lines dereference FxModel.
            FxModel = FxBase as FnHourCounter;

            // An ActionWithArgument panel lets the Custom command carry a numeric argument as well
            // as an action code.
            BaseAction beh = new ActionWithArgument();
            Action = new ActionPanelViewModel(beh, FxModel.RawFunction.GetPartNumber(), FxModel, false);

            Action.Refresh();

            // Setting the unit label here means it is shown before the first live update.
            ValueDesc = FENTATIA.Localization.Keys.Function.HourCounter.Status.Value.Localize() + GetUnit();
        }

        protected override void OnUnbind()
        {
            FxModel = null;
        }

        /// <summary>
        /// Parameter strings come from the view and are matched case-sensitively, and a string that
        /// matches no case does nothing.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                case "AlarmAck":
                    Send(HourCounterEnum.Action.Ack);
                    break;

                case "DisableOn":
                    Send(HourCounterEnum.Action.DisableOn);
                    break;

                case "DisableOff":
                    Send(HourCounterEnum.Action.DisableOff);
                    break;

                case "Custom":
                    if (Action != null)
                    {
                        // The panel's result is used only if it is an ActionWithArgument with a
                        // positive action code, so a code of zero or below sends nothing.
                        var act = Action.SaveAndGetCommand() as ActionWithArgument;
                        if (act != null && act.Action > 0)
                        {
                            FxModel.Action.Action.Value = act.Action;
                            // Unlike Send, this branch also writes the argument, parsed from the
                            // panel's text by OptionHelper.DoubleFromString.
                            FxModel.Action.Argument.Value = OptionHelper.DoubleFromString(act.Value);
                            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                        }
                    }
                    break;

                case "OpenParameterEditor":
                    var edtiro = new LiveEditorUc();
                    edtiro.BindFunction(this.FxModel);
                    edtiro.Owner = Application.Current.MainWindow;
                    // Blocks until the modal editor closes, and with the main window as Owner the
                    // editor stays above that window.
                    edtiro.ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// Writes only the action code, so any argument left by an earlier Custom command stays in
        /// the model.
        /// </summary>
        private void Send(HourCounterEnum.Action action)
        {
            FxModel.Action.Action.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }

        protected override void OnUpdateLive()
        {
            switch (FxModel.TimeUnit.Content.CurrentValue)
            {
                case 0:
                    EngUnit.EngUnit.Instance.GetSymbol("EngTimeMin");
                    break;
                case 1:
                    EngUnit.EngUnit.Instance.GetSymbol("EngTimeHour");
                    break;
                case 2:
                    EngUnit.EngUnit.Instance.GetSymbol("EngTimeDay");
                    break;
                case 3:
                    EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec");
                    break;
            }

            // Resolution 0–3 selects N0–N3. For example, 2 gives "N2", so 1234.5 renders as
            // "1,234.50" under the invariant culture. Any other resolution leaves the format
            // empty.
            string format = "";
            switch (FxModel.Resolution.Content.CurrentValue)
            {
                case 0: format = "N0"; break;
                case 1: format = "N1"; break;
                case 2: format = "N2"; break;
                case 3: format = "N3"; break;
            }

            State = GetValueStr(FxModel.Status.State);
            // Rebuilt on every update so that a changed TimeUnit shows in the label.
            ValueDesc = FENTATIA.Localization.Keys.Function.HourCounter.Status.Value.Localize() + GetUnit();
            Value = FxModel.Status.Value.CurrentValue.ToString(format, CultureInfo.InvariantCulture);
            ValueSec = GetValueStr(FxModel.Status.ValueSec);
            Lamp = HourCounterEnum.GetLampStateEString(FxModel.Status.Lamp.CurrentValue);

            // True for any InputMode except 0, read from Content.Value rather than CurrentValue.
            IsNotAlwaysCountingMode = true;
            if (FxModel.InputMode.Content.Value == 0) { IsNotAlwaysCountingMode = false; }
        }

        /// <summary>
        /// Wraps the time-unit symbol in parentheses: TimeUnit 1 gives " (" plus the hour symbol
        /// plus ")", and an unmatched TimeUnit yields " ()".
        /// </summary>
        private string GetUnit()
        {
            var ret = " (";
            switch (FxModel.TimeUnit.Content.CurrentValue)
            {
                case 0:
                    ret += EngUnit.EngUnit.Instance.GetSymbol("EngTimeMin");
                    break;
                case 1:
                    ret += EngUnit.EngUnit.Instance.GetSymbol("EngTimeHour");
                    break;
                case 2:
                    ret += EngUnit.EngUnit.Instance.GetSymbol("EngTimeDay");
                    break;
                case 3:
                    ret += EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec");
                    break;
            }
            ret += ")";
            return ret;
        }
    }
}
