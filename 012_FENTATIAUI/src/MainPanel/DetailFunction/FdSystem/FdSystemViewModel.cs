/*
 * Drives the detail panel of the system function: OnBind takes the bound function as FnSystem and,
 * if it is one, sets captions for three Modbus timeouts and four index values and builds an action
 * panel around an ActionInt command. OnCmdExexute opens the live settings editor or sends a custom
 * integer action, written into FxModel.Action.Content and pushed to the controller by parameter
 * id. OnUpdateLive formats timeouts and indexes for display. FxModel is set on bind and cleared on
 * unbind; the command and live paths use it directly, so they need a bound FnSystem.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
using FENTATIA.UI.FunctionManagers.FxSystem.LiveEditor;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.PanelEditors.ActionPanels;
using System.Windows;
using System.Windows.Threading;

namespace FENTATIA.UI.MainPanel.DetailFunction.FdSystem
{
    public class FdSystemViewModel : DetailFunctionBase
    {
        /// <summary>
        /// Typed view of the bound function; stays null when the bound function is not an FnSystem,
        /// and is reset to null on unbind.
        /// </summary>
        public FnSystem FxModel;

        private string timeoutModbusRtu1;
        /// <summary>
        /// Display properties raise PropertyChanged only when the new string differs ordinally, so
        /// unchanged live values cause no binding refresh.
        /// </summary>
        public string TimeoutModbusRtu1 { get => timeoutModbusRtu1; set { if (string.Equals(timeoutModbusRtu1, value, StringComparison.Ordinal)) return; timeoutModbusRtu1 = value; OnPropertyChanged(nameof(TimeoutModbusRtu1)); } }

        private string timeoutModbusRtu2;
        public string TimeoutModbusRtu2 { get => timeoutModbusRtu2; set { if (string.Equals(timeoutModbusRtu2, value, StringComparison.Ordinal)) return; timeoutModbusRtu2 = value; OnPropertyChanged(nameof(TimeoutModbusRtu2)); } }

        private string timeoutModbusTcp;
        public string TimeoutModbusTcp { get => timeoutModbusTcp; set { if (string.Equals(timeoutModbusTcp, value, StringComparison.Ordinal)) return; timeoutModbusTcp = value; OnPropertyChanged(nameof(TimeoutModbusTcp)); } }

        private string timeoutModbusRtu1Txt;
        /// <summary>
        /// Txt properties are captions set once per bind; the three timeout and four index
        /// properties without Txt are rewritten on each live update.
        /// </summary>
        public string TimeoutModbusRtu1Txt { get => timeoutModbusRtu1Txt; set { if (string.Equals(timeoutModbusRtu1Txt, value, StringComparison.Ordinal)) return; timeoutModbusRtu1Txt = value; OnPropertyChanged(nameof(TimeoutModbusRtu1Txt)); } }

        private string timeoutModbusRtu2Txt;
        public string TimeoutModbusRtu2Txt { get => timeoutModbusRtu2Txt; set { if (string.Equals(timeoutModbusRtu2Txt, value, StringComparison.Ordinal)) return; timeoutModbusRtu2Txt = value; OnPropertyChanged(nameof(TimeoutModbusRtu2Txt)); } }

        private string timeoutModbusTcpTxt;
        public string TimeoutModbusTcpTxt { get => timeoutModbusTcpTxt; set { if (string.Equals(timeoutModbusTcpTxt, value, StringComparison.Ordinal)) return; timeoutModbusTcpTxt = value; OnPropertyChanged(nameof(TimeoutModbusTcpTxt)); } }

        private string index1;
        public string Index1 { get => index1; set { if (string.Equals(index1, value, StringComparison.Ordinal)) return; index1 = value; OnPropertyChanged(nameof(Index1)); } }

        private string index2;
        public string Index2 { get => index2; set { if (string.Equals(index2, value, StringComparison.Ordinal)) return; index2 = value; OnPropertyChanged(nameof(Index2)); } }

        private string index3;
        public string Index3 { get => index3; set { if (string.Equals(index3, value, StringComparison.Ordinal)) return; index3 = value; OnPropertyChanged(nameof(Index3)); } }

        private string index4;
        public string Index4 { get => index4; set { if (string.Equals(index4, value, StringComparison.Ordinal)) return; index4 = value; OnPropertyChanged(nameof(Index4)); } }

        private string index1Txt;
        public string Index1Txt { get => index1Txt; set { if (string.Equals(index1Txt, value, StringComparison.Ordinal)) return; index1Txt = value; OnPropertyChanged(nameof(Index1Txt)); } }

        private string index2Txt;
        public string Index2Txt { get => index2Txt; set { if (string.Equals(index2Txt, value, StringComparison.Ordinal)) return; index2Txt = value; OnPropertyChanged(nameof(Index2Txt)); } }

        private string index3Txt;
        public string Index3Txt { get => index3Txt; set { if (string.Equals(index3Txt, value, StringComparison.Ordinal)) return; index3Txt = value; OnPropertyChanged(nameof(Index3Txt)); } }

        private string index4Txt;
        public string Index4Txt { get => index4Txt; set { if (string.Equals(index4Txt, value, StringComparison.Ordinal)) return; index4Txt = value; OnPropertyChanged(nameof(Index4Txt)); } }

        protected override void OnBind(IFunction iFun)
        {
            FxModel = iFun.GetAsPredefinedFunction() as FnSystem;
            // A function of another type leaves captions and the action panel as they were and
            // returns without error.
            if (FxModel == null)
            {
                return;
            }

            this.TimeoutModbusRtu1Txt = this.FxModel.Status.TimeoutModbusRtu1.LocalizationKey.Localize(null);
            this.TimeoutModbusRtu2Txt = this.FxModel.Status.TimeoutModbusRtu2.LocalizationKey.Localize(null);
            this.TimeoutModbusTcpTxt = this.FxModel.Status.TimeoutModbusTcp.LocalizationKey.Localize(null);
            // Index captions come from the IndexShort status items, while the values shown under
            // them come from the GetIndex methods of the status.
            this.Index1Txt = this.FxModel.Status.IndexShort1.LocalizationKey.Localize(null);
            this.Index2Txt = this.FxModel.Status.IndexShort2.LocalizationKey.Localize(null);
            this.Index3Txt = this.FxModel.Status.IndexShort3.LocalizationKey.Localize(null);
            this.Index4Txt = this.FxModel.Status.IndexShort4.LocalizationKey.Localize(null);

            // The action panel edits a plain integer command, built with the raw function's part
            // number.
            var command = new ActionInt();
            Action = new ActionPanelViewModel(command, FxModel.RawFunction.GetPartNumber(), FxModel);
            Action.Refresh();
        }

        protected override void OnUnbind()
        {
            FxModel = null;
        }

        /// <summary>
        /// Only OpenSettingsEditor and Custom are handled; other parameter strings do nothing.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                case "OpenSettingsEditor":
                    var liveEditor = new LiveEditorUc();
                    liveEditor.BindFunction(FxModel);
                    // Owning the modal editor to the main window keeps it above that window while
                    // open.
                    liveEditor.Owner = Application.Current.MainWindow;
                    liveEditor.ShowDialog();
                    break;
                case "Custom":
                    if (Action != null)
                    {
                        // Only an ActionInt with Action above zero is sent; zero, negative values
                        // or another command type send nothing.
                        if (Action.SaveAndGetCommand() is ActionInt actionCommand && actionCommand.Action > 0)
                        {
                            // The integer is cast straight to SwitchEnum.Action; C# does not check
                            // that it is a defined member, so any positive number reaches Send.
                            this.Send((SwitchEnum.Action)actionCommand.Action);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the code into the Content field of the action parameter, then sends that
        /// parameter by id; the write must come first or the previous content would be sent.
        /// </summary>
        private void Send(SwitchEnum.Action action)
        {
            this.FxModel.Action.Content.Value = (int)action;
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }

        protected override void OnUpdateLive()
        {
            // A negative timeout is shown as "---" and zero or above goes through GetValueStr,
            // e.g. -1 shows "---" while 0 is formatted normally; the same rule repeats for each of
            // the three timeouts.
            if (this.FxModel.Status.TimeoutModbusRtu1.CurrentValue >= 0)
            {
                this.TimeoutModbusRtu1 = GetValueStr(this.FxModel.Status.TimeoutModbusRtu1);
            }
            else
            {
                this.TimeoutModbusRtu1 = "---";
            }
            if (this.FxModel.Status.TimeoutModbusRtu2.CurrentValue >= 0)
            {
                this.TimeoutModbusRtu2 = GetValueStr(this.FxModel.Status.TimeoutModbusRtu2);
            }
            else
            {
                this.TimeoutModbusRtu2 = "---";
            }
            if (this.FxModel.Status.TimeoutModbusTcp.CurrentValue >= 0)
            {
                this.TimeoutModbusTcp = GetValueStr(this.FxModel.Status.TimeoutModbusTcp);
            }
            else
            {
                this.TimeoutModbusTcp = "---";
            }
            // Index values arrive as strings from the status getters and are shown without further
            // formatting.
            this.Index1 = FxModel.Status.GetIndex1();
            this.Index2 = FxModel.Status.GetIndex2();
            this.Index3 = FxModel.Status.GetIndex3();
            this.Index4 = FxModel.Status.GetIndex4();
        }
    }
}
