/*
 * Holds an integer cloud filter option and two double temperature options for a valued function
 * item, all created for the owning function and reset after the base state.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The temperature options of a compatibility window: the temperatures that open and close it, and the cloud filter time.
    /// </summary>
    public class FunctionItemWindowControlCompatibilityTempOptions : FunctionItemValued
    {
        public FunctionItemWindowControlCompatibilityTempOptions(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            CloudFilter = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            // Open and close temperatures are independent options; nothing in this class keeps one
            // above the other.
            TemperatureOpen = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            TemperatureClose = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
        }

        public OptionRangeValued<int> CloudFilter { get; private set; }
        public OptionRangeValued<double> TemperatureOpen { get; private set; }
        public OptionRangeValued<double> TemperatureClose { get; private set; }

        /// <summary>
        /// This hook and the update-from hook are empty, so the three options are neither validated
        /// nor copied from another item.
        /// </summary>
        public override void UpdateErrors()
        {
        }

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public override void Reset()
        {
            base.Reset();
            CloudFilter.Reset();
            TemperatureOpen.Reset();
            TemperatureClose.Reset();
        }
    }
}
