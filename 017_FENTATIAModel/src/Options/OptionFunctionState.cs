using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The values the state of a function can take: the state an event (a command or a calendar
    /// activity) can set, and the level it can be set to. Each span runs from MinValue to
    /// MaxValue, chosen among steps or continuously, and an event may carry a second value (for
    /// example a tilt after a position). A new function has the digital span -1 (no action), 0
    /// (off), 1 (on); each predefined function widens it to its own states.
    /// </summary>
    [Serializable]
    public class OptionFunctionState : Option
    {
        public OptionFunctionState() : base(OptionFamilies.FunctionState)
        {
            InfoEvent = new StateInfo();
            InfoLevel = new StateInfo();
        }

        public OptionFunctionState(IElement owner) : base(OptionFamilies.FunctionState, owner)
        {
            InfoEvent = new StateInfo();
            InfoLevel = new StateInfo();
        }

        public StateInfo InfoEvent { get; private set; }

        public StateInfo InfoLevel { get; private set; }

        /// <summary>
        /// The spans are part of the function's definition, not user settings, so there is
        /// nothing to reset.
        /// </summary>
        public override void Reset()
        {
        }

        public override string GetAsTag()
        {
            return string.Empty;
        }

        [Serializable]
        public class StateInfo
        {
            public StateInfo()
            {
                MinValue = -1;
                MaxValue = 1;
            }

            public double MinValue { get; set; }

            public double MaxValue { get; set; }

            /// <summary>
            /// True when any value of the span may be chosen, false when only whole steps may.
            /// </summary>
            public bool IsContinuousSelection { get; set; }

            /// <summary>
            /// True when an event sets a second value besides the state (see MinSecondaryValue
            /// and MaxSecondaryValue).
            /// </summary>
            public bool IsDoubleValueEnabled { get; set; }

            public double MinSecondaryValue { get; set; }

            public double MaxSecondaryValue { get; set; }

            /// <summary>
            /// True when an event sets a level rather than a state.
            /// </summary>
            public bool IsLevelValueEnabled { get; set; }
        }
    }
}
