/*
 * Holds the siren output settings of an alarm function item: a total time, on and off times, and
 * continuous and flashing flags. Each setter records the first value it ever receives as that
 * setting's default, then stores the new value and raises a notification only if it differs. Reset
 * calls the base reset and writes each recorded default back through its setter. OnUpdateFrom and
 * UpdateErrors do nothing.
 */
using System;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionItemAlarmSirenOutOptions : FunctionItemValued
    {
        private int _sirenTime;
        private int _sirenTOn;
        private int _sirenTOff;
        /// <summary>
        /// Continuous and flashing are separate flags, and no code here prevents both being true or
        /// both false.
        /// </summary>
        private bool _sirenContinuous;
        private bool _sirenFlashing;

        /// <summary>
        /// Null means the setter has never run. Once set, a default stays fixed for the life of the
        /// object.
        /// </summary>
        private int? _default_sirenTime;
        private int? _default_sirenTOn;
        private int? _default_sirenTOff;
        private bool? _default_sirenContinuous;
        private bool? _default_sirenFlashing;

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionItemAlarmSirenOutOptions(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
        }

        public override void UpdateErrors()
        {
        }        

        public int SirenTime
        {
            get
            {
                return this._sirenTime;
            }

            set
            {
                // The default is captured before the change test, so a first assignment of 0 over
                // the initial 0 still records 0 and sends no notification.
                if (_default_sirenTime == null)
                {
                    this._default_sirenTime = value;
                }
                if (this._sirenTime != value)
                {
                    this._sirenTime = value;
                    OnPropertyChanged("SirenTime");
                }
            }
        }

        public int SirenTOn
        {
            get
            {
                return this._sirenTOn;
            }

            set
            {
                // The same first-value rule applies: setting SirenTOn to 3 and later 7 keeps 3 as
                // the value Reset restores.
                if (_default_sirenTOn == null)
                {
                    this._default_sirenTOn = value;
                }
                if (this._sirenTOn != value)
                {
                    this._sirenTOn = value;
                    OnPropertyChanged("SirenTOn");
                }
            }
        }

        public int SirenTOff
        {
            get
            {
                return this._sirenTOff;
            }

            set
            {
                if (_default_sirenTOff == null)
                {
                    this._default_sirenTOff = value;
                }
                if (this._sirenTOff != value)
                {
                    this._sirenTOff = value;
                    OnPropertyChanged("SirenTOff");
                }
            }
        }

        public bool SirenContinuous
        {
            get
            {
                return this._sirenContinuous;
            }

            set
            {
                // For booleans the first assignment also fixes the default, so a true set during
                // loading becomes what Reset returns to.
                if (_default_sirenContinuous == null)
                {
                    this._default_sirenContinuous = value;
                }
                if (this._sirenContinuous != value)
                {
                    this._sirenContinuous = value;
                    OnPropertyChanged("SirenContinuous");
                }
            }
        }

        public bool SirenFlashing
        {
            get
            {
                return this._sirenFlashing;
            }

            set
            {
                if (_default_sirenFlashing == null)
                {
                    this._default_sirenFlashing = value;
                }
                if (this._sirenFlashing != value)
                {
                    this._sirenFlashing = value;
                    OnPropertyChanged("SirenFlashing");
                }
            }
        }

        public override void Reset()
        {
            base.Reset();
            // Each setting is restored only when a default was recorded. Routing through the
            // setters means listeners hear about every value that changes back.
            if (_default_sirenTime != null)
                SirenTime = _default_sirenTime.Value;
            if (_default_sirenTOn != null)
                SirenTOn = _default_sirenTOn.Value;
            if (_default_sirenTOff != null)
                SirenTOff = _default_sirenTOff.Value;
            if (_default_sirenContinuous != null)
                SirenContinuous = _default_sirenContinuous.Value;
            if (_default_sirenFlashing != null)
                SirenFlashing = _default_sirenFlashing.Value;
        }
    }
}
