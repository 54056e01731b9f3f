using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Signal item of the motor outputs a roller blind or window drives, with how they move: in
    /// sequence, full up/down and its reset, the safe position and the tilt.
    /// </summary>
    [Serializable]
    public class FunctionItemSignalRollerblindControlledOutput : FunctionItemSignal
    {
        public FunctionItemSignalRollerblindControlledOutput(Interfaces.IFunction function, int number, string itemText)
            : base(function, number, itemText)
        {
            IsSequence = new OptionSingleValued<bool>(function, OptionFamilies.SingleValuedBool);
            IsFullUpDownEnabled = new OptionSingleValued<bool>(function, OptionFamilies.SingleValuedBool);
            IsFullUpDownResetEnabled = new OptionSingleValued<bool>(function, OptionFamilies.SingleValuedBool);
            IsSafeConditionSetToUP = new OptionSingleValued<bool>(function, OptionFamilies.SingleValuedBool);
            IsTiltEnable = new OptionSingleValued<bool>(function, OptionFamilies.SingleValuedBool);
            IsFullTiltEnable = new OptionSingleValued<bool>(function, OptionFamilies.SingleValuedBool);
        }

        /// <summary>
        /// The outputs move one after the other (else together).
        /// </summary>
        public OptionSingleValued<bool> IsSequence { get; private set; }

        public OptionSingleValued<bool> IsFullUpDownEnabled { get; private set; }

        public OptionSingleValued<bool> IsFullUpDownResetEnabled { get; private set; }

        /// <summary>
        /// The safe position is up (else down).
        /// </summary>
        public OptionSingleValued<bool> IsSafeConditionSetToUP { get; private set; }

        public OptionSingleValued<bool> IsTiltEnable { get; private set; }

        public OptionSingleValued<bool> IsFullTiltEnable { get; private set; }

        public override void Reset()
        {
            base.Reset();
            IsSequence.Reset();
            IsFullUpDownEnabled.Reset();
            IsFullUpDownResetEnabled.Reset();
            IsSafeConditionSetToUP.Reset();
            IsTiltEnable.Reset();
            IsFullTiltEnable.Reset();
        }
    }
}
