/*
 * Alarm detail view model. On bind it resolves the function as an FnAlarm and builds an action
 * panel from it. Commands either open editors on that model or write an alarm action code into its
 * action parameter and send that parameter to the controller. Each live update copies the alarm
 * status into string and visibility properties for display. FxModel is shared by all these paths
 * and cleared on unbind, so command handling and live updates expect a bind to have happened
 * first.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm;
using System;
using System.Windows;


using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.UI.FunctionManagers.FxAlarm.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.Windows.RtcLocalEditor;

namespace FENTATIA.UI.MainPanel.DetailFunction.Alarm
{
    public class AlarmViewModel : DetailFunctionBase
    {
        /// <summary>
        /// Set by OnBind and reset to null by OnUnbind; the members below read it without checking
        /// for null.
        /// </summary>
        public FnAlarm FxModel;

        protected override void OnBind(IFunction iFun)
        {
            // The function must resolve to an FnAlarm, because the panel setup below reads
            // FxModel.RawFunction.
            this.FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnAlarm;

            // A fresh ActionInt backs the custom action panel, and the Custom command later reads
            // the chosen action back through SaveAndGetCommand.
            var action = new ActionInt();
            this.Action = new ActionPanelViewModel(action, this.FxModel.RawFunction.GetPartNumber(), this.FxModel, false);
            Action.Refresh();

        }

        protected override void OnUnbind()
        {
            this.FxModel = null;
        }

        /// <summary>
        /// Dispatches on the command string; a parameter that matches no case does nothing.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                case "OpenSettingsEditor":
                    LiveEditorUc _uc = new LiveEditorUc();
                    _uc.BindFunction(FxModel);
                    // The main window becomes the editor's owner before ShowDialog, and the editor
                    // is bound to the current model first.
                    _uc.Owner = Application.Current.MainWindow;
                    _uc.ShowDialog();
                    break;

                case "OpenRtcLocal":
                    RtcLocalEditor _uc2 = new RtcLocalEditor();
                    // The RTC editor gets both the model's RtcLocal part and the whole model.
                    _uc2.BindFunction(FxModel.RtcLocal, FxModel);
                    _uc2.ShowDialog();
                    break;
                // Each of these cases maps a fixed command to one AlarmEnum action and sends it at
                // once through Send.
                case "SetAck":
                    Send(AlarmEnum.Action.AlarmAck);
                    break;
                case "ResetPulse":
                    Send(AlarmEnum.Action.ResetPulse);
                    break;

                case "ToggleForceOn":
                    Send(AlarmEnum.Action.ForceOn);
                    break;
                case "ToggleForceOff":
                    Send(AlarmEnum.Action.ForceOff);
                    break;

                case "Custom":
                    if (Action != null)
                    {
                        // A command of another type, or an Action of 0 or below, sends nothing.
                        // For example, Action 3 is cast to (AlarmEnum.Action)3 and sent.
                        var conv = Action.SaveAndGetCommand() as ActionInt;
                        if (conv != null && conv.Action > 0)
                            Send((AlarmEnum.Action)conv.Action);
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the action's numeric code into the model's action parameter first, then sends the
        /// parameter with that ParameterId, so the send comes after the new value is stored.
        /// </summary>
        private void Send(AlarmEnum.Action action)
        {
            this.FxModel.Action.Content.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }


        /// <summary>
        /// State through UtcAlarmAck are display strings refreshed by OnUpdateLive; each setter
        /// skips OnPropertyChanged when the string is equal.
        /// </summary>
        private string _State;
        public string State
        {
            get
            {
                return _State;
            }
            set
            {
                if (string.Equals(_State, value))
                    return;

                _State = value;
                OnPropertyChanged("State");
            }
        }

        private string _SirenTimerRunning;
        public string SirenTimerRunning
        {
            get
            {
                return _SirenTimerRunning;
            }
            set
            {
                if (string.Equals(_SirenTimerRunning, value))
                    return;

                _SirenTimerRunning = value;
                OnPropertyChanged("SirenTimerRunning");
            }
        }

        private string _ResetTimerRunning;
        public string ResetTimerRunning
        {
            get
            {
                return _ResetTimerRunning;
            }
            set
            {
                if (string.Equals(_ResetTimerRunning, value))
                    return;

                _ResetTimerRunning = value;
                OnPropertyChanged("ResetTimerRunning");
            }
        }

        private string _Lamp;
        public string Lamp
        {
            get
            {
                return _Lamp;
            }
            set
            {
                if (string.Equals(_Lamp, value))
                    return;

                _Lamp = value;
                OnPropertyChanged("Lamp");
            }

        }

        private string _UtcAlarmOn;
        public string UtcAlarmOn
        {
            get
            {
                return _UtcAlarmOn;
            }
            set
            {
                if (string.Equals(_UtcAlarmOn, value))
                    return;

                _UtcAlarmOn = value;
                OnPropertyChanged("UtcAlarmOn");
            }
        }
        private string _UtcAlarmOff;
        public string UtcAlarmOff
        {
            get
            {
                return _UtcAlarmOff;
            }
            set
            {
                if (string.Equals(_UtcAlarmOff, value))
                    return;

                _UtcAlarmOff = value;
                OnPropertyChanged("UtcAlarmOff");
            }
        }
        private string _UtcAlarmAck;
        public string UtcAlarmAck
        {
            get
            {
                return _UtcAlarmAck;
            }
            set
            {
                if (string.Equals(_UtcAlarmAck, value))
                    return;

                _UtcAlarmAck = value;
                OnPropertyChanged("UtcAlarmAck");
            }
        }



        /// <summary>
        /// Visibility of each timestamp field; Hidden keeps the field's layout slot while its raw
        /// value is 0 or less.
        /// </summary>
        private Visibility v_UtcAlarmOn;
        public Visibility VisibilityUtcAlarmOn
        {
            get
            {
                return v_UtcAlarmOn;
            }
            set
            {
                if (v_UtcAlarmOn == value)
                    return;

                v_UtcAlarmOn = value;
                OnPropertyChanged("VisibilityUtcAlarmOn");
            }
        }

        private Visibility v_UtcAlarmOff;
        public Visibility VisibilityUtcAlarmOff
        {
            get
            {
                return v_UtcAlarmOff;
            }
            set
            {
                if (v_UtcAlarmOff == value)
                    return;

                v_UtcAlarmOff = value;
                OnPropertyChanged("VisibilityUtcAlarmOff");
            }
        }

        private Visibility v_UtcAlarmAck;
        public Visibility VisibilityUtcAlarmAck
        {
            get
            {
                return v_UtcAlarmAck;
            }
            set
            {
                if (v_UtcAlarmAck == value)
                    return;

                v_UtcAlarmAck = value;
                OnPropertyChanged("VisibilityUtcAlarmAck");
            }
        }


        /// <summary>
        /// Reads every status value from FxModel, so it needs a bound model. A timestamp of 0 or
        /// less hides its field, but its text is still updated. For example,
        /// UtcAlarmOn.CurrentValue 0 gives Hidden and 1 gives Visible.
        /// </summary>
        protected override void OnUpdateLive()
        {

            State = GetValueStr(FxModel.Status.State);
            SirenTimerRunning = GetValueStr(FxModel.Status.TimerSiren);
            ResetTimerRunning = GetValueStr(FxModel.Status.TimerReset);
            // Lamp text comes from the enum helper applied to the raw current value, while the
            // other fields use GetValueStr.
            Lamp = AlarmEnum.GetLampStateEString(FxModel.Status.Lamp.CurrentValue);

            VisibilityUtcAlarmOn = (FxModel.Status.UtcAlarmOn.CurrentValue > 0) ? Visibility.Visible : Visibility.Hidden;
            VisibilityUtcAlarmOff = (FxModel.Status.UtcAlarmOff.CurrentValue > 0) ? Visibility.Visible : Visibility.Hidden;
            VisibilityUtcAlarmAck = (FxModel.Status.UtcAlarmAck.CurrentValue > 0) ? Visibility.Visible : Visibility.Hidden;

            UtcAlarmOn = GetValueStr(FxModel.Status.UtcAlarmOn);
            UtcAlarmOff = GetValueStr(FxModel.Status.UtcAlarmOff);
            UtcAlarmAck = GetValueStr(FxModel.Status.UtcAlarmAck);
        }
    }
}
