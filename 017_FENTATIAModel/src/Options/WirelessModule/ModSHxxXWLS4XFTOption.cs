using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options.WirelessModule
{
    /// <summary>
    /// Wireless settings of a four-key switch with temperature probe: the switch's timings and
    /// battery limit (raw steps, as ModSHxxXWLS4Option) and how often the temperature is sent.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class ModSHxxXWLS4XFTOption : OptionSwitchWireless
    {
        private int _sleepTime;
        private int? _default_sleepTime;
        private int _keySleepTime;
        private int? _default_keySleepTime;
        private int _ledOnFeedbackTime;
        private int? _default_ledOnFeedbackTime;
        private int _ledOnFeedbackOrphanTime;
        private int? _default_ledOnFeedbackOrphanTime;
        private int _keyOnRepeatTime;
        private int? _default_keyOnRepeatTime;
        private int _optionFlag;
        private int? _default_optionFlag;
        private int _batteryLimit;
        private int? _default_batteryLimit;
        private int _fastAnalogueRepeatTime;
        private int? _default_fastAnalogueRepeatTime;

        public ModSHxxXWLS4XFTOption() : base(OptionFamilies.Module_Switch_Temp_Wireless) { }

        public ModSHxxXWLS4XFTOption(IElement owner) : this()
        {
            Owner = owner;
        }

        public int SleepTime { get => _sleepTime; set => Set(ref _sleepTime, ref _default_sleepTime, value); }

        public int KeySleepTime { get => _keySleepTime; set => Set(ref _keySleepTime, ref _default_keySleepTime, value); }

        public int LedOnFeedbackTime { get => _ledOnFeedbackTime; set => Set(ref _ledOnFeedbackTime, ref _default_ledOnFeedbackTime, value); }

        public int LedOnFeedbackOrphanTime { get => _ledOnFeedbackOrphanTime; set => Set(ref _ledOnFeedbackOrphanTime, ref _default_ledOnFeedbackOrphanTime, value); }

        public int KeyOnRepeatTime { get => _keyOnRepeatTime; set => Set(ref _keyOnRepeatTime, ref _default_keyOnRepeatTime, value); }

        public int OptionFlag { get => _optionFlag; set => Set(ref _optionFlag, ref _default_optionFlag, value); }

        /// <summary>
        /// In hundredths of a volt (330 is 3.3 V).
        /// </summary>
        public int BatteryLimit { get => _batteryLimit; set => Set(ref _batteryLimit, ref _default_batteryLimit, value); }

        public int FastAnalogueRepeatTime { get => _fastAnalogueRepeatTime; set => Set(ref _fastAnalogueRepeatTime, ref _default_fastAnalogueRepeatTime, value); }

        private void Set<T>(ref T field, ref T? recorded, T value, [CallerMemberName] string name = null) where T : struct
        {
            if (!recorded.HasValue)
                recorded = value;
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            OnPropertyChanged(name);
        }
    }
}
