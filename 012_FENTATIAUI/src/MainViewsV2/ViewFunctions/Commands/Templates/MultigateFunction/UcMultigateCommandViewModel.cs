/*
 * Resolves a function id through the Installation singleton to an FnMultigate001 and exposes it to
 * the multigate command view. It also exposes a SendDataCommand bound to this view model. Both
 * properties raise PropertyChanged only when their value changes.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.MultigateFunction
{
    public class UcMultigateCommandViewModel : CommandViewModel
    {
        #region PRIVATE FIELDS

        private SendDataCommand _sendData;
        private FnMultigate001 _currentFunction;

        #endregion

        #region CYCLE

        public UcMultigateCommandViewModel(int fxId)
        {
            FxId = fxId;

            var currInstallation = Installation.GetInstance();
            var function = currInstallation[fxId] as IFunction;

            // Null for an id whose entry is not an IFunction or not a multigate predefined
            // function; the early return then leaves CurrentFunction and SendData null.
            var currFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(function) as FnMultigate001;

            if (currFunction == null)
            {
                return;
            }

            CurrentFunction = currFunction;

            SendData = new SendDataCommand(this);
        }

        #endregion

        #region PUBLIC PROPERTIES

        public SendDataCommand SendData
        {
            get => _sendData;
            set
            {
                // Reference comparison for the command object, so only a new instance notifies.
                if (Equals(_sendData, value))
                    return;
                _sendData = value;
                OnPropertyChanged("SendData");
            }
        }
        public FnMultigate001 CurrentFunction
        {
            get => _currentFunction;
            set 
            { 
                // Setting the same function again raises no PropertyChanged.
                if (_currentFunction != value) 
                { 
                    _currentFunction = value; 
                    OnPropertyChanged("CurrentFunction"); 
                } 
            }
        }

        #endregion
    }
}
