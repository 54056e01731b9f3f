using System;
using FENTATIA.Events;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.AnalogMathFunction
{
    /// <summary>
    /// Class UcAnalogMathCommandViewModel.
    /// Provides the ViewModel for UcAnalogMathCommand.xaml
    /// </summary>
    /// <seealso cref="CommandViewModel" />
    public class UcAnalogMathCommandViewModel : CommandViewModel
    {
        #region [region] Fields

        private SendDataCommand _sendData;
        private FnMathAnalogue001 _currentFunction;

        #endregion [endregion]

        #region [region] CTOR & Init

        /// <summary>
        /// Initializes a new instance of the <see cref="UcAnalogMathCommandViewModel"/> class.
        /// </summary>
        public UcAnalogMathCommandViewModel(int fxId)
        {
            // Set before the lookup so the id is kept even when no math function is found.
            FxId = fxId;
            // Both as-casts yield null instead of throwing when the element is missing or of
            // another type.
            FnMathAnalogue001 function = PredefinedFunctionHelper.GetAsPredefinedFunction(CurrInstallation[fxId] as IFunction) as FnMathAnalogue001;
            if (function == null)
            {
                // On a failed lookup both CurrentFunction and SendData stay null.
                return;
            }
            CurrentFunction = function;
            // Created only after a function was found, so SendData and CurrentFunction are null
            // together.
            SendData = new SendDataCommand(this);
        }

        #endregion [endregion]

        #region [region] Properties & Fields

        /// <summary>
        /// Gets or sets the send data.
        ///Command to send data manually
        /// </summary>
        /// <value>The send data.</value>
        public SendDataCommand SendData
        {
            get => _sendData;
            set
            {
                if (object.Equals(_sendData, value))
                {
                    return;
                }
                _sendData = value;
                OnPropertyChanged(nameof(SendData));
            }
        }

        /// <summary>
        /// Gets or sets the current function.
        /// The current analogue math function
        /// </summary>
        /// <value>The current function.</value>
        public FnMathAnalogue001 CurrentFunction
        {
            get => _currentFunction;
            set
            {
                // Only a different function raises PropertyChanged.
                if (_currentFunction != value)
                {
                    _currentFunction = value;
                    OnPropertyChanged(nameof(CurrentFunction));
                }
            }
        }

        #endregion [endregion]

        #region [region] Methods

        /// <summary>
        /// Gets called whenever a function Changes, so the Command Pannel can react to new commands
        /// </summary>
        public override void UpdateCommandPannelVisibility()
        {
            if (CurrentFunction == null)
            {
                return;
            }
        }

        #endregion [endregion]
    }
}
