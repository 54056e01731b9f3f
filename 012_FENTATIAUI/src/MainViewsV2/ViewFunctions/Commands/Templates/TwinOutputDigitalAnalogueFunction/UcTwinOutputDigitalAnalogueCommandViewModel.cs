/*
 * Backs the command panel of a twin-output function, which is either the analogue or the digital
 * predefined variant. The constructor looks the function up by id in the installation singleton
 * and converts it, by part number, into one of two typed properties. It then walks that function's
 * AvailableLiveCommands to fill the tooltip, image path and command parameter for a toggle button.
 * For the analogue variant only, it also sets up a work-hour value input with its range and
 * visibility. Each setter raises PropertyChanged only when the stored value changes, so
 * reassigning an equal value leaves bindings untouched.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;
using System.Windows;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.TwinOutputDigitalAnalogueFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    public class UcTwinOutputDigitalAnalogueCommandViewModel : CommandViewModel
    {
        SendDataCommand sendData;
        public SendDataCommand SendData
        {
            get => sendData; set
            {
                // object.Equals compares by reference unless the type overrides Equals, so
                // assigning the same instance again raises no notification.
                if (object.Equals(sendData, value)) return;
                sendData = value;
                OnPropertyChanged("SendData");
            }
        }

        /// <summary>
        /// Set only when the function's part number is the analogue one; stays null otherwise.
        /// </summary>
        FnTwinAnalogueOutput001 currentFunctionTwinAnalogueOutput;
        public FnTwinAnalogueOutput001 CurrentFunctionTwinAnalogueOutput
        {
            get => currentFunctionTwinAnalogueOutput; set
            {
                if (object.Equals(currentFunctionTwinAnalogueOutput, value)) return;
                currentFunctionTwinAnalogueOutput = value;
                OnPropertyChanged("CurrentFunctionTwinAnalogueOutput");
            }
        }

        /// <summary>
        /// Set only when the function's part number is the digital one; stays null otherwise.
        /// </summary>
        FnTwinDigitalOutput001 currentFunctionTwinDigitalOutput;
        public FnTwinDigitalOutput001 CurrentFunctionTwinDigitalOutput
        {
            get => currentFunctionTwinDigitalOutput; set
            {
                if (object.Equals(currentFunctionTwinDigitalOutput, value)) return;
                currentFunctionTwinDigitalOutput = value;
                OnPropertyChanged("CurrentFunctionTwinDigitalOutput");
            }
        }

        string toggleTooltip;
        public string ToggleTooltip
        {
            get => toggleTooltip; set
            {
                // string.Equals is an ordinal, case-sensitive comparison, and two nulls count as
                // equal.
                if (string.Equals(toggleTooltip, value)) return;
                toggleTooltip = value;
                OnPropertyChanged("ToggleTooltip");
            }
        }

        string setWorkHourTooltip;
        public string SetWorkHourTooltip
        {
            get => setWorkHourTooltip; set
            {
                if (string.Equals(setWorkHourTooltip, value)) return;
                setWorkHourTooltip = value;
                OnPropertyChanged("SetWorkHourTooltip");
            }
        }

        string toggleImagePath;
        public string ToggleImagePath
        {
            get => toggleImagePath; set
            {
                if (string.Equals(toggleImagePath, value)) return;
                toggleImagePath = value;
                OnPropertyChanged("ToggleImagePath");
            }
        }

        string setWorkHourImagePath;
        public string SetWorkHourImagePath
        {
            get => setWorkHourImagePath; set
            {
                if (string.Equals(setWorkHourImagePath, value)) return;
                setWorkHourImagePath = value;
                OnPropertyChanged("SetWorkHourImagePath");
            }
        }

        /// <summary>
        /// Passed as the command parameter when the toggle is used; holds default(Commands) until a
        /// SetCurrentState entry is found.
        /// </summary>
        Commands toggleParameter;
        public Commands ToggleParameter
        {
            get => toggleParameter; set
            {
                if (toggleParameter == value) return;
                toggleParameter = value;
                OnPropertyChanged("ToggleParameter");
            }
        }

        /// <summary>
        /// Holds default(Commands) unless the analogue function offers SetActionIntervalValue.
        /// </summary>
        Commands setWorkHourParameter;
        public Commands SetWorkHourParameter
        {
            get => setWorkHourParameter; set
            {
                if (setWorkHourParameter == value) return;
                setWorkHourParameter = value;
                OnPropertyChanged("SetWorkHourParameter");
            }
        }

        int setWorkHourMinValue;
        public int SetWorkHourMinValue
        {
            get => setWorkHourMinValue; set
            {
                if (setWorkHourMinValue == value) return;
                setWorkHourMinValue = value;
                OnPropertyChanged("SetWorkHourMinValue");
            }
        }

        int setWorkHourMaxValue;
        public int SetWorkHourMaxValue
        {
            get => setWorkHourMaxValue; set
            {
                if (setWorkHourMaxValue == value) return;
                setWorkHourMaxValue = value;
                OnPropertyChanged("SetWorkHourMaxValue");
            }
        }

        int setWorkHourCurrentValue;
        public int SetWorkHourCurrentValue
        {
            get => setWorkHourCurrentValue; set
            {
                if (setWorkHourCurrentValue == value) return;
                setWorkHourCurrentValue = value;
                OnPropertyChanged("SetWorkHourCurrentValue");
            }
        }

        /// <summary>
        /// Starts as default(Visibility), which is Visible; only the digital branch below collapses
        /// it.
        /// </summary>
        Visibility setWorkHourVisibility;
        public Visibility SetWorkHourVisibility
        {
            get => setWorkHourVisibility; set
            {
                if (setWorkHourVisibility == value) return;
                setWorkHourVisibility = value;
                OnPropertyChanged("SetWorkHourVisibility");
            }
        }

        public UcTwinOutputDigitalAnalogueCommandViewModel(int fxId)
        {
            // Stored on the base class before the lookup below uses it.
            base.FxId = fxId;
            // If the installation entry is not an IFunction, tempFunction is null and the
            // part-number check throws NullReferenceException.
            IFunction tempFunction = Installation.GetInstance()[fxId] as IFunction;
            // Any other part number leaves both typed properties null, so neither command loop
            // runs and only SendData is set.
            if (tempFunction.PartNumber == "FN__TwinAnalogueOutput001")
            {
                // The 'as' cast yields null when the helper returns some other type, and the
                // property then keeps its null value.
                FnTwinAnalogueOutput001 function = PredefinedFunctionHelper.GetAsPredefinedFunction(tempFunction) as FnTwinAnalogueOutput001;
                if (function != null)
                    this.CurrentFunctionTwinAnalogueOutput = function;
            }
            else if (tempFunction.PartNumber == "FN__TwinDigitalOutput001")
            {
                FnTwinDigitalOutput001 function = PredefinedFunctionHelper.GetAsPredefinedFunction(tempFunction) as FnTwinDigitalOutput001;
                if (function != null)
                    this.CurrentFunctionTwinDigitalOutput = function;
            }

            // Created whichever variant resolved, before the loops that fill the button data.
            SendData = new SendDataCommand(this);
            // Only one of the two typed properties can be non-null here, because the part-number
            // branches above are exclusive.
            if (this.CurrentFunctionTwinAnalogueOutput != null)
            {
                // Keys other than the two handled cases are ignored, so the matching button
                // properties keep their defaults.
                foreach (var cmd in this.CurrentFunctionTwinAnalogueOutput.RawFunction.AvailableLiveCommands)
                {
                    switch (cmd.Key)
                    {
                        case Commands.SetCurrentState:
                            // The tooltip text comes from the function's state labels for this
                            // specific live command entry.
                            this.ToggleTooltip = this.CurrentFunctionTwinAnalogueOutput.RawFunction.StateLabel.GetLiveCommandLable(cmd.Value);
                            this.ToggleImagePath = GetImagePath(Commands.SetCurrentState, this.CurrentFunctionTwinAnalogueOutput.RawFunction.PartNumber);
                            this.ToggleParameter = Commands.SetCurrentState;
                            break;
                        case Commands.SetActionIntervalValue:
                            this.SetWorkHourTooltip = this.CurrentFunctionTwinAnalogueOutput.RawFunction.StateLabel.GetLiveCommandLable(cmd.Value);
                            this.SetWorkHourImagePath = GetImagePath(Commands.SetActionIntervalValue, this.CurrentFunctionTwinAnalogueOutput.RawFunction.PartNumber);
                            this.SetWorkHourParameter = Commands.SetActionIntervalValue;
                            // Fixed range for the work-hour input: for example, a user can enter
                            // anything from 0 up to 1000000, starting at 0.
                            this.SetWorkHourMinValue = 0;
                            this.SetWorkHourMaxValue = 1000000;
                            this.SetWorkHourCurrentValue = 0;
                            this.SetWorkHourVisibility = Visibility.Visible;
                            break;
                    }
                }
            }
            else if (this.CurrentFunctionTwinDigitalOutput != null)
            {
                // The digital variant has no work-hour input, so it is hidden before the loop
                // rather than depending on the enum default.
                this.SetWorkHourVisibility = Visibility.Collapsed;
                foreach (var cmd in this.CurrentFunctionTwinDigitalOutput.RawFunction.AvailableLiveCommands)
                {
                    // Only the toggle command is used for the digital variant; every other entry
                    // is skipped.
                    if (cmd.Key == Commands.SetCurrentState)
                    {
                        this.ToggleTooltip = this.CurrentFunctionTwinDigitalOutput.RawFunction.StateLabel.GetLiveCommandLable(cmd.Value);
                        this.ToggleImagePath = GetImagePath(Commands.SetCurrentState, this.CurrentFunctionTwinDigitalOutput.RawFunction.PartNumber);
                        this.ToggleParameter = Commands.SetCurrentState;
                    }
                }
            }
        }

        /// <summary>
        /// Left empty: the panel's visibility is decided once in the constructor and not
        /// recomputed.
        /// </summary>
        public override void UpdateCommandPannelVisibility()
        {
        }
    }
}
