/*
 * Presents one digital output function in the detail panel, using the same bind, poll and command
 * cycle as the analog view model but with on/off readings. OnBind resolves FnDctOutputDigital,
 * caches localized captions and builds a multistate action panel. OnUpdateLive turns each status
 * value into a label through GetLabel, and OnCmdExexute opens editors or writes an action code to
 * the controller. FxModel is shared by all of these and by GetLabel, so each needs a prior OnBind.
 */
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
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital;
using FENTATIA.UI.FunctionManagers.FxDctOutputDigital.LiveEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.Windows.RtcLocalEditor;

namespace FENTATIA.UI.MainPanel.DetailFunction.DctOutputDigital
{
#pragma warning disable CS8618 // Non-nullable field 'xxx' must contain a value when exiting constructor. Consider adding the 'required' modifier or declaring as nullable.
    public class DctOutputDigitalViewModel : DetailFunctionBase
    {
        /// <summary>
        /// Typed model held between OnBind and OnUnbind; polling, commands and GetLabel all read
        /// it.
        /// </summary>
        public FnDctOutputDigital FxModel;
        #region Properties
        /// <summary>
        /// Setters compare with string.Equals and return early, so a poll that reads the same
        /// values raises no PropertyChanged.
        /// </summary>
        private string _State; public string State { get { return _State; } set { if (string.Equals(_State, value)) return; _State = value; OnPropertyChanged(nameof(State)); } }
        private string _ValueOutput; public string ValueOutput { get { return _ValueOutput; } set { if (string.Equals(_ValueOutput, value)) return; _ValueOutput = value; OnPropertyChanged(nameof(ValueOutput)); } }
        private string _ValueInput; public string ValueInput { get { return _ValueInput; } set { if (string.Equals(_ValueInput, value)) return; _ValueInput = value; OnPropertyChanged(nameof(ValueInput)); } }
        private string _ValueForce; public string ValueForce { get { return _ValueForce; } set { if (string.Equals(_ValueForce, value)) return; _ValueForce = value; OnPropertyChanged(nameof(ValueForce)); } }
        private string _ValueDisable; public string ValueDisable { get { return _ValueDisable; } set { if (string.Equals(_ValueDisable, value)) return; _ValueDisable = value; OnPropertyChanged(nameof(ValueDisable)); } }
        private string _TimerDisable; public string TimerDisable { get { return _TimerDisable; } set { if (string.Equals(_TimerDisable, value)) return; _TimerDisable = value; OnPropertyChanged(nameof(TimerDisable)); } }
        private string _TimerRefresh; public string TimerRefresh { get { return _TimerRefresh; } set { if (string.Equals(_TimerRefresh, value)) return; _TimerRefresh = value; OnPropertyChanged(nameof(TimerRefresh)); } }
        private string _ValueOutputTxt; public string ValueOutputTxt { get { return _ValueOutputTxt; } set { if (string.Equals(_ValueOutputTxt, value)) return; _ValueOutputTxt = value; OnPropertyChanged(nameof(ValueOutputTxt)); } }
        private string _ValueInputTxt; public string ValueInputTxt { get { return _ValueInputTxt; } set { if (string.Equals(_ValueInputTxt, value)) return; _ValueInputTxt = value; OnPropertyChanged(nameof(ValueInputTxt)); } }
        private string _ValueForceTxt; public string ValueForceTxt { get { return _ValueForceTxt; } set { if (string.Equals(_ValueForceTxt, value)) return; _ValueForceTxt = value; OnPropertyChanged(nameof(ValueForceTxt)); } }
        private string _ValueDisableTxt; public string ValueDisableTxt { get { return _ValueDisableTxt; } set { if (string.Equals(_ValueDisableTxt, value)) return; _ValueDisableTxt = value; OnPropertyChanged(nameof(ValueDisableTxt)); } }
        private string _TimerDisableTxt; public string TimerDisableTxt { get { return _TimerDisableTxt; } set { if (string.Equals(_TimerDisableTxt, value)) return; _TimerDisableTxt = value; OnPropertyChanged(nameof(TimerDisableTxt)); } }
        private string _TimerRefreshTxt; public string TimerRefreshTxt { get { return _TimerRefreshTxt; } set { if (string.Equals(_TimerRefreshTxt, value)) return; _TimerRefreshTxt = value; OnPropertyChanged(nameof(TimerRefreshTxt)); } }
        /// <summary>
        /// Collapsed until OnBind or a poll finds the F01_WriteByCommandOnly flag clear.
        /// </summary>
        private Visibility _InputVisibility = Visibility.Collapsed; public Visibility InputVisibility { get { return _InputVisibility; } set { if (_InputVisibility == value) return; _InputVisibility = value; OnPropertyChanged(nameof(InputVisibility)); } }

        #endregion

