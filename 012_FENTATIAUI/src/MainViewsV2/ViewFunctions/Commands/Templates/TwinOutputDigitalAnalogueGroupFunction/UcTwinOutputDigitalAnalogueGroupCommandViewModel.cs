/*
 * Prepares the command panel for one twin output group function, identified by fxId. The
 * constructor looks the function up in the installation and picks the analogue or digital group
 * wrapper by part number. If that function offers ForceModeOff, it fills the tooltip, icon path
 * and parameter that describe that one command. SendData then forwards whichever command parameter
 * it receives for the resolved group. Property setters raise PropertyChanged only when the value
 * actually changes.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.TwinOutputDigitalAnalogueGroupFunction
{
    using Commands = global::FENTATIA.Model.LiveCommands.Commands;

    public class UcTwinOutputDigitalAnalogueGroupCommandViewModel : CommandViewModel
    {
        public UcTwinOutputDigitalAnalogueGroupCommandViewModel(int fxId)
        {
            FxId = fxId;

            // An id that doesn't resolve to an IFunction leaves fxTemp null, and reading
            // PartNumber below then throws NullReferenceException.
            var fxTemp = Installation.GetInstance()[fxId] as IFunction;
            // Only these two part numbers are handled; any other leaves both group properties
            // null, so SendData later sends nothing.
            if (fxTemp.PartNumber == "FN__TwinAnalogueOutputGroup001")
            {
                // The as cast yields null if the helper returns another type, which leaves the
                // group property unset.
                FnTwinAnalogueOutputGroup001 currTempPreFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(fxTemp) as FnTwinAnalogueOutputGroup001;
                if (currTempPreFunction != null)
                {
                    CurrentFunctionTwinAnalogueOutputGroup = currTempPreFunction;
                    // Only the ForceModeOff entry is used. If the function doesn't list it, the
                    // three UpdatePriority properties keep their defaults: null strings and the
                    // Commands default value.
                    foreach (var cmd in CurrentFunctionTwinAnalogueOutputGroup.RawFunction.AvailableLiveCommands)
                    {
                        if (cmd.Key == Commands.ForceModeOff)
                        {
                            UpdatePriorityTooltip = CurrentFunctionTwinAnalogueOutputGroup.RawFunction.StateLabel.GetLiveCommandLable(cmd.Value);
                            UpdatePriorityImagePath = GetImagePath(Commands.ForceModeOff, CurrentFunctionTwinAnalogueOutputGroup.RawFunction.PartNumber);
                            // Records ForceModeOff as the parameter value paired with this tooltip
                            // and icon.
                            UpdatePriorityParameter = Commands.ForceModeOff;
                        }
                    }
                }
            }
            else if (fxTemp.PartNumber == "FN__TwinDigitalOutputGroup001")
            {
                FnTwinDigitalOutputGroup001 currTempPreFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(fxTemp) as FnTwinDigitalOutputGroup001;
                if (currTempPreFunction != null)
                {
                    CurrentFunctionTwinDigitalOutputGroup = currTempPreFunction;
                    foreach (var cmd in CurrentFunctionTwinDigitalOutputGroup.RawFunction.AvailableLiveCommands)
                    {
                        if (cmd.Key == Commands.ForceModeOff)
                        {
                            UpdatePriorityTooltip = CurrentFunctionTwinDigitalOutputGroup.RawFunction.StateLabel.GetLiveCommandLable(cmd.Value);
                            UpdatePriorityImagePath = GetImagePath(Commands.ForceModeOff, CurrentFunctionTwinDigitalOutputGroup.RawFunction.PartNumber);
                            UpdatePriorityParameter = Commands.ForceModeOff;
                        }
                    }
                }
            }
    
            // Created whichever branch ran, so the command exists even when no group function was
            // found; its Execute checks for that case.
            SendData = new SendDataCommand(this);
        }

        // ---------- Properties that connect the commands with the buttons

        private SendDataCommand _SendData;
        /// <summary>
        /// After construction at most one of these two fields is set, and SendDataCommand tries the
        /// digital one first.
        /// </summary>
        private FnTwinAnalogueOutputGroup001 _CurrentFunctionTwinAnalogueOutputGroup;
        private FnTwinDigitalOutputGroup001 _CurrentFunctionTwinDigitalOutputGroup;

        private string _UpdatePriorityTooltip;
        private string _UpdatePriorityImagePath;

        private Commands _UpdatePriorityParameter;

        public SendDataCommand SendData { get => _SendData;
            set
            {
                // The equality check skips PropertyChanged when the value is unchanged; the other
                // setters follow the same pattern.
                if (Equals(_SendData, value))
                    return;
                _SendData = value;
                OnPropertyChanged();
            }
        }

        public FnTwinAnalogueOutputGroup001 CurrentFunctionTwinAnalogueOutputGroup { get => _CurrentFunctionTwinAnalogueOutputGroup;  set
            {
                if (Equals(_CurrentFunctionTwinAnalogueOutputGroup, value))
                    return;
                _CurrentFunctionTwinAnalogueOutputGroup = value;
                OnPropertyChanged();
            } }

        public FnTwinDigitalOutputGroup001 CurrentFunctionTwinDigitalOutputGroup
        {
            get => _CurrentFunctionTwinDigitalOutputGroup;
            set
            {
                if (Equals(_CurrentFunctionTwinDigitalOutputGroup, value))
                    return;
                _CurrentFunctionTwinDigitalOutputGroup = value;
                OnPropertyChanged();
            }
        }
        public string UpdatePriorityTooltip { get => _UpdatePriorityTooltip; set
            {
                // string.Equals compares ordinally, so only identical text, or null to null,
                // suppresses the notification.
                if (string.Equals(_UpdatePriorityTooltip, value))
                    return;
                _UpdatePriorityTooltip = value;
                OnPropertyChanged();
            } }

        public string UpdatePriorityImagePath { get => _UpdatePriorityImagePath; set
            {
                if (string.Equals(_UpdatePriorityImagePath, value))
                    return;
                _UpdatePriorityImagePath = value;
                OnPropertyChanged();
            } }
        public Commands UpdatePriorityParameter { get => _UpdatePriorityParameter;  set
            {
                if (_UpdatePriorityParameter == value)
                    return;
                _UpdatePriorityParameter = value;
                OnPropertyChanged();
            } }
        public override void UpdateCommandPannelVisibility()
        {
            var analogueGroup = CurrentFunctionTwinAnalogueOutputGroup;
            var digitalGroup = CurrentFunctionTwinDigitalOutputGroup;
        }
    }
}
