/*
 * Task and activity states packed into one byte: the low four bits hold the progress step, bit 6
 * marks an error and bit 5 marks a warning. The extension methods split or test those parts using
 * the masks defined on AbstractStateMachine.
 */
using System;

namespace FENTATIA.Model.Tasks
{
    /// <summary>
    /// Marked as flags so that values combine with |, but many members share bits; Running (0011)
    /// contains Checked (0001) and Initialized (0010), so HasFlag(Checked) is true for Running.
    /// </summary>
    [Flags]
    public enum StatesEnum : byte
    {
        //
        // Errors
        //
        Error = 0b_01000000,
        ErrorInconsuitentState = 0b_01000001,
        ErrorTimeout = 0b_01000010,
        ErrorWithDetails = 0b_01000100,
        /// <summary>
        /// Sets both the Error and Warning bits, so IsInWarning is also true for it; its progress
        /// part is Suspended (1001).
        /// </summary>
        ErrorAborted = 0b_01101001,
        ErrorTargetNetworkNotUp = 0b_01101000,
        //
        // Warnings
        //
        Warning = 0b_00100000,
        WarningInitModelMissing = 0b_00100001,
        //
        // Progress States
        //
        Created = 0b_00000000,
        Checked = 0b_00000001,
        Initialized = 0b_00000010,
        Idle = 0b_00000100,
        Waiting = 0b_00001000,

        Running = 0b_00000011,
        Processing = 0b_00000101,
        Completed = 0b00001111,

        Resumed = 0b_00000110,
        Suspended = 0b_00001001,

        Success = 0b_00001010,
        Failure = 0b_00001100,
        Empty = 0b_00001101,
        Terminated = 0b_00000111,
        // Held up by an error or warning the user must see (the Tasks set it with Error or Warning).
        Blocked = 0b_00001011


    }

    public static class StatesEnumExtensionMethods
    {
        public static bool IsInError(this StatesEnum state)
        {
            return (state & StatesEnum.Error) == StatesEnum.Error;
        }

        public static bool IsInWarning(this StatesEnum state)
        {
            return (state & StatesEnum.Warning) == StatesEnum.Warning;
        }

        public static bool IsInErrorOrWarning(this StatesEnum state)
        {
            return ((state & StatesEnum.Error) == StatesEnum.Error || (state & StatesEnum.Warning) == StatesEnum.Warning);
        }

        /// <summary>
        /// Keeps only the progress nibble; for example, ErrorTimeout becomes Initialized.
        /// </summary>
        public static StatesEnum GetStateWithoutErrorOrWarning(this StatesEnum state)
        {
            return (StatesEnum)((byte)state & AbstractStateMachine.NO_ERROR_SATE_MASK);
        }

        /// <summary>
        /// Keeps only the high nibble; for example, ErrorAborted becomes Error | Warning
        /// (0b_0110_0000).
        /// </summary>
        public static StatesEnum GetErrorOrWarning(this StatesEnum state)
        {
            return (StatesEnum)((byte)state & AbstractStateMachine.ONLY_ERROR_SATE_MASK);
        }

    }
}
