/*
 * Drives a recycle timer function from its detail panel and shows its live state along with its on
 * and off timer values. OnBind resolves the function as an FnTimerRecycle and wraps a new
 * ActionInt in an action panel. OnCmdExexute turns a command name into a TimerRecycleEnum action,
 * and Send writes it into the function's Action parameter before passing that parameter's id to
 * OptManager for sending. OnUpdateLive refreshes State, OnRunning and OffRunning. Commands and
 * live updates read FxModel, so they need a prior OnBind and must not follow OnUnbind, which sets
 * it to null.
 */
using System;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle;
using FENTATIA.UI.FunctionManagers.FxTimerRecycle.LiveEditor;
using TimerRecycleEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle.TimerRecycleEnum;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.MainPanel.DetailFunction.TimerRecycle
{
    public class TimerRecycleViewModel:DetailFunctionBase
    {
        public FnTimerRecycle FxModel;
        
        protected override void OnBind(IFunction iFun)
        {
            // If the function does not resolve to an FnTimerRecycle, FxModel is null and building
            // the action panel throws.
            this.FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnTimerRecycle;
            BaseAction action = new ActionInt();
            Action = new ActionPanelViewModel(action, FxModel.RawFunction.GetPartNumber(), FxModel, false);
            Action.Refresh();
        }

        protected override void OnUnbind()
        {
            this.FxModel = null;
        }

        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                // Opens the live settings editor as a modal dialog over the main window, blocking
                // until the user closes it.
                case "OpenSettingsEditor":
                    var frm = new LiveEditorUc();
                    frm.BindFunction(FxModel);
                    frm.Owner = Application.Current.MainWindow;
                    frm.ShowDialog();
                    break;
                // Each fixed button name sends one named action; a name not listed here is
                // ignored.
                case "Start":
                    Send(TimerRecycleEnum.Action.A00Start);
                    break;
                case "Stop":
                    Send(TimerRecycleEnum.Action.A01Stop);
                    break;
                case "Pause":
                    Send(TimerRecycleEnum.Action.A03Pause);
                    break;
                case "Restore":
                    Send(TimerRecycleEnum.Action.A04Restore);
                    break;
                case "SetOn":
                    Send(TimerRecycleEnum.Action.A06SetOutOn);
                    break;
                case "SetOff":
                    Send(TimerRecycleEnum.Action.A07SetOutOff);
                    break;
                case "Custom":
                    // Only a positive code from the action panel is sent, cast to the enum as it
                    // is. A zero or negative code, or a result that is not an ActionInt, sends
                    // nothing.
                    if (Action != null)
                    {
                        var parm = Action.SaveAndGetCommand() as ActionInt;
                        
                        if (parm != null)
                        {
                            if (parm.Action > 0)
                            {
                                Send((TimerRecycleEnum.Action)parm.Action);
                            }
                        }
                    }
                    break;
            }
            
        }

        void Send(TimerRecycleEnum.Action action)
        {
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
        
        private string onRunning;
        public string OnRunning
        {
            get => onRunning;
            set
            {
                if (string.Equals(onRunning, value, StringComparison.Ordinal)) return;
                onRunning = value;
                OnPropertyChanged();
            }
        }
        
        private string offRunning;
        public string OffRunning
        {
            get => offRunning;
            set
            {
                if (string.Equals(offRunning, value, StringComparison.Ordinal)) return;
                offRunning = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each call reads all three values from the bound function's status.
        /// </summary>
        protected override void OnUpdateLive()
        {
            State = GetValueStr(FxModel.Status.State);
            OnRunning = GetValueStr(FxModel.Status.TimerRecycleOn);
            OffRunning = GetValueStr(FxModel.Status.TimerRecycleOff);
        }
    }
}
