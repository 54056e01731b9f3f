/*
 * Holds the serial-line and polling settings of a Modbus RTU master module as change-notifying
 * properties on top of the shared Option base, created for the Module_Modbus_Master_RTU family
 * with or without an owner element. Each setter stores the first value it ever receives as that
 * property's default. It then stores the value and raises OnPropertyChanged only when the value
 * differs. Reset writes the stored defaults back through the same setters, so listeners are
 * notified for every property that has drifted. GetAsTag contributes an empty tag.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Options
{
    [Serializable]
    public class OptionModbusMasterRTUModule : Option
    {
        /// <summary>
        /// The parameterless form passes only the family; the other constructor also hands the base
        /// an owner element.
        /// </summary>
        public OptionModbusMasterRTUModule() : base(OptionFamilies.Module_Modbus_Master_RTU)
        {

        }

        public OptionModbusMasterRTUModule(Interfaces.IElement owner) : base(OptionFamilies.Module_Modbus_Master_RTU, owner)
        {

        }

        public int BoudRate
        {
            get { return _boudRate; }
            set
            {
                // The first assignment, whatever its value, becomes the default that Reset returns
                // to, and later assignments never move it: setting 9600 and then 19200 leaves the
                // default at 9600.
                if (!_default_boudRate.HasValue) _default_boudRate = value;
                // Only a real change is stored and announced; a first assignment of 0 matches the
                // field's initial 0, so it records the default without a notification.
                if (_boudRate != value)
                {
                    _boudRate = value;
                    OnPropertyChanged(nameof(BoudRate));
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as BoudRate: the first value becomes the default, and only
        /// changes are announced; every remaining property repeats it.
        /// </summary>
        public int DateFormat
        {
            get { return _dateFormat; }
            set
            {
                if (!_default_dateFormat.HasValue) _default_dateFormat = value;
                if (_dateFormat != value)
                {
                    _dateFormat = value;
                    OnPropertyChanged(nameof(DateFormat));
                }
            }
        }

        public bool PortA
        {
            get { return _portA; }
            set
            {
                if (!_default_portA.HasValue) _default_portA = value;
                if (_portA != value)
                {
                    _portA = value;
                    OnPropertyChanged(nameof(PortA));
                }
            }
        }

        public bool PortB
        {
            get { return _portB; }
            set
            {
                if (!_default_portB.HasValue) _default_portB = value;
                if (_portB != value)
                {
                    _portB = value;
                    OnPropertyChanged(nameof(PortB));
                }
            }
        }
        public int ScheduleTime
        {
            get { return _scheduleTime; }
            set
            {
                if (!_default_scheduleTime.HasValue) _default_scheduleTime = value;
                if (_scheduleTime != value)
                {
                    _scheduleTime = value;
                    OnPropertyChanged(nameof(ScheduleTime));
                }
            }
        }


        public int NRetry
        {
            get { return _nRetry; }
            set
            {
                if (!_default_nRetry.HasValue) _default_nRetry = value;
                if (_nRetry != value)
                {
                    _nRetry = value;
                    OnPropertyChanged(nameof(NRetry));
                }
            }
        }


        /// <summary>
        /// NoParity, ParityOdd and ParityEven are stored as independent flags; setting one does not
        /// clear the others, so callers must keep them consistent.
        /// </summary>
        public bool NoParity
        {
            get { return _NoParity; }
            set
            {
                if (!_default_NoParity.HasValue) _default_NoParity = value;
                if (_NoParity != value)
                {
                    _NoParity = value;
                    OnPropertyChanged(nameof(NoParity));
                }
            }
        }

        public bool ParityOdd
        {
            get { return _parityOdd; }
            set
            {
                if (!_default_parityOdd.HasValue) _default_parityOdd = value;
                if (_parityOdd != value)
                {
                    _parityOdd = value;
                    OnPropertyChanged(nameof(ParityOdd));
                }
            }
        }


        public bool ParityEven
        {
            get { return _parityEven; }
            set
            {
                if (!_default_parityEven.HasValue) _default_parityEven = value;
                if (_parityEven != value)
                {
                    _parityEven = value;
                    OnPropertyChanged(nameof(ParityEven));
                }
            }
        }

        /// <summary>
        /// StopBit1 and StopBit2 are likewise independent flags that no setter ties together.
        /// </summary>
        public bool StopBit1
        {
            get { return _stopBit1; }
            set
            {
                if (!_default_stopBit1.HasValue) _default_stopBit1 = value;
                if (_stopBit1 != value)
                {
                    _stopBit1 = value;
                    OnPropertyChanged(nameof(StopBit1));
                }
            }
        }

        public bool StopBit2
        {
            get { return _stopBit2; }
            set
            {
                if (!_default_stopBit2.HasValue) _default_stopBit2 = value;
                if (_stopBit2 != value)
                {
                    _stopBit2 = value;
                    OnPropertyChanged(nameof(StopBit2));
                }
            }
        }




        [Serializable]
        public class Contact
        {
            public string Phone { get; set; }
            public string Name { get; set; }
        }


        /// <summary>
        /// Returns an empty string rather than text derived from any of the settings above.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }

        /// <summary>
        /// Writes each stored default back through its property setter, so a notification fires for
        /// each value that differs from its default. A property never assigned has no default and
        /// keeps its current value. For example, a BoudRate set to 9600 and then 19200 returns to
        /// 9600 with one notification, while an untouched ScheduleTime stays 0.
        /// </summary>
        public override void Reset()
        {
            if (_default_boudRate.HasValue) BoudRate = _default_boudRate.Value;
            if (_default_dateFormat.HasValue) DateFormat = _default_dateFormat.Value;
            if (_default_portA.HasValue) PortA = _default_portA.Value;
            if (_default_portB.HasValue) PortB = _default_portB.Value;
            if (_default_scheduleTime.HasValue) ScheduleTime = _default_scheduleTime.Value;
            if (_default_nRetry.HasValue) NRetry = _default_nRetry.Value;
            if (_default_NoParity.HasValue) NoParity = _default_NoParity.Value;
            if (_default_parityOdd.HasValue) ParityOdd = _default_parityOdd.Value;
            if (_default_parityEven.HasValue) ParityEven = _default_parityEven.Value;
            if (_default_stopBit1.HasValue) StopBit1 = _default_stopBit1.Value;
            if (_default_stopBit2.HasValue) StopBit2 = _default_stopBit2.Value;

        }

        private bool _NoParity;
        private bool _parityEven;
        private bool _parityOdd;
        private bool _portA;
        private bool _portB;
        private bool _stopBit1;
        private bool _stopBit2;
        private int _boudRate;
        private int _dateFormat;
        private int _nRetry;
        private int _scheduleTime;
        /// <summary>
        /// A null default means the matching property has not been assigned since construction; the
        /// first assignment fills it, and nothing here clears it again.
        /// </summary>
        private bool? _default_NoParity;
        private int? _default_boudRate;
        private int? _default_dateFormat;
        private int? _default_nRetry;
        private bool? _default_parityEven;
        private bool? _default_parityOdd;
        private bool? _default_portA;
        private bool? _default_portB;
        private int? _default_scheduleTime;
        private bool? _default_stopBit1;
        private bool? _default_stopBit2;
    }
}
