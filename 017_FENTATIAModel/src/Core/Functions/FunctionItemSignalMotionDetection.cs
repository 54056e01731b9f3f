using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Signal item of the motion detectors (PIR inputs) a light function follows, with how they may act.
    /// </summary>
    [Serializable]
    public class FunctionItemSignalMotionDetection : FunctionItemSignal
    {
        public FunctionItemSignalMotionDetection(Interfaces.IFunction function, int number, string itemText)
            : base(function, number, itemText)
        {
            AllowPirToSwitchOn = new OptionSingleValued<bool>(function, OptionFamilies.SingleValuedBool);
            EventOnAllDay = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt);
            EventOnNightBegin = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt);
            EventOnNightEnd = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt);
            PirRetriggersOnlyIfDimmerIsOff = new OptionSingleValued<bool>(function, OptionFamilies.SingleValuedBool);
        }

        /// <summary>
        /// A detector may switch the light on (else it only keeps it on).
        /// </summary>
        public OptionSingleValued<bool> AllowPirToSwitchOn { get; private set; }

        /// <summary>
        /// The event a detection gives at any time of day (-1 for none).
        /// </summary>
        public OptionRangeValued<int> EventOnAllDay { get; private set; }

        /// <summary>
        /// The event a detection gives from night begin.
        /// </summary>
        public OptionRangeValued<int> EventOnNightBegin { get; private set; }

        /// <summary>
        /// The event a detection gives at night end.
        /// </summary>
        public OptionRangeValued<int> EventOnNightEnd { get; private set; }

        /// <summary>
        /// A detection starts the light again only while the dimmer is off.
        /// </summary>
        public OptionSingleValued<bool> PirRetriggersOnlyIfDimmerIsOff { get; private set; }

        public override void Reset()
        {
            base.Reset();
            AllowPirToSwitchOn.Reset();
            EventOnAllDay.Reset();
            EventOnNightBegin.Reset();
            EventOnNightEnd.Reset();
            PirRetriggersOnlyIfDimmerIsOff.Reset();
        }
    }
}
