using System;
using System.Collections.Generic;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.AnaloguePidFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    /// <summary>
    /// Class UcAnaloguePidCommandViewModel.
    /// Provides the ViewModel for UcAnaloguePidCommand.xaml
    /// </summary>
    /// <seealso cref="CommandViewModel" />
    public class UcAnaloguePidCommandViewModel : CommandViewModel
    {
        #region [region] Fields

        private SendDataCommand _sendData;
        private FnAnaloguePid001 _currentFunction;
        private string _resetTooltip;
        private string _disableTooltip;
        private string _enableTooltip;
        private string _resetImagePath;
        private string _disableImagePath;
        private string _enableImagePath;
        /// <summary>
        /// The parameters hold the zero value of Commands until the constructor finds the matching
        /// live command, and keep it for commands the function lacks.
        /// </summary>
        private Commands _resetParameter;
        private Commands _disableParameter;
        private Commands _enableParameter;

        #endregion [endregion]

        #region [region] CTOR & Init

        /// <summary>
        /// Initializes a new instance of the <see cref="UcAnaloguePidCommandViewModel"/> class.
        /// </summary>
        public UcAnaloguePidCommandViewModel(int fxId)
        {
            // Set before the lookup so the id is kept even when no PID function is found.
            FxId = fxId;
            // Both as-casts yield null instead of throwing when the element is missing or of
            // another type, which the next check catches.
            FnAnaloguePid001 function = PredefinedFunctionHelper.GetAsPredefinedFunction(CurrInstallation[fxId] as IFunction) as FnAnaloguePid001;
            if (function == null)
            {
                // An early return leaves CurrentFunction, SendData, every tooltip and image path
                // null, so the bound buttons get no command.
                return;
            }
            CurrentFunction = function;
            CurrentFunction = function;
            // The command only needs this view model, so it can be created before the tooltips are
            // filled.
            SendData = new SendDataCommand(this);
            if (CurrentFunction != null)
            {
                // Only Disable, Enable and Reset are mapped. Any other key is skipped, and the
                // tooltip and image of a missing command stay null.
                foreach (KeyValuePair<Commands, LiveCommand> command in CurrentFunction.RawFunction.AvailableLiveCommands)
                {
                    switch (command.Key)
                    {
                        case Commands.Disable:
                            // The tooltip text comes from the function's own state label for this
                            // live command.
                            DisableTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            // The image depends on both the command and the part number, so the
                            // same command can show different icons on different parts.
                            DisableImagePath = GetImagePath(Commands.Disable, CurrentFunction.RawFunction.PartNumber);
                            // The button hands this value back to SendData.Execute, which looks it
                            // up in AvailableLiveCommands again before sending.
                            DisableParameter = Commands.Disable;
                            break;
                        case Commands.Enable:
                            EnableTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            EnableImagePath = GetImagePath(Commands.Enable, CurrentFunction.RawFunction.PartNumber);
                            EnableParameter = Commands.Enable;
                            break;
                        case Commands.Reset:
                            ResetTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            ResetImagePath = GetImagePath(Commands.Reset, CurrentFunction.RawFunction.PartNumber);
                            ResetParameter = Commands.Reset;
                            break;
                    }
                }
            }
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
                // Assigning the same instance raises no PropertyChanged, so bindings are not
                // refreshed for nothing.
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
        /// The current analogue PID function
        /// </summary>
        /// <value>The current function.</value>
        public FnAnaloguePid001 CurrentFunction
        {
            get => _currentFunction;
            set
            {
                // Only a different function raises PropertyChanged; assigning the same function
                // again is silent.
                if (object.Equals(_currentFunction, value))
                {
                    return;
                }
                _currentFunction = value;
                OnPropertyChanged(nameof(CurrentFunction));
            }
        }

        /// <summary>
        /// Gets or sets the reset tooltip.
        /// The tooltip for the reset Button
        /// </summary>
        /// <value>The reset tooltip.</value>
        public string ResetTooltip
        {
            get => _resetTooltip;
            set
            {
                // Ordinal compare treats null and null as equal, so clearing an already empty
                // tooltip raises nothing.
                if (string.Equals(_resetTooltip, value, StringComparison.Ordinal))
                {
                    return;
                }
                _resetTooltip = value;
                OnPropertyChanged(nameof(ResetTooltip));
            }
        }

        /// <summary>
        /// Gets or sets the disable tooltip.
        /// The tooltip for the disable Button
        /// </summary>
        /// <value>The disable tooltip.</value>
        public string DisableTooltip
        {
            get => _disableTooltip;
            set
            {
                if (string.Equals(_disableTooltip, value, StringComparison.Ordinal))
                {
                    return;
                }
                _disableTooltip = value;
                OnPropertyChanged(nameof(DisableTooltip));
            }
        }

        /// <summary>
        /// Gets or sets the enable tooltip.
        /// The tooltip for the enable Button
        /// </summary>
        /// <value>The enable tooltip.</value>
        public string EnableTooltip
        {
            get => _enableTooltip;
            set
            {
                if (string.Equals(_enableTooltip, value, StringComparison.Ordinal))
                {
                    return;
                }
                _enableTooltip = value;
                OnPropertyChanged(nameof(EnableTooltip));
            }
        }

        /// <summary>
        /// Gets or sets the reset image path.
        /// The ImagePath for the ResetValue
        /// </summary>
        /// <value>The reset image path.</value>
        public string ResetImagePath
        {
            get => _resetImagePath;
            set
            {
                // The same rule applies to every string property here: only an ordinal change
                // raises PropertyChanged.
                if (string.Equals(_resetImagePath, value, StringComparison.Ordinal))
                {
                    return;
                }
                _resetImagePath = value;
                OnPropertyChanged(nameof(ResetImagePath));
            }
        }

        /// <summary>
        /// Gets or sets the disable image path.
        /// The ImagePath for the DisableValue
        /// </summary>
        /// <value>The disable image path.</value>
        public string DisableImagePath
        {
            get => _disableImagePath;
            set
            {
                if (string.Equals(_disableImagePath, value, StringComparison.Ordinal))
                {
                    return;
                }
                _disableImagePath = value;
                OnPropertyChanged(nameof(DisableImagePath));
            }
        }

        /// <summary>
        /// Gets or sets the enable image path.
        /// The ImagePath for the EnableValue
        /// </summary>
        /// <value>The enable image path.</value>
        public string EnableImagePath
        {
            get => _enableImagePath;
            set
            {
                if (string.Equals(_enableImagePath, value, StringComparison.Ordinal))
                {
                    return;
                }
                _enableImagePath = value;
                OnPropertyChanged(nameof(EnableImagePath));
            }
        }

        /// <summary>
        /// Gets or sets the reset parameter.
        /// the command for reset
        /// </summary>
        /// <value>The reset parameter.</value>
        public Commands ResetParameter
        {
            get => _resetParameter;
            set
            {
                // The enum setters compare by value, so re-assigning the same command raises
                // nothing.
                if (_resetParameter == value)
                {
                    return;
                }
                _resetParameter = value;
                OnPropertyChanged(nameof(ResetParameter));
            }
        }

        /// <summary>
        /// Gets or sets the disable parameter.
        /// the command for disable
        /// </summary>
        /// <value>The disable parameter.</value>
        public Commands DisableParameter
        {
            get => _disableParameter;
            set
            {
                if (_disableParameter == value)
                {
                    return;
                }
                _disableParameter = value;
                OnPropertyChanged(nameof(DisableParameter));
            }
        }

        /// <summary>
        /// Gets or sets the enable parameter.
        /// the command for enable
        /// </summary>
        /// <value>The enable parameter.</value>
        public Commands EnableParameter
        {
            get => _enableParameter;
            set
            {
                if (_enableParameter == value)
                {
                    return;
                }
                _enableParameter = value;
                OnPropertyChanged(nameof(EnableParameter));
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
