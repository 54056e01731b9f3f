/*
 * Shows the live status of a comparator function and lets the user edit and send its action
 * settings: the mode, high and low references with hysteresis percentages, and on and off delays.
 * OnBind resolves the function as FnComparator, seeds an ActionComparator command with the model's
 * current action values and wraps it in an action panel. OnUpdateLive refreshes the status
 * strings, rewrites that same command from the model and recomputes which reference fields are
 * visible for the current mode. The SendAction button reads the edited command back, writes each
 * value into the model and sends the action parameter to the controller.
 */
using System;
using System.Globalization;
using System.Windows;
using FENTATIA.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxComparator.LiveEditor;
using FENTATIA.UI.Windows.RtcLocalEditor;
using ComparatorEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnComparator.ComparatorEnum;

namespace FENTATIA.UI.MainPanel.DetailFunction.Comparator;

public class ComparatorViewModel : DetailFunctionBase
{
    /// <summary>
    /// Assigned in OnBind and cleared in OnUnbind; the live update and the command paths read it
    /// unchecked.
    /// </summary>
    public FnComparator FxModel;

    private string _state;
    private string _mode;

    private string _delayOnRunning;
    private string _delayOffRunning;

    private string _inputValue;

    private string _statusRefHigh;
    private string _statusRefHighHys;
    private string _statusRefLow;
    private string _statusRefLowHys;
    private string _statusDelayOn;
    private string _statusDelayOff;

    public string State
    {
        get => _state;
        set
        {
            // The ordinal comparison suppresses PropertyChanged when the text is unchanged; every
            // string property in this class repeats this guard.
            if (string.Equals(_state, value, StringComparison.Ordinal))
            {
                return;
            }

            _state = value;
            OnPropertyChanged();
        }
    }

    public string Mode
    {
        get => _mode;
        set
        {
            if (string.Equals(_mode, value, StringComparison.Ordinal))
            {
                return;
            }

            _mode = value;
            OnPropertyChanged();
        }
    }

    public string DelayOnRunning
    {
        get => _delayOnRunning;
        set
        {
            if (string.Equals(_delayOnRunning, value, StringComparison.Ordinal))
            {
                return;
            }

            _delayOnRunning = value;
            OnPropertyChanged();
        }
    }

    public string DelayOffRunning
    {
        get => _delayOffRunning;
        set
        {
            if (string.Equals(_delayOffRunning, value, StringComparison.Ordinal))
            {
                return;
            }

            _delayOffRunning = value;
            OnPropertyChanged();
        }
    }

    public string InputValue { get => _inputValue; set
        {
            if (string.Equals(_inputValue, value, StringComparison.Ordinal))
            {
                return;
            }

            _inputValue = value;
            OnPropertyChanged();
        }
    }

    public string StatusRefHigh { get => _statusRefHigh; set
        {
            if (string.Equals(_statusRefHigh, value, StringComparison.Ordinal))
            {
                return;
            }

            _statusRefHigh = value;
            OnPropertyChanged();
        }
    }

    public string StatusRefHighHys { get => _statusRefHighHys; set
        {
            if (string.Equals(_statusRefHighHys, value, StringComparison.Ordinal))
            {
                return;
            }

            _statusRefHighHys = value;
            OnPropertyChanged();
        }
    }

    public string StatusRefLow { get => _statusRefLow; set
        {
            if (string.Equals(_statusRefLow, value, StringComparison.Ordinal))
            {
                return;
            }

            _statusRefLow = value;
            OnPropertyChanged();
        }
    }

    public string StatusRefLowHys { get => _statusRefLowHys; set
        {
            if (string.Equals(_statusRefLowHys, value, StringComparison.Ordinal))
            {
                return;
            }

            _statusRefLowHys = value;
            OnPropertyChanged();
        }
    }

    public string StatusDelayOn { get => _statusDelayOn; set
        {
            if (string.Equals(_statusDelayOn, value, StringComparison.Ordinal))
            {
                return;
            }

            _statusDelayOn = value;
            OnPropertyChanged();
        }
    }

    public string StatusDelayOff { get => _statusDelayOff; set
        {
            if (string.Equals(_statusDelayOff, value, StringComparison.Ordinal))
            {
                return;
            }

            _statusDelayOff = value;
            OnPropertyChanged();
        }
    }

