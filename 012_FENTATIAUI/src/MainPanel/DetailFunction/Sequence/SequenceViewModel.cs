/*
 * Runs the detail panel of a sequence function. Bind turns the function into an FnSequence and
 * builds an action panel. View commands then either open modal editors on that model or write an
 * action code into it and send it to the controller. Live updates copy status values into bindable
 * strings. FxModel is the shared state: it is set in OnBind and cleared in OnUnbind, and commands
 * and live updates dereference it without checks, so they depend on running between those two
 * calls.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;
using Keys = FENTATIA.Localization.Keys;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxSequence.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.Windows.RtcLocalEditor;
using FENTATIA.UI.Windows.SequenceStepEditor;

namespace FENTATIA.UI.MainPanel.DetailFunction.Sequence;

public class SequenceViewModel : DetailFunctionBase
{
    /// <summary>
    /// Null before binding, after unbinding, or when the bound function's predefined form is not an
    /// FnSequence.
    /// </summary>
    public Model.Core.Functions.v2.FnSequence? FxModel;

    protected override void OnBind(Model.Core.Functions.IFunction iFun)
    {
        this.FxModel = Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iFun) as Model.Core.Functions.v2.FnSequence;
        // Starts at the next-step label; OnUpdateLive replaces it on each refresh according to the
        // status flags.
        this.StepLabel = Keys.Function.Sequence.Status.NextStep;
        // A fresh ActionInt backs the panel's custom command; the Custom case reads it back
        // through SaveAndGetCommand.
        ActionInt action = new ActionInt();

        base.Action = new ActionPanelViewModel(action, FxModel!.RawFunction.GetPartNumber(), FxModel , false);
        base.Action.Refresh();
    }

    protected override void OnUnbind()
    {
        this.FxModel = null;
    }

    protected override void OnCmdExexute(string parameter)
    {
        // Parameters are matched as exact strings; any value not listed falls through and does
        // nothing.
        switch (parameter)
        {
            case "OpenStepEditor":
                SequenceStepEditorWindow fxSeqSte = new SequenceStepEditorWindow();
                fxSeqSte.BindFunction(FxModel!.Steps, FxModel.DefaultStepDelay , FxModel);
                // Each editor is modal: ShowDialog blocks this handler until the window closes,
                // and the main window as Owner keeps the dialog above it.
                fxSeqSte.Owner = Application.Current.MainWindow;
                fxSeqSte.ShowDialog();
                break;
            case "OpenRtcLocal":
                RtcLocalEditor fxCalendar = new RtcLocalEditor();
                fxCalendar.BindFunction(FxModel!.RtcLocal , FxModel);
                fxCalendar.Owner = Application.Current.MainWindow;
                fxCalendar.ShowDialog();
                break;
            case "OpenSettingsEditor":
                LiveEditorUc fxSettings = new LiveEditorUc();
                fxSettings.BindFunction(FxModel!);
                fxSettings.Owner = Application.Current.MainWindow;
                fxSettings.ShowDialog();

                break;
            case "Start":
                Send(SequenceEnum.Action.Start);
                break;
            case "Stop":
                Send(SequenceEnum.Action.Stop);
                break;
            case "Pause":
                Send(SequenceEnum.Action.Pause);
                break;
            case "Restore":
                Send(SequenceEnum.Action.Restore);
                break;
            case "Custom":
                // Sends only when the panel returns an ActionInt with a positive code; zero or
                // negative codes are dropped. The integer is cast directly, so a code of 2 sends
                // whichever Action member has the value 2.
                if (Action != null && Action.SaveAndGetCommand() is ActionInt ci && ci.Action > 0)
                {
                    Send((SequenceEnum.Action)ci.Action);
                }

                break;
        }
    }

    /// <summary>
    /// Stores the code in the model's action parameter first and then has OptManager send that
    /// parameter, identified by its id, to the controller.
    /// </summary>
    private void Send(SequenceEnum.Action action)
    {
        FxModel!.Action.Content.Value = (int)action;
        OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
    }

    /// <summary>
    /// Each status string setter ignores equal values, so repeated live updates raise
    /// PropertyChanged only when the text really changes.
    /// </summary>
    public string State { get => field;
        set
        {
            if (string.Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }

    public string Step { get => field;
        set
        {
            if (string.Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }

    public string StepLabel { get => field;
        set { if (string.Equals(field, value)) return; field = value; OnPropertyChanged(); }
    }

    public string TimerStepRunning { get => field;
        set
        {
            if (string.Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }
        
    public string TimerRecycleRunning { get => field;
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
        // Joins current and total step, e.g. values shown as 3 and 8 give "3/8".
        Step = GetValueStr(FxModel.Status.Step) + "/" + GetValueStr(FxModel.Status.Steps);
        TimerStepRunning = GetValueStr(FxModel.Status.TimerStepLive);
        TimerRecycleRunning = GetValueStr(FxModel.Status.TimerRecycleLive);
        TimerDisableRunning = GetValueStr(FxModel.Status.TimerDisableLive);

        // The raw flag value is reinterpreted as StateBit; only EndOfStepIsSet picks the label and
        // every other bit is ignored here.
        SequenceEnum.StateBit flags = (SequenceEnum.StateBit)FxModel.Status.Flags.CurrentValue;
        if (flags.HasFlag(SequenceEnum.StateBit.EndOfStepIsSet))
        {
            StepLabel = Keys.Function.Sequence.Status.Step;
        }
        else
        {
            StepLabel = Keys.Function.Sequence.Status.NextStep;
        }
    }
}
