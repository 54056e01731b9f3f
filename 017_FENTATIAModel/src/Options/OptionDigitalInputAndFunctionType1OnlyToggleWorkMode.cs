using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The digital input work mode for outputs that can only be toggled: each edge does nothing or
    /// toggles. A new option toggles on the rising edge. It is a class of its own, not a subclass,
    /// so the serializer writes it under its own section only.
    /// </summary>
    [Serializable]
    public class OptionDigitalInputAndFunctionType1OnlyToggleWorkMode : Option
    {
        private WorkModeEventCommands _rising = WorkModeEventCommands.Toggle;
        private WorkModeEventCommands _falling = WorkModeEventCommands.NoAction;

        public OptionDigitalInputAndFunctionType1OnlyToggleWorkMode() : base(OptionFamilies.Signal_DigitalInputAndFunctionType1OnlyToggleWorkMode) { }

        public OptionDigitalInputAndFunctionType1OnlyToggleWorkMode(IElement owner) : base(OptionFamilies.Signal_DigitalInputAndFunctionType1OnlyToggleWorkMode, owner) { }

        public Dictionary<WorkModeEventCommands, string> DicRising => OptionPushButtonType2WorkMode.CommandChoices(true);
        public Dictionary<WorkModeEventCommands, string> DicFalling => OptionPushButtonType2WorkMode.CommandChoices(true);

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
            SelectedRisingOption = WorkModeEventCommands.Toggle;
            SelectedFallingOption = WorkModeEventCommands.NoAction;
        }

        public override string GetAsTag()
        {
            return InternalSerializationHelper.GetAsTag(OptionFamily,
                ((int)SelectedRisingOption).ToString(CultureInfo.InvariantCulture) + "," +
                ((int)SelectedFallingOption).ToString(CultureInfo.InvariantCulture));
        }
    }
}
