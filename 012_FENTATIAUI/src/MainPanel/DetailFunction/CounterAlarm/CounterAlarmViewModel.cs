/*
 * Backs the live detail view of a counter alarm function. Binding takes the FnCounterAlarm model
 * and builds an action panel for alarm counter actions. It also uses the control mode to pick
 * which of count, count delta and time delta are shown. Commands from the view either write an
 * action into FxModel.Action and push that parameter to the controller, or open the basic editor
 * modally. OnUpdateLive formats the live status into string properties, using separate resolutions
 * for counts and times. FxModel is null before binding and after unbinding.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm;
using System;
using System.Windows;
using FENTATIA.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxCounterAlarm.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.MainPanel.DetailFunction.CounterAlarm;

public class CounterAlarmViewModel : DetailFunctionBase
{
    /// <summary>
    /// Counter alarm model for the bound function; commands and live updates dereference it without
    /// a check.
    /// </summary>
    public FnCounterAlarm FxModel;

    protected override void OnBind(IFunction iFun)
    {
        // The cast gives null for a function that is not a counter alarm, and the next lines use
        // FxModel directly.
        FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnCounterAlarm;

        // The panel edits an ActionAlarmCounter, whose action and four threshold strings the
        // Custom command reads back.
        BaseAction action = new ActionAlarmCounter();
        Action = new ActionPanelViewModel(action, FxModel.RawFunction.GetPartNumber(), FxModel);
        Action.Refresh();

        // The mode picks the visible fields. CountRate shows only the count, Time only the time
        // delta, and Period and Duration both deltas. Every other value, including ones not
        // listed, shows the count delta alone.
        switch (FxModel.ControlMode.Content.CurrentValue)
        {
            case (int)CounterAlarmEnum.Mode.CountRate:
                CountVisibility = Visibility.Visible;
                CountDeltaVisibility = Visibility.Collapsed;
                TimeDeltaVisibility = Visibility.Collapsed;
                break;

            case (int)CounterAlarmEnum.Mode.Count:
            case (int)CounterAlarmEnum.Mode.Rate:
            case (int)CounterAlarmEnum.Mode.CountWithLimit:
            case (int)CounterAlarmEnum.Mode.RateWithLimit:
            // A default placed among the cases still applies only to values no other case names,
            // so Time, Period and Duration keep their own branches.
            default:
                CountVisibility = Visibility.Collapsed;
                CountDeltaVisibility = Visibility.Visible;
                TimeDeltaVisibility = Visibility.Collapsed;
                break;

            case (int)CounterAlarmEnum.Mode.Time:
                CountVisibility = Visibility.Collapsed;
                CountDeltaVisibility = Visibility.Collapsed;
                TimeDeltaVisibility = Visibility.Visible;
                break;

            case (int)CounterAlarmEnum.Mode.Period:
            case (int)CounterAlarmEnum.Mode.Duration:
                CountVisibility = Visibility.Collapsed;
                CountDeltaVisibility = Visibility.Visible;
                TimeDeltaVisibility = Visibility.Visible;
                break;
        }
    }

    /// <summary>
    /// Dropping the model ends the binding; later commands or live updates need a new bind.
    /// </summary>
    protected override void OnUnbind()
    {
        FxModel = null;
    }

    /// <summary>
    /// Maps command names from the view to actions; unknown names do nothing.
    /// </summary>
    protected override void OnCmdExexute(string parameter)
    {
        switch (parameter)
        {
            case "AlarmAck":
                Send(CounterAlarmEnum.Action.ClearAlarm);
                break;

            case "StartCounting":
                Send(CounterAlarmEnum.Action.StartCounting);
                break;

            case "StopCounting":
                Send(CounterAlarmEnum.Action.StopCounting);
                break;

            case "Custom":

                // Custom sends only when the panel yields an ActionAlarmCounter with an action
                // code above 0. That code is written unchanged, not turned into a bit as in Send,
                // and each threshold string is converted with OptionHelper.DoubleFromString.
                if (Action is not null)
                {
                    if (Action.SaveAndGetCommand() is ActionAlarmCounter actionAlarmCounter)
                    {
                        if (actionAlarmCounter.Action > 0)
                        {
                            FxModel.Action.Action.Value = actionAlarmCounter.Action;
                            FxModel.Action.CountWarning.Value = OptionHelper.DoubleFromString(actionAlarmCounter.CountWarning);
                            FxModel.Action.CountAlarm.Value = OptionHelper.DoubleFromString(actionAlarmCounter.CountAlarm);
                            FxModel.Action.TimeWarning.Value = OptionHelper.DoubleFromString(actionAlarmCounter.TimeWarning);
                            FxModel.Action.TimeAlarm.Value = OptionHelper.DoubleFromString(actionAlarmCounter.TimeAlarm);

                            // Thresholds are written before the push, so the controller receives
                            // them together with the action.
                            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                        }
                    }
                }

                break;

            case "OpenBasicEditor":
                // The basic editor opens modally over the main window and edits this same model.
                var editor = new LiveEditorUc();
                editor.BindFunction(FxModel);
                editor.Owner = Application.Current.MainWindow;
                editor.ShowDialog();
                break;

                // no default
        }
    }

    /// <summary>
    /// Encodes the action as a single bit, 2 raised to the enum value, so an action with value 3 is
    /// sent as 8. Only the action is written; the threshold fields keep their last values.
    /// </summary>
    private void Send(CounterAlarmEnum.Action action)
    {
        FxModel.Action.Action.Value = (int)Math.Pow(2, (int)action);
        OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
    }

    /// <summary>
    /// The setters below raise a change notification only on an actual change; strings compare
    /// ordinally.
    /// </summary>
    private string state;

    public string State
    {
        get => state;
        set
        {
            if (string.Equals(state, value, StringComparison.Ordinal)) return;
            state = value; OnPropertyChanged();
        }
    }

    private string countValue;

    public string CountValue
    {
        get => countValue;
        set
        {
            if (string.Equals(countValue, value, StringComparison.Ordinal)) return;
            countValue = value; OnPropertyChanged();
        }
    }

    private string countDelta;

    public string CountDelta
    {
        get => countDelta;
        set
        {
            if (string.Equals(countDelta, value, StringComparison.Ordinal)) return;
            countDelta = value; OnPropertyChanged();
        }
    }

    private string timeDelta;

    public string TimeDelta
    {
        get => timeDelta;
        set
        {
            if (string.Equals(timeDelta, value, StringComparison.Ordinal)) return;
            timeDelta = value; OnPropertyChanged();
        }
    }

    private string lamp;

    public string Lamp
    {
        get => lamp;
        set
        {
            if (string.Equals(lamp, value, StringComparison.Ordinal)) return;
            lamp = value; OnPropertyChanged();
        }
    }

    private string utcStart;

    public string UtcStart
    {
        get => utcStart;
        set
        {
            if (string.Equals(utcStart, value, StringComparison.Ordinal)) return;
            utcStart = value; OnPropertyChanged();
        }
    }

    private string utcStop;

    public string UtcStop
    {
        get => utcStop;
        set
        {
            if (string.Equals(utcStop, value, StringComparison.Ordinal)) return;
            utcStop = value; OnPropertyChanged();
        }
    }

    private string utcAlarmOn;

    public string UtcAlarmOn
    {
        get => utcAlarmOn;
        set
        {
            if (string.Equals(utcAlarmOn, value, StringComparison.Ordinal)) return;
            utcAlarmOn = value; OnPropertyChanged();
        }
    }

    private string utcAlarmAck;

    public string UtcAlarmAck
    {
        get => utcAlarmAck;
        set
        {
            if (string.Equals(utcAlarmAck, value, StringComparison.Ordinal)) return;
            utcAlarmAck = value; OnPropertyChanged();
        }
    }

    private string utcAlarmOff;

    public string UtcAlarmOff
    {
        get => utcAlarmOff;
        set
        {
            if (string.Equals(utcAlarmOff, value, StringComparison.Ordinal)) return;
            utcAlarmOff = value; OnPropertyChanged();
        }
    }

    private Visibility countVisibility;

    public Visibility CountVisibility
    {
        get => countVisibility;
        set
        {
            if (countVisibility == value) return;
            countVisibility = value; OnPropertyChanged();
        }
    }

    private Visibility countDeltaVisibility;

    public Visibility CountDeltaVisibility
    {
        get => countDeltaVisibility;
        set
        {
            if (countDeltaVisibility == value) return;
            countDeltaVisibility = value; OnPropertyChanged();
        }
    }

    private Visibility timeDeltaVisibility;

    public Visibility TimeDeltaVisibility
    {
        get => timeDeltaVisibility;
        set
        {
            if (timeDeltaVisibility == value) return;
            timeDeltaVisibility = value; OnPropertyChanged();
        }
    }

    /// <summary>
    /// Count value and count delta take their digits from the count resolution, and the time delta
    /// from the time resolution.
    /// </summary>
    protected override void OnUpdateLive()
    {
        string zerosCount = DetailFunctionHelper.GetZeros(FxModel.CountResolution.Content.Value);
        string zerosTime = DetailFunctionHelper.GetZeros(FxModel.TimeResolution.Content.Value);

        State = GetValueStr(FxModel.Status.State);
        CountValue = FxModel.Status.CountValue.CurrentValue.ToStringInvariantCulture(zerosCount);
        CountDelta = FxModel.Status.CountDelta.CurrentValue.ToStringInvariantCulture(zerosCount);
        TimeDelta = FxModel.Status.TimeDelta.CurrentValue.ToStringInvariantCulture(zerosTime);
        // The raw lamp code is turned into display text by CounterAlarmEnum.GetLampStateEString.
        Lamp = CounterAlarmEnum.GetLampStateEString(FxModel.Status.Lamp.CurrentValue);

        // Each timestamp of 0 or below is shown empty; positive ones go through GetValueStr.
        UtcStart = FxModel.Status.UtcStart.CurrentValue > 0 ? GetValueStr(FxModel.Status.UtcStart) : "";
        UtcStop = FxModel.Status.UtcStop.CurrentValue > 0 ? GetValueStr(FxModel.Status.UtcStop) : "";
        UtcAlarmOn = FxModel.Status.UtcAlarmOn.CurrentValue > 0 ? GetValueStr(FxModel.Status.UtcAlarmOn) : "";
        UtcAlarmAck = FxModel.Status.UtcAlarmAck.CurrentValue > 0 ? GetValueStr(FxModel.Status.UtcAlarmAck) : "";
        UtcAlarmOff = FxModel.Status.UtcAlarmOff.CurrentValue > 0 ? GetValueStr(FxModel.Status.UtcAlarmOff) : "";
    }
}
