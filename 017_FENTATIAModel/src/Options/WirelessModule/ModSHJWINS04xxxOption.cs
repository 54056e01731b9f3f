/*
 * Stores the counting, timing and radio settings of a four-input wireless module, each as a value
 * plus a nullable field that keeps the first value assigned. Every property setter passes both
 * fields to the shared Set helper. Set records the default, skips unchanged values, and otherwise
 * stores the value and reports the property name. The setters do not touch the owner, so after
 * changing the counting settings a caller uses UpdateReadAddress to have the owner module place
 * its counters again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options.WirelessModule
{
    /// <summary>
    /// Wireless settings of a four-input module with people counting: counting on the channel pairs
    /// 1-2 and 3-4, which channel of each pair is passed first when entering, the timeout of the
    /// automatic counting (ms), whether the counting settings are hidden (older revisions), the
    /// analogue refresh and notify times and the radio timings (raw steps).
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class ModSHJWINS04xxxOption : OptionSwitchWireless
    {
        private bool _countingPeopleEnabledOnCh1Ch2;
        private bool? _default_countingPeopleEnabledOnCh1Ch2;
        private bool _countingPeopleEnabledOnCh3Ch4;
        private bool? _default_countingPeopleEnabledOnCh3Ch4;
        private bool _enableCountingOnCh2First;
        private bool? _default_enableCountingOnCh2First;
        private bool _enableCountingOnCh4First;
        private bool? _default_enableCountingOnCh4First;
        private double _timeoutTimeBase;
        /// <summary>
        /// Null until TimeoutTimeBase is first assigned, then fixed; every other default field in
        /// this class follows the same pattern.
        /// </summary>
        private double? _default_timeoutTimeBase;
        private bool _areAutoCountingOptionsHide;
        private bool? _default_areAutoCountingOptionsHide;
        private int _fastAnalogueRefreshTime;
        private int? _default_fastAnalogueRefreshTime;
        private int _periodicAnalogNotifyTime;
        private int? _default_periodicAnalogNotifyTime;
        private int _optConfigurationRepeatTime;
        private int? _default_optConfigurationRepeatTime;
        private int _optConfigurationListenTime;
        private int? _default_optConfigurationListenTime;
        private int _optDiagnosticRepeatTime;
        private int? _default_optDiagnosticRepeatTime;
        private int _optOrphanRepeatTime;
        private int? _default_optOrphanRepeatTime;

        public ModSHJWINS04xxxOption() : base(OptionFamilies.Module__SHJWINS04xxx_Wireless) { }

        public ModSHJWINS04xxxOption(IElement owner) : this()
        {
            Owner = owner;
        }

        public bool CountingPeopleEnabledOnCh1Ch2 { get => _countingPeopleEnabledOnCh1Ch2; set => Set(ref _countingPeopleEnabledOnCh1Ch2, ref _default_countingPeopleEnabledOnCh1Ch2, value); }

        public bool CountingPeopleEnabledOnCh3Ch4 { get => _countingPeopleEnabledOnCh3Ch4; set => Set(ref _countingPeopleEnabledOnCh3Ch4, ref _default_countingPeopleEnabledOnCh3Ch4, value); }

        public bool EnableCountingOnCh2First { get => _enableCountingOnCh2First; set => Set(ref _enableCountingOnCh2First, ref _default_enableCountingOnCh2First, value); }

        public bool EnableCountingOnCh4First { get => _enableCountingOnCh4First; set => Set(ref _enableCountingOnCh4First, ref _default_enableCountingOnCh4First, value); }

        public double TimeoutTimeBase { get => _timeoutTimeBase; set => Set(ref _timeoutTimeBase, ref _default_timeoutTimeBase, value); }

        public bool AreAutoCountingOptionsHide { get => _areAutoCountingOptionsHide; set => Set(ref _areAutoCountingOptionsHide, ref _default_areAutoCountingOptionsHide, value); }

        public int FastAnalogueRefreshTime { get => _fastAnalogueRefreshTime; set => Set(ref _fastAnalogueRefreshTime, ref _default_fastAnalogueRefreshTime, value); }

        public int PeriodicAnalogNotifyTime { get => _periodicAnalogNotifyTime; set => Set(ref _periodicAnalogNotifyTime, ref _default_periodicAnalogNotifyTime, value); }

        public int OptConfigurationRepeatTime { get => _optConfigurationRepeatTime; set => Set(ref _optConfigurationRepeatTime, ref _default_optConfigurationRepeatTime, value); }

        public int OptConfigurationListenTime { get => _optConfigurationListenTime; set => Set(ref _optConfigurationListenTime, ref _default_optConfigurationListenTime, value); }

        public int OptDiagnosticRepeatTime { get => _optDiagnosticRepeatTime; set => Set(ref _optDiagnosticRepeatTime, ref _default_optDiagnosticRepeatTime, value); }

        public int OptOrphanRepeatTime { get => _optOrphanRepeatTime; set => Set(ref _optOrphanRepeatTime, ref _default_optOrphanRepeatTime, value); }

        /// <summary>
        /// The counting settings decide where the owner module reads its counters: the module
        /// places them again.
        /// </summary>
        public void UpdateReadAddress()
        {
            (Owner as Core.Modules.Dupline.WiV2.PNSHJWINS04115)?.UpdateAnalogueVariableReadAddress();
            (Owner as Core.Modules.Dupline.WiV2.PNSHJWINS04230)?.UpdateAnalogueVariableReadAddress();
        }

        /// <summary>
        /// CallerMemberName fills name with the calling member, which inside a property setter is
        /// the property's own name, so each property reports itself without passing a string. The
        /// struct constraint lets T? be a Nullable&lt;T&gt; that holds the recorded default.
        /// </summary>
        private void Set<T>(ref T field, ref T? recorded, T value, [CallerMemberName] string name = null) where T : struct
        {
            // The default is recorded before the equality test, so the first assignment is always
            // recorded even when it equals the current field. Example: TimeoutTimeBase starts at
            // 0; setting 500 records 500 and notifies, then setting 200 changes the field and
            // notifies, but the recorded default stays 500.
            if (!recorded.HasValue)
                recorded = value;
            // EqualityComparer<T>.Default compares by value; for double it uses double.Equals,
            // under which NaN equals NaN, so assigning NaN twice notifies only once.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            OnPropertyChanged(name);
        }
    }
}