    // Action config Visibility
    private Visibility _visibilityReferenceHigh;
    private Visibility _visibilityReferenceHighHys;
    private Visibility _visibilityReferenceLow;
    private Visibility _visibilityReferenceLowHys;
    private Visibility _visibilityDelays;
    public Visibility VisibilityReferenceHigh { get => _visibilityReferenceHigh; set
        {
            // Visibility is an enum, so == compares values directly, and the notification is
            // raised only on a real change.
            if (_visibilityReferenceHigh == value)
            {
                return;
            }

            _visibilityReferenceHigh = value;
            OnPropertyChanged();
        }
    }

    public Visibility VisibilityReferenceHighHys { get => _visibilityReferenceHighHys; set
        {
            if (_visibilityReferenceHighHys == value)
            {
                return;
            }

            _visibilityReferenceHighHys = value;
            OnPropertyChanged();
        }
    }

    public Visibility VisibilityReferenceLow { get => _visibilityReferenceLow; set
        {
            if (_visibilityReferenceLow == value)
            {
                return;
            }

            _visibilityReferenceLow = value;
            OnPropertyChanged();
        }
    }

    public Visibility VisibilityReferenceLowHys { get => _visibilityReferenceLowHys; set
        {
            if (_visibilityReferenceLowHys == value)
            {
                return;
            }

            _visibilityReferenceLowHys = value;
            OnPropertyChanged();
        }
    }

    public Visibility VisibilityDelays { get => _visibilityDelays; set
        {
            if (_visibilityDelays == value)
            {
                return;
            }

            _visibilityDelays = value;
            OnPropertyChanged();
        }
    }

    protected override void OnBind(IFunction iFun)
    {
        // Precondition: iFun must resolve to FnComparator; otherwise FxModel is null and the
        // initializer below throws.
        FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnComparator;

        //Action
        ActionComparator acmd = new()
        {
            Mode = FxModel.Action.Mode.CurrentValue,
            RefHigh = FxModel.Action.RefHigh.CurrentValue.ToString(CultureInfo.InvariantCulture),
            RefHighHysPer = FxModel.Action.RefHighHysPer.CurrentValue.ToString(CultureInfo.InvariantCulture),
            RefLow = FxModel.Action.RefLow.CurrentValue.ToString(CultureInfo.InvariantCulture),
            RefLowHysPer = FxModel.Action.RefLowHysPer.CurrentValue.ToString(CultureInfo.InvariantCulture),
            DelayOn = FxModel.Action.DelayOn.CurrentValue,
            DelayOff = FxModel.Action.DelayOff.CurrentValue,
        };
        // Reference values are handed to the panel as invariant-culture strings, e.g. 12.5 becomes
        // "12.5" whatever the user's locale; Send parses them back with
        // OptionHelper.DoubleFromString.
        Action = new PanelEditors.ActionPanels.ActionPanelViewModel(acmd, FxModel.RawFunction.GetPartNumber(), FxModel, true);
        Action.Refresh();

        // At bind time the visible fields follow the configured action mode, while later live
        // updates use the mode reported in the status.
        UpdateVisibility((ComparatorEnum.Action)FxModel.Action.Mode.CurrentValue);
    }

    protected override void OnUnbind()
    {
        FxModel = null;
    }

    protected override void OnCmdExexute(string parameter)
    {
        switch (parameter)
        {
            // Button Open Settings Editor
            case "OpenSettingsEditor":
                LiveEditorUc liveEditor = new();
                liveEditor.BindFunction(FxModel);
                // Giving the dialog the main window as its owner keeps it above that window;
                // ShowDialog blocks until the editor closes.
                liveEditor.Owner = System.Windows.Application.Current.MainWindow;
                liveEditor.ShowDialog();
                return;

            // Button Open Rtc Local Editor
            case "OpenRtcLocal":
                RtcLocalEditor rtcLocalEditor = new();
                rtcLocalEditor.BindFunction(FxModel.RtcLocal, FxModel);
                rtcLocalEditor.ShowDialog();
                return;

            // Button Action
            case "SendAction":
                Send();
                break;
        }
    }

