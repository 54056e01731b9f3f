/*
 * Builds the display state for a counter function's command panel from the entry registered in the
 * installation under a given id. The constructor resolves that entry as an FnCounter001 and then
 * walks its available live commands. For write-value and reset commands it fills tooltip,
 * image-path and command-parameter properties the view can bind to, and it sets a fixed range and
 * starting number for the value. Each setter raises a change notification only when the new value
 * differs from the stored one. The SendDataCommand created at the end reads CurrentFunction and
 * ValueCurrentValue back when it runs.
 */
using System;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;
using ToposPredefinedFunctionHelper = FENTATIA.Model.Helpers.PredefinedFunctionHelper;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.CounterFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    public class UcCounterCommandViewModel : CommandViewModel
    {
        private SendDataCommand sendData;

        /// <summary>
        /// Command the view's buttons bind to; each button passes ResetParameter or ValueParameter
        /// as its parameter so that SendDataCommand can find the matching live command.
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
        /// Stays null when the id does not resolve to a counter function; SendDataCommand then
        /// sends nothing.
        /// </summary>
        private FnCounter001 currentFunction;

        public FnCounter001 CurrentFunction
        {
            get => currentFunction;
            set
            {
                if (Equals(currentFunction, value)) return;
                currentFunction = value;
                OnPropertyChanged();
            }
        }

        private string _resteTooltip;

        public string ResetTooltip
        {
            get => _resteTooltip;
            set
            {
                // Ordinal comparison means a notification is raised for any change in the text,
                // including a change of letter case only.
                if (string.Equals(_resteTooltip, value, StringComparison.Ordinal)) return;
                _resteTooltip = value;
                OnPropertyChanged();
            }
        }

        private string _ValueTooltip;

        public string ValueTooltip
        {
            get => _ValueTooltip;
            set
            {
                if (string.Equals(_ValueTooltip, value, StringComparison.Ordinal)) return;
                _ValueTooltip = value;
                OnPropertyChanged();
            }
        }

        private string _resetImagePath;

        public string ResetImagePath
        {
            get => _resetImagePath;
            set
            {
                if (string.Equals(_resetImagePath, value, StringComparison.Ordinal)) return;
                _resetImagePath = value;
                OnPropertyChanged();
            }
        }

        private string _valueImagePath;

        public string ValueImagePath
        {
            get => _valueImagePath;
            set
            {
                if (string.Equals(_valueImagePath, value, StringComparison.Ordinal)) return;
                _valueImagePath = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Keeps the default value of Commands unless the function offers a reset command, in which
        /// case it is set to Commands.Reset.
        /// </summary>
        private Commands _resetParameter;

        public Commands ResetParameter
        {
            get => _resetParameter;
            set
            {
                if (_resetParameter == value) return;
                _resetParameter = value;
                OnPropertyChanged();
            }
        }

        private Commands _valueParameter;

        public Commands ValueParameter
        {
            get => _valueParameter;
            set
            {
                if (_valueParameter == value) return;
                _valueParameter = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set to 0 in the constructor for the view's range; SendDataCommand does not check the
        /// sent value against this or ValueMaxValue.
        /// </summary>
        private int _valueMinValue;

        public int ValueMinValue
        {
            get => _valueMinValue;
            set
            {
                if (_valueMinValue == value) return;
                _valueMinValue = value;
                OnPropertyChanged();
            }
        }

        private int _valueMaxValue;

        public int ValueMaxValue
        {
            get => _valueMaxValue;
            set
            {
                if (_valueMaxValue == value) return;
                _valueMaxValue = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The number sent with a write-value command. It starts at 50, and the view writes it
        /// through this setter.
        /// </summary>
        private double _valueCurrentValue;

        public double ValueCurrentValue
        {
            get => _valueCurrentValue;
            set
            {
                // Exact double comparison, so any change in value, however small, raises a
                // notification.
                if (_valueCurrentValue == value) return;
                _valueCurrentValue = value;
                OnPropertyChanged();
            }
        }

        public UcCounterCommandViewModel(int fxId)
        {
            FxId = fxId;
            // The pattern match fails both when the installation entry is not a counter and when
            // the helper returns something other than FnCounter001.
            if (ToposPredefinedFunctionHelper.GetAsPredefinedFunction(
                    Installation.GetInstance()[fxId] as IFunction) is not FnCounter001 fnCounter)
            {
                // Returning here leaves every property at its default and SendData null, so a
                // panel for a non-counter id has no command to bind to.
                return;
            }

            CurrentFunction = fnCounter;

            if (CurrentFunction != null)
            {
                foreach (var command in CurrentFunction.RawFunction.AvailableLiveCommands)
                {
                    // Only WriteValue and Reset are mapped; any other live command the function
                    // offers is ignored.
                    switch (command.Key)
                    {
                        case Commands.WriteValue:
                        {
                            ValueTooltip =
                                CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            // The image path comes from the base class helper, keyed by the
                            // command and the function's part number.
                            ValueImagePath = GetImagePath(Commands.WriteValue, CurrentFunction.RawFunction.PartNumber);
                            ValueParameter = Commands.WriteValue;
                            // The range 0 to 1000 and the start value of 50 are fixed here and are
                            // not read from the function.
                            ValueMinValue = 0;
                            ValueMaxValue = 1000;
                            ValueCurrentValue = 50;
                            break;
                        }
                        case Commands.Reset:
                        {
                            ResetTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(command.Value);
                            ResetImagePath = GetImagePath(Commands.Reset, CurrentFunction.RawFunction.PartNumber);
                            ResetParameter = Commands.Reset;
                            break;
                        }
                    }
                }
            }

            // The command keeps a reference to this view model and reads its values only when it
            // executes, so later edits to ValueCurrentValue are what gets sent.
            SendData = new SendDataCommand(this);
        }
    }
}
