/*
 * Holds five int range options, all created against the owning function. Each running time is
 * split into minutes and seconds, so 1 minute 30 seconds is stored as UpTimeMinutes 1 and
 * UpTimeSeconds 30, and any total has to be computed by the caller. Reset runs the base reset
 * first and then resets each option. UpdateErrors and OnUpdateFrom are overridden with empty
 * bodies.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The motor timing of a compatibility roller blind or window with separate up and down
    /// outputs: running time up and down (minutes and seconds) and the delay before reversing.
    /// </summary>
    [Serializable]
    public class FunctionItemRollerblindControlledOutOptions : FunctionItemValued
    {
        /// <summary>
        /// The empty body means that updating from another item copies none of the five timing
        /// values.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionItemRollerblindControlledOutOptions(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // The minutes and the seconds are separate options, each with its own range, so
            // nothing here limits the seconds part to below 60.
            UpTimeMinutes = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            UpTimeSeconds = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            DownTimeMinutes = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            DownTimeSeconds = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            ReverseTime = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
        }

        public OptionRangeValued<int> UpTimeMinutes { get; private set; }
        public OptionRangeValued<int> UpTimeSeconds { get; private set; }
        public OptionRangeValued<int> DownTimeMinutes { get; private set; }
        public OptionRangeValued<int> DownTimeSeconds { get; private set; }
        public OptionRangeValued<int> ReverseTime { get; private set; }

        /// <summary>
        /// The base reset runs first, and then each of the five options is reset in turn.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            UpTimeMinutes.Reset();
            UpTimeSeconds.Reset();
            DownTimeMinutes.Reset();
            DownTimeSeconds.Reset();
            ReverseTime.Reset();
        }

        /// <summary>
        /// The empty body means that no errors are computed for the timing options here.
        /// </summary>
        public override void UpdateErrors()
        {
        }
    }
}
