/*
 * Backs the sequence command panel. It resolves the function id to a sequence function and exposes
 * it together with the command that sends its live commands. SendDataCommand reads CurrentFunction
 * from this view model each time it executes.
 */
using System.Windows;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SequenceFunction
{
    public class UcSequenceCommandViewModel : CommandViewModel
    {
        #region Variables
        private SendDataCommand _sendData;
        private FnSequence _currentFunction;

        #endregion Variables

        /// <summary>
        /// create the ViewModel
        /// </summary>
        /// <param name="fxId">the function's id of this command</param>
        public UcSequenceCommandViewModel(int fxId) 
        {
            FxId = fxId;

            // If the id does not resolve to an FnSequence, the constructor returns here and leaves
            // CurrentFunction and SendData null.
            var f = PredefinedFunctionHelper.GetAsPredefinedFunction(CurrInstallation[fxId] as IFunction) as FnSequence;
            if (f == null) { return; }

            CurrentFunction = f;

            SendData = new SendDataCommand(this);

        }

        #region Properties
        public SendDataCommand SendData { get => _sendData; set { if (Equals(_sendData, value)) { return; } _sendData = value; OnPropertyChanged("SendData"); } }
        public FnSequence CurrentFunction { get => _currentFunction; set { if (Equals(_currentFunction, value)) { return; } _currentFunction = value; OnPropertyChanged("CurrentFunction"); } }


        #endregion

        /// <summary>
        /// The override has no body, so calls leave the panel unchanged.
        /// </summary>
        public override void UpdateCommandPannelVisibility()
        {

        }
    }
}
