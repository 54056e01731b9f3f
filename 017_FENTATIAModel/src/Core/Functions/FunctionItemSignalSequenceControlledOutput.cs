using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Signal item of the outputs a sequence function drives, in their order, with how the sequence repeats and restarts.
    /// </summary>
    [Serializable]
    public class FunctionItemSignalSequenceControlledOutput : FunctionItemSignal
    {
        public FunctionItemSignalSequenceControlledOutput(Interfaces.IFunction function, int number, string itemText)
            : base(function, number, itemText)
        {
            SequenceRecycle = new OptionSingleValued<bool>(function, OptionFamilies.SingleValuedBool);
            SequenceReset = new OptionSingleValued<bool>(function, OptionFamilies.SingleValuedBool);
            EnableRetriggerEnergySave = new OptionSingleValued<bool>(function, OptionFamilies.SingleValuedBool);
            RecycleTimer = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt);
        }

        /// <summary>
        /// The sequence starts again from the first output once the last one is done.
        /// </summary>
        public OptionSingleValued<bool> SequenceRecycle { get; private set; }

        public OptionSingleValued<bool> SequenceReset { get; private set; }

        public OptionSingleValued<bool> EnableRetriggerEnergySave { get; private set; }

        /// <summary>
        /// Delay before the sequence starts again.
        /// </summary>
        public OptionRangeValued<int> RecycleTimer { get; private set; }

        public override void Reset()
        {
            base.Reset();
            SequenceRecycle.Reset();
            SequenceReset.Reset();
            EnableRetriggerEnergySave.Reset();
            RecycleTimer.Reset();
        }
    }
}
