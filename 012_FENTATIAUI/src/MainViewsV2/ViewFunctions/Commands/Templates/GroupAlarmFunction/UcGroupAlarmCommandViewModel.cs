/*
 * Prepares bindable data for the intruder function's command template. The constructor resolves
 * fxId to an FnIntruderMain001, stops early if that fails, then creates SendData with a reference
 * back to this view model. For each of TurnOn, TurnOff, EnableAutomation and DisableAutomation
 * that the function offers, it sets a tooltip from the state label, an image path from
 * GetImagePath and the matching Commands parameter. Commands that are not offered leave their
 * tooltip and path null and their parameter at default(Commands).
 */
using System;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.GroupAlarmFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;
    public class UcGroupAlarmCommandViewModel : CommandViewModel
    {
        #region Private Members

        /// <summary>
        /// Stays null when fxId does not resolve to an intruder function.
        /// </summary>
        private SendDataCommand _sendData;
        /// <summary>
        /// Source of every label, part number and live command read in the constructor.
        /// </summary>
        private FnIntruderMain001 _currentFunction;
        /// <summary>
        /// Tooltip texts taken from the state label of the matching live command.
        /// </summary>
        private string _turnOnTooltip;
        private string _turnOffTooltip;
        private string _enableAutomationTooltip;
        private string _disableAutomationTooltip;
        /// <summary>
        /// Image paths built from the command and the function's part number.
        /// </summary>
        private string _turnOnImagePath;
        private string _turnOffImagePath;
        private string _enableAutomationImagePath;
        private string _disableAutomationImagePath;

        /// <summary>
        /// Commands values matching the keys SendData.Execute looks up; unset ones stay at
        /// default(Commands), numeric zero.
        /// </summary>
        private Commands _turnOnParameter;
        private Commands _turnOffParameter;
        private Commands _enableAutomationParameter;
        private Commands _disableAutomationParameter;

        #endregion

        public UcGroupAlarmCommandViewModel(Int32 fxId)
        {
            // Assigned first, so FxId survives the early return below.
            FxId = fxId;
            // The entry is passed to the helper as IFunction, and the as cast gives null for any
            // function type other than FnIntruderMain001.
            FnIntruderMain001 fnIntruderMain = PredefinedFunctionHelper.GetAsPredefinedFunction(Installation.GetInstance()[fxId] as IFunction) as FnIntruderMain001;
            if (fnIntruderMain == null) return;

            CurrentFunction = fnIntruderMain;

            // SendData reads CurrentFunction through this view model when it executes, so it must
            // be given this instance.
            SendData = new SendDataCommand(this);

            if (CurrentFunction == null) return;
            // Each entry pairs a Commands key with the live command value whose label becomes the
            // tooltip.
            foreach (var liveCommand in CurrentFunction.RawFunction.AvailableLiveCommands)
            {
                // Only the four keys below are mapped; any other key is skipped.
                switch (liveCommand.Key)
                {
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
                    // EnableAutomation and DisableAutomation fill their own property sets, so a
                    // function offering both exposes both independently.
                    case Commands.EnableAutomation:
                        EnableAutomationTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        EnableAutomationImagePath = GetImagePath(Commands.EnableAutomation, CurrentFunction.RawFunction.PartNumber);
                        EnableAutomationParameter = Commands.EnableAutomation;
                        break;
                    case Commands.DisableAutomation:
                        DisableAutomationTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
                        DisableAutomationImagePath = GetImagePath(Commands.DisableAutomation, CurrentFunction.RawFunction.PartNumber);
                        DisableAutomationParameter = Commands.DisableAutomation;
                        break;
                }
            }
        }

        #region Public Properties

        /// <summary>
        /// The static Equals compares references here, as SendDataCommand does not override Equals,
        /// and treats two nulls as equal.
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
        /// Null-safe static Equals comparison; setting the same function again raises no
        /// notification.
        /// </summary>
        public FnIntruderMain001 CurrentFunction
        {
            get => _currentFunction;
            set
            {
                if (Equals(_currentFunction, value)) return;
                _currentFunction = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Tooltip setters compare ordinally, so only an exact character change raises
        /// OnPropertyChanged; null to null is no change.
        /// </summary>
        public String TurnOnTooltip
        {
            get => _turnOnTooltip;
            set
            {
                if (String.Equals(_turnOnTooltip, value, StringComparison.Ordinal)) return;
                _turnOnTooltip = value; OnPropertyChanged();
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

        public String EnableAutomationTooltip
        {
            get => _enableAutomationTooltip;
            set
            {
                if (String.Equals(_enableAutomationTooltip, value, StringComparison.Ordinal)) return;
                _enableAutomationTooltip = value; OnPropertyChanged();
            }
        }

        public String DisableAutomationTooltip
        {
            get => _disableAutomationTooltip;
            set
            {
                if (String.Equals(_disableAutomationTooltip, value, StringComparison.Ordinal)) return;
                _disableAutomationTooltip = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Image path setters use the same ordinal rule; a path stays null when its command was
        /// never offered.
        /// </summary>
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

        public String EnableAutomationImagePath
        {
            get => _enableAutomationImagePath;
            set
            {
                if (String.Equals(_enableAutomationImagePath, value, StringComparison.Ordinal)) return;
                _enableAutomationImagePath = value; OnPropertyChanged();
            }
        }

        public String DisableAutomationImagePath
        {
            get => _disableAutomationImagePath;
            set
            {
                if (String.Equals(_disableAutomationImagePath, value, StringComparison.Ordinal)) return;
                _disableAutomationImagePath = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Parameters compare enum values directly, so assigning a command whose numeric value
        /// equals the default zero raises no notification.
        /// </summary>
        public Commands TurnOnParameter
        {
            get => _turnOnParameter;
            set
            {
                if (_turnOnParameter == value) return;
                _turnOnParameter = value; OnPropertyChanged();
            }
        }

        public Commands TurnOffParameter
        {
            get => _turnOffParameter;
            set
            {
                if (_turnOffParameter == value) return;
                _turnOffParameter = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds Commands.EnableAutomation only when the function offers it; otherwise
        /// default(Commands).
        /// </summary>
        public Commands EnableAutomationParameter
        {
            get => _enableAutomationParameter;
            set
            {
                if (_enableAutomationParameter == value) return;
                _enableAutomationParameter = value; OnPropertyChanged();
            }
        }

        public Commands DisableAutomationParameter
        {
            get => _disableAutomationParameter;
            set
            {
                if (_disableAutomationParameter == value) return;
                _disableAutomationParameter = value; OnPropertyChanged();
            }
        }

        #endregion
    }
}
