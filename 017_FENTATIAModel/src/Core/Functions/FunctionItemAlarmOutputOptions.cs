/*
 * Holds eighteen integer options for an alarm output, arranged as On/Off pairs for each of nine
 * states named by the properties, on top of the valued function item base. Every option is created
 * in the constructor with the parameterless OptionSingleValued<int> constructor. So, unlike the
 * factory-built options of the other items, none is given the owning function or an option family.
 * Each property hands out the live option object and raises a change notification only when a
 * different instance is assigned. Reset first resets the base item and then each of the eighteen
 * options, whichever instances the fields hold at that moment.
 */
using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Marked [Serializable], so the runtime's serializer walks every field below. The item can
    /// then be serialized only if OptionSingleValued&lt;int&gt; is serializable as well.
    /// </summary>
    [Serializable]
    public class FunctionItemAlarmOutputOptions : FunctionItemValued
    {
        #region Private

        /// <summary>
        /// One On and one Off option per state. The two in a pair are independent objects, so
        /// changing an On value never touches its Off partner.
        /// </summary>
        private OptionSingleValued<int> _deactivatedWithoutMovementOn;
        private OptionSingleValued<int> _deactivatedWithoutMovementOff;
        private OptionSingleValued<int> _deactivatedWithMovementOn;
        private OptionSingleValued<int> _deactivatedWithMovementOff;
        private OptionSingleValued<int> _armingOn;
        private OptionSingleValued<int> _armingOff;
        private OptionSingleValued<int> _armedOn;
        private OptionSingleValued<int> _armedOff;
        private OptionSingleValued<int> _allArmedOn;
        private OptionSingleValued<int> _allArmedOff;
        private OptionSingleValued<int> _warningOn;
        private OptionSingleValued<int> _warningOff;
        private OptionSingleValued<int> _preAlarmOn;
        private OptionSingleValued<int> _preAlarmOff;
        private OptionSingleValued<int> _alarmOn;
        private OptionSingleValued<int> _alarmOff;
        private OptionSingleValued<int> _ackOn;
        private OptionSingleValued<int> _ackOff;

        #endregion Private

        /// <summary>
        /// Empty hook: updating from another FunctionItem copies none of the eighteen options, so
        /// they keep their own values.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }


        #region Public Constructors

        /// <summary>
        /// fun, ordinalCounter and name go only to the base. The body gives every field a fresh
        /// option, so no getter returns null right after construction.
        /// </summary>
        public FunctionItemAlarmOutputOptions(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // The parameterless constructor receives no function or option family, unlike the
            // range and bool options built elsewhere with (fun, family) or FactoryOption.
            _deactivatedWithoutMovementOn = new OptionSingleValued<int>();
            _deactivatedWithoutMovementOff = new OptionSingleValued<int>();
            _deactivatedWithMovementOn = new OptionSingleValued<int>();
            _deactivatedWithMovementOff = new OptionSingleValued<int>();
            _armingOn = new OptionSingleValued<int>();
            _armingOff = new OptionSingleValued<int>();
            _armedOn = new OptionSingleValued<int>();
            _armedOff = new OptionSingleValued<int>();
            _allArmedOn = new OptionSingleValued<int>();
            _allArmedOff = new OptionSingleValued<int>();
            _warningOn = new OptionSingleValued<int>();
            _warningOff = new OptionSingleValued<int>();
            _preAlarmOn = new OptionSingleValued<int>();
            _preAlarmOff = new OptionSingleValued<int>();
            _alarmOn = new OptionSingleValued<int>();
            _alarmOff = new OptionSingleValued<int>();
            _ackOn = new OptionSingleValued<int>();
            _ackOff = new OptionSingleValued<int>();
        }
        #endregion Public Constructors

        #region Public Methods
        /// <summary>
        /// Empty: this item adds no error checks of its own for the alarm output options.
        /// </summary>
        public override void UpdateErrors()
        {

        }

        #endregion Public Methods

        #region Public Properties
        /// <summary>
        /// Returns the option object itself, so callers change its value in place without passing
        /// through this setter. Only assigning a different instance raises
        /// DeactivatedWithoutMovementOn.
        /// </summary>
        public OptionSingleValued<int> DeactivatedWithoutMovementOn
        {
            get
            {
                return _deactivatedWithoutMovementOn;
            }
            set
            {
                // The != test decides whether to notify, so assigning the instance already held
                // raises nothing.
                if (_deactivatedWithoutMovementOn != value)
                {
                    _deactivatedWithoutMovementOn = value;
                    // nameof keeps the notified name equal to the property name if the property is
                    // renamed.
                    OnPropertyChanged(nameof(DeactivatedWithoutMovementOn));
                }
            }
        }

        public OptionSingleValued<int> DeactivatedWithoutMovementOff
        {
            get
            {
                return _deactivatedWithoutMovementOff;
            }
            set
            {
                if (_deactivatedWithoutMovementOff != value)
                {
                    _deactivatedWithoutMovementOff = value;
                    OnPropertyChanged(nameof(DeactivatedWithoutMovementOff));
                }
            }
        }

        public OptionSingleValued<int> DeactivatedWithMovementOn
        {
            get
            {
                return _deactivatedWithMovementOn;
            }
            set
            {
                if (_deactivatedWithMovementOn != value)
                {
                    _deactivatedWithMovementOn = value;
                    OnPropertyChanged(nameof(DeactivatedWithMovementOn));
                }
            }
        }

        public OptionSingleValued<int> DeactivatedWithMovementOff
        {
            get
            {
                return _deactivatedWithMovementOff;
            }
            set
            {
                if (_deactivatedWithMovementOff != value)
                {
                    _deactivatedWithMovementOff = value;
                    OnPropertyChanged(nameof(DeactivatedWithMovementOff));
                }
            }
        }

        /// <summary>
        /// Replacing this option drops the instance built in the constructor. Reset reads the
        /// field, so it then acts on the new object.
        /// </summary>
        public OptionSingleValued<int> ArmingOn
        {
            get
            {
                return _armingOn;
            }
            set
            {
                if (_armingOn != value)
                {
                    _armingOn = value;
                    OnPropertyChanged(nameof(ArmingOn));
                }
            }
        }

        public OptionSingleValued<int> ArmingOff
        {
            get
            {
                return _armingOff;
            }
            set
            {
                if (_armingOff != value)
                {
                    _armingOff = value;
                    OnPropertyChanged(nameof(ArmingOff));
                }
            }
        }

        public OptionSingleValued<int> ArmedOn
        {
            get
            {
                return _armedOn;
            }
            set
            {
                if (_armedOn != value)
                {
                    _armedOn = value;
                    OnPropertyChanged(nameof(ArmedOn));
                }
            }
        }

        public OptionSingleValued<int> ArmedOff
        {
            get
            {
                return _armedOff;
            }
            set
            {
                if (_armedOff != value)
                {
                    _armedOff = value;
                    OnPropertyChanged(nameof(ArmedOff));
                }
            }
        }

        /// <summary>
        /// A null value is stored like any other, and Reset would then throw NullReferenceException
        /// when it reaches this field.
        /// </summary>
        public OptionSingleValued<int> AllArmedOn
        {
            get
            {
                return _allArmedOn;
            }
            set
            {
                if (_allArmedOn != value)
                {
                    _allArmedOn = value;
                    OnPropertyChanged(nameof(AllArmedOn));
                }
            }
        }

        public OptionSingleValued<int> AllArmedOff
        {
            get
            {
                return _allArmedOff;
            }
            set
            {
                if (_allArmedOff != value)
                {
                    _allArmedOff = value;
                    OnPropertyChanged(nameof(AllArmedOff));
                }
            }
        }

        public OptionSingleValued<int> WarningOn
        {
            get
            {
                return _warningOn;
            }
            set
            {
                if (_warningOn != value)
                {
                    _warningOn = value;
                    OnPropertyChanged(nameof(WarningOn));
                }
            }
        }

        public OptionSingleValued<int> WarningOff
        {
            get
            {
                return _warningOff;
            }
            set
            {
                if (_warningOff != value)
                {
                    _warningOff = value;
                    OnPropertyChanged(nameof(WarningOff));
                }
            }
        }

        public OptionSingleValued<int> PreAlarmOn
        {
            get
            {
                return _preAlarmOn;
            }
            set
            {
                if (_preAlarmOn != value)
                {
                    _preAlarmOn = value;
                    OnPropertyChanged(nameof(PreAlarmOn));
                }
            }
        }

        public OptionSingleValued<int> PreAlarmOff
        {
            get
            {
                return _preAlarmOff;
            }
            set
            {
                if (_preAlarmOff != value)
                {
                    _preAlarmOff = value;
                    OnPropertyChanged(nameof(PreAlarmOff));
                }
            }
        }

        /// <summary>
        /// AlarmOn and AlarmOff are separate objects with separate notifications, and nothing in
        /// this class keeps their two values consistent with each other.
        /// </summary>
        public OptionSingleValued<int> AlarmOn
        {
            get
            {
                return _alarmOn;
            }
            set
            {
                if (_alarmOn != value)
                {
                    _alarmOn = value;
                    OnPropertyChanged(nameof(AlarmOn));
                }
            }
        }

        public OptionSingleValued<int> AlarmOff
        {
            get
            {
                return _alarmOff;
            }
            set
            {
                if (_alarmOff != value)
                {
                    _alarmOff = value;
                    OnPropertyChanged(nameof(AlarmOff));
                }
            }
        }

        /// <summary>
        /// The Ack pair follows the same pattern as the other eight pairs, notifying under its own
        /// property name only.
        /// </summary>
        public OptionSingleValued<int> AckOn
        {
            get
            {
                return _ackOn;
            }
            set
            {
                if (_ackOn != value)
                {
                    _ackOn = value;
                    OnPropertyChanged(nameof(AckOn));
                }
            }
        }

        public OptionSingleValued<int> AckOff
        {
            get
            {
                return _ackOff;
            }
            set
            {
                if (_ackOff != value)
                {
                    _ackOff = value;
                    OnPropertyChanged(nameof(AckOff));
                }
            }
        }

        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Each option is reset through its field, so an instance swapped in by a setter is the one
        /// that gets reset.
        /// </summary>
        public override void Reset()
        {
            // The base item is reset before any option, so base state is already back in its reset
            // form when the options follow.
            base.Reset();
            _deactivatedWithoutMovementOn.Reset();
            _deactivatedWithoutMovementOff.Reset();
            _deactivatedWithMovementOn.Reset();
            _deactivatedWithMovementOff.Reset();
            _armingOn.Reset();
            _armingOff.Reset();
            _armedOn.Reset();
            _armedOff.Reset();
            _allArmedOn.Reset();
            _allArmedOff.Reset();
            _warningOff.Reset();
            _warningOn.Reset();
            _preAlarmOn.Reset();
            _preAlarmOff.Reset();
            _alarmOn.Reset();
            _alarmOff.Reset();
            _ackOn.Reset();
            _ackOff.Reset();
        }

        #endregion Public Methods
    }
}
