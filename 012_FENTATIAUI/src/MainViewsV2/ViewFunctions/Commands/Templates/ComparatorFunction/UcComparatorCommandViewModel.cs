/*
 * Sets up the comparator's command panel from a function id. It looks the function up in the
 * current installation and, only if it is an analog comparator, exposes it together with a send
 * command.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ComparatorFunction
{
    /// <summary>
    /// View model of the comparator's command panel: the function and the command that sends it.
    /// </summary>
    public class UcComparatorCommandViewModel : CommandViewModel
    {
        private SendDataCommand _sendData;
        private FnAnalogComparator001 _currentFunction;

        public UcComparatorCommandViewModel(int fxId)
        {
            FxId = fxId;
            FnAnalogComparator001 function = PredefinedFunctionHelper.GetAsPredefinedFunction(CurrInstallation[fxId] as IFunction) as FnAnalogComparator001;
            // When the id yields no comparator, CurrentFunction and SendData both stay null, and
            // the panel has no command to bind to.
            if (function == null)
            {
                return;
            }
            CurrentFunction = function;
            // The command is created only after a function has been found and set.
            SendData = new SendDataCommand(this);
        }

        public SendDataCommand SendData
        {
            get => _sendData;
            set
            {
                if (Equals(_sendData, value)) return;
                _sendData = value;
                OnPropertyChanged(nameof(SendData));
            }
        }

        public FnAnalogComparator001 CurrentFunction
        {
            get => _currentFunction;
            set
            {
                if (_currentFunction == value) return;
                _currentFunction = value;
                OnPropertyChanged(nameof(CurrentFunction));
            }
        }
    }
}