    /// <summary>
    /// Reads the edited command back from the panel and copies it into the model's action
    /// parameters; nothing is written or sent when there is no panel or the panel returns a command
    /// of another type.
    /// </summary>
    private void Send()
    {
        if (Action == null)
        {
            return;
        }

        if (Action.SaveAndGetCommand() is not ActionComparator allCmd)
        {
            return;
        }

        FxModel.Action.Mode.Value = allCmd.Mode;
        // References and hysteresis percentages travel as strings in the command and are converted
        // back to doubles here; the mode and the delays are copied as they are.
        FxModel.Action.RefHigh.Value = OptionHelper.DoubleFromString(allCmd.RefHigh);
        FxModel.Action.RefHighHysPer.Value = OptionHelper.DoubleFromString(allCmd.RefHighHysPer);
        FxModel.Action.RefLow.Value = OptionHelper.DoubleFromString(allCmd.RefLow);
        FxModel.Action.RefLowHysPer.Value = OptionHelper.DoubleFromString(allCmd.RefLowHysPer);
        FxModel.Action.DelayOn.Value = allCmd.DelayOn;
        FxModel.Action.DelayOff.Value = allCmd.DelayOff;
       
        // The send names the action parameter only by its id, so all seven fields above must be
        // written before this call.
        OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
    }

    /// <summary>
    /// Maps each action mode to the reference, hysteresis and delay fields that are shown. Hidden,
    /// unlike Collapsed, keeps the field's layout space, so the panel does not shift when the mode
    /// changes. A mode not listed here leaves every field as it was.
    /// </summary>
    private void UpdateVisibility(ComparatorEnum.Action mode)
    {
        switch (mode)
        {
            // DISABLE shows only the high reference with its hysteresis, plus the delays.
            case ComparatorEnum.Action.DISABLE:
                VisibilityReferenceHigh = Visibility.Visible;
                VisibilityReferenceHighHys = Visibility.Visible;
                VisibilityReferenceLow = Visibility.Hidden;
                VisibilityReferenceLowHys = Visibility.Hidden;
                VisibilityDelays = Visibility.Visible;
                break;

            // RESET_LOW and SET_RESET share one layout: both references and the delays, with no
            // hysteresis.
            case ComparatorEnum.Action.RESET_LOW:
                VisibilityReferenceHigh = Visibility.Visible;
                VisibilityReferenceHighHys = Visibility.Hidden;
                VisibilityReferenceLow = Visibility.Visible;
                VisibilityReferenceLowHys = Visibility.Hidden;
                VisibilityDelays = Visibility.Visible;
                break;

            // RESET_HIGH is the reverse of DISABLE: the low reference with its hysteresis is shown
            // and the high side is hidden.
            case ComparatorEnum.Action.RESET_HIGH:
                VisibilityReferenceHigh = Visibility.Hidden;
                VisibilityReferenceHighHys = Visibility.Hidden;
                VisibilityReferenceLow = Visibility.Visible;
                VisibilityReferenceLowHys = Visibility.Visible;
                VisibilityDelays = Visibility.Visible;
                break;

            case ComparatorEnum.Action.SET_RESET:
                VisibilityReferenceHigh = Visibility.Visible;
                VisibilityReferenceHighHys = Visibility.Hidden;
                VisibilityReferenceLow = Visibility.Visible;
                VisibilityReferenceLowHys = Visibility.Hidden;
                VisibilityDelays = Visibility.Visible;
                break;

            // SET_MID and SET_VALUE show every field.
            case ComparatorEnum.Action.SET_MID:
                VisibilityReferenceHigh = Visibility.Visible;
                VisibilityReferenceHighHys = Visibility.Visible;
                VisibilityReferenceLow = Visibility.Visible;
                VisibilityReferenceLowHys = Visibility.Visible;
                VisibilityDelays = Visibility.Visible;
                break;

            case ComparatorEnum.Action.SET_VALUE:
                VisibilityReferenceHigh = Visibility.Visible;
                VisibilityReferenceHighHys = Visibility.Visible;
                VisibilityReferenceLow = Visibility.Visible;
                VisibilityReferenceLowHys = Visibility.Visible;
                VisibilityDelays = Visibility.Visible;
                break;

            // IGNORE hides all four reference fields but does not touch VisibilityDelays, which
            // keeps whatever the previous mode set, e.g. Visible after SET_VALUE.
            case ComparatorEnum.Action.IGNORE:
                VisibilityReferenceHigh = Visibility.Hidden;
                VisibilityReferenceHighHys = Visibility.Hidden;
                VisibilityReferenceLow = Visibility.Hidden;
                VisibilityReferenceLowHys = Visibility.Hidden;
                break;

            // RESET and FORCE_RESET hide every field, the delays included.
            case ComparatorEnum.Action.RESET:
                VisibilityReferenceHigh = Visibility.Hidden;
                VisibilityReferenceHighHys = Visibility.Hidden;
                VisibilityReferenceLow = Visibility.Hidden;
                VisibilityReferenceLowHys = Visibility.Hidden;
                VisibilityDelays = Visibility.Hidden;
                break;

            case ComparatorEnum.Action.FORCE_RESET:
                VisibilityReferenceHigh = Visibility.Hidden;
                VisibilityReferenceHighHys = Visibility.Hidden;
                VisibilityReferenceLow = Visibility.Hidden;
                VisibilityReferenceLowHys = Visibility.Hidden;
                VisibilityDelays = Visibility.Hidden;
                break;
        }
    }

