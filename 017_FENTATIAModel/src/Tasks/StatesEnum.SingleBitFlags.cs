using System;

namespace FENTATIA.Model.Tasks
{
    /// <summary>
    /// This is an enumeration of all the possible states of a task.
    /// </summary>
    [Flags]
    public enum StatesEnum : byte
    {
        //Stati base
        Created = 0x0,
        /// <summary>
        /// Base states are single bits, and Created is 0, so a HasFlag(Created) check is always
        /// true.
        /// </summary>
        Waiting = 0x1,
        Blocked = 0x2,
        Running = 0x4,
        Terminated = 0x8,
        //Stati custom
        Warning = 0x40,
        /// <summary>
        /// Error is 0x80, the top bit of a byte; combined with Warning and Terminated it gives
        /// 0xC8.
        /// </summary>
        Error = 0x80
    }
}
