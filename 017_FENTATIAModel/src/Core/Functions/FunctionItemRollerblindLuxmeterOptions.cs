/*
 * Holds the luxmeter settings of a roller-blind function item as integer range options created
 * once in the constructor.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The luxmeter options of a roller blind: five lux thresholds, the command sent in each of the six
    /// intervals they bound, the delay (cloud filter) and the hysteresis.
    /// </summary>
    [Serializable]
    public class FunctionItemRollerblindLuxmeterOptions : FunctionItemValued
    {
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionItemRollerblindLuxmeterOptions(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // All options are built for the owning function with the single-range integer family.
            Delay = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            Hysteresys = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            Thresholds = new List<OptionRangeValued<int>>();
            ThresholdsCommands = new List<OptionRangeValued<int>>();
            // The list sizes are fixed here at construction, at five thresholds and six commands.
            for (int i = 0; i < 5; i++)
                Thresholds.Add(new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt));
            for (int i = 0; i < 6; i++)
                ThresholdsCommands.Add(new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt));
        }

        /// <summary>
        /// Private setters keep the properties pointing at these instances, though callers can
        /// still add or remove list items through the List reference.
        /// </summary>
        public OptionRangeValued<int> Delay { get; private set; }
        public OptionRangeValued<int> Hysteresys { get; private set; }
        public List<OptionRangeValued<int>> Thresholds { get; private set; }
        public List<OptionRangeValued<int>> ThresholdsCommands { get; private set; }

        /// <summary>
        /// This class does not override Reset, so it never resets these options itself.
        /// </summary>
        public override void UpdateErrors()
        {
        }
    }
}
