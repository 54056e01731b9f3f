/*
 * Builds the bindable state for a light function's command buttons from a function id. The
 * constructor resolves the id through the Installation singleton to an FnLight001. It then walks
 * that function's AvailableLiveCommands and, for TurnOn, TurnOff and Sleep, fills a tooltip, an
 * image path and the Commands value that identifies the command. SendData, created last, reads
 * CurrentFunction back from this model when executed. Every setter raises PropertyChanged only
 * when the value really changes.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.ObjectModel;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.LightFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    public class UcLightCommandViewModel : CommandViewModel
    {
        #region PRIVATE FIELDS

        private SendDataCommand _sendData;
        private FnLight001 _currentFunction;

        private string _turnOnTooltip;
        private string _turnOffTooltip;
        private string _sleepTooltip;

        private string _turnOnImagePath;
        private string _turnOffImagePath;
        private string _sleepImagePath;

        private Commands _turnOnParameter;
        private Commands _turnOffParameter;
        private Commands _sleepParameter;

        #endregion PRIVATE FIELDS

        #region CYCLE

        public UcLightCommandViewModel(int fxId)
        {
            FxId = fxId;

            var currInstallation = Installation.GetInstance();
            var function = currInstallation[fxId] as IFunction;

            // The first as cast gives null for an entry that is not an IFunction, and this one
            // gives null when the helper returns any other predefined function type.
            var currFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(function) as FnLight001;

            // On this early return CurrentFunction and SendData stay null, and every tooltip,
            // image path and parameter keeps its default.
            if (currFunction == null)
            {
                return;
            }

            CurrentFunction = currFunction;

            if (CurrentFunction != null)
            {
                // AvailableLiveCommands is keyed by Commands, so each case runs at most once. Keys
                // other than these three are skipped, and a command the function lacks leaves its
                // tooltip and image path null and its parameter at default(Commands).
                foreach (var command in CurrentFunction.RawFunction.AvailableLiveCommands)
                {
                    switch (command.Key)
                    {
                        case Commands.TurnOn:
                            // The tooltip is the state label's text for this command's dictionary
                            // value; the image comes from the inherited GetImagePath, keyed by
                            // command and the device's part number.
                            TurnOnTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            TurnOnImagePath = GetImagePath(Commands.TurnOn, CurrentFunction.RawFunction.PartNumber);
                            // Passing this value to SendData finds the same dictionary entry this
                            // loop has just read.
                            TurnOnParameter = Commands.TurnOn;
                            break;
                        case Commands.TurnOff:
                            TurnOffTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            TurnOffImagePath = GetImagePath(Commands.TurnOff, CurrentFunction.RawFunction.PartNumber);
                            TurnOffParameter = Commands.TurnOff;
                            break;
                        case Commands.Sleep:
                            SleepTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            SleepImagePath = GetImagePath(Commands.Sleep, CurrentFunction.RawFunction.PartNumber);
                            SleepParameter = Commands.Sleep;
                            break;
                    }
                }
            }

            // Created only on the resolved path, so a view bound to SendData gets null when the id
            // is not a light function.
            SendData = new SendDataCommand(this);
        }

        #endregion CYCLE

        #region PUBLIC PROPERTIES

        public SendDataCommand SendData
        {
            get => _sendData;
            set
            {
                // SendDataCommand does not override Equals, so this compares references and only a
                // new instance notifies.
                if (Equals(_sendData, value))
                    return;
                _sendData = value;
                OnPropertyChanged("SendData");
            }
        }
        public FnLight001 CurrentFunction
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

        #region TOOLTIP PROPERTIES
        public string TurnOnTooltip
        {
            get => _turnOnTooltip;
            set
            {
                // Ordinal comparison: only an exact text change notifies, and null to null counts
                // as equal, so a missing label raises nothing.
                if (string.Equals(_turnOnTooltip, value,
                         System.StringComparison.Ordinal))
                    return;

                _turnOnTooltip = value;
                OnPropertyChanged("TurnOnTooltip");
            }
        }

        /// <summary>
        /// TurnOff label; stays null when the function does not offer TurnOff.
        /// </summary>
        public string TurnOffTooltip
        {
            get => _turnOffTooltip;
            set
            {
                if (string.Equals(_turnOffTooltip, value,
                         System.StringComparison.Ordinal))
                    return;

                _turnOffTooltip = value;
                OnPropertyChanged("TurnOffTooltip");
            }
        }

        /// <summary>
        /// Sleep label, written once by the constructor from the function's state label.
        /// </summary>
        public string SleepTooltip
        {
            get => _sleepTooltip;
            set
            {
                if (string.Equals(_sleepTooltip, value,
                         System.StringComparison.Ordinal))
                    return;

                _sleepTooltip = value;
                OnPropertyChanged("SleepTooltip");
            }
        }
        #endregion

        #region IMAGEPATH PROPERTIES
        /// <summary>
        /// Path from the inherited image lookup for TurnOn and the part number; null when TurnOn is
        /// not offered.
        /// </summary>
        public string TurnOnImagePath
        {
            get => _turnOnImagePath;
            set
            {
                if (string.Equals(_turnOnImagePath, value,
                         System.StringComparison.Ordinal))
                    return;

                _turnOnImagePath = value;
                OnPropertyChanged("TurnOnImagePath");
            }
        }

        /// <summary>
        /// TurnOff image path; the ordinal check keeps an unchanged path from notifying.
        /// </summary>
        public string TurnOffImagePath
        {
            get => _turnOffImagePath;
            set
            {
                if (string.Equals(_turnOffImagePath, value,
                         System.StringComparison.Ordinal))

                    return;

                _turnOffImagePath = value;
                OnPropertyChanged("TurnOffImagePath");
            }
        }

        /// <summary>
        /// Sleep image path, null when Sleep is missing from AvailableLiveCommands.
        /// </summary>
        public string SleepImagePath
        {
            get => _sleepImagePath;
            set
            {
                if (string.Equals(_sleepImagePath, value,
                         System.StringComparison.Ordinal))
                    return;

                _sleepImagePath = value;
                OnPropertyChanged("SleepImagePath");
            }
        }
        #endregion

        #region PARAMETER PROPERTIES
        /// <summary>
        /// Holds Commands.TurnOn once that command is found; otherwise it keeps default(Commands).
        /// </summary>
        public Commands TurnOnParameter
        {
            get => _turnOnParameter;
            set
            {
                if (_turnOnParameter == value) return;

                _turnOnParameter = value;
                OnPropertyChanged("TurnOnParameter");
            }
        }

        /// <summary>
        /// Identifies the TurnOff command; a plain enum compare guards the notification.
        /// </summary>
        public Commands TurnOffParameter
        {
            get => _turnOffParameter;
            set
            {
                if (_turnOffParameter == value) return;

                _turnOffParameter = value;
                OnPropertyChanged("TurnOffParameter");
            }
        }

        /// <summary>
        /// Identifies the Sleep command; stays at default(Commands) when Sleep is not offered.
        /// </summary>
        public Commands SleepParameter
        {
            get => _sleepParameter;
            set
            {
                if (_sleepParameter == value) return;

                _sleepParameter = value;
                OnPropertyChanged("SleepParameter");
            }
        }
        #endregion

        #endregion
    }
}