    /// <summary>
    /// Rebuilds every status string from the model, then overwrites the action panel's command with
    /// the model's current action values, so edits in the panel that were not yet sent are replaced
    /// by the model's values.
    /// </summary>
    protected override void OnUpdateLive()
    {
        // The format string comes from the function's resolution, and the input value, the
        // references and the absolute hysteresis values all share it.
        string format=DetailFunctionHelper.GetZeros(FxModel.Resolution.Content.Value);

        // Status
        State = FxModel.Status.State.CurrentValue.ToString();
        DelayOnRunning = GetValueStr(FxModel.Status.DelayOnLive);
        DelayOffRunning = GetValueStr(FxModel.Status.DelayOffLive);

        InputValue  = FxModel.Status.InputValue.CurrentValue.ToStringInvariantCulture(format);
        // The mode arrives as a number and ComparatorEnum.GetActionString turns it into its action
        // name.
        Mode = ComparatorEnum.GetActionString(this.FxModel.Status.Mode.CurrentValue);

        StatusRefHigh = FxModel.Status.RefHigh.CurrentValue.ToStringInvariantCulture(format);
        // Hysteresis is shown as the percentage in brackets followed by its absolute value, e.g. 5
        // and 1.25 with a two-decimal format give "(5%) 1.25".
        StatusRefHighHys = "(" + FxModel.Status.RefHighHysPer.CurrentValue.ToString() + "%) " + FxModel.Status.RefHighHys.CurrentValue.ToStringInvariantCulture(format);
        StatusRefLow = FxModel.Status.RefLow.CurrentValue.ToStringInvariantCulture(format);
        StatusRefLowHys = "(" + FxModel.Status.RefLowHysPer.CurrentValue.ToString() + "%) " + FxModel.Status.RefLowHys.CurrentValue.ToStringInvariantCulture(format);
        StatusDelayOn  = GetValueStr(FxModel.Status.RefDelayOn);
        StatusDelayOff = GetValueStr(FxModel.Status.RefDelayOff);

        // Action
        if (Action != null)
        {
            // The panel's command object is updated in place rather than replaced, so the panel
            // keeps the instance it was built with.
            ActionComparator acmd = Action.Cmd as ActionComparator;
            acmd.Mode = FxModel.Action.Mode.CurrentValue;
            acmd.RefHigh = FxModel.Action.RefHigh.CurrentValue.ToString(CultureInfo.InvariantCulture);
            acmd.RefHighHysPer = FxModel.Action.RefHighHysPer.CurrentValue.ToString(CultureInfo.InvariantCulture);
            acmd.RefLow = FxModel.Action.RefLow.CurrentValue.ToString(CultureInfo.InvariantCulture);
            acmd.RefLowHysPer = FxModel.Action.RefLowHysPer.CurrentValue.ToString(CultureInfo.InvariantCulture);
            acmd.DelayOn = FxModel.Action.DelayOn.CurrentValue;
            acmd.DelayOff = FxModel.Action.DelayOff.CurrentValue;
            if (Action != null)
            Action.Refresh();
        }
            
        // Visibility follows the status mode here, so after each live update the layout matches
        // the mode the status reports, e.g. RESET hides every field.
        UpdateVisibility((ComparatorEnum.Action)FxModel.Status.Mode.CurrentValue);
    }
}
