/*
 * Builds signal items with one or two integer range options, configured at construction through a
 * shared helper, and tracks which ranges are enabled with two flags that raise property-change
 * notifications. The one-range constructor still creates a second, unconfigured option, so
 * RangeTwo is not null after either constructor, and marks it disabled.
 */
using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Signal item carrying one or two integer ranges (for example a level and a timeout), each
    /// with its label, bounds, unit and default. With one range given, the second is disabled.
    /// </summary>
    [Serializable]
    public class FunctionItemSignalWithTwoIntRange : FunctionItemSignal
    {
        /// <summary>
        /// The constructors write these fields directly, so construction itself raises no change
        /// notification.
        /// </summary>
        private bool _isRangeOneEnabled;
        private bool _isRangeTwoEnabled;

        public FunctionItemSignalWithTwoIntRange(Interfaces.IFunction fun, int ordinalCounter, string name,
            string rangeOneDisplayName, int rangeOneMin, int rangeOneMax, MeasureUnits rangeOneUnit, int rangeOneDefault)
            : base(fun, ordinalCounter, name)
        {
            RangeOne = CreateRange(fun, rangeOneDisplayName, rangeOneMin, rangeOneMax, rangeOneUnit, rangeOneDefault);
            // A bare option with no label, bounds, unit or default, kept so Reset and callers can
            // use RangeTwo without a null check.
            RangeTwo = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            _isRangeOneEnabled = true;
            _isRangeTwoEnabled = false;
        }

        public FunctionItemSignalWithTwoIntRange(Interfaces.IFunction fun, int ordinalCounter, string name,
            string rangeOneDisplayName, int rangeOneMin, int rangeOneMax, MeasureUnits rangeOneUnit, int rangeOneDefault,
            string rangeTwoDisplayName, int rangeTwoMin, int rangeTwoMax, MeasureUnits rangeTwoUnit, int rangeTwoDefault)
            : base(fun, ordinalCounter, name)
        {
            RangeOne = CreateRange(fun, rangeOneDisplayName, rangeOneMin, rangeOneMax, rangeOneUnit, rangeOneDefault);
            RangeTwo = CreateRange(fun, rangeTwoDisplayName, rangeTwoMin, rangeTwoMax, rangeTwoUnit, rangeTwoDefault);
            _isRangeOneEnabled = true;
            _isRangeTwoEnabled = true;
        }

        /// <summary>
        /// Label, bounds, unit and current value are set through an object initializer; this helper
        /// makes no check of its own that the default lies between min and max.
        /// </summary>
        private static OptionRangeValued<int> CreateRange(Interfaces.IFunction fun, string displayName, int min, int max, MeasureUnits unit, int defaultValue)
        {
            return new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt)
            {
                DisplayName = displayName,
                MinValue = min,
                MaxValue = max,
                MeasureUnit = unit,
                CurrentValue = defaultValue
            };
        }

        /// <summary>
        /// Both range properties have public setters, so an option can be swapped after
        /// construction; Reset then acts on the replacement.
        /// </summary>
        public OptionRangeValued<int> RangeOne { get; set; }

        public OptionRangeValued<int> RangeTwo { get; set; }

        public bool IsRangeOneEnabled
        {
            get { return _isRangeOneEnabled; }
            set
            {
                // Assigning the value already held returns early, so no redundant PropertyChanged
                // event is raised; the range-two setter follows the same rule.
                if (_isRangeOneEnabled == value)
                    return;
                _isRangeOneEnabled = value;
                OnPropertyChanged(nameof(IsRangeOneEnabled));
            }
        }

        public bool IsRangeTwoEnabled
        {
            get { return _isRangeTwoEnabled; }
            set
            {
                if (_isRangeTwoEnabled == value)
                    return;
                _isRangeTwoEnabled = value;
                OnPropertyChanged(nameof(IsRangeTwoEnabled));
            }
        }

        /// <summary>
        /// The enabled flags are left as they are; only the base state and the two range options
        /// are reset.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            RangeOne.Reset();
            RangeTwo.Reset();
        }
    }
}
