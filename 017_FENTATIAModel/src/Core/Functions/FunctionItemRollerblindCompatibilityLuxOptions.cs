/*
 * Holds three range options, all created against the owning function: an int cloud filter and two
 * double lux levels. Reset first runs the base reset and then returns each option to its initial
 * state. UpdateErrors and OnUpdateFrom are overridden with empty bodies.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The lux options of a compatibility roller blind: the lux levels that move it up and down, and the cloud filter time.
    /// </summary>
    public class FunctionItemRollerblindCompatibilityLuxOptions : FunctionItemValued
    {
        public FunctionItemRollerblindCompatibilityLuxOptions(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            CloudFilter = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            LuxLevelUp = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            LuxLevelDown = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
        }

        public OptionRangeValued<int> CloudFilter { get; private set; }
        public OptionRangeValued<double> LuxLevelUp { get; private set; }
        public OptionRangeValued<double> LuxLevelDown { get; private set; }

        /// <summary>
        /// The empty override means that errors are never recomputed for these three options here.
        /// </summary>
        public override void UpdateErrors()
        {
        }

        /// <summary>
        /// The empty override means that updating from another item copies none of these three
        /// option values.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        /// <summary>
        /// The base reset runs first, and then each option is reset in turn.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            CloudFilter.Reset();
            LuxLevelUp.Reset();
            LuxLevelDown.Reset();
        }
    }
}
