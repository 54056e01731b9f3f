/*
 * Runs the detail panel of a smart calendar function. Bind casts the function to FnSmartCalendar
 * and sets up an action panel. Commands either open modal editors or send an action code to the
 * controller through the model's action parameter. Live updates refresh state, next time, next
 * activity and disable timer strings. FxModel is shared between these steps and exists only
 * between OnBind and OnUnbind.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar;
using System.Windows;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxSmartCalendar.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.Windows.RtcSmartEditor;

namespace FENTATIA.UI.MainPanel.DetailFunction.SmartCalendar;

public class SmartCalendarViewModel : DetailFunctionBase
{
    /// <summary>
    /// Null before binding, after unbinding, or when the function's predefined form is not an
    /// FnSmartCalendar.
    /// </summary>
    public Model.Core.Functions.v2.FnSmartCalendar? FxModel;

    protected override void OnBind(Model.Core.Functions.IFunction iFun)
    {
        this.FxModel = Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iFun) as Model.Core.Functions.v2.FnSmartCalendar;
        ActionInt action = new ActionInt();

        base.Action = new ActionPanelViewModel(action, FxModel!.RawFunction.GetPartNumber(), FxModel, false);
        base.Action.Refresh();
    }

    protected override void OnUnbind()
    {
        this.FxModel = null;
    }

    protected override void OnCmdExexute(string parameter)
    {
        switch (parameter)
        {
            case "OpenSettingsEditor":
                LiveEditorUc fxSettings = new LiveEditorUc();
                fxSettings.BindFunction(FxModel!);
                fxSettings.Owner = Application.Current.MainWindow;
                fxSettings.ShowDialog();
                break;
            case "OpenCalendarEditor":
                // This editor receives the RtcSmart data and the model through its constructor
                // instead of a BindFunction call.
                RtcSmartEditor fxCalendar = new RtcSmartEditor(FxModel!.RtcSmart, FxModel!);
                fxCalendar.Owner = Application.Current.MainWindow;
                fxCalendar.ShowDialog();
                break;
            case "DisableToggleWithTimeout":
                Send(SmartCalendarEnum.Action.ToggleDisableWithTimeout);
                break;
            case "Custom":
                // Only an ActionInt with a positive code is sent, cast directly to
                // SmartCalendarEnum.Action; other results are ignored.
                if (Action != null && Action.SaveAndGetCommand() is ActionInt ci && ci.Action > 0)
                {
                    Send((SmartCalendarEnum.Action)ci.Action);
                }
                break;
        }
    }

    /// <summary>
    /// Writes the code into the model, then asks OptManager to transmit the action parameter by its
    /// id.
    /// </summary>
    private void Send(SmartCalendarEnum.Action action)
    {
        FxModel!.Action.Content.Value = (int)action;
        OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
    }

    /// <summary>
    /// Setters return early on equal strings to avoid redundant change notifications.
    /// </summary>
    public string State { get => field;
        set
        {
            if (string.Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }

    public string NextTime { get => field;
        set
        {
            if (string.Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }
        
    public string NextActivity { get => field;
        set
        {
            if (string.Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }

    public string TimerDisableRunning { get => field;
        set
        {
            if (string.Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }
        
    protected override void OnUpdateLive()
    {
        State = GetValueStr(FxModel!.Status.State);
        NextTime = GetValueStr(FxModel!.Status.NextTime);
        // Taken directly from CurrentValue rather than formatted through GetValueStr like the
        // other fields.
        NextActivity = FxModel!.Status.NextActivity.CurrentValue;

        this.TimerDisableRunning = GetValueStr(FxModel!.Status.TimerDisableLive);
    }
}
