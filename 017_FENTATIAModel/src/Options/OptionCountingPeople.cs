/*
 * Holds six people-counting settings of a four-input module: two enable flags for the channel
 * pairs, two flags for which channel of each pair counts first, a timeout stored as a double, and
 * a flag for hiding the automatic counting settings. Each setter stores its first value as the
 * default before comparing, returns on an unchanged value, and otherwise raises OnPropertyChanged.
 * Reset sends each stored default back through its setter.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// People counting of a module with four inputs: counting on the channel pairs 1-2 and 3-4,
    /// which channel of each pair is passed first when entering, the timeout of the automatic counting
    /// (in time-base units of 0.05 s), and whether the automatic counting settings are hidden (older
    /// module revisions).
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionCountingPeople : Option
    {
        private bool _countingPeopleEnabledOnCh1Ch2;
        /// <summary>
        /// Remains null until the first assignment; that first value, and no later one, is what
        /// Reset restores.
        /// </summary>
        private bool? _default_countingPeopleEnabledOnCh1Ch2;
        private bool _countingPeopleEnabledOnCh3Ch4;
        private bool? _default_countingPeopleEnabledOnCh3Ch4;
        private bool _enableCountingOnCh2First;
        private bool? _default_enableCountingOnCh2First;
        private bool _enableCountingOnCh4First;
        private bool? _default_enableCountingOnCh4First;
        private double _timeoutTimeBase;
        private double? _default_timeoutTimeBase;
        private bool _areAutoCountingOptionsHide;
        private bool? _default_areAutoCountingOptionsHide;

        public OptionCountingPeople() : base(OptionFamilies.Module_Counting_People) { }

        public OptionCountingPeople(IElement owner) : base(OptionFamilies.Module_Counting_People, owner) { }

        public bool CountingPeopleEnabledOnCh1Ch2
        {
            get { return _countingPeopleEnabledOnCh1Ch2; }
            set
            {
                // On a new instance the field starts false, so a first assignment of false records
                // default false without a notification, while a first true records default true
                // and notifies.
                if (!_default_countingPeopleEnabledOnCh1Ch2.HasValue)
                    _default_countingPeopleEnabledOnCh1Ch2 = value;
                if (_countingPeopleEnabledOnCh1Ch2 == value)
                    return;
                _countingPeopleEnabledOnCh1Ch2 = value;
                OnPropertyChanged(nameof(CountingPeopleEnabledOnCh1Ch2));
            }
        }

        public bool CountingPeopleEnabledOnCh3Ch4
        {
            get { return _countingPeopleEnabledOnCh3Ch4; }
            set
            {
                if (!_default_countingPeopleEnabledOnCh3Ch4.HasValue)
                    _default_countingPeopleEnabledOnCh3Ch4 = value;
                if (_countingPeopleEnabledOnCh3Ch4 == value)
                    return;
                _countingPeopleEnabledOnCh3Ch4 = value;
                OnPropertyChanged(nameof(CountingPeopleEnabledOnCh3Ch4));
            }
        }

        /// <summary>
        /// Pairs with CountingPeopleEnabledOnCh1Ch2 by name, but the setter does not read that
        /// flag, so it can be set while counting on that pair is off.
        /// </summary>
        public bool EnableCountingOnCh2First
        {
            get { return _enableCountingOnCh2First; }
            set
            {
                if (!_default_enableCountingOnCh2First.HasValue)
                    _default_enableCountingOnCh2First = value;
                if (_enableCountingOnCh2First == value)
                    return;
                _enableCountingOnCh2First = value;
                OnPropertyChanged(nameof(EnableCountingOnCh2First));
            }
        }

        /// <summary>
        /// Independent in code of CountingPeopleEnabledOnCh3Ch4, in the same way the Ch2 flag is
        /// independent of its pair.
        /// </summary>
        public bool EnableCountingOnCh4First
        {
            get { return _enableCountingOnCh4First; }
            set
            {
                if (!_default_enableCountingOnCh4First.HasValue)
                    _default_enableCountingOnCh4First = value;
                if (_enableCountingOnCh4First == value)
                    return;
                _enableCountingOnCh4First = value;
                OnPropertyChanged(nameof(EnableCountingOnCh4First));
            }
        }

        /// <summary>
        /// A double compared with ==, so only an exactly equal value is skipped; 1.0 followed by
        /// 1.0000001 counts as a change and notifies.
        /// </summary>
        public double TimeoutTimeBase
        {
            get { return _timeoutTimeBase; }
            set
            {
                if (!_default_timeoutTimeBase.HasValue)
                    _default_timeoutTimeBase = value;
                if (_timeoutTimeBase == value)
                    return;
                _timeoutTimeBase = value;
                OnPropertyChanged(nameof(TimeoutTimeBase));
            }
        }

        /// <summary>
        /// Stored and reset like the other flags; nothing in this class reads it to hide or clear
        /// the automatic counting values.
        /// </summary>
        public bool AreAutoCountingOptionsHide
        {
            get { return _areAutoCountingOptionsHide; }
            set
            {
                if (!_default_areAutoCountingOptionsHide.HasValue)
                    _default_areAutoCountingOptionsHide = value;
                if (_areAutoCountingOptionsHide == value)
                    return;
                _areAutoCountingOptionsHide = value;
                OnPropertyChanged(nameof(AreAutoCountingOptionsHide));
            }
        }

        /// <summary>
        /// Example: TimeoutTimeBase is first assigned 20 and later 30; Reset assigns 20 back and
        /// notifies once for that property, while flags already at their defaults raise nothing.
        /// </summary>
        public override void Reset()
        {
            if (_default_countingPeopleEnabledOnCh1Ch2.HasValue)
                CountingPeopleEnabledOnCh1Ch2 = _default_countingPeopleEnabledOnCh1Ch2.Value;
            if (_default_countingPeopleEnabledOnCh3Ch4.HasValue)
                CountingPeopleEnabledOnCh3Ch4 = _default_countingPeopleEnabledOnCh3Ch4.Value;
            if (_default_enableCountingOnCh2First.HasValue)
                EnableCountingOnCh2First = _default_enableCountingOnCh2First.Value;
            if (_default_enableCountingOnCh4First.HasValue)
                EnableCountingOnCh4First = _default_enableCountingOnCh4First.Value;
            if (_default_timeoutTimeBase.HasValue)
                TimeoutTimeBase = _default_timeoutTimeBase.Value;
            if (_default_areAutoCountingOptionsHide.HasValue)
                AreAutoCountingOptionsHide = _default_areAutoCountingOptionsHide.Value;
        }

        /// <summary>
        /// The settings are saved in their own section, not as a tag.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }
    }
}
