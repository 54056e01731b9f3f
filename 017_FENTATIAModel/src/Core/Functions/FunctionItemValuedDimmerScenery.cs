/*
 * Holds one integer percentage option and two boolean options for a dimmer scene item. The
 * percentage comes from the option factory and gets its 0 to 100 bounds and percent unit at
 * construction; Reset restores the base state and then the three options.
 */
using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The output level (0..100 %) of one scene of a dimmer function, with whether the scene
    /// starts and stops softly.
    /// </summary>
    [Serializable]
    public class FunctionItemValuedDimmerScenery : FunctionItemValued
    {
        public FunctionItemValuedDimmerScenery(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            // The factory result is cast with as; if the factory returned another option type,
            // Percentage would be null and the next line would throw.
            Percentage = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            Percentage.MinValue = 0;
            Percentage.MaxValue = 100;
            Percentage.MeasureUnit = MeasureUnits.Percentage;
            IsSoftStartEnabled = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            IsSoftStopEnabled = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
        }

        public OptionRangeValued<int> Percentage { get; private set; }

        public OptionSingleValued<bool> IsSoftStartEnabled { get; private set; }

        public OptionSingleValued<bool> IsSoftStopEnabled { get; private set; }

        public override void Reset()
        {
            base.Reset();
            Percentage.Reset();
            IsSoftStartEnabled.Reset();
            IsSoftStopEnabled.Reset();
        }

        /// <summary>
        /// Empty: no error is raised for any percentage or soft-start or soft-stop setting.
        /// </summary>
        public override void UpdateErrors()
        {
        }
    }
}
