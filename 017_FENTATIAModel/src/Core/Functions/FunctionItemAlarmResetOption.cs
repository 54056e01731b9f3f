/*
 * Holds one integer reset signal time for an alarm function item, with the first value ever
 * assigned kept as the default that Reset restores.
 */
using System;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionItemAlarmResetOption : FunctionItemValued
    {
        private int _resetSignalTime;

        private int? _default_resetSignalTime;

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionItemAlarmResetOption(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
        }

        public override void UpdateErrors()
        {
        }
        
        public int ResetSignalTime
        {
            get
            {
                return this._resetSignalTime;
            }

            set
            {
                // Recorded even if the first value equals the initial 0. For example, setting 5
                // then 9 and calling Reset brings back 5.
                if (_default_resetSignalTime == null)
                {
                    this._default_resetSignalTime = value;
                }
                if (this._resetSignalTime != value)
                {
                    this._resetSignalTime = value;
                    OnPropertyChanged("ResetSignalTime");
                }
            }
        }

        public override void Reset()
        {
            base.Reset();
            // Skipped if ResetSignalTime was never set, which leaves the current value.
            if (_default_resetSignalTime != null)
                ResetSignalTime = _default_resetSignalTime.Value;
        }
    }
}
