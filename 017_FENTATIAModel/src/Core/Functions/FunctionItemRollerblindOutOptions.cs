/*
 * Holds four roller-blind output flags: safe condition up, safe condition down, parallel operation
 * and serial operation. Each setter keeps the first value it receives as a default, stores new
 * values and notifies only on change. Reset restores the recorded defaults through the setters.
 * The update and error hooks are empty.
 */
using System;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionItemRollerblindOutOptions : FunctionItemValued
    {
        private bool _isSafeUp;
        private bool _isSafeDown;
        /// <summary>
        /// Parallel and serial are independent flags, and nothing here stops both being enabled.
        /// </summary>
        private bool _isParallelEnabled;
        private bool _isSerialEnabled;

        /// <summary>
        /// Null until the setter first runs; after that the default never changes.
        /// </summary>
        private bool? _default_isSafeUp;
        private bool? _default_isSafeDown;
        private bool? _default_isParallelEnabled;
        private bool? _default_isSerialEnabled;

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionItemRollerblindOutOptions(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
        }

        public override void UpdateErrors()
        {

        }

        public bool IsSafeConditionUp
        {
            get
            {
                return this._isSafeUp;
            }

            set
            {
                // Captured before the change test, so an initial false assignment still fixes
                // false as the default even though no notification is sent.
                if (_default_isSafeUp == null)
                {
                    this._default_isSafeUp = value;
                }
                if (this._isSafeUp != value)
                {
                    this._isSafeUp = value;
                    // Notification names are the property names, which differ from the field names
                    // here.
                    OnPropertyChanged("IsSafeConditionUp");
                }
            }
        }
        public bool IsSafeConditionDown
        {
            get
            {
                return this._isSafeDown;
            }

            set
            {
                if (_default_isSafeDown == null)
                {
                    this._default_isSafeDown = value;
                }
                if (this._isSafeDown != value)
                {
                    this._isSafeDown = value;
                    OnPropertyChanged("IsSafeConditionDown");
                }
            }
        }
        public bool IsParallelEnabled
        {
            get
            {
                return this._isParallelEnabled;
            }

            set
            {
                if (_default_isParallelEnabled == null)
                {
                    this._default_isParallelEnabled = value;
                }
                if (this._isParallelEnabled != value)
                {
                    this._isParallelEnabled = value;
                    OnPropertyChanged("IsParallelEnabled");
                }
            }
        }
        public bool IsSerialEnabled
        {
            get
            {
                return this._isSerialEnabled;
            }

            set
            {
                if (_default_isSerialEnabled == null)
                {
                    this._default_isSerialEnabled = value;
                }
                if (this._isSerialEnabled != value)
                {
                    this._isSerialEnabled = value;
                    OnPropertyChanged("IsSerialEnabled");
                }
            }
        }

        /// <summary>
        /// The base state resets first, then each flag in declaration order, and a flag with no
        /// recorded default is left alone. For example, IsSerialEnabled set true at load and later
        /// false is returned to true with one notification.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            if (_default_isSafeUp != null)
                IsSafeConditionUp = _default_isSafeUp.Value;
            if (_default_isSafeDown != null)
                IsSafeConditionDown = _default_isSafeDown.Value;
            if (_default_isParallelEnabled != null)
                IsParallelEnabled = _default_isParallelEnabled.Value;
            if (_default_isSerialEnabled != null)
                IsSerialEnabled = _default_isSerialEnabled.Value;
        }
    }
}