        #region Events binding
        protected override void OnBind(IFunction iFun)
        {
            // The as cast yields null if iFun is not a digital output function, and the following
            // line would then throw on it.
            FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnDctOutputDigital;
            ValueOutputTxt = FxModel.Status.ValueOutput.LocalizationKey.Localize();
            ValueInputTxt = FxModel.Status.ValueInput.LocalizationKey.Localize();
            ValueForceTxt = FxModel.Status.ValueForce.LocalizationKey.Localize();
            ValueDisableTxt = FxModel.Status.ValueDisable.LocalizationKey.Localize();
            TimerRefreshTxt = FxModel.Status.TimerRefreshLive.LocalizationKey.Localize();
            TimerDisableTxt = FxModel.Status.TimerDisableLive.LocalizationKey.Localize();
            // ActionMultistate is the panel's command type here, and the Custom case accepts only
            // this type back.
            BaseAction cmd = new ActionMultistate();
            this.Action = new ActionPanelViewModel(cmd, FxModel.RawFunction.GetPartNumber(), FxModel);
            Action.Refresh();

            // The input row is hidden when F01_WriteByCommandOnly is set. Each poll repeats this
            // check, so later flag changes take effect.
            FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital.DctOutputDigitalEnum.ConfigFlagsEnum flags = (FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital.DctOutputDigitalEnum.ConfigFlagsEnum)FxModel.Settings.Flags.Value;
            this.InputVisibility = ((flags & DctOutputDigitalEnum.ConfigFlagsEnum.F01_WriteByCommandOnly) == DctOutputDigitalEnum.ConfigFlagsEnum.F01_WriteByCommandOnly) ? Visibility.Collapsed: Visibility.Visible;

        }

        protected override void OnUnbind()
        {
            // Only the model is released; the displayed strings remain until the next bind.
            FxModel = null;
        }

        /// <summary>
        /// Unknown command strings fall to default and do nothing.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                case "OpenSettingsEditor":
                    LiveEditorUc liveEditor = new LiveEditorUc();
                    liveEditor.BindFunction(FxModel);
                    // The main window owns the modal editor, and ShowDialog blocks until it
                    // closes.
                    liveEditor.Owner = Application.Current.MainWindow;
                    liveEditor.ShowDialog();
                    break;
                // The RTC editor receives both the RtcLocal section and the whole model.
                case "OpenRtcLocal":
                    RtcLocalEditor rtcLocalEditor = new RtcLocalEditor();
                    rtcLocalEditor.BindFunction(FxModel.RtcLocal, FxModel);
                    rtcLocalEditor.ShowDialog();
                    break;
                case "Refresh":
                    // The fixed commands use codes from DctOutputAnalogEnum.Action, which Send
                    // casts to int; Argument keeps its last written value.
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
                        // A command that is not an ActionMultistate is ignored.
                        BaseAction act = Action.SaveAndGetCommand();
                        if (act is ActionMultistate action)
                        {
                            // Only positive codes are sent, so Action 0 writes nothing. Value is
                            // assigned to Argument directly, whereas the analog view model parses
                            // it from a string.
                            if (action.Action > 0)
                            {
                                FxModel.Action.Action.Value = action.Action;
                                FxModel.Action.Argument.Value = action.Value;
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
        /// Writes only the action code and pushes the action parameter to the controller by its
        /// ParameterId.
        /// </summary>
        private void Send(DctOutputAnalogEnum.Action action)
        {   
            FxModel.Action.Action.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }


        #endregion

        #region Polling update live
        /// <summary>
        /// Runs on each poll and rebuilds every displayed value from the current model status.
        /// </summary>
        protected override void OnUpdateLive()
        {
            State = GetValueStr(FxModel.Status.State);
            // Any nonzero CurrentValue counts as on: 0 gives the off label, while 1 and 5 both
            // give the on label.
            ValueOutput = GetLabel(FxModel.Status.ValueOutput.CurrentValue != 0);
            ValueInput = GetLabel(FxModel.Status.ValueInput.CurrentValue != 0);
            ValueForce= GetLabel(FxModel.Status.ValueForce.CurrentValue != 0);
            ValueDisable = GetLabel(FxModel.Status.ValueDisable.CurrentValue != 0);
            // The timers and State are formatted by the base GetValueStr.
            TimerRefresh = GetValueStr(FxModel.Status.TimerRefreshLive);
            TimerDisable= GetValueStr(FxModel.Status.TimerDisableLive);
            FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital.DctOutputDigitalEnum.ConfigFlagsEnum flags = (FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital.DctOutputDigitalEnum.ConfigFlagsEnum)FxModel.Settings.Flags.Value;
            this.InputVisibility = ((flags & DctOutputDigitalEnum.ConfigFlagsEnum.F01_WriteByCommandOnly) == DctOutputDigitalEnum.ConfigFlagsEnum.F01_WriteByCommandOnly) ? Visibility.Collapsed : Visibility.Visible;

        }
        /// <summary>
        /// Maps a boolean reading to the configured labels: Items[0] for off and Items[1] for on,
        /// each trimmed. Labels must hold at least two items or the indexing throws.
        /// </summary>
        protected  string GetLabel(bool val)
        {
            string offLabel = FxModel.Settings.Labels.Items[0].Trim();
            string onLabel = FxModel.Settings.Labels.Items[1].Trim();
            
            // Blank labels fall back to digits. With Items " Open " and "  ", false gives "Open"
            // and true gives "1"; with both blank, the result is "0" or "1".
            if (offLabel == "")
                offLabel = "0";
            if (onLabel == "")
                onLabel = "1";


            if (!val)
                return offLabel;
            else
                return onLabel;

        }

    

        #endregion


    }

}
