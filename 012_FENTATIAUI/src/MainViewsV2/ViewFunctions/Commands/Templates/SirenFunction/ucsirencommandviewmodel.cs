using System.Windows;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Remote.DuplineProtocol.Messages.v1;
using FENTATIA.UI.Tools.Converters;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SirenFunction
{
    /// <summary>
    /// View model for the siren panel; it offers only the Turn_Off live command, and only when the
    /// function lists it.
    /// </summary>
    public class UcSirenCommandViewModel : CommandViewModel
    {
        #region Variables
        private SendDataCommand _sendData;
        private FnIntruderSiren001 _currentFunction;
        private string _turnOffTooltip;
        private string _turnOffImagePath;
        private FENTATIA.Model.LiveCommands.Commands _turnOffParameter;
        #endregion

        /// <summary>
        /// create the ViewModel
        /// </summary>
        /// <param name="fxId">the function's id of this command</param>
        public UcSirenCommandViewModel(int fxId)
        {
            FxId = fxId;

            var f = PredefinedFunctionHelper.GetAsPredefinedFunction(CurrInstallation[fxId] as IFunction) as FnIntruderSiren001;
            // If the id is not an FnIntruderSiren001, CurrentFunction stays null and SendData is
            // never created.
            if (f == null) { return; }

            CurrentFunction = f;

            SendData = new SendDataCommand(this);
            
            if (CurrentFunction != null)
            {
                // Only the first Turn_Off entry is used; when the function has none, the tooltip,
                // image path and parameter keep their defaults.
                foreach (var command in CurrentFunction.RawFunction.AvailableLiveCommands)
                {
                    if (command.Key == FENTATIA.Model.LiveCommands.Commands.Turn_Off)
                    {
                        // The tooltip text comes from the function's own state label for this
                        // command.
                        TurnOffTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                        TurnOffImagePath = GetImagePath(FENTATIA.Model.LiveCommands.Commands.Turn_Off, CurrentFunction.RawFunction.PartNumber);
                        TurnOffParameter = FENTATIA.Model.LiveCommands.Commands.Turn_Off;
                        break;
                    }
                }
            }
        }

        #region Properties
        /// <summary>
        /// get or set SendData
        /// </summary>
        public SendDataCommand SendData { get => _sendData; set { if (Equals(_sendData, value)) { return; } _sendData = value; OnPropertyChanged("SendData"); } }
        /// <summary>
        /// get or set CurrentFunction
        /// </summary>
        public FnIntruderSiren001 CurrentFunction { get => _currentFunction; set { if (Equals(_currentFunction, value)) { return; } _currentFunction = value; OnPropertyChanged("CurrentFunction"); } }
        public string TurnOffTooltip { get => _turnOffTooltip; set { if (string.Equals(_turnOffTooltip, value)) { return; } _turnOffTooltip = value; OnPropertyChanged("TurnOffTooltip"); } }
        public string TurnOffImagePath { get => _turnOffImagePath; set { if (string.Equals(_turnOffImagePath, value)) { return; } _turnOffImagePath = value; OnPropertyChanged("TurnOffImagePath"); } }
        public FENTATIA.Model.LiveCommands.Commands TurnOffParameter { get => _turnOffParameter; set { if (_turnOffParameter == value) { return; } _turnOffParameter = value; OnPropertyChanged("TurnOffParameter"); } }
        #endregion

        public override void UpdateCommandPannelVisibility()
        {
            if (CurrentFunction == null)
            {
                return;
            }
        }
    }
}
