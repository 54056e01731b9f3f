using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options.WirelessModule
{
    /// <summary>
    /// Wireless settings of a four-key switch with temperature probe: the switch's timings (raw
    /// steps, as ModSHxxXWLS4Option) and how often the temperature is sent.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class ModSHxxXWLS4XFTOption : OptionSwitchWireless
    {
        private int _keyOnRepeatTime;
        private int? _default_keyOnRepeatTime;
        private int _optionFlag;
        private int? _default_optionFlag;
        private int _fastAnalogueRepeatTime;
        private int? _default_fastAnalogueRepeatTime;

        public ModSHxxXWLS4XFTOption() : base(OptionFamilies.Module_Switch_Temp_Wireless) { }

        public ModSHxxXWLS4XFTOption(IElement owner) : this()
        {
            Owner = owner;
        }

        public int KeyOnRepeatTime { get => _keyOnRepeatTime; set => Set(ref _keyOnRepeatTime, ref _default_keyOnRepeatTime, value); }

        public int OptionFlag { get => _optionFlag; set => Set(ref _optionFlag, ref _default_optionFlag, value); }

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
