/*
 * Holds five double-valued delta options for a valued function item, all created for the owning
 * function. Error updating and updating from another item do nothing, so these deltas are neither
 * validated nor copied by those hooks; only Reset touches them, after the base reset.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The five temperature deltas of a temperature zone's fan output (one per fan speed step), as the
    /// installation file writes them.
    /// </summary>
    public class FunctionItemTemperatureFanOutput : FunctionItemValued
    {
        public FunctionItemTemperatureFanOutput(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            Delta1 = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            Delta2 = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            Delta3 = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            Delta4 = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            Delta5 = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
        }

        public OptionRangeValued<double> Delta1 { get; private set; }
        public OptionRangeValued<double> Delta2 { get; private set; }
        public OptionRangeValued<double> Delta3 { get; private set; }
        public OptionRangeValued<double> Delta4 { get; private set; }
        public OptionRangeValued<double> Delta5 { get; private set; }

        /// <summary>
        /// Left empty: no error is raised for this item, whatever the delta values.
        /// </summary>
        public override void UpdateErrors()
        {
        }

        /// <summary>
        /// Empty, so updating from another item carries none of the five deltas across.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public override void Reset()
        {
            base.Reset();
            Delta1.Reset();
            Delta2.Reset();
            Delta3.Reset();
            Delta4.Reset();
            Delta5.Reset();
        }
    }
}
