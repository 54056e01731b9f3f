using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Energy saving of a dimmer function: the delay after which it acts (the time span it is), and
    /// the action it takes (a level, or -1 for none) at any time of day, by day or by night.
    /// </summary>
    [Serializable]
    public class FunctionItemValuedTimeSpanForDimmer : FunctionItemValuedTimeSpan
    {
        public FunctionItemValuedTimeSpanForDimmer(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            ActionOnAllDayTime = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            ActionOnDayTime = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            ActionOnNightTime = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
        }

        public OptionRangeValued<int> ActionOnAllDayTime { get; private set; }

        public OptionRangeValued<int> ActionOnDayTime { get; private set; }

        public OptionRangeValued<int> ActionOnNightTime { get; private set; }

        public override void Reset()
        {
            base.Reset();
            ActionOnAllDayTime.Reset();
            ActionOnDayTime.Reset();
            ActionOnNightTime.Reset();
        }

        public override void UpdateErrors()
        {
        }
    }
}
