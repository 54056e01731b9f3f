using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// What a digital input (or a function's state) consumed by a function sends on its rising and
    /// falling edge: nothing, Off, On or Toggle. A new option follows the input: On on the rising
    /// edge, Off on the falling edge.
    /// </summary>
    [Serializable]
    public class OptionDigitalInputAndFunctionType1WorkMode : Option
    {
        private WorkModeEventCommands _rising = WorkModeEventCommands.On;
        private WorkModeEventCommands _falling = WorkModeEventCommands.Off;

        public OptionDigitalInputAndFunctionType1WorkMode() : base(OptionFamilies.Signal_DigitalInputAndFunctionType1WorkMode) { }

        public OptionDigitalInputAndFunctionType1WorkMode(IElement owner) : base(OptionFamilies.Signal_DigitalInputAndFunctionType1WorkMode, owner) { }

        public Dictionary<WorkModeEventCommands, string> DicRising => OptionPushButtonType2WorkMode.CommandChoices(false);
        public Dictionary<WorkModeEventCommands, string> DicFalling => OptionPushButtonType2WorkMode.CommandChoices(false);

        public WorkModeEventCommands SelectedRisingOption
        {
            get { return _rising; }
            set { if (_rising == value) return; _rising = value; OnPropertyChanged(nameof(SelectedRisingOption)); }
        }

        public WorkModeEventCommands SelectedFallingOption
        {
            get { return _falling; }
            set { if (_falling == value) return; _falling = value; OnPropertyChanged(nameof(SelectedFallingOption)); }
        }

        public override void Reset()
        {
            SelectedRisingOption = WorkModeEventCommands.On;
            SelectedFallingOption = WorkModeEventCommands.Off;
        }

        public override string GetAsTag()
        {
            return InternalSerializationHelper.GetAsTag(OptionFamily,
                ((int)SelectedRisingOption).ToString(CultureInfo.InvariantCulture) + "," +
                ((int)SelectedFallingOption).ToString(CultureInfo.InvariantCulture));
        }
    }
}
