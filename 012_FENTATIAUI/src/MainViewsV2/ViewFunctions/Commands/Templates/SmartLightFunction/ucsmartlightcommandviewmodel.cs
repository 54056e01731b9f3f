/*
 * Backs the smart light command panel. The constructor resolves the function id to a smart light
 * function and sets starting values for level, colour, option, enable and the level and Tc ranges.
 * It then creates one command per button, each holding this view model. The toggle commands write
 * a fixed level into Level, Colour, Option and Enable, then call SendToController.
 * SendToController copies those four values into the function's S1Action and asks OptionManager to
 * send that parameter to the controller. UpdateCommandPannelVisibility refreshes WorkMode and the
 * calibration button's visibility from the function.
 */
using System.Windows;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SmartLightFunction
{
    public class UcSmartLightCommandViewModel : CommandViewModel
    {
        #region Variables

        private SendDataCommand _sendData;
        private SendDataCommandToggleCalibration _sendDataToggleCalibration;
        private SendDataCommandToggleDisable _sendDataToggleDisable;
        private SendDataCommandToggleForceOn _sendDataToggleForceOn;
        private SendDataCommandToggleForceOff _sendDataToggleForceOff;
        private SendDataCommandToggleSequenceA _sendDataToggleSequenceA;
        private SendDataCommandToggleSequenceB _sendDataToggleSequenceB;
        private FnSmartLight _currentFunction;
        private int _levelMin;
        private int _levelMax;
        private int _tcMinPhy;
        /// <summary>
        /// TcMinPhy and TcMaxPhy hold fixed bounds set in the constructor, while TcMin and TcMax
        /// are copied from the function's SmartLightInfo.
        /// </summary>
        private int _tcMaxPhy;
        private int _tcMin;
        private int _tcMax;
        private SmartLightWorkModes _workMode;
        private SmartLightActionTypes _actionType;
        /// <summary>
        /// Level, Colour, Option and Enable are the pending S1Action values; SendToController
        /// copies them into the function before sending.
        /// </summary>
        private int _level;
        private int _colour;
        private SmartLightOptionSet _option;
        private SmartLightEnableAutomationSet _enable;
        /// <summary>
        /// Defaults to Visibility.Visible, the enum's zero value, until the constructor or
        /// UpdateCommandPannelVisibility sets it.
        /// </summary>
        private Visibility _commandToggleCalibrationVisibility;

        #endregion

        /// <summary>
        /// create the ViewModel
        /// </summary>
        /// <param name="fxId">the function's id of this command</param>
        public UcSmartLightCommandViewModel(int fxId) 
        {
            FxId = fxId;

            // If the id does not resolve to FnSmartLight, the constructor returns here.
            // CurrentFunction and every command stay null, the numeric fields stay 0 and the
            // calibration button stays visible.
            var f = PredefinedFunctionHelper.GetAsPredefinedFunction(CurrInstallation[fxId] as IFunction) as FnSmartLight;

            if (f == null)
            {
                return;
            }

            // Setting CurrentFunction also copies TcMin, TcMax and WorkMode from the function
            // through its setter.
            CurrentFunction = f;

            // Level and Colour start at -1, the same Colour value every toggle command writes;
            // since the fields start at 0, each assignment raises OnPropertyChanged.
            Level = -1;
            Colour = -1;
            Option = SmartLightOptionSet.None;
            Enable = SmartLightEnableAutomationSet.None;
            LevelMin = -1;
            // LevelMax 5018 equals the level the calibration toggle writes, the highest of the
            // fixed levels the toggles use (5003, 5006, 5009, 5012, 5015, 5018).
            LevelMax = 5018;
            TcMinPhy = -1;
            TcMaxPhy = 65534;
            TcMin = CurrentFunction.SmartLightInfo.TcMin.Value;
            TcMax = CurrentFunction.SmartLightInfo.TcMax.Value;

            // Each command keeps a reference to this view model and reads CurrentFunction and the
            // pending values from it when executed.
            SendData = new SendDataCommand(this);
            SendDataToggleCalibration = new SendDataCommandToggleCalibration(this);
            SendDataToggleDisable = new SendDataCommandToggleDisable(this);
            SendDataToggleForceOn = new SendDataCommandToggleForceOn(this);
            SendDataToggleForceOff = new SendDataCommandToggleForceOff(this);
            SendDataToggleSequenceA = new SendDataCommandToggleSequenceA(this);
            SendDataToggleSequenceB = new SendDataCommandToggleSequenceB(this);

            // The calibration button is shown only when SmartLightInfo.IsConstant is true;
            // UpdateCommandPannelVisibility repeats this check later.
            if (CurrentFunction.SmartLightInfo.IsConstant.Value)
            {
                CommandToggleCalibrationVisibility = Visibility.Visible;
            }
            else
            {
                CommandToggleCalibrationVisibility = Visibility.Collapsed;
            }
        }

        #region Properties
        /// <summary>
        ///  get or set SendData
        /// </summary>
        public SendDataCommand SendData { get => _sendData; set { if (Equals(_sendData, value)) { return; } _sendData = value; OnPropertyChanged("SendData"); } }

        /// <summary>
        ///  get or set SendDataToggleCalibration
        /// </summary>
        public SendDataCommandToggleCalibration SendDataToggleCalibration { get => _sendDataToggleCalibration; set { if (Equals(_sendDataToggleCalibration, value)) { return; } _sendDataToggleCalibration = value; OnPropertyChanged("SendDataToggleCalibration"); } }

        /// <summary>
        ///  get or set SendDataToggleDisable
        /// </summary>
        public SendDataCommandToggleDisable SendDataToggleDisable { get => _sendDataToggleDisable; set { if (Equals(_sendDataToggleDisable, value)) { return; } _sendDataToggleDisable = value; OnPropertyChanged("SendDataToggleDisable"); } }

        /// <summary>
        ///  get or set SendDataToggleForceOn
        /// </summary>
        public SendDataCommandToggleForceOn SendDataToggleForceOn { get => _sendDataToggleForceOn; set { if (Equals(_sendDataToggleForceOn, value)) { return; } _sendDataToggleForceOn = value; OnPropertyChanged("SendDataToggleForceOn"); } }

        /// <summary>
        ///  get or set SendDataToggleForceOff
        /// </summary>
        public SendDataCommandToggleForceOff SendDataToggleForceOff { get => _sendDataToggleForceOff; set { if (Equals(_sendDataToggleForceOff, value)) { return; } _sendDataToggleForceOff = value; OnPropertyChanged("SendDataToggleForceOff"); } }

        /// <summary>
        ///  get or set SendDataToggleSequenceA
        /// </summary>
        public SendDataCommandToggleSequenceA SendDataToggleSequenceA { get => _sendDataToggleSequenceA; set { if (Equals(_sendDataToggleSequenceA, value)) { return; } _sendDataToggleSequenceA = value; OnPropertyChanged("SendDataToggleSequenceA"); } }

        /// <summary>
        ///  get or set SendDataToggleSequenceB
        /// </summary>
        public SendDataCommandToggleSequenceB SendDataToggleSequenceB { get => _sendDataToggleSequenceB; set { if (Equals(_sendDataToggleSequenceB, value)) { return; } _sendDataToggleSequenceB = value; OnPropertyChanged("SendDataToggleSequenceB"); } }
        /// <summary>
        /// Unlike the other setters, a new non-null function also refreshes TcMin, TcMax and
        /// WorkMode. Setting null raises the change but keeps the previous range and mode.
        /// </summary>
        public FnSmartLight CurrentFunction { get => _currentFunction; set { if (_currentFunction != value) { _currentFunction = value; OnPropertyChanged("CurrentFunction"); if (_currentFunction != null) { TcMin = _currentFunction.SmartLightInfo.TcMin.Value; TcMax = _currentFunction.SmartLightInfo.TcMax.Value; WorkMode = _currentFunction.WorkMode.Value; } } } }
        /// <summary>
        /// LevelMin and LevelMax are set once in the constructor, to -1 and 5018.
        /// </summary>
        public int LevelMin { get => _levelMin; set { if (_levelMin == value) { return; } _levelMin = value; OnPropertyChanged("LevelMin"); } }
        public int LevelMax { get => _levelMax; set { if (_levelMax == value) { return; } _levelMax = value; OnPropertyChanged("LevelMax"); } }

        public int TcMinPhy { get => _tcMinPhy; set { if (_tcMinPhy == value) { return; } _tcMinPhy = value; OnPropertyChanged("TcMinPhy"); } }
        public int TcMaxPhy { get => _tcMaxPhy; set { if (_tcMaxPhy == value) { return; } _tcMaxPhy = value; OnPropertyChanged("TcMaxPhy"); } }

        public int TcMin { get => _tcMin; set { if (_tcMin == value) { return; } _tcMin = value; OnPropertyChanged("TcMin"); } }
        public int TcMax { get => _tcMax; set { if (_tcMax == value) { return; } _tcMax = value; OnPropertyChanged("TcMax"); } }

        /// <summary>
        /// WorkMode is copied from the function in the CurrentFunction setter and in
        /// UpdateCommandPannelVisibility.
        /// </summary>
        public SmartLightWorkModes WorkMode { get => _workMode; set { if (_workMode == value) { return; } _workMode = value; OnPropertyChanged("WorkMode"); } }

        public SmartLightActionTypes ActionType { get => _actionType; set { if (_actionType == value) { return; } _actionType = value; OnPropertyChanged("ActionType"); } }

        public int Level { get => _level; set { if (_level == value) { return; } _level = value; OnPropertyChanged("Level"); } }
        public int Colour { get => _colour; set { if (_colour == value) { return; } _colour = value; OnPropertyChanged("Colour"); } }
        public SmartLightOptionSet Option { get => _option; set { if (_option == value) { return; } _option = value; OnPropertyChanged("Option"); } }
        public SmartLightEnableAutomationSet Enable { get => _enable; set { if (_enable == value) { return; } _enable = value; OnPropertyChanged("Enable"); } }
        #endregion

        #region Methods

        /// <summary>
        /// Sends the data to controller.
        /// </summary>
        public void SendToController()
        {
            // Without a function there is no S1Action to fill, so nothing is sent.
            if (CurrentFunction == null)
            {
                return;
            }

            // The four pending values are written into S1Action first, so the parameter sent next
            // carries them. For example, after the sequence A toggle, S1Action.Level holds 5003
            // and Colour holds -1.
            CurrentFunction.S1Action.Level.Value = Level;
            CurrentFunction.S1Action.Colour.Value = Colour;
            CurrentFunction.S1Action.Option.Value = Option;
            CurrentFunction.S1Action.Enable.Value = Enable;

            // Sends the whole S1Action parameter, identified by its ParameterId, through the
            // OptionManager singleton.
            OptionManager.Instance.SendParameterDataToController(CurrentFunction.S1Action.ParameterId.Value);
        }
        #endregion

        public override void UpdateCommandPannelVisibility()
        {
            if (CurrentFunction == null)
            {
                return;
            }

            // Re-reads WorkMode from the function; the setter raises a change only when the mode
            // differs from the current one.
            WorkMode = CurrentFunction.WorkMode.Value;

            if (CurrentFunction.SmartLightInfo.IsConstant.Value)
            {
                CommandToggleCalibrationVisibility = Visibility.Visible;
            }
            else
            {
                CommandToggleCalibrationVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Bound visibility of the calibration toggle, derived from SmartLightInfo.IsConstant.
        /// </summary>
        public Visibility CommandToggleCalibrationVisibility { get => _commandToggleCalibrationVisibility; set { if (_commandToggleCalibrationVisibility == value) { return; } _commandToggleCalibrationVisibility = value; OnPropertyChanged("CommandToggleCalibrationVisibility"); } }
    }
}
