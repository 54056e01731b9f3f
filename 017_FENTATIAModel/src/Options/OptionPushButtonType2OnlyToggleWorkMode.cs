/*
 * Holds the same four event slots as OptionPushButtonType2WorkMode, but its choice lists come from
 * CommandChoices(true), so a view bound to them offers only NoAction and Toggle. The setters do
 * not check the value, so a command assigned from code, such as On, is kept and serialized as
 * given. Its defaults are fixed constants, used both by the field initializers and by Reset, not
 * values taken from the first assignment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The push button work mode for outputs that can only be toggled: each event (rising edge,
    /// short, long and very long pulse) does nothing or toggles. A new option toggles on the rising
    /// edge. It is a class of its own, not a subclass, so the serializer writes it under its own
    /// section only.
    /// </summary>
    [Serializable]
    public class OptionPushButtonType2OnlyToggleWorkMode : Option
    {
        /// <summary>
        /// These initial values match what Reset assigns, so a new option and a reset one produce
        /// the same tag.
        /// </summary>
        private WorkModeEventCommands _rising = WorkModeEventCommands.Toggle;
        private WorkModeEventCommands _shortPulse = WorkModeEventCommands.NoAction;
        private WorkModeEventCommands _longPulse = WorkModeEventCommands.NoAction;
        private WorkModeEventCommands _veryLongPulse = WorkModeEventCommands.NoAction;

        public OptionPushButtonType2OnlyToggleWorkMode() : base(OptionFamilies.Signal_PushButtonType2OnlyToggleWorkMode) { }

        public OptionPushButtonType2OnlyToggleWorkMode(IElement owner) : base(OptionFamilies.Signal_PushButtonType2OnlyToggleWorkMode, owner) { }

        /// <summary>
        /// Each read builds a new dictionary, so editing a returned dictionary has no effect on
        /// later reads.
        /// </summary>
        public Dictionary<WorkModeEventCommands, string> DicRising => OptionPushButtonType2WorkMode.CommandChoices(true);
        public Dictionary<WorkModeEventCommands, string> DicShortPulse => OptionPushButtonType2WorkMode.CommandChoices(true);
        public Dictionary<WorkModeEventCommands, string> DicLongPulse => OptionPushButtonType2WorkMode.CommandChoices(true);
        public Dictionary<WorkModeEventCommands, string> DicVeryLongPulse => OptionPushButtonType2WorkMode.CommandChoices(true);

        public WorkModeEventCommands SelectedRisingOption
        {
            get { return _rising; }
            // The equality guard limits notifications to real changes; assigning the value already
            // held does nothing.
            set { if (_rising == value) return; _rising = value; OnPropertyChanged(nameof(SelectedRisingOption)); }
        }

        public WorkModeEventCommands SelectedShortPulseOption
        {
            get { return _shortPulse; }
            set { if (_shortPulse == value) return; _shortPulse = value; OnPropertyChanged(nameof(SelectedShortPulseOption)); }
        }

        public WorkModeEventCommands SelectedLongPulseOption
        {
            get { return _longPulse; }
            set { if (_longPulse == value) return; _longPulse = value; OnPropertyChanged(nameof(SelectedLongPulseOption)); }
        }

        public WorkModeEventCommands SelectedVeryLongPulseOption
        {
            get { return _veryLongPulse; }
            set { if (_veryLongPulse == value) return; _veryLongPulse = value; OnPropertyChanged(nameof(SelectedVeryLongPulseOption)); }
        }

        public override void Reset()
        {
            SelectedRisingOption = WorkModeEventCommands.Toggle;
            SelectedShortPulseOption = WorkModeEventCommands.NoAction;
            SelectedLongPulseOption = WorkModeEventCommands.NoAction;
            SelectedVeryLongPulseOption = WorkModeEventCommands.NoAction;
        }

        public override string GetAsTag()
        {
            // The payload is the four commands as integers joined by commas, always in the order
            // rising, short, long, very long, and whatever reads the tag back must use the same
            // order. The invariant culture keeps the digits and the minus sign free of local
            // number formatting.
            return InternalSerializationHelper.GetAsTag(OptionFamily, string.Join(",",
                ((int)SelectedRisingOption).ToString(CultureInfo.InvariantCulture),
                ((int)SelectedShortPulseOption).ToString(CultureInfo.InvariantCulture),
                ((int)SelectedLongPulseOption).ToString(CultureInfo.InvariantCulture),
                ((int)SelectedVeryLongPulseOption).ToString(CultureInfo.InvariantCulture)));
        }
    }
}
