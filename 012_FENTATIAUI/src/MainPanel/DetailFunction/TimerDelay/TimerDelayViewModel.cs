/*
 * Drives the detail panel of a timer-delay function. Binding keeps the predefined timer-delay
 * model and builds an action panel around it. View commands write an action code into the model's
 * action parameter and send that parameter to the controller. Live updates copy status values into
 * three bindable strings. OnBind has to run before commands or live updates, because both read
 * FxModel, and OnUnbind clears it.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay;
using System.Windows;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxTimerDelay.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.MainPanel.DetailFunction.TimerDelay
{
    public class TimerDelayViewModel : DetailFunctionBase
    {
        public FnTimerDelay FxModel;

        private string state;
        public string State
        {
            get => state;
            set
            {
                // Returning early on an unchanged value means repeated identical live readings
                // raise no PropertyChanged.
                if (Equals(state, value))
                    return;
                state = value;
                OnPropertyChanged(nameof(State));
            }
        }

        private string delayOnRunning;
        public string DelayOnRunning
        {
            get => delayOnRunning;
            set
            {
                if (Equals(delayOnRunning, value))
                    return;
                delayOnRunning = value;
                OnPropertyChanged(nameof(DelayOnRunning));
            }
        }
        private string delayOffRunning;
        public string DelayOffRunning
        {
            get => delayOffRunning;
            set
            {
                if (Equals(delayOffRunning, value))
                    return;
                delayOffRunning = value;
                OnPropertyChanged(nameof(DelayOffRunning));
            }
        }

        protected override void OnBind(IFunction iFun)
        {
            // Send and OnUpdateLive later read the predefined form of the function through
            // FxModel.
            FxModel = iFun.GetAsPredefinedFunction() as FnTimerDelay;

            var action = new ActionInt();

            // Custom later reads the chosen command back from this panel through
            // SaveAndGetCommand.
            Action = new ActionPanelViewModel(action, FxModel.RawFunction.GetPartNumber(), FxModel);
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
                case "OpenSettingsEditor":
                    // The editor is modal and owned by the main window, so ShowDialog blocks this
                    // command until it closes.
                    var uc = new LiveEditorUc();
                    uc.BindFunction(FxModel);
                    uc.Owner = Application.Current.MainWindow;
                    uc.ShowDialog();
                    break;
                case "Start":
                    Send(TimerDelayEnum.Action.Start);
                    break;
                case "Stop":
                    Send(TimerDelayEnum.Action.Stop);
                    break;
                case "Pause":
                    Send(TimerDelayEnum.Action.Pause);
                    break;
                case "Restore":
                    Send(TimerDelayEnum.Action.Restore);
                    break;
                case "SetOn":
                    Send(TimerDelayEnum.Action.SetOn);
                    break;
                case "SetOff":
                    Send(TimerDelayEnum.Action.SetOff);
                    break;
                case "Custom":
                    // Only a positive code from an ActionInt is sent; for example, 3 is cast to
                    // TimerDelayEnum.Action and sent like a named button, while 0 sends nothing.
                    if (Action != null)
                    {
                        var cu = Action.SaveAndGetCommand() as ActionInt;
                        if (cu != null && cu.Action > 0)
                        {
                            Send((TimerDelayEnum.Action)cu.Action);
                        }
                    }
                    break;
                // Unrecognised parameters are ignored.
                default:
                    break;
            }
        }
        void Send(TimerDelayEnum.Action action)
        {
            // The value is written before its parameter id is sent, so the controller receives the
            // code just set.
            FxModel.Action.Content.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }

        protected override void OnUpdateLive()
        {
            // Each status field is formatted as text by GetValueStr.
            State = GetValueStr(FxModel.Status.State);
            DelayOnRunning = GetValueStr(FxModel.Status.TimerDelayOnLive);
            DelayOffRunning = GetValueStr(FxModel.Status.TimerDelayOffLive);
        }

    }
}
