/*
 * Presents one analog output function in the detail panel. OnBind resolves the function model,
 * caches localized captions and builds the action panel. OnUpdateLive is polled to copy live
 * status values into string properties bound by the view, and OnCmdExexute turns view command
 * strings into editors or controller writes. Every path reads FxModel, so OnBind must run before
 * polling or commands, and OnUnbind clears it. Controller writes store values in the model's
 * Action parameters and then call OptManager.SendParameterDataToController with that parameter's
 * id.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;
using System;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.Windows.RtcLocalEditor;
using FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.MainPanel.DetailFunction.DctOutputAnalog
{
#pragma warning disable CS8618 // Non-nullable field 'xxx' must contain a value when exiting constructor. Consider adding the 'required' modifier or declaring as nullable.
    public class DctOutputAnalogViewModel : DetailFunctionBase
    {
        /// <summary>
        /// Typed function model, set by OnBind and nulled by OnUnbind; it is public, so other code
        /// can read it while the view model is bound.
        /// </summary>
        public FnDctOutputAnalog FxModel;
        #region Properties
        /// <summary>
        /// Every setter below skips OnPropertyChanged when the value is unchanged, so repeated
        /// polling with stable readings raises no binding updates.
        /// </summary>
        private string _State; public string State { get { return _State; } set { if (string.Equals(_State, value)) return; _State = value; OnPropertyChanged(nameof(State)); } }
        private string _ValueOutput; public string ValueOutput { get { return _ValueOutput; } set { if (string.Equals(_ValueOutput, value)) return; _ValueOutput = value; OnPropertyChanged(nameof(ValueOutput)); } }
        private string _ValueInput; public string ValueInput { get { return _ValueInput; } set { if (string.Equals(_ValueInput, value)) return; _ValueInput = value; OnPropertyChanged(nameof(ValueInput)); } }
        private string _ValueForce; public string ValueForce { get { return _ValueForce; } set { if (string.Equals(_ValueForce, value)) return; _ValueForce = value; OnPropertyChanged(nameof(ValueForce)); } }
        private string _ValueDisable; public string ValueDisable { get { return _ValueDisable; } set { if (string.Equals(_ValueDisable, value)) return; _ValueDisable = value; OnPropertyChanged(nameof(ValueDisable)); } }
        private string _TimerDisable; public string TimerDisable { get { return _TimerDisable; } set { if (string.Equals(_TimerDisable, value)) return; _TimerDisable = value; OnPropertyChanged(nameof(TimerDisable)); } }
        private string _TimerRefresh; public string TimerRefresh { get { return _TimerRefresh; } set { if (string.Equals(_TimerRefresh, value)) return; _TimerRefresh = value; OnPropertyChanged(nameof(TimerRefresh)); } }
        /// <summary>
        /// The *Txt properties hold localized captions filled once at bind time; the matching plain
        /// properties hold live values refreshed by polling.
        /// </summary>
        private string _ValueOutputTxt; public string ValueOutputTxt { get { return _ValueOutputTxt; } set { if (string.Equals(_ValueOutputTxt, value)) return; _ValueOutputTxt = value; OnPropertyChanged(nameof(ValueOutputTxt)); } }
        private string _ValueInputTxt; public string ValueInputTxt { get { return _ValueInputTxt; } set { if (string.Equals(_ValueInputTxt, value)) return; _ValueInputTxt = value; OnPropertyChanged(nameof(ValueInputTxt)); } }
        private string _ValueForceTxt; public string ValueForceTxt { get { return _ValueForceTxt; } set { if (string.Equals(_ValueForceTxt, value)) return; _ValueForceTxt = value; OnPropertyChanged(nameof(ValueForceTxt)); } }
        private string _ValueDisableTxt; public string ValueDisableTxt { get { return _ValueDisableTxt; } set { if (string.Equals(_ValueDisableTxt, value)) return; _ValueDisableTxt = value; OnPropertyChanged(nameof(ValueDisableTxt)); } }
        private string _TimerDisableTxt; public string TimerDisableTxt { get { return _TimerDisableTxt; } set { if (string.Equals(_TimerDisableTxt, value)) return; _TimerDisableTxt = value; OnPropertyChanged(nameof(TimerDisableTxt)); } }
        private string _TimerRefreshTxt; public string TimerRefreshTxt { get { return _TimerRefreshTxt; } set { if (string.Equals(_TimerRefreshTxt, value)) return; _TimerRefreshTxt = value; OnPropertyChanged(nameof(TimerRefreshTxt)); } }
        /// <summary>
        /// Starts Collapsed and becomes Visible only after OnBind or a poll finds the OnlyOutput
        /// flag clear.
        /// </summary>
        private Visibility _InputVisibility = Visibility.Collapsed; public Visibility InputVisibility { get { return _InputVisibility; } set { if (_InputVisibility == value) return; _InputVisibility = value; OnPropertyChanged(nameof(InputVisibility)); } }

        #endregion

        #region Events binding
        protected override void OnBind(IFunction iFun)
        {
            // The as cast gives null when iFun does not resolve to FnDctOutputAnalog, and the next
            // line dereferences it, so only analog output functions may be bound here.
            FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnDctOutputAnalog;
            ValueOutputTxt = FxModel.Status.ValueOutput.LocalizationKey.Localize();
            ValueInputTxt = FxModel.Status.ValueInput.LocalizationKey.Localize();
            ValueForceTxt = FxModel.Status.ValueForce.LocalizationKey.Localize();
            ValueDisableTxt = FxModel.Status.ValueDisable.LocalizationKey.Localize();
            TimerRefreshTxt = FxModel.Status.TimerRefreshLive.LocalizationKey.Localize();
            TimerDisableTxt = FxModel.Status.TimerDisableLive.LocalizationKey.Localize();
            // The Custom command later expects an ActionWithArgument back from this panel, holding
            // an action code and a text value.
            BaseAction cmd = new ActionWithArgument();
            this.Action = new ActionPanelViewModel(cmd, FxModel.RawFunction.GetPartNumber(), FxModel);
            Action.Refresh();


            // Flags is read as a bit set, and the input row is hidden when OnlyOutput is set.
            // OnUpdateLive repeats this check, so a flag change made after binding shows up on the
            // next poll.
            DctOutputAnalogEnum.ConfigFlagsEnum flags = (DctOutputAnalogEnum.ConfigFlagsEnum) FxModel.Settings.Flags.Value;
            this.InputVisibility = ((flags & DctOutputAnalogEnum.ConfigFlagsEnum.OnlyOutput) == DctOutputAnalogEnum.ConfigFlagsEnum.OnlyOutput) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Only the model reference is dropped; captions and the last live values stay in the
        /// properties until the next bind overwrites them.
        /// </summary>
        protected override void OnUnbind()
        {
            FxModel = null;
        }

        /// <summary>
        /// Dispatches on the command string sent by the view; unknown strings fall to default and
        /// do nothing.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                // The editor is modal and owned by the main window, so ShowDialog blocks here
                // until it closes.
                case "OpenSettingsEditor":
                    LiveEditorUc liveEditor = new LiveEditorUc();
                    liveEditor.BindFunction(FxModel);
                    liveEditor.Owner= Application.Current.MainWindow;
                    liveEditor.ShowDialog();
                    break;
                case "OpenRtcLocal":
                    RtcLocalEditor rtcLocalEditor = new RtcLocalEditor();
                    rtcLocalEditor.BindFunction(FxModel.RtcLocal, FxModel);
                    rtcLocalEditor.ShowDialog();
                    break;
                // The refresh and toggle commands write a fixed action code without touching
                // Argument, so the controller receives whatever Argument was last stored.
                case "Refresh":
                    Send(DctOutputAnalogEnum.Action.RequestReloadDataFromDevice);
                    break;
                case "DisableToggle":
                    Send(DctOutputAnalogEnum.Action.ToggleDisable);
                    break;
                case "ForceToggle":
                    Send(DctOutputAnalogEnum.Action.ToggleForceControl);
                    break;
                case "Custom":
                    
                    if (Action != null)
                    {
                        // Reads the command back from the action panel; a result that is not an
                        // ActionWithArgument is ignored.
                        BaseAction act = Action.SaveAndGetCommand();
                        if (act is ActionWithArgument action)
                        {
                            // Only positive action codes are sent, and a code of 0 or below writes
                            // nothing. Action and Argument are both written before the single
                            // send, so the controller gets them as a pair.
                            if (action.Action > 0)
                            {
                                FxModel.Action.Action.Value = action.Action;
                                FxModel.Action.Argument.Value = OptionHelper.DoubleFromString(action.Value);
                                OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);

                            }

                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes only the action code, then asks OptManager to push the action parameter,
        /// identified by its ParameterId, to the controller.
        /// </summary>
        private void Send(DctOutputAnalogEnum.Action action)
        {
            FxModel.Action.Action.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }


        #endregion

        #region Polling update live
        /// <summary>
        /// Runs on each poll and recomputes every displayed value from the model's current status.
        /// </summary>
        protected override void OnUpdateLive()
        {
            State = GetValueStr(FxModel.Status.State); 
            // The analog values are formatted by DetailFunctionHelper using the configured
            // Resolution, the same way for the output, input, force and disable values.
            ValueOutput = DetailFunctionHelper.GetCurrentLiveValue(FxModel.Status.ValueOutput, FxModel.Settings.Resolution.Value);
            ValueInput= DetailFunctionHelper.GetCurrentLiveValue(FxModel.Status.ValueInput, FxModel.Settings.Resolution.Value);
            ValueForce= DetailFunctionHelper.GetCurrentLiveValue(FxModel.Status.ValueForce, FxModel.Settings.Resolution.Value);
            ValueDisable= DetailFunctionHelper.GetCurrentLiveValue(FxModel.Status.ValueDisable, FxModel.Settings.Resolution.Value);
            // The timers and State go through the base GetValueStr rather than the
            // resolution-aware formatter.
            TimerDisable = GetValueStr(FxModel.Status.TimerDisableLive);
            TimerRefresh = GetValueStr(FxModel.Status.TimerRefreshLive);
            DctOutputAnalogEnum.ConfigFlagsEnum flags = (DctOutputAnalogEnum.ConfigFlagsEnum)FxModel.Settings.Flags.Value;
            this.InputVisibility = ((flags & DctOutputAnalogEnum.ConfigFlagsEnum.OnlyOutput) == DctOutputAnalogEnum.ConfigFlagsEnum.OnlyOutput) ? Visibility.Collapsed : Visibility.Visible;

        }
        #endregion
    }

}
