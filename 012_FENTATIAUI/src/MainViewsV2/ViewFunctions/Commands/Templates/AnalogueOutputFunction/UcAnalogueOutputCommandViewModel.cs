using System;
using System.Collections.Generic;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.AnalogueOutputFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    /// <summary>
    /// Class UcAnalogueOutputCommandViewModel.
    /// Provides the ViewModel for UcAnalogueOutputCommand.xaml
    /// </summary>
    /// <seealso cref="CommandViewModel" />
    public class UcAnalogueOutputCommandViewModel : CommandViewModel
    {
        #region [region] Fields

        private SendDataCommand _sendData;
        private FnAnalogueOutput001 _currentFunction;
        private string _reset0Tooltip;
        private string _reset100Tooltip;
        private string _reset0ImagePath;
        private string _reset100ImagePath;
        /// <summary>
        /// Both parameters hold the zero value of Commands until the constructor finds Reset0 or
        /// Reset100, and keep it for a missing command.
        /// </summary>
        private Commands _reset0Parameter;
        private Commands _reset100Parameter;

        #endregion [endregion]

        #region [region] CTOR & Init

        /// <summary>
        /// Initializes a new instance of the <see cref="UcAnalogueOutputCommandViewModel"/> class.
        /// </summary>
        public UcAnalogueOutputCommandViewModel(int fxId)
        {
            // Set before the lookup so the id is kept even when no output function is found.
            FxId = fxId;
            // Both as-casts yield null instead of throwing when the element is missing or of
            // another type, which the next check catches.
            FnAnalogueOutput001 function = PredefinedFunctionHelper.GetAsPredefinedFunction(CurrInstallation[fxId] as IFunction) as FnAnalogueOutput001;
            if (function == null)
            {
                // An early return leaves CurrentFunction, SendData, tooltips and image paths null,
                // so the bound buttons get no command.
                return;
            }
            CurrentFunction = function;
            if (CurrentFunction != null)
            {
                // Only Reset0 and Reset100 are mapped. Other keys are skipped, and the tooltip and
                // image of a missing command stay null.
                foreach (KeyValuePair<Commands, LiveCommand> command in CurrentFunction.RawFunction.AvailableLiveCommands)
                {
                    switch (command.Key)
                    {
                        case Commands.Reset0:
                            // The tooltip text comes from the function's own state label for this
                            // live command.
                            Reset0Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            // The image depends on both the command and the part number, so one
                            // command can show different icons on different parts.
                            Reset0ImagePath = GetImagePath(Commands.Reset0, CurrentFunction.RawFunction.PartNumber);
                            // The button hands this value back to SendData.Execute, which checks
                            // it against AvailableLiveCommands again.
                            Reset0Parameter = Commands.Reset0;
                            break;
                        case Commands.Reset100:
                            Reset100Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            Reset100ImagePath = GetImagePath(Commands.Reset100, CurrentFunction.RawFunction.PartNumber);
                            Reset100Parameter = Commands.Reset100;
                            break;
                    }
                }
            }
            // Created last, and only when a function was found, so SendData is null whenever
            // CurrentFunction is null.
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
        /// The current analogue output function
        /// </summary>
        /// <value>The current function.</value>
        public FnAnalogueOutput001 CurrentFunction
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

        /// <summary>
        /// Gets or sets the reset0 tooltip.
        /// The tooltip for the Reset0 Button
        /// </summary>
        /// <value>The reset0 tooltip.</value>
        public string Reset0Tooltip
        {
            get => _reset0Tooltip;
            set
            {
                // Ordinal compare treats null and null as equal; the same rule applies to the
                // other string properties.
                if (string.Equals(_reset0Tooltip, value, StringComparison.Ordinal))
                {
                    return;
                }
                _reset0Tooltip = value;
                OnPropertyChanged(nameof(Reset0Tooltip));
            }
        }

        /// <summary>
        /// Gets or sets the reset100 tooltip.
        /// The tooltip for the Reset100 Button
        /// </summary>
        /// <value>The reset100 tooltip.</value>
        public string Reset100Tooltip
        {
            get => _reset100Tooltip;
            set
            {
                if (string.Equals(_reset100Tooltip, value, StringComparison.Ordinal))
                {
                    return;
                }
                _reset100Tooltip = value;
                OnPropertyChanged(nameof(Reset100Tooltip));
            }
        }

        /// <summary>
        /// Gets or sets the reset0 image path.
        /// The ImagePath for the Reset0Value
        /// </summary>
        /// <value>The reset0 image path.</value>
        public string Reset0ImagePath
        {
            get => _reset0ImagePath;
            set
            {
                if (string.Equals(_reset0ImagePath, value, StringComparison.Ordinal))
                {
                    return;
                }
                _reset0ImagePath = value;
                OnPropertyChanged(nameof(Reset0ImagePath));
            }
        }

        /// <summary>
        /// Gets or sets the reset100 image path.
        /// The ImagePath for the Reset100Value
        /// </summary>
        /// <value>The reset100 image path.</value>
        public string Reset100ImagePath
        {
            get => _reset100ImagePath;
            set
            {
                if (string.Equals(_reset100ImagePath, value, StringComparison.Ordinal))
                {
                    return;
                }
                _reset100ImagePath = value;
                OnPropertyChanged(nameof(Reset100ImagePath));
            }
        }

        /// <summary>
        /// Gets or sets the reset0 parameter.
        /// the command for Reset0
        /// </summary>
        /// <value>The reset0 parameter.</value>
        public Commands Reset0Parameter
        {
            get => _reset0Parameter;
            set
            {
                // Compared by value, so re-assigning the same command raises nothing.
                if (_reset0Parameter == value)
                {
                    return;
                }
                _reset0Parameter = value;
                OnPropertyChanged(nameof(Reset0Parameter));
            }
        }

        /// <summary>
        /// Gets or sets the reset100 parameter.
        /// the command for Reset100
        /// </summary>
        /// <value>The reset100 parameter.</value>
        public Commands Reset100Parameter
        {
            get => _reset100Parameter;
            set
            {
                if (_reset100Parameter == value)
                {
                    return;
                }
                _reset100Parameter = value;
                OnPropertyChanged(nameof(Reset100Parameter));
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
