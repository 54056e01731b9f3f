using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Signal item carrying up to three double ranges (for example a threshold, a hysteresis in
    /// percent and a second threshold), each with its label, bounds and unit. The caller sets each
    /// range's value; the first one set is its default. Ranges not given are created empty.
    /// </summary>
    [Serializable]
    public class FunctionItemSignalWithFourDoubleRange : FunctionItemSignal
    {
        public FunctionItemSignalWithFourDoubleRange(Interfaces.IFunction fun, int ordinalCounter, string name,
            string rangeOneDisplayName, double rangeOneMin, double rangeOneMax, MeasureUnits rangeOneUnit)
            : base(fun, ordinalCounter, name)
        {
            RangeOne = CreateRange(fun, rangeOneDisplayName, rangeOneMin, rangeOneMax, rangeOneUnit);
            RangeTwo = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            RangeTree = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            IsRangeOneEnabled = true;
        }

        public FunctionItemSignalWithFourDoubleRange(Interfaces.IFunction fun, int ordinalCounter, string name,
            string rangeOneDisplayName, double rangeOneMin, double rangeOneMax, MeasureUnits rangeOneUnit,
            string rangeTwoDisplayName, double rangeTwoMin, double rangeTwoMax, MeasureUnits rangeTwoUnit,
            string rangeTreeDisplayName, double rangeTreeMin, double rangeTreeMax, MeasureUnits rangeTreeUnit)
            : base(fun, ordinalCounter, name)
        {
            RangeOne = CreateRange(fun, rangeOneDisplayName, rangeOneMin, rangeOneMax, rangeOneUnit);
            RangeTwo = CreateRange(fun, rangeTwoDisplayName, rangeTwoMin, rangeTwoMax, rangeTwoUnit);
            RangeTree = CreateRange(fun, rangeTreeDisplayName, rangeTreeMin, rangeTreeMax, rangeTreeUnit);
            IsRangeOneEnabled = IsRangeTwoEnabled = true;
        }

        private static OptionRangeValued<double> CreateRange(Interfaces.IFunction fun, string displayName, double min, double max, MeasureUnits unit)
        {
            return new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble)
            {
                DisplayName = displayName,
                MinValue = min,
                MaxValue = max,
                MeasureUnit = unit
            };
        }

        public OptionRangeValued<double> RangeOne { get; set; }

        public OptionRangeValued<double> RangeTwo { get; set; }

        public OptionRangeValued<double> RangeTree { get; set; }

        /// <summary>
        /// A range is edited (its editor shown) only when the item was given it.
        /// </summary>
        public bool IsRangeOneEnabled { get; private set; }

        public bool IsRangeTwoEnabled { get; private set; }

        public override void Reset()
        {
            base.Reset();
            RangeOne.Reset();
            RangeTwo.Reset();
            RangeTree.Reset();
        }
    }
}
