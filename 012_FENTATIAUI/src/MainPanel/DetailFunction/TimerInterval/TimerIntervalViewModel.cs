/*
 * Lets the user drive an interval timer function from its detail panel and shows its live status.
 * OnBind turns the function into an FnTimerInterval and builds an action panel around a fresh
 * ActionInt. OnCmdExexute maps each command name to a timer action, and Send stores that action in
 * the function's Action parameter and has it sent to the controller. OnUpdateLive copies the
 * status values into State and TimerRunning. OnBind must run before any command or live update,
 * since those read FxModel, which OnUnbind clears to null.
 */
using System;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxTimerInterval.LiveEditor;
using TimerIntervalEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval.TimerIntervalEnum;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.MainPanel.DetailFunction.TimerInterval
{
    public class TimerIntervalViewModel:DetailFunctionBase
    {
        public FnTimerInterval FxModel;

        protected override void OnBind(IFunction iFun)
        {
            // The function must resolve to an FnTimerInterval; otherwise FxModel is null and the
            // next line throws.
            this.FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnTimerInterval;
            BaseAction action = new ActionInt();
            Action = new ActionPanelViewModel(action, FxModel.RawFunction.GetPartNumber(), FxModel, false);
            Action.Refresh();
        }

        protected override void OnUnbind()
        {
            this.FxModel = null;
        }

        /// <summary>
        /// An unlisted command name falls through and does nothing.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                case "OpenSettingsEditor":
                    // The editor is modal and owned by the main window, and this call blocks until
                    // it closes.
                    var frm = new LiveEditorUc();
                    frm.BindFunction(FxModel);
                    frm.Owner = Application.Current.MainWindow;
                    frm.ShowDialog();
                    break;
                case "Start":
                    Send(TimerIntervalEnum.Action.StartNow);
                    break;
                case "Stop":
                    Send(TimerIntervalEnum.Action.StopNow);
                    break;
                case "Pause":
                    Send(TimerIntervalEnum.Action.Pause);
                    break;
                case "Restore":
                    Send(TimerIntervalEnum.Action.Restore);
                    break;
                case "SetOn":
                    Send(TimerIntervalEnum.Action.ForceOn);
                    break;
                case "SetOff":
                    Send(TimerIntervalEnum.Action.ForceOff);
                    break;
                case "Custom":
                    // Sends whatever action the user picked in the action panel. Only positive
                    // codes are sent, so 0, a negative code or a result that is not an ActionInt
                    // does nothing. The code is cast as it is, so a picked code of 3 goes out as
                    // action 3.
                    if (Action != null)
                    {
                        var parm = Action.SaveAndGetCommand() as ActionInt;
                        
                        if (parm != null)
                        {
                            if (parm.Action > 0)
                            {
                                Send((TimerIntervalEnum.Action)parm.Action);
                            }
                        }
                    }
                    break;
            }
            
        }

        void Send(TimerIntervalEnum.Action action)
        {
            // The action code is stored in the parameter's content first, and only the parameter's
            // id is then handed to OptManager.
            FxModel.Action.Content.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }
        
        private string state;
        public string State
        {
            get => state;
            set
            {
                if (string.Equals(state, value, StringComparison.Ordinal)) return;
                state = value;
                OnPropertyChanged();
            }
        }
        
        private string timerRunning;
        public string TimerRunning
        {
            get => timerRunning;
            set
            {
                if (string.Equals(timerRunning, value, StringComparison.Ordinal)) return;
                timerRunning = value;
                OnPropertyChanged();
            }
        }

        protected override void OnUpdateLive()
        {
            State = GetValueStr(FxModel.Status.State);
            TimerRunning = GetValueStr(FxModel.Status.TimerIntervalLive);
        }
    }
}
