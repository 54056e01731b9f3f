/*
 * Builds the bindable state for a dimmer-sequence function's command buttons. The constructor
 * resolves the function by id from the installation singleton, then walks its available live
 * commands. For each of the five handled kinds it sets a tooltip from the function's state label,
 * an image path from GetImagePath with the function's part number, and the Commands value a button
 * passes as its command parameter. SendData holds this view model and reads CurrentFunction each
 * time it executes. Every setter raises PropertyChanged only when its value actually changes.
 */
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Helpers;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SequenceDimmerFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;
    public class UcSequenceDimmerCommandViewModel : CommandViewModel
    {
        /// <summary>
        /// Created only after the function resolves, so it stays null when the lookup fails.
        /// </summary>
        private SendDataCommand sendData;
        /// <summary>
        /// SendDataCommand reads this on every Execute to find the live command matching the
        /// button's parameter.
        /// </summary>
        private FnDimmerSequence001 currentFunction;
        /// <summary>
        /// Each handled command gets a tooltip, an image path and a parameter; strings stay null
        /// for any command the function does not offer.
        /// </summary>
        private string turnOnTooltip;
        private string turnOffTooltip;
        private string pauseTooltip;
        private string enableTooltip;
        private string disableTooltip;
        private string turnOnImagePath;
        private string turnOffImagePath;
        private string pauseImagePath;
        private string enableImagePath;
        private string disableImagePath;
        /// <summary>
        /// Parameters for commands the function lacks keep the enum's default value, so a button
        /// bound to one would pass that default rather than its own command.
        /// </summary>
        private Commands turnOnParameter;
        private Commands turnOffParameter;
        private Commands pauseParameter;
        private Commands enableParameter;
        private Commands disableParameter;

        /// <summary>
        /// FxId is stored before the lookup, so it is set even when construction stops early.
        /// </summary>
        public UcSequenceDimmerCommandViewModel(int fxId)
        {
            FxId = fxId;

            // Both casts use as, so an id that does not point to an IFunction, or a helper result
            // that is not an FnDimmerSequence001, gives null here instead of throwing.
            var thisFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(Installation.GetInstance()[fxId] as IFunction) as FnDimmerSequence001;
            if (thisFunction == null)
            {
                // Leaves CurrentFunction and SendData null and every tooltip, image path and
                // parameter at its default.
                return;
            }

            CurrentFunction = thisFunction;
            // The command keeps a reference to this view model, so it sees CurrentFunction as it
            // stands when a button fires, not as it was here.
            SendData = new SendDataCommand(this);

            if (CurrentFunction != null)
            {
                // Entries whose key is not one of the five cases are skipped; for example, if only
                // TurnOn and Pause are offered, the TurnOff, Enable and Disable tooltips and image
                // paths stay null.
                foreach (var commands in CurrentFunction.RawFunction.AvailableLiveCommands)
                {
                    switch (commands.Key)
                    {
                        case Commands.TurnOn:
                            // The label comes from the entry's value, the live command object, not
                            // from the key.
                            TurnOnTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(commands.Value);
                            TurnOnImagePath = GetImagePath(Commands.TurnOn, CurrentFunction.RawFunction.PartNumber);
                            // The parameter equals the key just matched, so SendDataCommand is
                            // certain to find it in AvailableLiveCommands.
                            TurnOnParameter = Commands.TurnOn;
                            break;
                        case Commands.TurnOff:
                            TurnOffTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(commands.Value);
                            TurnOffImagePath = GetImagePath(Commands.TurnOff, CurrentFunction.RawFunction.PartNumber);
                            TurnOffParameter = Commands.TurnOff;
                            break;
                        case Commands.Pause:
                            PauseTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(commands.Value);
                            PauseImagePath = GetImagePath(Commands.Pause, CurrentFunction.RawFunction.PartNumber);
                            PauseParameter = Commands.Pause;
                            break;
                        // The Enable properties carry the EnableAutomation command, and the
                        // Disable properties below carry DisableAutomation.
                        case Commands.EnableAutomation:
                            EnableTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(commands.Value);
                            EnableImagePath = GetImagePath(Commands.EnableAutomation, CurrentFunction.RawFunction.PartNumber);
                            EnableParameter = Commands.EnableAutomation;
                            break;
                        case Commands.DisableAutomation:
                            DisableTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(commands.Value);
                            DisableImagePath = GetImagePath(Commands.DisableAutomation, CurrentFunction.RawFunction.PartNumber);
                            DisableParameter = Commands.DisableAutomation;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Notifies so bindings pick up the command created in the constructor.
        /// </summary>
        public SendDataCommand SendData
        {
            get => sendData;

            set
            {
                // object.Equals treats two nulls as equal and otherwise calls the instance's
                // Equals, which SendDataCommand does not override, so this compares references.
                if (Equals(sendData, value))
                {
                    return;
                }

                sendData = value;
                OnPropertyChanged(nameof(SendData));
            }
        }

        /// <summary>
        /// Assigning a different function later changes what SendData sends but does not recompute
        /// tooltips, images or parameters, which are filled only in the constructor.
        /// </summary>
        public FnDimmerSequence001 CurrentFunction
        {
            get => currentFunction;

            set
            {
                if (Equals(currentFunction, value))
                {
                    return;
                }

                currentFunction = value;
                OnPropertyChanged(nameof(CurrentFunction));
            }
        }

        public string TurnOnTooltip
        {
            get => turnOnTooltip;

            set
            {
                // Ordinal comparison means "Off" replacing "off" still counts as a change and
                // notifies.
                if (string.Equals(turnOnTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                turnOnTooltip = value;
                OnPropertyChanged(nameof(TurnOnTooltip));
            }
        }

        public string TurnOffTooltip
        {
            get => turnOffTooltip;

            set
            {
                if (string.Equals(turnOffTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                turnOffTooltip = value;
                OnPropertyChanged(nameof(TurnOffTooltip));
            }
        }

        public string PauseTooltip
        {
            get => pauseTooltip;

            set
            {
                if (string.Equals(pauseTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                pauseTooltip = value;
                OnPropertyChanged(nameof(PauseTooltip));
            }
        }

        public string EnableTooltip
        {
            get => enableTooltip;

            set
            {
                if (string.Equals(enableTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                enableTooltip = value;
                OnPropertyChanged(nameof(EnableTooltip));
            }
        }

        public string DisableTooltip
        {
            get => disableTooltip;

            set
            {
                if (string.Equals(disableTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                disableTooltip = value;
                OnPropertyChanged(nameof(DisableTooltip));
            }
        }

        public string TurnOnImagePath
        {
            get => turnOnImagePath;

            set
            {
                // Two nulls compare equal, so setting null on a path that was never set raises no
                // notification.
                if (string.Equals(turnOnImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                turnOnImagePath = value;
                OnPropertyChanged(nameof(TurnOnImagePath));
            }
        }

        public string TurnOffImagePath
        {
            get => turnOffImagePath;

            set
            {
                if (string.Equals(turnOffImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                turnOffImagePath = value;
                OnPropertyChanged(nameof(TurnOffImagePath));
            }
        }

        public string PauseImagePath
        {
            get => pauseImagePath;

            set
            {
                if (string.Equals(pauseImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                pauseImagePath = value;
                OnPropertyChanged(nameof(PauseImagePath));
            }
        }

        public string EnableImagePath
        {
            get => enableImagePath;

            set
            {
                if (string.Equals(enableImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                enableImagePath = value;
                OnPropertyChanged(nameof(EnableImagePath));
            }
        }

        public string DisableImagePath
        {
            get => disableImagePath;

            set
            {
                if (string.Equals(disableImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                disableImagePath = value;
                OnPropertyChanged(nameof(DisableImagePath));
            }
        }

        public Commands TurnOnParameter
        {
            get => turnOnParameter;
            set
            {
                // Enum values compare by value; setting a parameter to the default while it is
                // still unset raises nothing.
                if (turnOnParameter == value)
                {
                    return;
                }

                turnOnParameter = value;
                OnPropertyChanged(nameof(TurnOnParameter));
            }
        }

        public Commands TurnOffParameter
        {
            get => turnOffParameter;
            set
            {
                if (turnOffParameter == value)
                {
                    return;
                }

                turnOffParameter = value;
                OnPropertyChanged(nameof(TurnOffParameter));
            }
        }

        public Commands PauseParameter
        {
            get => pauseParameter;
            set
            {
                if (pauseParameter == value)
                {
                    return;
                }

                pauseParameter = value;
                OnPropertyChanged(nameof(PauseParameter));
            }
        }

        public Commands EnableParameter
        {
            get => enableParameter;
            set
            {
                if (enableParameter == value)
                {
                    return;
                }

                enableParameter = value;
                OnPropertyChanged(nameof(EnableParameter));
            }
        }

        public Commands DisableParameter
        {
            get => disableParameter;
            set
            {
                if (disableParameter == value)
                {
                    return;
                }

                disableParameter = value;
                OnPropertyChanged(nameof(DisableParameter));
            }
        }
    }
}
