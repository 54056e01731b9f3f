using System.Windows;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineDimmerFunction
{
    using FENTATIA.Model.LiveCommands;
    using FENTATIA.Model.PredefinedFunctions;

    /// <summary>
    /// View model for the dimmer command panel. It exposes a tooltip, image path and command
    /// parameter per button, and fills them only for commands the function lists as available.
    /// </summary>
    public class UcDuplineDimmerCommandViewModel : CommandViewModel
    {
        /// <summary>
        /// Resolves fxId from the installation. If it is not an FnLight014, the constructor returns
        /// early, leaving CurrentFunction and SendData null and every button property at its
        /// default.
        /// </summary>
        public UcDuplineDimmerCommandViewModel(int fxId)
        {
            // FxId is set before the type check, so it is kept even when the function is not a
            // dimmer.
            FxId = fxId;
            var currentFunction = (Installation.GetInstance()[fxId] as IFunction).GetAsPredefinedFunction() as FnLight014;
            if (currentFunction == null) return;
            CurrentFunction = currentFunction;
            // SendData is created only after CurrentFunction is set, so a non-null SendData always
            // comes with a resolved function.
            SendData = new SendDataCommand(this);
            if (CurrentFunction != null)
            {
                // Only keys present in AvailableLiveCommands are handled, and keys the switch does
                // not list are ignored. Buttons for absent commands keep a null tooltip and image
                // path and the enum's default Commands value.
                foreach (var command in CurrentFunction.RawFunction.AvailableLiveCommands)
                {
                    switch (command.Key)
                    {
                        case Commands.Toggle:
                            // The tooltip text comes from the function's state label for this
                            // command's value.
                            ToggleTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            // The image path depends on the part number as well as the command, so
                            // the same button can show a different image per module.
                            ToggleImagePath = GetImagePath(Commands.Toggle, CurrentFunction.RawFunction.PartNumber);
                            // The parameter holds the command key itself, so whatever uses it
                            // passes back exactly the key that was found available.
                            ToggleParameter = Commands.Toggle;
                            break;
                        case Commands.S1:
                            S1Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            S1ImagePath = GetImagePath(Commands.S1, CurrentFunction.RawFunction.PartNumber);
                            S1Parameter = Commands.S1;
                            break;
                        case Commands.S2:
                            S2Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            S2ImagePath = GetImagePath(Commands.S2, CurrentFunction.RawFunction.PartNumber);
                            S2Parameter = Commands.S2;
                            break;
                        case Commands.S3:
                            S3Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            S3ImagePath = GetImagePath(Commands.S3, CurrentFunction.RawFunction.PartNumber);
                            S3Parameter = Commands.S3;
                            break;
                        case Commands.S4:
                            S4Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            S4ImagePath = GetImagePath(Commands.S4, CurrentFunction.RawFunction.PartNumber);
                            S4Parameter = Commands.S4;
                            break;
                        case Commands.S5:
                            S5Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            S5ImagePath = GetImagePath(Commands.S5, CurrentFunction.RawFunction.PartNumber);
                            S5Parameter = Commands.S5;
                            break;
                        case Commands.S6:
                            S6Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            S6ImagePath = GetImagePath(Commands.S6, CurrentFunction.RawFunction.PartNumber);
                            S6Parameter = Commands.S6;
                            break;
                        case Commands.S100:
                            S100Tooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            S100ImagePath = GetImagePath(Commands.S100, CurrentFunction.RawFunction.PartNumber);
                            S100Parameter = Commands.S100;
                            break;
                        case Commands.TurnOn:
                            TurnOffTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            TurnOffImagePath = GetImagePath(Commands.TurnOn, CurrentFunction.RawFunction.PartNumber);
                            TurnOffParameter = Commands.TurnOn;
                            break;
                    }
                }
            }
        }

        private SendDataCommand _sendData;

        public SendDataCommand SendData
        {
            get { return _sendData; }
            set
            {
                // Equals is null-safe here, and reassigning the same command instance raises no
                // change notification.
                if (Equals(_sendData, value))
                {
                    return;
                }
                _sendData = value;
                OnPropertyChanged(nameof(SendData));
            }
        }

        private FnLight014 _currentFunction;

        public FnLight014 CurrentFunction
        {
            get { return _currentFunction; }
            set
            {
                if (_currentFunction != value)
                {
                    _currentFunction = value;
                    OnPropertyChanged(nameof(CurrentFunction));
                }
            }
        }

        private string _toggleTooltip;

        public string ToggleTooltip
        {
            get { return _toggleTooltip; }
            set
            {
                // string.Equals is ordinal and treats two nulls as equal, so setting null over
                // null raises no notification.
                if (string.Equals(_toggleTooltip, value))
                {
                    return;
                }

                _toggleTooltip = value;
                OnPropertyChanged(nameof(ToggleTooltip));
            }
        }

        private string _s1Tooltip;

        public string S1Tooltip
        {
            get { return _s1Tooltip; }
            set
            {
                if (string.Equals(_s1Tooltip, value))
                {
                    return;
                }

                _s1Tooltip = value;
                OnPropertyChanged(nameof(S1Tooltip));
            }
        }

        private string _s2Tooltip;

        public string S2Tooltip
        {
            get { return _s2Tooltip; }
            set
            {
                if (string.Equals(_s2Tooltip, value))
                {
                    return;
                }

                _s2Tooltip = value;
                OnPropertyChanged(nameof(S2Tooltip));
            }
        }

        private string _s3Tooltip;

        public string S3Tooltip
        {
            get { return _s3Tooltip; }
            set
            {
                if (string.Equals(_s3Tooltip, value))
                {
                    return;
                }

                _s3Tooltip = value;
                OnPropertyChanged(nameof(S3Tooltip));
            }
        }

        private string _s4Tooltip;

        public string S4Tooltip
        {
            get { return _s4Tooltip; }
            set
            {
                if (string.Equals(_s4Tooltip, value))
                {
                    return;
                }

                _s4Tooltip = value;
                OnPropertyChanged(nameof(S4Tooltip));
            }
        }

        private string _s5Tooltip;

        public string S5Tooltip
        {
            get { return _s5Tooltip; }
            set
            {
                if (string.Equals(_s5Tooltip, value))
                {
                    return;
                }

                _s5Tooltip = value;
                OnPropertyChanged(nameof(S5Tooltip));
            }
        }

        private string _s6Tooltip;

        public string S6Tooltip
        {
            get { return _s6Tooltip; }
            set
            {
                if (string.Equals(_s6Tooltip, value))
                {
                    return;
                }

                _s6Tooltip = value;
                OnPropertyChanged(nameof(S6Tooltip));
            }
        }

        private string _s100Tooltip;

        public string S100Tooltip
        {
            get { return _s100Tooltip; }
            set
            {
                if (string.Equals(_s100Tooltip, value))
                {
                    return;
                }

                _s100Tooltip = value;
                OnPropertyChanged(nameof(S100Tooltip));
            }
        }

        private string _turnOffTooltip;

        public string TurnOffTooltip
        {
            get { return _turnOffTooltip; }
            set
            {
                if (string.Equals(_turnOffTooltip, value))
                {
                    return;
                }

                _turnOffTooltip = value;
                OnPropertyChanged(nameof(TurnOffTooltip));
            }
        }

        private string _toggleImagePath;

        public string ToggleImagePath
        {
            get { return _toggleImagePath; }
            set
            {
                if (string.Equals(_toggleImagePath, value))
                {
                    return;
                }

                _toggleImagePath = value;
                OnPropertyChanged(nameof(ToggleImagePath));
            }
        }

        private string _s1ImagePath;

        public string S1ImagePath
        {
            get { return _s1ImagePath; }
            set
            {
                if (string.Equals(_s1ImagePath, value))
                {
                    return;
                }

                _s1ImagePath = value;
                OnPropertyChanged(nameof(S1ImagePath));
            }
        }

        private string _s2ImagePath;

        public string S2ImagePath
        {
            get { return _s2ImagePath; }
            set
            {
                if (string.Equals(_s2ImagePath, value))
                {
                    return;
                }

                _s2ImagePath = value;
                OnPropertyChanged(nameof(S2ImagePath));
            }
        }

        private string _s3ImagePath;

        public string S3ImagePath
        {
            get { return _s3ImagePath; }
            set
            {
                if (string.Equals(_s3ImagePath, value))
                {
                    return;
                }

                _s3ImagePath = value;
                OnPropertyChanged(nameof(S3ImagePath));
            }
        }

        private string _s4ImagePath;

        public string S4ImagePath
        {
            get { return _s4ImagePath; }
            set
            {
                if (string.Equals(_s4ImagePath, value))
                {
                    return;
                }

                _s4ImagePath = value;
                OnPropertyChanged(nameof(S4ImagePath));
            }
        }

        private string _s5ImagePath;

        public string S5ImagePath
        {
            get { return _s5ImagePath; }
            set
            {
                if (string.Equals(_s5ImagePath, value))
                {
                    return;
                }

                _s5ImagePath = value;
                OnPropertyChanged(nameof(S5ImagePath));
            }
        }

        private string _s6ImagePath;

        public string S6ImagePath
        {
            get { return _s6ImagePath; }
            set
            {
                if (string.Equals(_s6ImagePath, value))
                {
                    return;
                }

                _s6ImagePath = value;
                OnPropertyChanged(nameof(S6ImagePath));
            }
        }

        private string _s100ImagePath;

        public string S100ImagePath
        {
            get { return _s100ImagePath; }
            set
            {
                if (string.Equals(_s100ImagePath, value))
                {
                    return;
                }

                _s100ImagePath = value;
                OnPropertyChanged(nameof(S100ImagePath));
            }
        }

        private string _turnOffImagePath;

        public string TurnOffImagePath
        {
            get { return _turnOffImagePath; }
            set
            {
                if (string.Equals(_turnOffImagePath, value))
                {
                    return;
                }

                _turnOffImagePath = value;
                OnPropertyChanged(nameof(TurnOffImagePath));
            }
        }

        private Commands _toggleParameter;

        public Commands ToggleParameter
        {
            get { return _toggleParameter; }
            set
            {
                if (_toggleParameter == value)
                {
                    return;
                }
                _toggleParameter = value;
                OnPropertyChanged(nameof(ToggleParameter));
            }
        }

        private Commands _s1Parameter;

        public Commands S1Parameter
        {
            get { return _s1Parameter; }
            set
            {
                if (_s1Parameter == value)
                {
                    return;
                }
                _s1Parameter = value;
                OnPropertyChanged(nameof(S1Parameter));
            }
        }

        private Commands _s2Parameter;

        public Commands S2Parameter
        {
            get { return _s2Parameter; }
            set
            {
                if (_s2Parameter == value)
                {
                    return;
                }
                _s2Parameter = value;
                OnPropertyChanged(nameof(S2Parameter));
            }
        }

        private Commands _s3Parameter;

        public Commands S3Parameter
        {
            get { return _s3Parameter; }
            set
            {
                if (_s3Parameter == value)
                {
                    return;
                }
                _s3Parameter = value;
                OnPropertyChanged(nameof(S3Parameter));
            }
        }

        private Commands _s4Parameter;

        public Commands S4Parameter
        {
            get { return _s4Parameter; }
            set
            {
                if (_s4Parameter == value)
                {
                    return;
                }
                _s4Parameter = value;
                OnPropertyChanged(nameof(S4Parameter));
            }
        }

        private Commands _s5Parameter;

        public Commands S5Parameter
        {
            get { return _s5Parameter; }
            set
            {
                if (_s5Parameter == value)
                {
                    return;
                }
                _s5Parameter = value;
                OnPropertyChanged(nameof(S5Parameter));
            }
        }

        private Commands _s6Parameter;

        public Commands S6Parameter
        {
            get { return _s6Parameter; }
            set
            {
                if (_s6Parameter == value)
                {
                    return;
                }
                _s6Parameter = value;
                OnPropertyChanged(nameof(S6Parameter));
            }
        }

        private Commands _s100Parameter;

        public Commands S100Parameter
        {
            get { return _s100Parameter; }
            set
            {
                if (_s100Parameter == value)
                {
                    return;
                }
                _s100Parameter = value;
                OnPropertyChanged(nameof(S100Parameter));
            }
        }

        private Commands _turnOffParameter;

        public Commands TurnOffParameter
        {
            get { return _turnOffParameter; }
            set
            {
                if (_turnOffParameter == value)
                {
                    return;
                }
                _turnOffParameter = value;
                OnPropertyChanged(nameof(TurnOffParameter));
            }
        }

        /// <summary>
        /// Visibility defaults to Visible, so S5, S6 and S100 all start visible until
        /// UpdateCommandPannelVisibility runs.
        /// </summary>
        private Visibility _s5Visibility;

        public Visibility S5Visibility
        {
            get => _s5Visibility;
            set
            {
                if (_s5Visibility == value)
                {
                    return;
                }
                _s5Visibility = value;
                OnPropertyChanged(nameof(S5Visibility));
            }
        }

        private Visibility _s6Visibility;

        public Visibility S6Visibility
        {
            get => _s6Visibility;
            set
            {
                if (_s6Visibility == value)
                {
                    return;
                }
                _s6Visibility = value;
                OnPropertyChanged(nameof(S6Visibility));
            }
        }

        private Visibility _s100Visibility;

        public Visibility S100Visibility
        {
            get => _s100Visibility;
            set
            {
                if (_s100Visibility == value)
                {
                    return;
                }
                _s100Visibility = value;
                OnPropertyChanged(nameof(S100Visibility));
            }
        }

        /// <summary>
        /// Shows S5 and S6 and hides S100 only when the first consumed output signal comes from
        /// that provider part number. Every other case, including no consumed signals, does the
        /// opposite. With no function, visibility is left unchanged.
        /// </summary>
        public override void UpdateCommandPannelVisibility()
        {
            if (CurrentFunction == null) return;
            // The count check comes first, and && short-circuits, so index 0 is only requested
            // when at least one signal is consumed. The part-number comparison is ordinal and
            // case-sensitive.
            if (CurrentFunction.Outputs.ConsumedSignalsCount() > 0 && CurrentFunction.Outputs.GetFirstSignalProviderPartNumber(0) == "G42484134")
            {
                // The chained assignment sets both S6 and S5 to Visible.
                S6Visibility = S5Visibility = Visibility.Visible;
                S100Visibility = Visibility.Collapsed;
            }
            else
            {
                S6Visibility = Visibility.Collapsed;
                S5Visibility = Visibility.Collapsed;
                S100Visibility = Visibility.Visible;
            }
        }
    }
}
