/*
 * Maps each push-button event to the command it sends. Through CommandChoices it also supplies the
 * choice lists that the only-toggle work mode reuses. Its own Dic properties ask for the full set
 * of commands. The selected values are written as a tag with the same comma-separated layout as
 * the only-toggle variant, so the two tags differ only in their option family.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// What a push button consumed by a function sends on each of its events (rising edge, short,
    /// long and very long pulse): nothing, Off, On or Toggle. A new option toggles on the rising
    /// edge and does nothing on the pulses.
    /// </summary>
    [Serializable]
    public class OptionPushButtonType2WorkMode : Option
    {
        private WorkModeEventCommands _rising = WorkModeEventCommands.Toggle;
        private WorkModeEventCommands _shortPulse = WorkModeEventCommands.NoAction;
        private WorkModeEventCommands _longPulse = WorkModeEventCommands.NoAction;
        private WorkModeEventCommands _veryLongPulse = WorkModeEventCommands.NoAction;

        public OptionPushButtonType2WorkMode() : base(OptionFamilies.Signal_PushButtonType2WorkMode) { }

        public OptionPushButtonType2WorkMode(IElement owner) : base(OptionFamilies.Signal_PushButtonType2WorkMode, owner) { }

        /// <summary>
        /// The commands an event can send, with their display texts: all four, or only NoAction
        /// and Toggle for the only-toggle work modes.
        /// </summary>
        internal static Dictionary<WorkModeEventCommands, string> CommandChoices(bool onlyToggle)
        {
            // A fresh dictionary is built on every call, with the labels localized at that moment.
            // Each key is added only once, so Add never throws here.
            var choices = new Dictionary<WorkModeEventCommands, string>();
            choices.Add(WorkModeEventCommands.NoAction, ModelLabels.NoAction.Localize());
            // With onlyToggle true the result has two entries, NoAction and Toggle; with false it
            // has four.
            if (!onlyToggle)
            {
                choices.Add(WorkModeEventCommands.Off, ModelLabels.Off.Localize());
                choices.Add(WorkModeEventCommands.On, ModelLabels.On.Localize());
            }
            choices.Add(WorkModeEventCommands.Toggle, ModelLabels.Toggle.Localize());
            return choices;
        }

        /// <summary>
        /// Passing false offers all four commands for every event.
        /// </summary>
        public Dictionary<WorkModeEventCommands, string> DicRising => CommandChoices(false);
        public Dictionary<WorkModeEventCommands, string> DicShortPulse => CommandChoices(false);
        public Dictionary<WorkModeEventCommands, string> DicLongPulse => CommandChoices(false);
        public Dictionary<WorkModeEventCommands, string> DicVeryLongPulse => CommandChoices(false);

        public WorkModeEventCommands SelectedRisingOption
        {
            get { return _rising; }
            // Assigning the value already held returns before OnPropertyChanged, so bindings see
            // only real changes.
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

        /// <summary>
        /// Always restores the same constants as the field initializers: Toggle on the rising edge
        /// and NoAction on each pulse. It goes through the setters, so only the slots that differ
        /// raise a notification.
        /// </summary>
        public override void Reset()
        {
            SelectedRisingOption = WorkModeEventCommands.Toggle;
            SelectedShortPulseOption = WorkModeEventCommands.NoAction;
            SelectedLongPulseOption = WorkModeEventCommands.NoAction;
            SelectedVeryLongPulseOption = WorkModeEventCommands.NoAction;
        }

        public override string GetAsTag()
        {
            // Example: with the reset values the payload is the integer of Toggle followed by the
            // integer of NoAction three times, separated by commas. Changing the order here would
            // break anything that reads these tags back.
            return InternalSerializationHelper.GetAsTag(OptionFamily, string.Join(",",
                ((int)SelectedRisingOption).ToString(CultureInfo.InvariantCulture),
                ((int)SelectedShortPulseOption).ToString(CultureInfo.InvariantCulture),
                ((int)SelectedLongPulseOption).ToString(CultureInfo.InvariantCulture),
                ((int)SelectedVeryLongPulseOption).ToString(CultureInfo.InvariantCulture)));
        }
    }
}
