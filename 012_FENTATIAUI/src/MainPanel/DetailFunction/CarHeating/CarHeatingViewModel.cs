/*
 * Shows the live status of a car-heating function and sends its action codes to the controller.
 * OnBind resolves the function as FnCarHeating and builds an action panel around a plain integer
 * command. OnUpdateLive copies the status values into string properties for binding. OnCmdExexute
 * turns button parameters either into action codes or into modal editor windows. The command paths
 * and the live update all read FxModel, so they depend on OnBind having run and OnUnbind not yet
 * having cleared it.
 */
using System;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxCarHeating.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.Windows.RtcLocalEditor;
using CarHeatingEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum;

namespace FENTATIA.UI.MainPanel.DetailFunction.CarHeating;

public class CarHeatingViewModel : DetailFunctionBase
{
    /// <summary>
    /// Set by OnBind and reset to null by OnUnbind; the other members use it without a null check.
    /// </summary>
    public FnCarHeating FxModel;

    // Status
    private string _state;
    private string _temperature;
	private string _nextReadyTime;

    private string _comparatorTimeoutRunning;
    private string _manualTimeoutRunning;
    private string _disableTimeoutRunning;
    private string _advanceTimeAlgorithm;

    public string State
    {
        get => _state;
        set
        {
            // The ordinal comparison skips the change notification when a live update brings the
            // same text, so bound controls are not refreshed needlessly; every string property
            // below repeats this guard.
            if (string.Equals(_state, value, StringComparison.Ordinal))
            {
                return;
            }

            _state = value;
            OnPropertyChanged();
        }
    }

    public string Temperature
    {
        
        get => _temperature;
        set
        {
            if (string.Equals(_temperature, value, StringComparison.Ordinal))
            {
                return;
            }

            _temperature = value;
            OnPropertyChanged();
        }
    }

	public string NextReadyTime
	{
        get => _nextReadyTime;
        set
        {
            if (string.Equals(_nextReadyTime, value, StringComparison.Ordinal))
            {
                return;
            }

            _nextReadyTime = value;
            OnPropertyChanged();
        }
    }

    public string ComparatorTimeoutRunning
    {
        get => _comparatorTimeoutRunning;
        set
        {
            if (string.Equals(_comparatorTimeoutRunning, value, StringComparison.Ordinal))
            {
                return;
            }

            _comparatorTimeoutRunning = value;
            OnPropertyChanged();
        }
    }

    public string ManualTimeoutRunning
    {
        get => _manualTimeoutRunning;
        set
        {
            if (string.Equals(_manualTimeoutRunning, value, StringComparison.Ordinal))
            {
                return;
            }

            _manualTimeoutRunning = value;
            OnPropertyChanged();
        }
    }

    public string DisableTimeoutRunning
    {
        get => _disableTimeoutRunning;
        set
        {
            if (string.Equals(_disableTimeoutRunning, value, StringComparison.Ordinal))
            {
                return;
            }

            _disableTimeoutRunning = value;
            OnPropertyChanged();
        }
    }

    public string AdvanceTimeAlgorithm
    {
        get => _advanceTimeAlgorithm;
        set
        {
            if (string.Equals(_advanceTimeAlgorithm, value, StringComparison.Ordinal))
            {
                return;
            }

            _advanceTimeAlgorithm = value;
            OnPropertyChanged();
        }
    }

    protected override void OnBind(IFunction iFun)
    {
        // Definimos el Front-end de esta función
        FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnCarHeating;

        // The panel edits a plain integer command, and only the Custom case below reads it,
        // casting it to an action code.
        BaseAction acmd = new ActionInt();
        // Precondition: iFun must resolve to FnCarHeating; otherwise the as cast above leaves
        // FxModel null and this line throws.
        Action = new ActionPanelViewModel(acmd, FxModel.RawFunction.GetPartNumber(), FxModel, false);
        Action.Refresh();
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

            // Button Action Set Enabled
            case "ToggleComparator":
                Send(CarHeatingEnum.Action.COMPARATOR);
                return;

            // Button Action Set On
            case "ToggleManual":
                Send(CarHeatingEnum.Action.MANUAL_ON);
                return;

            // Button Action Set Disabled
            case "ToggleDisable":
                Send(CarHeatingEnum.Action.DISABLE);
                return;

            case "ToggleForceOn":
                Send(CarHeatingEnum.Action.FORCE_ON);
                return;

            case "ToggleForceOff":
                Send(CarHeatingEnum.Action.FORCE_OFF);
                return;

            // Button Action Set Custom
            case "Custom":
                if (Action == null)
                {
                    return;
                }

                if (Action.SaveAndGetCommand() is not ActionInt cmd)
                {
                    return;
                }

                // Only positive codes are sent; a zero or negative value from the panel is dropped
                // without any message.
                if (cmd.Action > 0)
                {
                    Send((CarHeatingEnum.Action)cmd.Action);
                }

                break;
        }
    }

    /// <summary>
    /// Writes the action code into the model first and then asks OptManager to send the parameter
    /// by its id, so the new value is in place before the send.
    /// </summary>
    private void Send(CarHeatingEnum.Action action)
    {
        FxModel.Action.Content.Value = (int)action;
        OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
    }

    protected override void OnUpdateLive()
    {
        State = GetValueStr(FxModel.Status.State);
        
        // When the invalid flag is set, the text NULL is shown instead of the reading, e.g. a
        // flagged reading of 21 displays as NULL.
        if (FxModel.Status.TemperatureInv.CurrentValue)
        {
            Temperature = "NULL";
        }
        else
        {
            Temperature = GetValueStr(FxModel.Status.Temperature);
        }

        NextReadyTime = GetValueStr(FxModel.Status.NextReadyTime);

        ComparatorTimeoutRunning = GetValueStr(FxModel.Status.TimerComparator);
        ManualTimeoutRunning = GetValueStr(FxModel.Status.TimerManual);
        DisableTimeoutRunning = GetValueStr(FxModel.Status.TimerDisable);

        AdvanceTimeAlgorithm = GetValueStr(FxModel.Status.AdvanceTimeAlgorithm);
    }
}
