/*
 * Holds two roller-blind input flags, tilting and full up/down, each remembering the first value
 * assigned as the default that Reset writes back through its setter.
 */
using System;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionItemRollerblindInputOptions : FunctionItemValued
    {
        private bool _tiltingEnabled;
        /// <summary>
        /// Backs the IsFullUpDownEnable property despite the field name.
        /// </summary>
        private bool _isAllUpDownEnable;

        private bool? _default_tiltingEnabled;
        private bool? _default_isAllUpDownEnable;

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionItemRollerblindInputOptions(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
        }

        public override void UpdateErrors()
        {
        }

        public bool IsTiltingEnable
        {
            get
            {
                return this._tiltingEnabled;
            }

            set
            {
                // The first assignment fixes the default. For example, setting true, then false,
                // then calling Reset returns IsTiltingEnable to true, with one notification for
                // each change.
                if (_default_tiltingEnabled == null)
                {
                    this._default_tiltingEnabled = value;
                }
                if (this._tiltingEnabled != value)
                {
                    this._tiltingEnabled = value;
                    OnPropertyChanged("IsTiltingEnable");
                }
            }
        }
        public bool IsFullUpDownEnable
        {
            get
            {
                return this._isAllUpDownEnable;
            }

            set
            {
                if (_default_isAllUpDownEnable == null)
                {
                    this._default_isAllUpDownEnable = value;
                }
                if (this._isAllUpDownEnable != value)
                {
                    this._isAllUpDownEnable = value;
                    // Notifies under the property name rather than the field name, so bindings use
                    // IsFullUpDownEnable.
                    OnPropertyChanged("IsFullUpDownEnable");
                }
            }
        }

        /// <summary>
        /// The base state resets first. A flag whose setter never ran keeps its value, because its
        /// default is still null.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            if (_default_tiltingEnabled != null)
                IsTiltingEnable = _default_tiltingEnabled.Value;
            if (_default_isAllUpDownEnable != null)
                IsFullUpDownEnable = _default_isAllUpDownEnable.Value;
        }
    }
}
