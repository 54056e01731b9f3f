/*
 * Holds an up set and a down set of wind options, each made of a double threshold, a bool enable
 * flag and an int cloud time, all created against the owning function. The thresholds and times
 * use single-range families, while the flags use a single-valued bool family. Unlike the
 * neighbouring option items, this class derives from FunctionItemSignal and overrides only Reset,
 * so UpdateErrors and OnUpdateFrom come from the base.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The wind sensor of a compatibility roller blind or window: the thresholds that move it up and down, each enabled or not, with its cloud (filter) time.
    /// </summary>
    public class FunctionItemSignalCompatibilityRollerblindWindSpeed : FunctionItemSignal
    {
        public FunctionItemSignalCompatibilityRollerblindWindSpeed(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            WindSpeedUpThreshold = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            // Each enable flag is an option of its own, so turning it off leaves that direction's
            // threshold and cloud time values in place.
            WindSpeedUpEnabled = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            WindSpeedUpCloudTime = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            WindSpeedDownThreshold = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            WindSpeedDownEnabled = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            WindSpeedDownCloudTime = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
        }

        public OptionRangeValued<double> WindSpeedUpThreshold { get; private set; }
        public OptionSingleValued<bool> WindSpeedUpEnabled { get; private set; }
        public OptionRangeValued<int> WindSpeedUpCloudTime { get; private set; }
        public OptionRangeValued<double> WindSpeedDownThreshold { get; private set; }
        public OptionSingleValued<bool> WindSpeedDownEnabled { get; private set; }
        public OptionRangeValued<int> WindSpeedDownCloudTime { get; private set; }

        /// <summary>
        /// The base reset runs first, and then all six options are reset, up before down.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            WindSpeedUpThreshold.Reset();
            WindSpeedUpEnabled.Reset();
            WindSpeedUpCloudTime.Reset();
            WindSpeedDownThreshold.Reset();
            WindSpeedDownEnabled.Reset();
            WindSpeedDownCloudTime.Reset();
        }
    }
}
