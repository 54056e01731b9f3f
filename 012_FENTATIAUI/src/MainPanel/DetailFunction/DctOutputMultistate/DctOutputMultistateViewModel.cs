/*
 * Drives the detail panel of a multistate output function: OnBind takes the bound function as
 * FnDctOutputMultistate, fills caption properties from localization keys and builds an action
 * panel around an ActionMultistate command. OnCmdExexute turns command strings from the view into
 * modal editors or into an action code written to FxModel.Action and sent to the controller by its
 * parameter id. OnUpdateLive copies live status into display strings, turning numeric states into
 * label text. FxModel is set on bind and cleared on unbind, so the command and live paths need a
 * bound function.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;
using FENTATIA.UI.FunctionManagers.FxDctOutputMultistate.LiveEditor;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.PanelEditors.ActionPanels;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.UI.Windows.RtcLocalEditor;

namespace FENTATIA.UI.MainPanel.DetailFunction.DctOutputMultistate
{
    public class DctOutputMultistateViewModel : DetailFunctionBase
    {
        /// <summary>
        /// Typed view of the bound function; null before OnBind, after OnUnbind, or when the bound
        /// function is not an FnDctOutputMultistate.
        /// </summary>
        public FnDctOutputMultistate FxModel;

        private string state;
        /// <summary>
        /// Each display property compares with ordinal equality and raises PropertyChanged only on
        /// a real change, so repeated live updates carrying the same text cause no binding refresh.
        /// </summary>
        public string State { get => state; set { if (string.Equals(state, value, StringComparison.Ordinal)) return; state = value; OnPropertyChanged(nameof(State)); } }

        private string valueOutput;
        public string ValueOutput { get => valueOutput; set { if (string.Equals(valueOutput, value, StringComparison.Ordinal)) return; valueOutput = value; OnPropertyChanged(nameof(ValueOutput)); } }

        private string valueForce;
        public string ValueForce { get => valueForce; set { if (string.Equals(valueForce, value, StringComparison.Ordinal)) return; valueForce = value; OnPropertyChanged(nameof(ValueForce)); } }

        private string valueDisable;
        public string ValueDisable { get => valueDisable; set { if (string.Equals(valueDisable, value, StringComparison.Ordinal)) return; valueDisable = value; OnPropertyChanged(nameof(ValueDisable)); } }

        private string timerRefresh;
        public string TimerRefresh { get => timerRefresh; set { if (string.Equals(timerRefresh, value, StringComparison.Ordinal)) return; timerRefresh = value; OnPropertyChanged(nameof(TimerRefresh)); } }

        private string timerDisable;
        public string TimerDisable { get => timerDisable; set { if (string.Equals(timerDisable, value, StringComparison.Ordinal)) return; timerDisable = value; OnPropertyChanged(nameof(TimerDisable)); } }

        private string valueOutputTxt;
        /// <summary>
        /// The Txt properties hold captions set once in OnBind; the matching properties without Txt
        /// hold live values rewritten by OnUpdateLive.
        /// </summary>
        public string ValueOutputTxt { get => valueOutputTxt; set { if (string.Equals(valueOutputTxt, value, StringComparison.Ordinal)) return; valueOutputTxt = value; OnPropertyChanged(nameof(ValueOutputTxt)); } }

        private string valueForceTxt;
        public string ValueForceTxt { get => valueForceTxt; set { if (string.Equals(valueForceTxt, value, StringComparison.Ordinal)) return; valueForceTxt = value; OnPropertyChanged(nameof(ValueForceTxt)); } }

        private string valueDisableTxt;
        public string ValueDisableTxt { get => valueDisableTxt; set { if (string.Equals(valueDisableTxt, value, StringComparison.Ordinal)) return; valueDisableTxt = value; OnPropertyChanged(nameof(ValueDisableTxt)); } }

        private string timerDisableTxt;
        public string TimerDisableTxt { get => timerDisableTxt; set { if (string.Equals(timerDisableTxt, value, StringComparison.Ordinal)) return; timerDisableTxt = value; OnPropertyChanged(nameof(TimerDisableTxt)); } }

        private string timerRefreshTxt;
        public string TimerRefreshTxt { get => timerRefreshTxt; set { if (string.Equals(timerRefreshTxt, value, StringComparison.Ordinal)) return; timerRefreshTxt = value; OnPropertyChanged(nameof(TimerRefreshTxt)); } }

        protected override void OnBind(IFunction iFun)
        {
            FxModel = iFun.GetAsPredefinedFunction() as FnDctOutputMultistate;

            // Captions are read from the status items' own localization keys rather than fixed
            // strings.
            this.ValueOutputTxt = this.FxModel.Status.ValueOutput.LocalizationKey.Localize(null);
            this.ValueForceTxt = this.FxModel.Status.ValueForce.LocalizationKey.Localize(null);
            this.ValueDisableTxt = this.FxModel.Status.ValueDisable.LocalizationKey.Localize(null);
            this.TimerDisableTxt = this.FxModel.Status.TimerDisableLive.LocalizationKey.Localize(null);
            this.TimerRefreshTxt = this.FxModel.Status.TimerRefreshLive.LocalizationKey.Localize(null);

            // The action panel is built around a fresh ActionMultistate together with the raw
            // function's part number and the function itself.
            var command = new ActionMultistate();
            Action = new ActionPanelViewModel(command, FxModel.RawFunction.GetPartNumber(), FxModel);
            Action.Refresh();
        }

        protected override void OnUnbind()
        {
            FxModel = null;
        }

        /// <summary>
        /// The parameter string comes from the view; any string not listed falls through the switch
        /// and does nothing.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                case "OpenSettingsEditor":
                    var liveEditor = new LiveEditorUc();
                    liveEditor.BindFunction(FxModel);
                    // Setting Owner ties the modal live editor to the main window, so it stays
                    // above it while open.
                    liveEditor.Owner = Application.Current.MainWindow;
                    liveEditor.ShowDialog();
                    break;

                case "OpenRtcLocal":
                    var rtcWindow = new RtcLocalEditor();
                    rtcWindow.BindFunction(FxModel.RtcLocal, FxModel);
                    rtcWindow.ShowDialog();
                    break;
                case "Refresh":
                    this.Send(DctOutputAnalogEnum.Action.CmdRefreshValue);
                    break;
                case "DisableToggle":
                    this.Send(DctOutputAnalogEnum.Action.CmdDisableToggle);
                    break;
                case "ForceToggle":
                    this.Send(DctOutputAnalogEnum.Action.CmdForceToggle);
                    break;
                case "Custom":
                    if (Action != null)
                    {
                        // SaveAndGetCommand yields the command edited in the action panel; only an
                        // ActionMultistate with Action above zero is sent, so Action 0 or a
                        // different command type sends nothing.
                        if (Action.SaveAndGetCommand() is ActionMultistate actionCommand && actionCommand.Action > 0)
                        {
                            // Unlike Send, the value is written too, and both are set before the
                            // parameter is sent so the controller gets the new pair.
                            this.FxModel.Action.Action.Value = actionCommand.Action;
                            this.FxModel.Action.Value.Value = actionCommand.Value;
                            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the action code into the action parameter, then asks OptManager to send that
        /// parameter by id; the write must come first or the old code would go out.
        /// </summary>
        private void Send(DctOutputAnalogEnum.Action action)
        {
            this.FxModel.Action.Action.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }

        protected override void OnUpdateLive()
        {
            this.State = GetValueStr(FxModel.Status.State);
            // Each of the three live values looks up the label whose key equals its current value;
            // a blank or whitespace label falls back to the key, e.g. current 2 with label ""
            // shows "2", with label "Open" shows "Open". With no matching key the property keeps
            // its last text, and with duplicate keys the last match wins.
            foreach (var item in FxModel.Settings.Labels.Items)
            {
                if (this.FxModel.Status.ValueOutput.CurrentValue == item.Key)
                {
                    this.ValueOutput = item.Value.Trim() == "" ? item.Key.ToString() : item.Value;
                }
                if (this.FxModel.Status.ValueForce.CurrentValue == item.Key)
                {
                    this.ValueForce = item.Value.Trim() == "" ? item.Key.ToString() : item.Value;
                }
                if (this.FxModel.Status.ValueDisable.CurrentValue == item.Key)
                {
                    this.ValueDisable = item.Value.Trim() == "" ? item.Key.ToString() : item.Value;
                }
            }

            TimerDisable = GetValueStr(this.FxModel.Status.TimerDisableLive);
            TimerRefresh = GetValueStr(this.FxModel.Status.TimerRefreshLive);
        }
    }
}
