/*
 * Runs the detail panel of a siren function. Bind converts the function to FnSiren and creates an
 * action panel around a blank ActionInt. View commands either open the live settings editor or
 * write a siren action code into the model and send it to the controller. Live updates copy the
 * state and four timers into bindable strings. FxModel is set in OnBind and nulled in OnUnbind,
 * and the other members dereference it without checks.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnSiren;
using System.Windows;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxSiren.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.MainPanel.DetailFunction.Siren;

public class SirenViewModel : DetailFunctionBase
{
    /// <summary>
    /// Null outside the bind/unbind window, or when the function's predefined form is not an
    /// FnSiren.
    /// </summary>
    public Model.Core.Functions.v2.FnSiren? FxModel;

    protected override void OnBind(Model.Core.Functions.IFunction iFun)
    {
        this.FxModel = Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iFun) as Model.Core.Functions.v2.FnSiren;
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
        // Group parameters map onto the Siren1 to Siren3 actions: for example
        // "ToggleTestOffGroup2" sends ToggleTestOffSiren2. Unlisted strings do nothing.
        switch (parameter)
        {
            case "OpenSettingsEditor":
                LiveEditorUc fxSettings = new LiveEditorUc();
                fxSettings.BindFunction(FxModel!);
                fxSettings.Owner = Application.Current.MainWindow;
                fxSettings.ShowDialog();

                break;
            case "ToggleReset":
                Send(SirenEnum.Action.ToggleReset);
                break;
            case "ToggleTestOnGroup1":
                Send(SirenEnum.Action.ToggleTestOnSiren1);
                break;
            case "ToggleTestOnGroup2":
                Send(SirenEnum.Action.ToggleTestOnSiren2);
                break;
            case "ToggleTestOnGroup3":
                Send(SirenEnum.Action.ToggleTestOnSiren3);
                break;
            case "ToggleTestOffGroup1":
                Send(SirenEnum.Action.ToggleTestOffSiren1);
                break;
            case "ToggleTestOffGroup2":
                Send(SirenEnum.Action.ToggleTestOffSiren2);
                break;
            case "ToggleTestOffGroup3":
                Send(SirenEnum.Action.ToggleTestOffSiren3);
                break;
            case "Custom":
                // A command is sent only if it comes back as an ActionInt with a code above zero;
                // that integer is cast straight to SirenEnum.Action.
                if (Action != null && Action.SaveAndGetCommand() is ActionInt ci && ci.Action > 0)
                {
                    Send((SirenEnum.Action)ci.Action);
                }
                break;
        }
    }

    /// <summary>
    /// The action code is stored before the parameter with that id is sent to the controller.
    /// </summary>
    private void Send(SirenEnum.Action action)
    {
        FxModel!.Action.Content.Value = (int)action;
        OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
    }

    /// <summary>
    /// The setters skip equal strings, so PropertyChanged fires only on actual changes during live
    /// polling.
    /// </summary>
    public string State { get => field;
        set
        {
            if (string.Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }
        
    public string RunningTimerSiren1 { get => field;
        set
        {
            if (string.Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }
        
    public string RunningTimerSiren2 { get => field;
        set
        {
            if (string.Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }
        
    public string RunningTimerSiren3 { get => field;
        set
        {
            if (string.Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }
        
    public string RunningTimerReset { get => field;
        set
        {
            if (string.Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }
        
    /// <summary>
    /// Each call reads the three siren timers and the reset timer from FxModel.Status
    /// independently.
    /// </summary>
    protected override void OnUpdateLive()
    {
        State = GetValueStr(FxModel!.Status.State);

        RunningTimerSiren1 = GetValueStr(FxModel.Status.SirenTimer1Running);
        RunningTimerSiren2 = GetValueStr(FxModel.Status.SirenTimer2Running);
        RunningTimerSiren3 = GetValueStr(FxModel.Status.SirenTimer3Running);

        RunningTimerReset = GetValueStr(FxModel.Status.ResetTimerRunning);
    }
}
