/*
 * Resolves fxId to a fast display function and, only when that succeeds, stores it as
 * CurrentFunction and creates its SendData command. Otherwise both stay null while FxId is still
 * set, and each setter raises OnPropertyChanged only on a real change.
 */
using System;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.FastDisplayFunction
{
    public class UcFastDisplayCommandViewModel : CommandViewModel
    {
        #region Private Members

        private SendDataCommand _sendData;
        private FnFastDisplay001 _currentFunction;

        #endregion

        #region Constructor

        public UcFastDisplayCommandViewModel(Int32 fxId)
        {
            FxId = fxId;
            // The installation entry is passed as IFunction to the helper; the trailing as cast
            // yields null for any other function type, which triggers the early return.
            FnFastDisplay001 fnFd = PredefinedFunctionHelper.GetAsPredefinedFunction(Installation.GetInstance()[fxId] as IFunction) as FnFastDisplay001;
            if (fnFd == null) return;
            CurrentFunction = fnFd;

            // Created after CurrentFunction is set, with this view model as its target.
            SendData = new SendDataCommand(this);
        }

        public SendDataCommand SendData
        {
            get => _sendData;
            set
            {
                if (Equals(_sendData, value)) return;
                _sendData = value; OnPropertyChanged();
            }
        }

        public FnFastDisplay001 CurrentFunction
        {
            get => _currentFunction;
            set
            {
                if (_currentFunction == value) return;
                _currentFunction = value; OnPropertyChanged();
            }
        }
        #endregion
    }
}
