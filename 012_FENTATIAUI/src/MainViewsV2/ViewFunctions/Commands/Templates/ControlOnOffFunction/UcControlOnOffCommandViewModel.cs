/*
 * Builds the bindable state behind a row of on, off, toggle and automation buttons for a
 * temperature-system function identified by fxId. The constructor looks the function up in the
 * Installation singleton and, depending on its part number, converts it to the cool or heat
 * predefined function. For each live command the function offers, it fills a tooltip from the
 * function's StateLabel, an image path from GetImagePath, and the Commands value the button passes
 * back. SendData is created last and, at execution time, reads whichever of the two
 * current-function properties is set. Every setter ignores an unchanged value and otherwise raises
 * PropertyChanged.
 */
using System;
using System.ComponentModel.DataAnnotations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ControlOnOffFunction
{
    using Commands = global::FENTATIA.Model.LiveCommands.Commands;

    /// <summary>
    /// A button whose command the function does not offer keeps a null tooltip and image path and a
    /// parameter of default(Commands), because the constructor never assigns its fields.
    /// </summary>
    public class UcControlOnOffCommandViewModel : CommandViewModel
    {
        #region Constructors and Destructor

        public UcControlOnOffCommandViewModel(int fxId)
        {
            // FxId is stored first, so it is set even when the constructor returns early.
            this.FxId = fxId;

            // The pattern match fails when the installation holds no IFunction under fxId. In that
            // case neither branch runs and only SendData is assigned.
            if (Installation.GetInstance()[fxId] is IFunction rawFunctionfromfn &&
                rawFunctionfromfn.PartNumber == "FN__TempSysCool001")
            {
                // If conversion does not yield the cool type, the constructor returns at once.
                // This skips the heat check and the SendData assignment, so SendData stays null
                // for this instance.
                if (!(PredefinedFunctionHelper.GetAsPredefinedFunction(rawFunctionfromfn) is
                    FnTemperatureSystemCool001 currentfunction))
                {
                    return;
                }

                CurrentFunctionFnTemperatureSystemCool001 = currentfunction;
                if (CurrentFunctionFnTemperatureSystemCool001 != null)
                {
                    // Iterates only the commands the function actually offers. Keys outside the
                    // five handled cases are ignored, and a later entry for the same key cannot
                    // occur because keys are unique.
                    foreach (var command in CurrentFunctionFnTemperatureSystemCool001.RawFunction.AvailableLiveCommands)
                    {
                        switch (command.Key)
                        {
                            case Commands.SetCoolTurnOnOff_On:
                                // The tooltip text comes from the function's StateLabel for this
                                // command entry. The image depends on both the command and the
                                // function's part number, so cool and heat can show different
                                // icons for the same command.
                                TurnOnTooltip =
                                    CurrentFunctionFnTemperatureSystemCool001.RawFunction.StateLabel
                                        .GetLiveCommandLable(command.Value);
                                TurnOnImagePath = GetImagePath(Commands.SetCoolTurnOnOff_On,
                                    CurrentFunctionFnTemperatureSystemCool001.RawFunction.PartNumber);
                                // Stores the enum value the view binds as the button's command
                                // parameter. SendDataCommand casts it back and looks it up in the
                                // same AvailableLiveCommands.
                                TurnOnParameter = Commands.SetCoolTurnOnOff_On;
                                break;
                            case Commands.SetCoolTurnOnOff_Off:
                                TurnOffTooltip =
                                    CurrentFunctionFnTemperatureSystemCool001.RawFunction.StateLabel
                                        .GetLiveCommandLable(command.Value);
                                TurnOffImagePath = GetImagePath(Commands.SetCoolTurnOnOff_Off,
                                    CurrentFunctionFnTemperatureSystemCool001.RawFunction.PartNumber);
                                TurnOffParameter = Commands.SetCoolTurnOnOff_Off;
                                break;
                            case Commands.SetCoolTurnOnOff_Toggle:
                                ToggleTooltip =
                                    CurrentFunctionFnTemperatureSystemCool001.RawFunction.StateLabel
                                        .GetLiveCommandLable(command.Value);
                                ToggleImagePath = GetImagePath(Commands.SetCoolTurnOnOff_Toggle,
                                    CurrentFunctionFnTemperatureSystemCool001.RawFunction.PartNumber);
                                ToggleParameter = Commands.SetCoolTurnOnOff_Toggle;
                                break;
                            // The enable-automation slot is filled from this Commands member. Its
                            // button therefore sends exactly this key back to SendDataCommand.
                            case Commands.SetCoolTurnOnOff_AutogalroTianable:
                                EnableAutomationTooltip =
                                    CurrentFunctionFnTemperatureSystemCool001.RawFunction.StateLabel
                                        .GetLiveCommandLable(command.Value);
                                EnableAutomationImagePath = GetImagePath(
                                    Commands.SetCoolTurnOnOff_AutogalroTianable,
                                    CurrentFunctionFnTemperatureSystemCool001.RawFunction.PartNumber);
                                EnableAutomationParameter = Commands.SetCoolTurnOnOff_AutogalroTianable;
                                break;
                            case Commands.SetCoolTurnOnOff_AutomationDisable:
                                DisableAutomationTooltip =
                                    CurrentFunctionFnTemperatureSystemCool001.RawFunction.StateLabel
                                        .GetLiveCommandLable(command.Value);
                                DisableAutomationImagePath = GetImagePath(
                                    Commands.SetCoolTurnOnOff_AutomationDisable,
                                    CurrentFunctionFnTemperatureSystemCool001.RawFunction.PartNumber);
                                DisableAutomationParameter = Commands.SetCoolTurnOnOff_AutomationDisable;
                                break;
                        }
                    }
                }
            }

            // The part number is compared with an exact, case-sensitive string equality. A
            // function cannot match both literals, so at most one of the two branches fills the
            // button properties.
            if (Installation
                    .GetInstance()[fxId] is IFunction rawFunctionfromfnsys
                && rawFunctionfromfnsys.PartNumber == "FN__TempSysHeat002")
            {
                // As in the cool branch, a failed conversion returns before SendData is created.
                if (!(PredefinedFunctionHelper.GetAsPredefinedFunction(rawFunctionfromfnsys) is
                    FnTemperatureSystemHeat002 currentfunction))
                {
                    return;
                }

                // Only this branch assigns the heat function. SendDataCommand uses it only because
                // the cool function stays null for a heat part number.
                CurrentFunctionFnTemperatureSystemHeat002 = currentfunction;
                if (CurrentFunctionFnTemperatureSystemHeat002 != null)
                {
                    foreach (var command in CurrentFunctionFnTemperatureSystemHeat002.RawFunction.AvailableLiveCommands)
                    {
                        // The heat variant is matched against the same SetCoolTurnOnOff_* keys as
                        // the cool variant, so both fill the same five button slots.
                        switch (command.Key)
                        {
                            case Commands.SetCoolTurnOnOff_On:
                                TurnOnTooltip =
                                    CurrentFunctionFnTemperatureSystemHeat002.RawFunction.StateLabel
                                        .GetLiveCommandLable(command.Value);
                                TurnOnImagePath = GetImagePath(Commands.SetCoolTurnOnOff_On,
                                    CurrentFunctionFnTemperatureSystemHeat002.RawFunction.PartNumber);
                                TurnOnParameter = Commands.SetCoolTurnOnOff_On;
                                break;
                            case Commands.SetCoolTurnOnOff_Off:
                                TurnOffTooltip =
                                    CurrentFunctionFnTemperatureSystemHeat002.RawFunction.StateLabel
                                        .GetLiveCommandLable(command.Value);
                                TurnOffImagePath = GetImagePath(Commands.SetCoolTurnOnOff_Off,
                                    CurrentFunctionFnTemperatureSystemHeat002.RawFunction.PartNumber);
                                TurnOffParameter = Commands.SetCoolTurnOnOff_Off;
                                break;
                            case Commands.SetCoolTurnOnOff_Toggle:
                                ToggleTooltip =
                                    CurrentFunctionFnTemperatureSystemHeat002.RawFunction.StateLabel
                                        .GetLiveCommandLable(command.Value);
                                ToggleImagePath = GetImagePath(Commands.SetCoolTurnOnOff_Toggle,
                                    CurrentFunctionFnTemperatureSystemHeat002.RawFunction.PartNumber);
                                ToggleParameter = Commands.SetCoolTurnOnOff_Toggle;
                                break;
                            case Commands.SetCoolTurnOnOff_AutogalroTianable:
                                EnableAutomationTooltip =
                                    CurrentFunctionFnTemperatureSystemHeat002.RawFunction.StateLabel
                                        .GetLiveCommandLable(command.Value);
                                EnableAutomationImagePath = GetImagePath(
                                    Commands.SetCoolTurnOnOff_AutogalroTianable,
                                    CurrentFunctionFnTemperatureSystemHeat002.RawFunction.PartNumber);
                                EnableAutomationParameter = Commands.SetCoolTurnOnOff_AutogalroTianable;
                                break;
                            case Commands.SetCoolTurnOnOff_AutomationDisable:
                                DisableAutomationTooltip =
                                    CurrentFunctionFnTemperatureSystemHeat002.RawFunction.StateLabel
                                        .GetLiveCommandLable(command.Value);
                                DisableAutomationImagePath = GetImagePath(
                                    Commands.SetCoolTurnOnOff_AutomationDisable,
                                    CurrentFunctionFnTemperatureSystemHeat002.RawFunction.PartNumber);
                                DisableAutomationParameter = Commands.SetCoolTurnOnOff_AutomationDisable;
                                break;
                        }
                    }
                }
            }
            // Created after the properties are filled. SendDataCommand does not copy anything at
            // construction and reads the current-function properties each time it executes.
            SendData = new SendDataCommand(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The command object bound to every button in the row. The clicked command is told apart
        /// only by the parameter each button passes.
        /// </summary>
        public SendDataCommand SendData
        {
            get => this._sendData;

            set
            {
                // Assigning the same instance again raises no notification.
                if (Equals(this._sendData, value))
                {
                    return;
                }

                this._sendData = value;
                OnPropertyChanged(nameof(SendData));
            }
        }

        #region PreDefinedFunctionFnTemperatureSystemCool001Heat002

        /// <summary>
        /// Non-null only for a function whose part number is the cool variant. SendDataCommand
        /// gives this property priority over the heat one.
        /// </summary>
        public FnTemperatureSystemCool001 CurrentFunctionFnTemperatureSystemCool001
        {
            get => _currentFunctionFnTemperatureSystemCool001;
            set
            {
                if (Equals(_currentFunctionFnTemperatureSystemCool001, value))
                {
                    return;
                }

                _currentFunctionFnTemperatureSystemCool001 = value;
                OnPropertyChanged(nameof(CurrentFunctionFnTemperatureSystemCool001));
            }
        }
        /// <summary>
        /// Non-null only for a function whose part number is the heat variant. It is used by
        /// SendDataCommand only while the cool property is null.
        /// </summary>
        public FnTemperatureSystemHeat002 CurrentFunctionFnTemperatureSystemHeat002
        {
            get => _currentFunctionFnTemperatureSystemHeat002;
            set
            {
                if (Equals(_currentFunctionFnTemperatureSystemHeat002, value))
                {
                    return;
                }

                _currentFunctionFnTemperatureSystemHeat002 = value;
                OnPropertyChanged(nameof(CurrentFunctionFnTemperatureSystemHeat002));
            }
        }

        #endregion

        #region ControlOnOffFunction

        /// <summary>
        /// All tooltip setters compare ordinally. A value that differs only in letter case still
        /// counts as a change and raises PropertyChanged.
        /// </summary>
        public string TurnOnTooltip
        {
            get => _turnOnTooltip;
            set
            {
                if (string.Equals(_turnOnTooltip, value, StringComparison.Ordinal))
                {
                    return;
                }

                _turnOnTooltip = value;
                OnPropertyChanged(nameof(TurnOnTooltip));
            }
        }

        /// <summary>
        /// Filled from the StateLabel entry for the off command, if the function offers it.
        /// </summary>
        public string TurnOffTooltip
        {
            get => _turnOffTooltip;
            set
            {
                if (string.Equals(_turnOffTooltip, value, StringComparison.Ordinal))
                {
                    return;
                }

                _turnOffTooltip = value;
                OnPropertyChanged(nameof(TurnOffTooltip));
            }
        }

        /// <summary>
        /// Filled from the StateLabel entry for the toggle command, if offered.
        /// </summary>
        public string ToggleTooltip
        {
            get => _toggleTooltip;
            set
            {
                if (string.Equals(_toggleTooltip, value, StringComparison.Ordinal))
                {
                    return;
                }

                _toggleTooltip = value;
                OnPropertyChanged(nameof(ToggleTooltip));
            }
        }

        /// <summary>
        /// Filled from the StateLabel entry for the automation-enable command, if offered.
        /// </summary>
        public string EnableAutomationTooltip
        {
            get => _enableAutomationTooltip;
            set
            {
                if (string.Equals(_enableAutomationTooltip, value, StringComparison.Ordinal))
                {
                    return;
                }

                _enableAutomationTooltip = value;
                OnPropertyChanged(nameof(EnableAutomationTooltip));
            }
        }

        /// <summary>
        /// Filled from the StateLabel entry for the automation-disable command, if offered.
        /// </summary>
        public string DisableAutomationTooltip
        {
            get => _disableAutomationTooltip;
            set
            {
                if (string.Equals(_disableAutomationTooltip, value, StringComparison.Ordinal))
                {
                    return;
                }

                _disableAutomationTooltip = value;
                OnPropertyChanged(nameof(DisableAutomationTooltip));
            }
        }

        /// <summary>
        /// Image paths come from GetImagePath with the command and part number. Like the tooltips,
        /// they stay null when the command is absent.
        /// </summary>
        public string TurnOnImagePath
        {
            get => _turnOnImagePath;
            set
            {
                if (string.Equals(_turnOnImagePath, value, StringComparison.Ordinal))
                {
                    return;
                }

                _turnOnImagePath = value;
                OnPropertyChanged(nameof(TurnOnImagePath));
            }
        }

        public string TurnOffImagePath
        {
            get => _turnOffImagePath;
            set
            {
                if (string.Equals(_turnOffImagePath, value, StringComparison.Ordinal))
                {
                    return;
                }

                _turnOffImagePath = value;
                OnPropertyChanged(nameof(TurnOffImagePath));
            }
        }

        public string ToggleImagePath
        {
            get => _toggleImagePath;
            set
            {
                if (string.Equals(_toggleImagePath, value, StringComparison.Ordinal))
                {
                    return;
                }

                _toggleImagePath = value;
                OnPropertyChanged(nameof(ToggleImagePath));
            }
        }

        public string EnableAutomationImagePath
        {
            get => _enableAutomationImagePath;
            set
            {
                if (string.Equals(_enableAutomationImagePath, value, StringComparison.Ordinal))
                {
                    return;
                }

                _enableAutomationImagePath = value;
                OnPropertyChanged(nameof(EnableAutomationImagePath));
            }
        }

        public string DisableAutomationImagePath
        {
            get => _disableAutomationImagePath;
            set
            {
                if (string.Equals(_disableAutomationImagePath, value, StringComparison.Ordinal))
                {
                    return;
                }

                _disableAutomationImagePath = value;
                OnPropertyChanged(nameof(DisableAutomationImagePath));
            }
        }

        /// <summary>
        /// The parameter properties compare enum values directly. Their initial value is
        /// default(Commands), the enum value 0, until the constructor assigns the offered command.
        /// </summary>
        public Commands TurnOnParameter
        {
            get => _commandTurnOn;
            set
            {
                if (_commandTurnOn == value)
                {
                    return;
                }

                _commandTurnOn = value;
                OnPropertyChanged(nameof(TurnOnParameter));
            }
        }

        /// <summary>
        /// Holds SetCoolTurnOnOff_Off once the function offers it, for both the cool and heat
        /// variants.
        /// </summary>
        public Commands TurnOffParameter
        {
            get => _commandTurnOff;
            set
            {
                if (_commandTurnOff == value)
                {
                    return;
                }

                _commandTurnOff = value;
                OnPropertyChanged(nameof(TurnOffParameter));
            }
        }

        /// <summary>
        /// Holds SetCoolTurnOnOff_Toggle once the function offers it.
        /// </summary>
        public Commands ToggleParameter
        {
            get => _commandToggle;
            set
            {
                if (_commandToggle == value)
                {
                    return;
                }

                _commandToggle = value;
                OnPropertyChanged(nameof(ToggleParameter));
            }
        }

        /// <summary>
        /// Holds SetCoolTurnOnOff_AutogalroTianable once the function offers it.
        /// </summary>
        public Commands EnableAutomationParameter
        {
            get => _commandEnableAutomation;
            set
            {
                if (_commandEnableAutomation == value)
                {
                    return;
                }

                _commandEnableAutomation = value;
                OnPropertyChanged(nameof(EnableAutomationParameter));
            }
        }

        /// <summary>
        /// Holds SetCoolTurnOnOff_AutomationDisable once the function offers it.
        /// </summary>
        public Commands DisableAutomationParameter
        {
            get => _commandDisableAutomation;
            set
            {
                if (_commandDisableAutomation == value)
                {
                    return;
                }

                _commandDisableAutomation = value;
                OnPropertyChanged(nameof(DisableAutomationParameter));
            }
        }

        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// Set once by the constructor on the success path, and left null when it returns early.
        /// </summary>
        private SendDataCommand _sendData;
        /// <summary>
        /// At most one of these two function fields is non-null, because the part number selects a
        /// single branch.
        /// </summary>
        private FnTemperatureSystemCool001 _currentFunctionFnTemperatureSystemCool001;
        private FnTemperatureSystemHeat002 _currentFunctionFnTemperatureSystemHeat002;

        #region FnTemperatureSystemCool001

        /// <summary>
        /// These backing fields serve whichever function was resolved, cool or heat. Each is
        /// written only through its property, so every change raises a notification.
        /// </summary>
        private string _turnOnTooltip;
        private string _turnOffTooltip;
        private string _toggleTooltip;
        private string _enableAutomationTooltip;
        private string _disableAutomationTooltip;
        private string _turnOnImagePath;
        private string _turnOffImagePath;
        private string _toggleImagePath;
        private string _enableAutomationImagePath;
        private string _disableAutomationImagePath;
        /// <summary>
        /// Enum backing fields start at default(Commands) until the matching command is found among
        /// the function's live commands.
        /// </summary>
        private Commands _commandTurnOn;
        private Commands _commandTurnOff;
        private Commands _commandToggle;
        private Commands _commandEnableAutomation;
        private Commands _commandDisableAutomation;

        #endregion

        #endregion
    }
}
