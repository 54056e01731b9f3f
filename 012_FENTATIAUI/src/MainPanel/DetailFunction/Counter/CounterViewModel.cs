/*
 * Backs the live detail view of a counter function. Binding takes the function's FnCounter model,
 * sets default step sizes, a limit range and visibility flags, and builds an action panel.
 * Commands arrive as strings in OnCmdExexute. Each one either opens a modal editor or writes an
 * action code and argument into FxModel.Action and pushes that parameter to the controller.
 * OnUpdateLive copies the model's status into string properties for display. FxModel is null
 * before a bind and after unbinding, so commands and live updates rely on a bind having happened
 * first.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounter;
using System;
using System.Windows;
using FENTATIA.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxCounter.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.Windows.RtcLocalEditor;

namespace FENTATIA.UI.MainPanel.DetailFunction.Counter;

public class CounterViewModel : DetailFunctionBase
{
    /// <summary>
    /// Counter model resolved from the bound function; every command and live update dereferences
    /// it without a check.
    /// </summary>
    public FnCounter FxModel;

    protected override void OnBind(IFunction iFun)
    {
        // The as cast yields null when the function is not a counter, and the lines below read
        // FxModel directly, so the bound function must resolve to an FnCounter.
        FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnCounter;

        // Step sizes for increase, decrease and set are reset to 1 on every bind, replacing values
        // typed for a previously bound function.
        ValueIncrease = 1;
        ValueDecrease = 1;
        ValueSet = 1;

        LimitMin = 1;
        // The upper bound is the span of the model's configured range, not its maximum: a range of
        // 10 to 110 gives LimitMax 100, with LimitMin fixed at 1.
        LimitMax = FxModel.LimitMax.Content.Value - FxModel.LimitMin.Content.Value;

        // The input row shows only in manual mode, and the rollover row only when rollover is
        // enabled.
        InputVisibility = (FxModel.Mode.Content.CurrentValue == (int)CounterEnum.Mode.Manual) ? Visibility.Visible : Visibility.Collapsed;
        RolloverVisibility = FxModel.RollOver.Content.CurrentValue ? Visibility.Visible : Visibility.Collapsed;

        // The panel edits an ActionWithArgument, which the Custom command later reads back through
        // SaveAndGetCommand.
        BaseAction action = new ActionWithArgument();
        Action = new ActionPanelViewModel(action, FxModel.RawFunction.GetPartNumber(), FxModel);
        Action.Refresh();
    }

    protected override void OnUnbind()
    {
        // Dropping the model ends this binding; commands and OnUpdateLive would throw on FxModel
        // until the next bind.
        FxModel = null;
    }

    /// <summary>
    /// Each setter below raises a change notification only when the stored value actually changes;
    /// strings compare ordinally, so a difference in case counts as a change.
    /// </summary>
    private double limitMin;

    public double LimitMin
    {
        get => limitMin;
        set
        {
            if (limitMin == value) return;
            limitMin = value; OnPropertyChanged();
        }
    }

    private double limitMax;

    public double LimitMax
    {
        get => limitMax;
        set
        {
            if (limitMax == value) return;
            limitMax = value; OnPropertyChanged();
        }
    }

    private double valueIncrease;

    public double ValueIncrease
    {
        get => valueIncrease;
        set
        {
            if (valueIncrease == value) return;
            valueIncrease = value; OnPropertyChanged();
        }
    }

    private double valueDecrease;

    public double ValueDecrease
    {
        get => valueDecrease;
        set
        {
            if (valueDecrease == value) return;
            valueDecrease = value; OnPropertyChanged();
        }
    }

    private double valueSet;

    public double ValueSet
    {
        get => valueSet;
        set
        {
            if (valueSet == value) return;
            valueSet = value; OnPropertyChanged();
        }
    }

    /// <summary>
    /// Dispatches a command name from the view; names with no matching case are ignored.
    /// </summary>
    protected override void OnCmdExexute(string parameter)
    {
        switch (parameter)
        {
            case "OpenSettingsEditor":
                // The settings editor opens modally over the main window and edits this same
                // FxModel instance.
                var editor = new LiveEditorUc();
                editor.BindFunction(FxModel);
                editor.Owner = Application.Current.MainWindow;
                editor.ShowDialog();
                break;

            case "OpenRtcLocal":
                var rtcLocalEditor = new RtcLocalEditor();
                rtcLocalEditor.BindFunction(FxModel.RtcLocal, FxModel);
                rtcLocalEditor.ShowDialog();
                break;

            case "Increase":
                Send(CounterEnum.Action.Add1_2_3);
                break;

            case "Decrease":
                Send(CounterEnum.Action.Sub1_2_3);
                break;

            case "Unfreeze":
                Send(CounterEnum.Action.Unfreeze);
                break;

            case "Freeze":
                Send(CounterEnum.Action.Freeze);
                break;

            case "Custom":

                // Custom sends nothing when there is no panel, when the panel's command is not an
                // ActionWithArgument, or when its action code is 0 or less; otherwise the argument
                // string is converted with OptionHelper.DoubleFromString.
                if (Action is not null)
                {
                    if (Action.SaveAndGetCommand() is ActionWithArgument actionWithArgument)
                    {
                        if (actionWithArgument.Action > 0)
                        {
                            FxModel.Action.Action.Value = actionWithArgument.Action;
                            FxModel.Action.Argument.Value = OptionHelper.DoubleFromString(actionWithArgument.Value);

                            // Action and argument are written into the model first, so the
                            // parameter pushed to the controller carries them.
                            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                        }
                    }
                }

                break;

            // no default
        }
    }

    /// <summary>
    /// Writes the action code, sets the argument only for actions that take one, then pushes the
    /// action parameter to the controller. Actions without an argument leave Argument at its last
    /// value. For Increase with ValueIncrease 5, Action becomes the Add1_2_3 code and Argument
    /// becomes 5.
    /// </summary>
    private void Send(CounterEnum.Action action)
    {
        FxModel.Action.Action.Value = (int)action;

        switch (action)
        {
            case CounterEnum.Action.Add1_2_3:
                FxModel.Action.Argument.Value = ValueIncrease;
                break;

            case CounterEnum.Action.Sub1_2_3:
                FxModel.Action.Argument.Value = ValueDecrease;
                break;

            case CounterEnum.Action.Set:
                FxModel.Action.Argument.Value = ValueSet;
                break;

            case CounterEnum.Action.None:
            case CounterEnum.Action.Freeze:
            case CounterEnum.Action.Unfreeze:
            default:
                // nema parametr, nenastavujem ho
                break;
        }

        OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
    }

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

    private string value;

    public string Value
    {
        get => value;
        set
        {
            if (string.Equals(this.value, value, StringComparison.Ordinal)) return;
            this.value = value; OnPropertyChanged();
        }
    }

    private string valueAdj;

    public string ValueAdj
    {
        get => valueAdj;
        set
        {
            if (string.Equals(valueAdj, value, StringComparison.Ordinal)) return;
            valueAdj = value; OnPropertyChanged();
        }
    }

    private string valueInput;

    public string ValueInput
    {
        get => valueInput;
        set
        {
            if (string.Equals(valueInput, value, StringComparison.Ordinal)) return;
            valueInput = value; OnPropertyChanged();
        }
    }

    private string adjRollover;

    public string AdjRollover
    {
        get => adjRollover;
        set
        {
            if (string.Equals(adjRollover, value, StringComparison.Ordinal)) return;
            adjRollover = value; OnPropertyChanged();
        }
    }

    private string utcUnfreeze;

    public string UtcUnfreeze
    {
        get => utcUnfreeze;
        set
        {
            if (string.Equals(utcUnfreeze, value, StringComparison.Ordinal)) return;
            utcUnfreeze = value; OnPropertyChanged();
        }
    }

    private string utcFreeze;

    public string UtcFreeze
    {
        get => utcFreeze;
        set
        {
            if (string.Equals(utcFreeze, value, StringComparison.Ordinal)) return;
            utcFreeze = value; OnPropertyChanged();
        }
    }

    private Visibility inputVisibility;

    public Visibility InputVisibility
    {
        get => inputVisibility;
        set
        {
            if (inputVisibility == value) return;
            inputVisibility = value; OnPropertyChanged();
        }
    }

    private Visibility rolloverVisibility;

    public Visibility RolloverVisibility
    {
        get => rolloverVisibility;
        set
        {
            if (rolloverVisibility == value) return;
            rolloverVisibility = value; OnPropertyChanged();
        }
    }

    /// <summary>
    /// Refreshes the display strings from the model's live status, formatting numbers with a
    /// pattern built from the counter's resolution.
    /// </summary>
    protected override void OnUpdateLive()
    {
        State = GetValueStr(FxModel.Status.State);

        string zeros = DetailFunctionHelper.GetZeros(FxModel.Resolution.Content.Value);

        // An invalid flag on the value or the input value shows NULL instead of the number;
        // ValueAdj has no such flag and is always formatted.
        Value = FxModel.Status.ValueInv.CurrentValue ? "NULL" : FxModel.Status.Value.CurrentValue.ToStringInvariantCulture(zeros);

        ValueAdj = FxModel.Status.ValueAdj.CurrentValue.ToStringInvariantCulture(zeros);
        ValueInput = FxModel.Status.ValueInputInv.CurrentValue ? "NULL" : FxModel.Status.ValueInput.CurrentValue.ToStringInvariantCulture(zeros);

        // sucitam na int (ulozene ako int32)
        AdjRollover = (FxModel.Status.AdjRollover.CurrentValue).ToString();

        // A timestamp of 0 or below is shown as an empty string; positive ones go through
        // GetValueStr.
        UtcUnfreeze = FxModel.Status.UtcUnfreeze.CurrentValue > 0 ? GetValueStr(FxModel.Status.UtcUnfreeze) : "";
        UtcFreeze = FxModel.Status.UtcFreeze.CurrentValue > 0 ? GetValueStr(FxModel.Status.UtcFreeze) : "";
    }
}
