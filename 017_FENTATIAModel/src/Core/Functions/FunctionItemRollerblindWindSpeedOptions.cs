/*
 * Holds roller-blind wind speed settings: two double setpoints for rolling up and down and two
 * integer at-least values. Every setter records the first value it is given as a default, then
 * stores and notifies only on a change. Reset writes each recorded default back through its
 * setter.
 */
using System;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionItemRollerblindWindSpeedOptions : FunctionItemValued
    {
        /// <summary>
        /// The setpoints are doubles and the at-least values are integers. No range or ordering
        /// between the up and down setpoints is checked here.
        /// </summary>
        private double _rollingUpSetpoint;
        private double _rollingDownSetpoint;
        private int _rollingUpAtLeast;
        private int _rollingDownAtLeast;

        /// <summary>
        /// Nullable so that null can mean no value assigned yet, distinct from a real 0 or 0.0.
        /// </summary>
        private double? _default_rollingUpSetpoint;
        private double? _default_rollingDownSetpoint;
        private int? _default_rollingUpAtLeast;
        private int? _default_rollingDownAtLeast;

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionItemRollerblindWindSpeedOptions(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
        }

        public override void UpdateErrors()
        {
        }

        public double RollingUpSetpoint
        {
            get
            {
                return this._rollingUpSetpoint;
            }

            set
            {
                // For example, a first assignment of 12.5 fixes 12.5 as the default, and assigning
                // 20 later and then calling Reset brings back 12.5.
                if (_default_rollingUpSetpoint == null)
                {
                    this._default_rollingUpSetpoint = value;
                }
                // The comparison is an exact double comparison, so 12.5 and 12.5000001 count as
                // different and notify. By IEEE rules a NaN never equals itself, so assigning NaN
                // always stores it and notifies.
                if (this._rollingUpSetpoint != value)
                {
                    this._rollingUpSetpoint = value;
                    OnPropertyChanged("RollingUpSetpoint");
                }
            }
        }

        public double RollingDownSetpoint
        {
            get
            {
                return this._rollingDownSetpoint;
            }

            set
            {
                if (_default_rollingDownSetpoint == null)
                {
                    this._default_rollingDownSetpoint = value;
                }
                if (this._rollingDownSetpoint != value)
                {
                    this._rollingDownSetpoint = value;
                    OnPropertyChanged("RollingDownSetpoint");
                }
            }
        }

        public int RollingUpAtLeast
        {
            get
            {
                return this._rollingUpAtLeast;
            }

            set
            {
                // The same rule as for the setpoints applies to the integers: the first value,
                // even 0, becomes the default.
                if (_default_rollingUpAtLeast == null)
                {
                    this._default_rollingUpAtLeast = value;
                }
                if (this._rollingUpAtLeast != value)
                {
                    this._rollingUpAtLeast = value;
                    OnPropertyChanged("RollingUpAtLeast");
                }
            }
        }

        public int RollingDownAtLeast
        {
            get
            {
                return this._rollingDownAtLeast;
            }

            set
            {
                if (_default_rollingDownAtLeast == null)
                {
                    this._default_rollingDownAtLeast = value;
                }
                if (this._rollingDownAtLeast != value)
                {
                    this._rollingDownAtLeast = value;
                    OnPropertyChanged("RollingDownAtLeast");
                }
            }
        }

        public override void Reset()
        {
            // The base reset runs before the four values are restored, and values never assigned
            // keep their current state.
            base.Reset();
            if (_default_rollingUpSetpoint != null)
                RollingUpSetpoint = _default_rollingUpSetpoint.Value;
            if (_default_rollingDownSetpoint != null)
                RollingDownSetpoint = _default_rollingDownSetpoint.Value;
            if (_default_rollingUpAtLeast != null)
                RollingUpAtLeast = _default_rollingUpAtLeast.Value;
            if (_default_rollingDownAtLeast != null)
                RollingDownAtLeast = _default_rollingDownAtLeast.Value;
        }
    }
}
