/*
 * Builds the display state for a digital timer function's command panel from the function
 * registered in the installation under a given id. The constructor picks one of three timer kinds
 * by the function's part number string and converts the function to the matching predefined type.
 * It stores the result in one of the three CurrentFunctionTimer properties, which leaves the other
 * two null. It then reads the available live commands of that function and fills the turn-on and
 * turn-off tooltip, image and parameter properties for SetHigh and SetLow. SendDataCommand checks
 * the same three properties in the same order to decide which function a command goes to.
 */
using System;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;
using ToposPredefinedFunctionHelper = FENTATIA.Model.Helpers.PredefinedFunctionHelper;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DigitalTimerFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    public class UcDigitalTimerCommandViewModel : CommandViewModel
    {
        private SendDataCommand sendData;

        /// <summary>
        /// Command the view's buttons bind to; each button passes TurnOnParameter or
        /// TurnOffParameter as its parameter so that SendDataCommand can find the matching live
        /// command.
        /// </summary>
        public SendDataCommand SendData
        {
            get => sendData;
            set
            {
                // Reference equality is used here, so assigning the same command instance again
                // raises no notification.
                if (Equals(sendData, value)) return;
                sendData = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The constructor assigns at most one of these three fields, chosen by part number;
        /// SendDataCommand relies on that by taking the first one that is non-null.
        /// </summary>
        private FnTimer001 currentFunctionTimer1;
        private FnTimer002 currentFunctionTimer2;
        private FnTimer003 currentFunctionTimer3;

        /// <summary>
        /// Set only for the part number FN__Timer001, and only when the helper's conversion yields
        /// an FnTimer001.
        /// </summary>
        public FnTimer001 CurrentFunctionTimer1
        {
            get => currentFunctionTimer1;
            set
            {
                if (Equals(currentFunctionTimer1, value)) return;
                currentFunctionTimer1 = value;
                OnPropertyChanged();
            }
        }

        public FnTimer002 CurrentFunctionTimer2
        {
            get => currentFunctionTimer2;
            set
            {
                if (Equals(currentFunctionTimer2, value)) return;
                currentFunctionTimer2 = value;
                OnPropertyChanged();
            }
        }

        public FnTimer003 CurrentFunctionTimer3
        {
            get => currentFunctionTimer3;
            set
            {
                if (Equals(currentFunctionTimer3, value)) return;
                currentFunctionTimer3 = value;
                OnPropertyChanged();
            }
        }

        private string _turnOnTooltip;

        /// <summary>
        /// Filled from the function's state label for its SetHigh live command; it stays null when
        /// the function has no such command.
        /// </summary>
        public string TurnOnTooltip
        {
            get => _turnOnTooltip;
            set
            {
                // Ordinal comparison means a notification is raised for any change in the text,
                // including a change of letter case only.
                if (string.Equals(_turnOnTooltip, value, StringComparison.Ordinal)) return;
                _turnOnTooltip = value;
                OnPropertyChanged();
            }
        }

        private string _turnOffTooltip;

        /// <summary>
        /// Filled from the function's state label for its SetLow live command; it stays null when
        /// the function has no such command.
        /// </summary>
        public string TurnOffTooltip
        {
            get => _turnOffTooltip;
            set
            {
                if (string.Equals(_turnOffTooltip, value, StringComparison.Ordinal)) return;
                _turnOffTooltip = value;
                OnPropertyChanged();
            }
        }

        private string _enableAutomationTooltip;

        public string EnableAutomationTooltip
        {
            get => _enableAutomationTooltip;
            set
            {
                if (string.Equals(_enableAutomationTooltip, value, StringComparison.Ordinal)) return;
                _enableAutomationTooltip = value;
                OnPropertyChanged();
            }
        }

        private string _disableAutomationTooltip;

        public string DisableAutomationTooltip
        {
            get => _disableAutomationTooltip;
            set
            {
                if (string.Equals(_disableAutomationTooltip, value, StringComparison.Ordinal)) return;
                _disableAutomationTooltip = value;
                OnPropertyChanged();
            }
        }

        private string _turnOnImagePath;

        /// <summary>
        /// Image path from the base class helper, keyed by SetHigh and the function's part number.
        /// </summary>
        public string TurnOnImagePath
        {
            get => _turnOnImagePath;
            set
            {
                if (string.Equals(_turnOnImagePath, value, StringComparison.Ordinal)) return;
                _turnOnImagePath = value;
                OnPropertyChanged();
            }
        }

        private string _turnOffImagePath;

        /// <summary>
        /// Image path from the base class helper, keyed by SetLow and the function's part number.
        /// </summary>
        public string TurnOffImagePath
        {
            get => _turnOffImagePath;
            set
            {
                if (string.Equals(_turnOffImagePath, value, StringComparison.Ordinal)) return;
                _turnOffImagePath = value;
                OnPropertyChanged();
            }
        }

        private string _enableAutomationImagePath;

        public string EnableAutomationImagePath
        {
            get => _enableAutomationImagePath;
            set
            {
                if (string.Equals(_enableAutomationImagePath, value, StringComparison.Ordinal)) return;
                _enableAutomationImagePath = value;
                OnPropertyChanged();
            }
        }

        private string _disableAutomationImagePath;

        public string DisableAutomationImagePath
        {
            get => _disableAutomationImagePath;
            set
            {
                if (string.Equals(_disableAutomationImagePath, value, StringComparison.Ordinal)) return;
                _disableAutomationImagePath = value;
                OnPropertyChanged();
            }
        }

        private Commands _turnOnParameter;

        /// <summary>
        /// Holds SetHigh once the function offers it; until then it keeps the default value of
        /// Commands.
        /// </summary>
        public Commands TurnOnParameter
        {
            get => _turnOnParameter;
            set
            {
                if (_turnOnParameter == value) return;
                _turnOnParameter = value;
                OnPropertyChanged();
            }
        }

        private Commands _turnOffParameter;

        /// <summary>
        /// Holds SetLow once the function offers it; until then it keeps the default value of
        /// Commands.
        /// </summary>
        public Commands TurnOffParameter
        {
            get => _turnOffParameter;
            set
            {
                if (_turnOffParameter == value) return;
                _turnOffParameter = value;
                OnPropertyChanged();
            }
        }

        private Commands _enableAutomationParameter;

        public Commands EnableAutomationParameter
        {
            get => _enableAutomationParameter;
            set
            {
                if (_enableAutomationParameter == value) return;
                _enableAutomationParameter = value;
                OnPropertyChanged();
            }
        }

        private Commands _disableAutomationParameter;

        public Commands DisableAutomationParameter
        {
            get => _disableAutomationParameter;
            set
            {
                if (_disableAutomationParameter == value) return;
                _disableAutomationParameter = value;
                OnPropertyChanged();
            }
        }

        public UcDigitalTimerCommandViewModel(int fxId)
        {
            FxId = fxId;
            // The part number is read straight from this entry, so the entry for fxId must be an
            // IFunction.
            var fn = Installation.GetInstance()[fxId] as IFunction;
            // String equality is exact and case-sensitive. A part number other than the three
            // listed leaves all three timer properties null.
            if (fn.PartNumber == "FN__Timer001")
            {
                // If the helper's result is not the expected type, the property stays null even
                // though the part number matched.
                if (ToposPredefinedFunctionHelper.GetAsPredefinedFunction(fn) is FnTimer001 fnTimer1)
                {
                    CurrentFunctionTimer1 = fnTimer1;
                }
            }
            else if (fn.PartNumber == "FN__Timer002")
            {
                if (ToposPredefinedFunctionHelper.GetAsPredefinedFunction(fn) is FnTimer002 fnTimer2)
                {
                    CurrentFunctionTimer2 = fnTimer2;
                }
            }
            else if (fn.PartNumber == "FN__Timer003")
            {
                if (ToposPredefinedFunctionHelper.GetAsPredefinedFunction(fn) is FnTimer003 fnTimer3)
                {
                    CurrentFunctionTimer3 = fnTimer3;
                }
            }


            // Unlike the counter view model, the command is created even when no timer was
            // recognised; in that case Execute finds all three properties null and sends nothing.
            SendData = new SendDataCommand(this);

            // Only the first non-null timer is read, in the same order SendDataCommand uses, so
            // the labels match the function the commands are sent to.
            if (CurrentFunctionTimer1 != null)
            {
                foreach (var command in CurrentFunctionTimer1.RawFunction.AvailableLiveCommands)
                {
                    // Only SetHigh and SetLow are mapped, to turn-on and turn-off; other live
                    // commands are ignored. For example, a function offering only SetHigh leaves
                    // the TurnOff tooltip and image null and TurnOffParameter at its default.
                    switch (command.Key)
                    {
                        case Commands.SetHigh:
                        {
                            TurnOnTooltip = CurrentFunctionTimer1.RawFunction.StateLabel.GetLiveCommandLable(command
                                .Value);
                            TurnOnImagePath = GetImagePath(Commands.SetHigh, CurrentFunctionTimer1.RawFunction.PartNumber);
                            TurnOnParameter = Commands.SetHigh;
                            break;
                        }
                        case Commands.SetLow:
                        {
                            TurnOffTooltip = CurrentFunctionTimer1.RawFunction.StateLabel.GetLiveCommandLable(command
                                .Value);
                            TurnOffImagePath = GetImagePath(Commands.SetLow, CurrentFunctionTimer1.RawFunction.PartNumber);
                            TurnOffParameter = Commands.SetLow;
                            break;
                        }
                    }
                }
            }
            else if (CurrentFunctionTimer2 != null)
            {
                foreach (var command in CurrentFunctionTimer2.RawFunction.AvailableLiveCommands)
                {
                    switch (command.Key)
                    {
                        case Commands.SetHigh:
                        {
                            TurnOnTooltip = CurrentFunctionTimer2.RawFunction.StateLabel.GetLiveCommandLable(command
                                .Value);
                            TurnOnImagePath = GetImagePath(Commands.SetHigh, CurrentFunctionTimer2.RawFunction.PartNumber);
                            TurnOnParameter = Commands.SetHigh;
                            break;
                        }
                        case Commands.SetLow:
                        {
                            TurnOffTooltip = CurrentFunctionTimer2.RawFunction.StateLabel.GetLiveCommandLable(command
                                .Value);
                            TurnOffImagePath = GetImagePath(Commands.SetLow, CurrentFunctionTimer2.RawFunction.PartNumber);
                            TurnOffParameter = Commands.SetLow;
                            break;
                        }
                    }
                }
            }
            else if (CurrentFunctionTimer3 != null)
            {
                foreach (var command in CurrentFunctionTimer3.RawFunction.AvailableLiveCommands)
                {
                    switch (command.Key)
                    {
                        case Commands.SetHigh:
                        {
                            TurnOnTooltip = CurrentFunctionTimer3.RawFunction.StateLabel.GetLiveCommandLable(command
                                .Value);
                            TurnOnImagePath = GetImagePath(Commands.SetHigh, CurrentFunctionTimer3.RawFunction.PartNumber);
                            TurnOnParameter = Commands.SetHigh;
                            break;
                        }
                        case Commands.SetLow:
                        {
                            TurnOffTooltip = CurrentFunctionTimer3.RawFunction.StateLabel.GetLiveCommandLable(command
                                .Value);
                            TurnOffImagePath = GetImagePath(Commands.SetLow, CurrentFunctionTimer3.RawFunction.PartNumber);
                            TurnOffParameter = Commands.SetLow;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overrides the base method with an empty body, so calling it on this view model changes
        /// nothing.
        /// </summary>
        public override void UpdateCommandPannelVisibility()
        {
        }
    }
}
