/*
 * Prepares bindable data for the group light command template. The constructor resolves fxId to an
 * FnGroupLightCommand001, stops early when that fails, then creates SendData for this view model.
 * For each of Toggle, TurnOn and TurnOff that the function offers, it fills a tooltip from the
 * state label, an image path from GetImagePath and the matching Commands parameter. Commands that
 * are not offered leave their tooltip and path null and their parameter at default(Commands).
 */
using System;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.GroupLightCommandFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;
    public class UcGroupLightCommandCommandViewModel : CommandViewModel
    {
        #region Private Members

        /// <summary>
        /// Null until the function resolves, then created once with this view model.
        /// </summary>
        private SendDataCommand _sendData;
        /// <summary>
        /// Every tooltip, image path and parameter below is read from this function's RawFunction.
        /// </summary>
        private FnGroupLightCommand001 _currentFunction;
        /// <summary>
        /// Tooltip texts come from the state label of each offered live command.
        /// </summary>
        private string _toggleTooltip;
        private string _turnOffTooltip;
        private string _turnOnTooltip;
        /// <summary>
        /// Image paths come from GetImagePath, using the command and the function's part number.
        /// </summary>
        private string _toggleImagePath;
        private string _turnOnImagePath;
        private string _turnOffImagePath;
        /// <summary>
        /// Commands values for the three buttons; an unset one keeps default(Commands), numeric
        /// zero.
        /// </summary>
        private Commands _toggleParameter;
        private Commands _turnOnParameter;
        private Commands _turnOffParameter;
        #endregion

        public UcGroupLightCommandCommandViewModel(Int32 fxId)
        {
            // Set before the type check, so FxId is kept even when construction stops early.
            FxId = fxId; 
            // The entry is handed to the helper as IFunction; the as cast gives null for any other
            // function type, which ends construction.
            FnGroupLightCommand001 fnGl = PredefinedFunctionHelper.GetAsPredefinedFunction(Installation.GetInstance()[fxId] as IFunction) as FnGroupLightCommand001;
            if (fnGl == null) return;
            CurrentFunction = fnGl;

            // Given this view model so it can reach CurrentFunction when it runs.
            SendData = new SendDataCommand(this);

            if (CurrentFunction == null) return;
            // Each entry pairs a Commands key with the live command value whose label becomes the
            // tooltip.
            foreach (var liveCommand in CurrentFunction.RawFunction.AvailableLiveCommands)
            {
                // Only Toggle, TurnOn and TurnOff are mapped; any other key is skipped.
                switch (liveCommand.Key)
                {
                    // Worked example: a function offering only Toggle ends with ToggleTooltip,
                    // ToggleImagePath and ToggleParameter set, while the TurnOn and TurnOff
                    // tooltips and paths stay null.
                    case Commands.Toggle:
                        ToggleTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        ToggleImagePath = GetImagePath(Commands.Toggle, CurrentFunction.RawFunction.PartNumber);
                        ToggleParameter = Commands.Toggle;
                        break;
                    case Commands.TurnOn:
                        TurnOnTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        TurnOnImagePath = GetImagePath(Commands.TurnOn, CurrentFunction.RawFunction.PartNumber);
                        TurnOnParameter = Commands.TurnOn;
                        break;
                    case Commands.TurnOff:
                        TurnOffTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        TurnOffImagePath = GetImagePath(Commands.TurnOff, CurrentFunction.RawFunction.PartNumber);
                        TurnOffParameter = Commands.TurnOff;
                        break;
                }
            }
        }

        #region Public Properties
        
        /// <summary>
        /// Static Equals treats two nulls as equal, so a repeat assignment raises no notification.
        /// </summary>
        public SendDataCommand SendData
        {
            get => _sendData;
            set
            {
                if (Equals(_sendData, value)) return;
                _sendData = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Compared with ==, unlike the Equals check on SendData; an equal value raises no
        /// notification.
        /// </summary>
        public FnGroupLightCommand001 CurrentFunction
        {
            get => _currentFunction;
            set
            {
                if (_currentFunction == value) return;
                _currentFunction = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Tooltip setters compare ordinally, so only an exact character change raises
        /// OnPropertyChanged.
        /// </summary>
        public String ToggleTooltip
        {
            get => _toggleTooltip;
            set
            {
                if (String.Equals(_toggleTooltip, value, StringComparison.Ordinal)) return;
                _toggleTooltip = value; OnPropertyChanged();
            }
        }

        public String TurnOffTooltip
        {
            get => _turnOffTooltip;
            set
            {
                if (String.Equals(_turnOffTooltip, value, StringComparison.Ordinal)) return;
                _turnOffTooltip = value; OnPropertyChanged();
            }
        }

        public String TurnOnTooltip
        {
            get => _turnOnTooltip;
            set
            {
                if (String.Equals(_turnOnTooltip, value, StringComparison.Ordinal)) return;
                _turnOnTooltip = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Image path setters use the same ordinal rule; a path stays null when its command was
        /// never offered.
        /// </summary>
        public String ToggleImagePath
        {
            get => _toggleImagePath;
            set
            {
                if (String.Equals(_toggleImagePath, value, StringComparison.Ordinal)) return;
                _toggleImagePath = value; OnPropertyChanged();
            }
        }

        public String TurnOnImagePath
        {
            get => _turnOnImagePath;
            set
            {
                if (String.Equals(_turnOnImagePath, value, StringComparison.Ordinal)) return;
                _turnOnImagePath = value; OnPropertyChanged();
            }
        }

        public String TurnOffImagePath
        {
            get => _turnOffImagePath;
            set
            {
                if (String.Equals(_turnOffImagePath, value, StringComparison.Ordinal)) return;
                _turnOffImagePath = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Enum values are compared directly; assigning the default zero value to an unset field
        /// raises no notification.
        /// </summary>
        public Commands ToggleParameter
        {
            get => _toggleParameter;
            set
            {
                if (_toggleParameter == value) return;
                _toggleParameter = value; OnPropertyChanged();
            }
        }

        public Commands TurnOnParameter
        {
            get => _turnOnParameter;
            set
            {
                if (_turnOnParameter == value) return;
                _turnOnParameter = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds Commands.TurnOff only when the function offers it; otherwise default(Commands).
        /// </summary>
        public Commands TurnOffParameter
        {
            get => _turnOffParameter;
            set
            {
                if (_turnOffParameter == value) return;
                _turnOffParameter = value; OnPropertyChanged();
            }
        }

        #endregion
    }
}
