using System;
using System.Collections.Generic;
using FENTATIA.Model.Extensions;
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
            // The choices the wizard's action pickers list, in this order: the fifth (a level) is
            // the one that takes the percentage typed beside it.
            AvailableActions = new Dictionary<EnergySaveTimerDimmerActions, string>
            {
                { EnergySaveTimerDimmerActions.NoAction, FunctionSignalStateOptions.NoAction.Localize() },
                { EnergySaveTimerDimmerActions.EventOff, FunctionSignalStateOptions.LightOff.Localize() },
                { EnergySaveTimerDimmerActions.StartSequenceA, FunctionSignalStateOptions.StartSequenceA.Localize() },
                { EnergySaveTimerDimmerActions.StartSequenceB, FunctionSignalStateOptions.StartSequenceB.Localize() },
                { EnergySaveTimerDimmerActions.SetPercentage, FunctionSignalStateOptions.SetPercentage.Localize() }
            };
        }

        public Dictionary<EnergySaveTimerDimmerActions, string> AvailableActions { get; private set; }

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
