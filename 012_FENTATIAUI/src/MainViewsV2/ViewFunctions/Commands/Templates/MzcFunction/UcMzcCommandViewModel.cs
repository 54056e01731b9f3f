/*
 * Builds the bindable state for an MZC function's four live commands from a function id. The
 * constructor resolves the id through the Installation singleton to an FnMzc001. For each offered
 * command it fills a tooltip, an image path and the Commands value that identifies it. The three
 * overwrite commands also copy a minimum, a maximum and a current value from the function's
 * Options, while ResetAvailableBays carries no value. SendData is created last with this view
 * model, and every setter raises PropertyChanged only on a real change.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.ObjectModel;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.MzcFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    public class UcMzcCommandViewModel : CommandViewModel
    {
        #region PRIVATE FIELDS

        private SendDataCommand _sendData;
        private FnMzc001 _currentFunction;

        /// <summary>
        /// Tooltip text per command, null until the constructor finds that command in
        /// AvailableLiveCommands.
        /// </summary>
        private string _overWriteAvailableBaysTooltip;
        private string _overWriteCarInTransitTooltip;
        private string _overWriteOverTotalAvailableTooltip;
        private string _resetAvailableBaysTooltip;

        /// <summary>
        /// Image paths per command from the inherited lookup; they are also null for commands not
        /// offered.
        /// </summary>
        private string _overWriteAvailableBaysImagePath;
        private string _overWriteCarInTransitImagePath;
        private string _overWriteOverTotalAvailableImagePath;
        private string _resetAvailableBaysImagePath;

        /// <summary>
        /// Commands values identifying each command; they keep default(Commands) for commands the
        /// function lacks.
        /// </summary>
        private Commands _overWriteAvailableBaysParameter;
        private Commands _overWriteCarInTransitParameter;
        private Commands _overWriteOverTotalAvailableParameter;
        private Commands _resetAvailableBaysParameter;

        /// <summary>
        /// These are copies taken from Options at construction, since long is a value type, so
        /// later changes to the function's Options do not reach them unless a setter is called
        /// again.
        /// </summary>
        private long _overWriteAvailableBaysCurrentValue;
        private long _overWriteCarInTransitCurrentValue;
        private long _overWriteOverTotalAvailableCurrentValue;

        /// <summary>
        /// Lower bounds copied from the same Options entries; ResetAvailableBays has none.
        /// </summary>
        private long _overWriteAvailableBaysMinValue;
        private long _overWriteCarInTransitMinValue;
        private long _overWriteOverTotalAvailableMinValue;

        /// <summary>
        /// Upper bounds, copied alongside the minimums for the three overwrite commands only.
        /// </summary>
        private long _overWriteAvailableBaysMaxValue;
        private long _overWriteCarInTransitMaxValue;
        private long _overWriteOverTotalAvailableMaxValue;

        #endregion

        #region CYCLE

        public UcMzcCommandViewModel(int fxId)
        {
            FxId = fxId;

            var currInstallation = Installation.GetInstance();
            var function = currInstallation[fxId] as IFunction;

            // The as casts give null when the entry is not an IFunction or when the helper returns
            // another predefined type.
            var currFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(function) as FnMzc001;
            // On this early return CurrentFunction and SendData stay null, and every tooltip,
            // path, parameter and value keeps its default.
            if (currFunction == null)
            {
                return;
            }

            CurrentFunction = currFunction;

            if (CurrentFunction != null)
            {
                // Keys are unique, so each case runs at most once. The loop order does not matter
                // because every case writes only its own properties.
                foreach (var command in CurrentFunction.RawFunction.AvailableLiveCommands)
                {
                    switch (command.Key)
                    {
                        case Commands.OverWriteAvailableBays:
                            // Label text is the state label's entry for this command's dictionary
                            // value; the image is keyed by command and the device's part number.
                            OverWriteAvailableBaysTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            OverWriteAvailableBaysImagePath = GetImagePath(Commands.OverWriteAvailableBays, CurrentFunction.RawFunction.PartNumber);
                            OverWriteAvailableBaysParameter = Commands.OverWriteAvailableBays;
                            // Min and Max are set before CurrentValue, so the value's
                            // PropertyChanged fires when the bounds already hold the option's
                            // range. For an option with range 0 to 200 and current value 150,
                            // MinValue stays 0 and raises nothing because it equals the field
                            // default, then MaxValue becomes 200 and CurrentValue 150.
                            OverWriteAvailableBaysMinValue = CurrentFunction.Options.OverWriteAvailableBays.MinValue;
                            OverWriteAvailableBaysMaxValue = CurrentFunction.Options.OverWriteAvailableBays.MaxValue;
                            OverWriteAvailableBaysCurrentValue = CurrentFunction.Options.OverWriteAvailableBays.CurrentValue;
                            break;
                        case Commands.OverWriteCarInTransit:
                            OverWriteCarInTransitTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            OverWriteCarInTransitImagePath = GetImagePath(Commands.OverWriteCarInTransit, CurrentFunction.RawFunction.PartNumber);
                            OverWriteCarInTransitParameter = Commands.OverWriteCarInTransit;
                            // Same order for the car-in-transit option: bounds first, then the
                            // current value.
                            OverWriteCarInTransitMinValue = CurrentFunction.Options.OverWriteCarInTransit.MinValue;
                            OverWriteCarInTransitMaxValue = CurrentFunction.Options.OverWriteCarInTransit.MaxValue;
                            OverWriteCarInTransitCurrentValue = CurrentFunction.Options.OverWriteCarInTransit.CurrentValue;
                            break;
                        case Commands.OverWriteOverTotalAvailable:
                            OverWriteOverTotalAvailableTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            OverWriteOverTotalAvailableImagePath = GetImagePath(Commands.OverWriteOverTotalAvailable, CurrentFunction.RawFunction.PartNumber);
                            OverWriteOverTotalAvailableParameter = Commands.OverWriteOverTotalAvailable;
                            // Same bounds-then-value order for the over-total-available option.
                            OverWriteOverTotalAvailableMinValue = CurrentFunction.Options.OverWriteOverTotalAvailable.MinValue;
                            OverWriteOverTotalAvailableMaxValue = CurrentFunction.Options.OverWriteOverTotalAvailable.MaxValue;
                            OverWriteOverTotalAvailableCurrentValue = CurrentFunction.Options.OverWriteOverTotalAvailable.CurrentValue;
                            break;
                        case Commands.ResetAvailableBays:
                            // The reset command takes no value, so only its tooltip, image and
                            // parameter are filled.
                            ResetAvailableBaysTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            ResetAvailableBaysImagePath = GetImagePath(Commands.ResetAvailableBays, CurrentFunction.RawFunction.PartNumber);
                            ResetAvailableBaysParameter = Commands.ResetAvailableBays;
                            break;
                    }
                }
            }

            // Reached only when an FnMzc001 was resolved, so SendData stays null otherwise.
            SendData = new SendDataCommand(this);
        }
        #endregion

        #region PUBLIC PROPERTIES

        public SendDataCommand SendData
        {
            get => _sendData;
            set
            {
                // Reference comparison for the command, so only a new instance notifies.
                if (Equals(_sendData, value))
                    return;
                _sendData = value;
                OnPropertyChanged("SendData");
            }
        }
        public FnMzc001 CurrentFunction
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
        /// <summary>
        /// Label for OverWriteAvailableBays. Ordinal equality means only an exact text change
        /// notifies, and null to null raises nothing.
        /// </summary>
        public string OverWriteAvailableBaysTooltip
        {
            get => _overWriteAvailableBaysTooltip;
            set
            {
                if (string.Equals(_overWriteAvailableBaysTooltip, value,  System.StringComparison.Ordinal))
                    return;

                _overWriteAvailableBaysTooltip = value;
                OnPropertyChanged("OverWriteAvailableBaysTooltip");
            }
        }
        /// <summary>
        /// Car-in-transit label; stays null when that command is not offered.
        /// </summary>
        public string OverWriteCarInTransitTooltip
        {
            get => _overWriteCarInTransitTooltip;
            set
            {
                if (string.Equals(_overWriteCarInTransitTooltip, value, System.StringComparison.Ordinal))
                    return;
                _overWriteCarInTransitTooltip = value;
                OnPropertyChanged("OverWriteCarInTransitTooltip");
            }
        }
        /// <summary>
        /// Over-total-available label, written once by the constructor from the function's state
        /// label.
        /// </summary>
        public string OverWriteOverTotalAvailableTooltip
        {
            get => _overWriteOverTotalAvailableTooltip;
            set
            {
                if (string.Equals(_overWriteOverTotalAvailableTooltip, value, System.StringComparison.Ordinal))
                    return;
                _overWriteOverTotalAvailableTooltip = value;
                OnPropertyChanged("OverWriteOverTotalAvailableTooltip");
            }
        }
        /// <summary>
        /// Reset label. The reset command has no value properties, so this tooltip, its image and
        /// its parameter are all it exposes.
        /// </summary>
        public string ResetAvailableBaysTooltip
        {
            get => _resetAvailableBaysTooltip;
            set
            {
                if (string.Equals(_resetAvailableBaysTooltip, value, System.StringComparison.Ordinal))
                    return;
                _resetAvailableBaysTooltip = value;
                OnPropertyChanged("ResetAvailableBaysTooltip");
            }
        }
        #endregion

        #region IMAGEPATH PROPERTIES
        /// <summary>
        /// Image chosen by the inherited lookup from OverWriteAvailableBays and the device part
        /// number.
        /// </summary>
        public string OverWriteAvailableBaysImagePath
        {
            get => _overWriteAvailableBaysImagePath;
            set
            {
                if (string.Equals(_overWriteAvailableBaysImagePath, value, System.StringComparison.Ordinal))
                    return;
                _overWriteAvailableBaysImagePath = value;
                OnPropertyChanged("OverWriteAvailableBaysImagePath");
            }
        }
        /// <summary>
        /// Same lookup for OverWriteCarInTransit; an unchanged path raises nothing.
        /// </summary>
        public string OverWriteCarInTransitImagePath
        {
            get => _overWriteCarInTransitImagePath;
            set
            {
                if (string.Equals(_overWriteCarInTransitImagePath, value, System.StringComparison.Ordinal))
                    return;

                _overWriteCarInTransitImagePath = value;
                OnPropertyChanged("OverWriteCarInTransitImagePath");
            }
        }
        /// <summary>
        /// Path for OverWriteOverTotalAvailable, null when the function does not offer it.
        /// </summary>
        public string OverWriteOverTotalAvailableImagePath
        {
            get => _overWriteOverTotalAvailableImagePath;

            set
            {
                if (string.Equals(_overWriteOverTotalAvailableImagePath, value, System.StringComparison.Ordinal))
                    return;
                _overWriteOverTotalAvailableImagePath = value;
                OnPropertyChanged("OverWriteOverTotalAvailableImagePath");
            }
        }
        /// <summary>
        /// Path for ResetAvailableBays, filled by the same part-number lookup as the others.
        /// </summary>
        public string ResetAvailableBaysImagePath
        {
            get => _resetAvailableBaysImagePath;
            set
            {
                if (string.Equals(_resetAvailableBaysImagePath, value, System.StringComparison.Ordinal))
                    return;
                _resetAvailableBaysImagePath = value;
                OnPropertyChanged("ResetAvailableBaysImagePath");
            }
        }

        #endregion


        #region PARAMETER PROPERTIES
        /// <summary>
        /// Holds Commands.OverWriteAvailableBays once found; a plain enum compare guards the
        /// notification.
        /// </summary>
        public Commands OverWriteAvailableBaysParameter
        {
            get => _overWriteAvailableBaysParameter;
            set
            {
                if (_overWriteAvailableBaysParameter == value) return;

                _overWriteAvailableBaysParameter = value;
                OnPropertyChanged("OverWriteAvailableBaysParameter");
            }
        }
        /// <summary>
        /// Identifies the car-in-transit command; default(Commands) when it is not offered.
        /// </summary>
        public Commands OverWriteCarInTransitParameter
        {
            get => _overWriteCarInTransitParameter;
            set
            {
                if (_overWriteCarInTransitParameter == value) return;

                _overWriteCarInTransitParameter = value;
                OnPropertyChanged("OverWriteCarInTransitParameter");
            }
        }
        /// <summary>
        /// Identifies the over-total-available command, set only when the constructor meets it in
        /// the loop.
        /// </summary>
        public Commands OverWriteOverTotalAvailableParameter
        {
            get => _overWriteOverTotalAvailableParameter;
            set
            {
                if (_overWriteOverTotalAvailableParameter == value) return;

                _overWriteOverTotalAvailableParameter = value;
                OnPropertyChanged("OverWriteOverTotalAvailableParameter");
            }
        }
        /// <summary>
        /// Identifies the reset command, which unlike the other three has no accompanying value
        /// range.
        /// </summary>
        public Commands ResetAvailableBaysParameter
        {
            get => _resetAvailableBaysParameter;
            set
            {
                if (_resetAvailableBaysParameter == value) return;

                _resetAvailableBaysParameter = value;
                OnPropertyChanged("ResetAvailableBaysParameter");
            }
        }
        #endregion

        #region VALUE PROPERTIES
        /// <summary>
        /// Current value copied from Options.OverWriteAvailableBays.CurrentValue; a setter call
        /// with an equal value raises nothing.
        /// </summary>
        public long OverWriteAvailableBaysCurrentValue
        {
            get => _overWriteAvailableBaysCurrentValue;
            set
            {
                if (_overWriteAvailableBaysCurrentValue == value) return;

                _overWriteAvailableBaysCurrentValue = value;
                OnPropertyChanged("OverWriteAvailableBaysCurrentValue");
            }
        }
        /// <summary>
        /// Current car-in-transit value, copied after its bounds so a notification for it sees the
        /// range already set.
        /// </summary>
        public long OverWriteCarInTransitCurrentValue
        {
            get => _overWriteCarInTransitCurrentValue;
            set
            {
                if (_overWriteCarInTransitCurrentValue == value) return;

                _overWriteCarInTransitCurrentValue = value;
                OnPropertyChanged("OverWriteCarInTransitCurrentValue");
            }
        }
        /// <summary>
        /// Current over-total-available value from Options, set after its minimum and maximum.
        /// </summary>
        public long OverWriteOverTotalAvailableCurrentValue
        {
            get => _overWriteOverTotalAvailableCurrentValue;
            set
            {
                if (_overWriteOverTotalAvailableCurrentValue == value) return;

                _overWriteOverTotalAvailableCurrentValue = value;
                OnPropertyChanged("OverWriteOverTotalAvailableCurrentValue");
            }
        }

        /// <summary>
        /// Lower bound from Options; an option minimum of 0 equals the field default and sends no
        /// notification.
        /// </summary>
        public long OverWriteAvailableBaysMinValue
        {
            get => _overWriteAvailableBaysMinValue;
            set
            {
                if (_overWriteAvailableBaysMinValue == value)
                    return;
                _overWriteAvailableBaysMinValue = value;
                OnPropertyChanged("OverWriteAvailableBaysMinValue");
            }
        }
        /// <summary>
        /// Car-in-transit lower bound, copied before the maximum and the current value.
        /// </summary>
        public long OverWriteCarInTransitMinValue
        {
            get => _overWriteCarInTransitMinValue;
            set
            {
                if (_overWriteCarInTransitMinValue == value)
                    return;
                _overWriteCarInTransitMinValue = value;
                OnPropertyChanged("OverWriteCarInTransitMinValue");
            }
        }
        /// <summary>
        /// Over-total-available lower bound; stays 0 when that command is not offered.
        /// </summary>
        public long OverWriteOverTotalAvailableMinValue
        {
            get => _overWriteOverTotalAvailableMinValue;
            set
            {
                if (_overWriteOverTotalAvailableMinValue == value)
                    return;
                _overWriteOverTotalAvailableMinValue = value;
                OnPropertyChanged("OverWriteOverTotalAvailableMinValue");
            }
        }

        /// <summary>
        /// Upper bound for available bays; the first of the three values to notify when the
        /// option's minimum is 0.
        /// </summary>
        public long OverWriteAvailableBaysMaxValue
        {
            get => _overWriteAvailableBaysMaxValue;
            set
            {
                if (_overWriteAvailableBaysMaxValue == value)
                    return;
                _overWriteAvailableBaysMaxValue = value;
                OnPropertyChanged("OverWriteAvailableBaysMaxValue");
            }
        }
        /// <summary>
        /// Car-in-transit upper bound, copied from Options before the current value.
        /// </summary>
        public long OverWriteCarInTransitMaxValue
        {
            get => _overWriteCarInTransitMaxValue;
            set
            {
                if (_overWriteCarInTransitMaxValue == value)
                    return;
                _overWriteCarInTransitMaxValue = value;
                OnPropertyChanged("OverWriteCarInTransitMaxValue");
            }
        }
        /// <summary>
        /// Over-total-available upper bound; stays 0 when that command is missing from
        /// AvailableLiveCommands.
        /// </summary>
        public long OverWriteOverTotalAvailableMaxValue
        {
            get => _overWriteOverTotalAvailableMaxValue;
            set
            {
                if (_overWriteOverTotalAvailableMaxValue == value)
                    return;
                _overWriteOverTotalAvailableMaxValue = value;
                OnPropertyChanged("OverWriteOverTotalAvailableMaxValue");
            }
        }
        #endregion
        #endregion

    }
}
