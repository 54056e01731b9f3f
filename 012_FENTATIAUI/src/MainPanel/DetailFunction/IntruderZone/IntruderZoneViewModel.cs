/*
 * Runs the intruder-zone detail panel by binding to an FnIntruderZone, exposing its state, lamp
 * and four running timers as strings, and turning view commands into IntruderZoneEnum action codes
 * or editor dialogs. OnBind resolves the model and builds an integer-action panel. OnCmdExexute
 * routes every code through Send, which stores it in the action parameter and pushes that
 * parameter to the controller. OnUpdateLive re-reads the status on each live update. FxModel is
 * the shared state between OnBind and OnUnbind.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone;
using System.Windows;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.FxIntruderZone.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.Windows.RtcLocalEditor;

namespace FENTATIA.UI.MainPanel.DetailFunction.IntruderZone
{
    public class IntruderZoneViewModel : DetailFunctionBase
    {
        /// <summary>
        /// Dereferenced without checks by commands and live updates, so it is valid only while
        /// bound.
        /// </summary>
        public FnIntruderZone FxModel;

        private string state;
        private string lamp;
        private string runningTimerArming;
        private string runningTimerDisarming;
        private string runningTimerSiren;
        private string runningTimerReset;

        /// <summary>
        /// Each setter skips equal text (ordinal), so PropertyChanged fires only when a refreshed
        /// value differs.
        /// </summary>
        public string State { get => state; set { if (string.Equals(state, value, System.StringComparison.Ordinal)) { return; } state = value; OnPropertyChanged(nameof(State)); } }
        public string Lamp { get => lamp; set { if (string.Equals(lamp, value, System.StringComparison.Ordinal)) { return; } lamp = value; OnPropertyChanged(nameof(Lamp)); } }
        public string RunningTimerArming { get => runningTimerArming; set { if (string.Equals(runningTimerArming, value, System.StringComparison.Ordinal)) { return; } runningTimerArming = value; OnPropertyChanged(nameof(RunningTimerArming)); } }
        public string RunningTimerDisarming { get => runningTimerDisarming; set { if (string.Equals(runningTimerDisarming, value, System.StringComparison.Ordinal)) { return; } runningTimerDisarming = value; OnPropertyChanged(nameof(RunningTimerDisarming)); } }
        public string RunningTimerSiren { get => runningTimerSiren; set { if (string.Equals(runningTimerSiren, value, System.StringComparison.Ordinal)) { return; } runningTimerSiren = value; OnPropertyChanged(nameof(RunningTimerSiren)); } }
        public string RunningTimerReset { get => runningTimerReset; set { if (string.Equals(runningTimerReset, value, System.StringComparison.Ordinal)) { return; } runningTimerReset = value; OnPropertyChanged(nameof(RunningTimerReset)); } }

        /// <summary>
        /// Requires GetAsPredefinedFunction to yield an FnIntruderZone, because FxModel is
        /// dereferenced right after without a check.
        /// </summary>
        protected override void OnBind(IFunction iFun)
        {
            // 機能インスタンスを取得
            FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnIntruderZone;

            // ActionInt provides only an action code, which the Custom branch passes to Send.
            BaseAction beh = new ActionInt();
            Action = new ActionPanelViewModel(beh, FxModel.RawFunction.GetPartNumber(), FxModel, false);

            Action.Refresh();
        }

        protected override void OnUnbind()
        {
            FxModel = null;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, and this panel expects "SetAck" for acknowledge;
        /// unknown strings do nothing.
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
                    // The RTC editor gets the zone's RtcLocal block together with its owning
                    // model.
                    editor.BindFunction(this.FxModel.RtcLocal, this.FxModel);
                    editor.ShowDialog();
                    break;

                case "SetArming":
                    Send(IntruderZoneEnum.Action.Arming);
                    break;

                case "SetDisarming":
                    Send(IntruderZoneEnum.Action.Disarming);
                    break;

                case "SetAck":
                    Send(IntruderZoneEnum.Action.Ack);
                    break;

                case "ResetToggleTimeout":
                    Send(IntruderZoneEnum.Action.ResetTimeout);
                    break;

                case "ToggleForceOn":
                    Send(IntruderZoneEnum.Action.DisableOn);
                    break;

                case "ToggleForceOff":
                    Send(IntruderZoneEnum.Action.DisableOff);
                    break;

                case "Custom":
                    if (Action != null)
                    {
                        var act = Action.SaveAndGetCommand() as ActionInt;
                        if (act != null && act.Action > 0)
                        {
                            // Casting to the enum does not validate the number, so any positive
                            // code is sent unchanged, and codes of zero or below are skipped.
                            Send((IntruderZoneEnum.Action)act.Action);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Every action command ends here: the code goes into Action.Content.Value, then the
        /// parameter named by Action.ParameterId is pushed to the controller.
        /// </summary>
        private void Send(IntruderZoneEnum.Action action)
        {
            FxModel.Action.Content.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }

        /// <summary>
        /// Refreshes all six display strings: the lamp text comes from
        /// IntruderZoneEnum.GetLampStateEString and the rest through GetValueStr.
        /// </summary>
        protected override void OnUpdateLive()
        {
            State = GetValueStr(FxModel.Status.State);
            Lamp = IntruderZoneEnum.GetLampStateEString(FxModel.Status.Lamp.CurrentValue);
            RunningTimerArming = GetValueStr(FxModel.Status.TimerArmingLive);
            RunningTimerDisarming = GetValueStr(FxModel.Status.TimerDisarmingLive);
            RunningTimerSiren = GetValueStr(FxModel.Status.TimerSirenLive);
            RunningTimerReset = GetValueStr(FxModel.Status.TimerResetLive);
        }
    }
}
