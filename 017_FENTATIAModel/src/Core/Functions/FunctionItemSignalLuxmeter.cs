using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Signal item of the lux meters a light function follows: the night threshold with its hysteresis, the cloud filter delay, the meter offset, the events at night begin and end, and whether detectors work by day.
    /// Its low and high lux limits are the two ranges the two-range wizard step edits.
    /// </summary>
    [Serializable]
    public class FunctionItemSignalLuxmeter : FunctionItemSignalWithTwoIntRange
    {
        public FunctionItemSignalLuxmeter(Interfaces.IFunction function, int number, string itemText)
            : base(function, number, itemText, string.Empty, 0, 0, MeasureUnits.Lux, 0, string.Empty, 0, 0, MeasureUnits.Lux, 0)
        {
            NightLevelThreshold = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt);
            Hysteresys = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt);
            DelayOn = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt);
            IsPirEnabledDuringDay = new OptionRangeValued<bool>(function, OptionFamilies.SingleRangeBool);
            EventOnNightBegin = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt);
            EventOnNightEnd = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt);
            LuxmeterOffset = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt);
            // Low lux limit (below it the meter reports night) and high lux limit (above it, day).
            RangeOne = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt) { MeasureUnit = MeasureUnits.Lux };
            RangeTwo = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt) { MeasureUnit = MeasureUnits.Lux };
        }

        public OptionRangeValued<int> NightLevelThreshold { get; private set; }

        public OptionRangeValued<int> Hysteresys { get; private set; }

        /// <summary>
        /// Cloud filter: how long the level must stay past the threshold.
        /// </summary>
        public OptionRangeValued<int> DelayOn { get; private set; }

        public OptionRangeValued<bool> IsPirEnabledDuringDay { get; private set; }

        public OptionRangeValued<int> EventOnNightBegin { get; private set; }

        public OptionRangeValued<int> EventOnNightEnd { get; private set; }

        public OptionRangeValued<int> LuxmeterOffset { get; private set; }

        public override void Reset()
        {
            base.Reset();
            NightLevelThreshold.Reset();
            Hysteresys.Reset();
            DelayOn.Reset();
            IsPirEnabledDuringDay.Reset();
            EventOnNightBegin.Reset();
            EventOnNightEnd.Reset();
            LuxmeterOffset.Reset();
        }
    }
}
