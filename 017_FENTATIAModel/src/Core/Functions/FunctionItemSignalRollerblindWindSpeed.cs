/*
 * Holds the wind settings of a signal item as six option objects, all created together in the
 * constructor for the same owning function: two double thresholds, two integer delays and two
 * integer event options. Reset restores the inherited signal state and then each option in turn,
 * so an option added to this class must also be added to Reset or it keeps its value.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The wind sensor of a roller blind or window: a strong-wind and a weak-wind threshold, each
    /// with its delay, and the events sent when the weak-wind level begins and ends.
    /// </summary>
    public class FunctionItemSignalRollerblindWindSpeed : FunctionItemSignal
    {
        public FunctionItemSignalRollerblindWindSpeed(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // Thresholds use the double range family and delays the integer range family; none of
            // the six options gets bounds, unit or default in this constructor.
            HighSpeedLevelThreshold = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            HighSpeedDelay = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            LowSpeedLevelThreshold = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            LowSpeedDelay = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            // The two event options use the same integer range family as the delays.
            EventLowSpeedOn = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            EventLowSpeedOff = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
        }

        public OptionRangeValued<double> HighSpeedLevelThreshold { get; private set; }
        public OptionRangeValued<int> HighSpeedDelay { get; private set; }
        public OptionRangeValued<double> LowSpeedLevelThreshold { get; private set; }
        public OptionRangeValued<int> LowSpeedDelay { get; private set; }
        public OptionRangeValued<int> EventLowSpeedOn { get; private set; }
        public OptionRangeValued<int> EventLowSpeedOff { get; private set; }

        public override void Reset()
        {
            base.Reset();
            HighSpeedLevelThreshold.Reset();
            HighSpeedDelay.Reset();
            LowSpeedLevelThreshold.Reset();
            LowSpeedDelay.Reset();
            EventLowSpeedOn.Reset();
            EventLowSpeedOff.Reset();
        }
    }
}
