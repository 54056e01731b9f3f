/*
 * Runs the intruder-main detail panel by resolving the bound function to an FnIntruderMain,
 * showing its state and reset-timer status, and turning view commands into action codes or editor
 * dialogs. OnBind builds an integer-action panel. OnCmdExexute either opens the settings or RTC
 * editor modally, or hands an IntruderMainEnum code to Send, which writes it to the action
 * parameter and pushes that parameter through OptManager. FxModel holds the bound model between
 * bind and unbind.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain;
using System.Windows;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxIntruderMain.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.Windows.RtcLocalEditor;

namespace FENTATIA.UI.MainPanel.DetailFunction.IntruderMain
{
    public class IntruderMainViewModel : DetailFunctionBase
    {
        public FnIntruderMain FxModel;

        private string state;
        private string resetTimeoutRunning;

        /// <summary>
        /// Early returns on ordinal equality keep periodic refreshes from raising redundant change
        /// notifications.
        /// </summary>
        public string State { get => state; set { if (string.Equals(state, value, System.StringComparison.Ordinal)) { return; } state = value; OnPropertyChanged(nameof(State)); } }
        public string ResetTimeoutRunning { get => resetTimeoutRunning; set { if (string.Equals(resetTimeoutRunning, value, System.StringComparison.Ordinal)) { return; } resetTimeoutRunning = value; OnPropertyChanged(nameof(ResetTimeoutRunning)); } }

        protected override void OnBind(IFunction iFun)
        {
            // Requires the resolved function to be an FnIntruderMain, since the lines after it use
            // FxModel unchecked.
            FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnIntruderMain;

            // ActionInt carries only an action code, which matches Send writing nothing but that
            // code.
            BaseAction beh = new ActionInt();
            Action = new ActionPanelViewModel(beh, FxModel.RawFunction.GetPartNumber(), FxModel, false);

            Action.Refresh();
        }

        protected override void OnUnbind()
        {
            FxModel = null;
        }

        /// <summary>
        /// Command strings must exactly match the view's parameters (here the acknowledge command
        /// is "AlarmAck"), and anything else is ignored.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                case "OpenSettingsEditor":
                    var liveEditor = new LiveEditorUc();
                    liveEditor.BindFunction(this.FxModel);
                    liveEditor.Owner = Application.Current.MainWindow;
                    liveEditor.ShowDialog();
                    break;

                case "OpenRtcLocal":
                    var editor = new RtcLocalEditor();
                    // The editor receives both the RtcLocal block and the function model that owns
                    // it.
                    editor.BindFunction(this.FxModel.RtcLocal, this.FxModel);
                    editor.ShowDialog();
                    break;

                case "SetArming":
                    Send(IntruderMainEnum.Action.Arming);
                    break;

                case "SetDisarming":
                    Send(IntruderMainEnum.Action.Disarming);
                    break;

                case "AlarmAck":
                    Send(IntruderMainEnum.Action.Ack);
                    break;

                case "ResetToggleTimeout":
                    Send(IntruderMainEnum.Action.ResetTimeout);
                    break;

                case "ToggleForceOn":
                    Send(IntruderMainEnum.Action.DisableOn);
                    break;

                case "ToggleForceOff":
                    Send(IntruderMainEnum.Action.DisableOff);
                    break;

                case "Custom":
                    if (Action != null)
                    {
                        var act = Action.SaveAndGetCommand() as ActionInt;
                        if (act != null && act.Action > 0)
                        {
                            // The cast does not check enum membership, so any positive code from
                            // the panel is sent as is, while zero or negative codes are dropped.
                            Send((IntruderMainEnum.Action)act.Action);
                        }
                    }
                    break;
            }
        }

        private void Send(IntruderMainEnum.Action action)
        {
            FxModel.Action.Content.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }

        /// <summary>
        /// Reads only State and TimerResetLive, so these are the only two live fields this panel
        /// refreshes.
        /// </summary>
        protected override void OnUpdateLive()
        {
            State = GetValueStr(FxModel.Status.State);
            ResetTimeoutRunning = GetValueStr(FxModel.Status.TimerResetLive);
        }
    }
}
