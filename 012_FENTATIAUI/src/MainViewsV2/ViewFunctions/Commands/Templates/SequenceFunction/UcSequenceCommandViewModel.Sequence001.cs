/*
 * Builds the bindable state for a sequence function's command buttons. The constructor resolves
 * the function by id from the installation singleton, then walks its available live commands; for
 * each of five handled kinds it sets a tooltip from the function's state label, an image path from
 * GetImagePath with the function's part number, and the Commands value a button passes as its
 * parameter. SendData is created last and given this view model. Every setter notifies only when
 * its value changes, so assigning the same value again raises no PropertyChanged.
 */
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Helpers;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SequenceFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;
    public class UcSequenceCommandViewModel : CommandViewModel
    {
        /// <summary>
        /// Stays null when the id does not resolve to an FnSequence001, because the early return
        /// skips its creation at the end of the constructor.
        /// </summary>
        private SendDataCommand sendData;
        /// <summary>
        /// Tooltips, images and parameters are derived from this only in the constructor, so
        /// assigning another function later leaves them describing the first one.
        /// </summary>
        private FnSequence001 currentFunction;
        /// <summary>
        /// A tooltip and image path stay null for any command the function does not offer.
        /// </summary>
        private string turnOnTooltip;
        private string turnOffTooltip;
        private string pauseTooltip;
        private string enableAutomationTooltip;
        private string disableAutomationTooltip;
        private string turnOnImagePath;
        private string turnOffImagePath;
        private string pauseImagePath;
        private string enableAutomationImagePath;
        private string disableAutomationImagePath;
        /// <summary>
        /// A parameter for a command the function does not offer keeps the enum's default value, so
        /// a button bound to it would pass that default.
        /// </summary>
        private Commands turnOnParameter;
        private Commands turnOffParameter;
        private Commands pauseParameter;
        private Commands enableAutomationParameter;
        private Commands disableAutomationParameter;

        public UcSequenceCommandViewModel(int fxId)
        {
            // Stored first so FxId is set even if the lookup below fails.
            FxId = fxId;

            // Both casts use as: a missing or non-IFunction entry, or a helper result of another
            // function type, yields null rather than an exception.
            var thisFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(Installation.GetInstance()[fxId] as IFunction) as FnSequence001;
            if (thisFunction == null)
            {
                // CurrentFunction and SendData stay null, and the tooltips, image paths and
                // parameters keep their defaults.
                return;
            }

            CurrentFunction = thisFunction;

            if (CurrentFunction != null)
            {
                // Keys outside the five cases are skipped; for example, a function offering only
                // TurnOn and TurnOff leaves the Pause and automation properties at their defaults.
                foreach (var commands in CurrentFunction.RawFunction.AvailableLiveCommands)
                {
                    switch (commands.Key)
                    {
                        case Commands.TurnOn:
                            // The label is taken from the entry's value, the live command object,
                            // rather than from the key.
                            TurnOnTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(commands.Value);
                            TurnOnImagePath = GetImagePath(Commands.TurnOn, CurrentFunction.RawFunction.PartNumber);
                            // The parameter is the same key the switch matched, so a button that
                            // passes it names a command this function offers.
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
                        case Commands.EnableAutomation:
                            // The automation properties use the full EnableAutomation and
                            // DisableAutomation names, matching the Commands values they hold.
                            EnableAutomationTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(commands.Value);
                            EnableAutomationImagePath = GetImagePath(Commands.EnableAutomation, CurrentFunction.RawFunction.PartNumber);
                            EnableAutomationParameter = Commands.EnableAutomation;
                            break;
                        case Commands.DisableAutomation:
                            DisableAutomationTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(commands.Value);
                            DisableAutomationImagePath = GetImagePath(Commands.DisableAutomation, CurrentFunction.RawFunction.PartNumber);
                            DisableAutomationParameter = Commands.DisableAutomation;
                            break;
                    }
                }
            }

            // Assigned after the loop, so when SendData's change notification fires, every
            // tooltip, image path and parameter is already filled.
            SendData = new SendDataCommand(this);
        }

        public SendDataCommand SendData
        {
            get => sendData;

            set
            {
                // object.Equals counts two nulls as equal and otherwise uses the instance's
                // Equals.
                if (Equals(sendData, value))
                {
                    return;
                }

                sendData = value;
                OnPropertyChanged(nameof(SendData));
            }
        }

        public FnSequence001 CurrentFunction
        {
            get => currentFunction;

            set
            {
                // Equality here uses the function type's Equals, so assigning an equal function
                // does not notify.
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
                // Ordinal comparison: a tooltip differing only in letter case, such as "Pause" and
                // "pause", counts as a change.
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

        /// <summary>
        /// Set only when the function offers Commands.EnableAutomation.
        /// </summary>
        public string EnableAutomationTooltip
        {
            get => enableAutomationTooltip;

            set
            {
                if (string.Equals(enableAutomationTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                enableAutomationTooltip = value;
                OnPropertyChanged(nameof(EnableAutomationTooltip));
            }
        }

        public string DisableAutomationTooltip
        {
            get => disableAutomationTooltip;

            set
            {
                if (string.Equals(disableAutomationTooltip, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                disableAutomationTooltip = value;
                OnPropertyChanged(nameof(DisableAutomationTooltip));
            }
        }

        public string TurnOnImagePath
        {
            get => turnOnImagePath;

            set
            {
                // Two nulls compare equal, so clearing a path that was never set raises no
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

        public string EnableAutomationImagePath
        {
            get => enableAutomationImagePath;

            set
            {
                if (string.Equals(enableAutomationImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                enableAutomationImagePath = value;
                OnPropertyChanged(nameof(EnableAutomationImagePath));
            }
        }

        public string DisableAutomationImagePath
        {
            get => disableAutomationImagePath;

            set
            {
                if (string.Equals(disableAutomationImagePath, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                disableAutomationImagePath = value;
                OnPropertyChanged(nameof(DisableAutomationImagePath));
            }
        }

        public Commands TurnOnParameter
        {
            get => turnOnParameter;
            set
            {
                // Enum values compare by value; re-setting the same command raises nothing.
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

        /// <summary>
        /// Stays at the enum's default unless the function offers EnableAutomation.
        /// </summary>
        public Commands EnableAutomationParameter
        {
            get => enableAutomationParameter;
            set
            {
                if (enableAutomationParameter == value)
                {
                    return;
                }

                enableAutomationParameter = value;
                OnPropertyChanged(nameof(EnableAutomationParameter));
            }
        }

        /// <summary>
        /// Stays at the enum's default unless the function offers DisableAutomation.
        /// </summary>
        public Commands DisableAutomationParameter
        {
            get => disableAutomationParameter;
            set
            {
                if (disableAutomationParameter == value)
                {
                    return;
                }

                disableAutomationParameter = value;
                OnPropertyChanged(nameof(DisableAutomationParameter));
            }
        }
    }
}
