/*
 * Adds two integer range options, Scenario1 and Scenario2, to the inherited motion-detection
 * signal item, both created for the owning function. Reset clears the inherited state first and
 * then each scenario.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Motion detectors of the compatibility light, with the two scenarios a detection recalls.
    /// </summary>
    [Serializable]
    public class FunctionItemSignalMotionDetectionCompatibility : FunctionItemSignalMotionDetection
    {
        public FunctionItemSignalMotionDetectionCompatibility(Interfaces.IFunction function, int number, string itemText)
            : base(function, number, itemText)
        {
            // Neither scenario gets bounds, unit or default here, so any limits they carry are set
            // on them after construction.
            Scenario1 = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt);
            Scenario2 = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt);
        }

        public OptionRangeValued<int> Scenario1 { get; private set; }

        public OptionRangeValued<int> Scenario2 { get; private set; }

        public override void Reset()
        {
            base.Reset();
            Scenario1.Reset();
            Scenario2.Reset();
        }
    }
}
