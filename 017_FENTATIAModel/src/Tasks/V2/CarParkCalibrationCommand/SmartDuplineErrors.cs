using System;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand
{
    /// <summary>
    /// Flags lets the options be combined by bitwise OR, for example 0x01 | 0x04 gives 0x05.
    /// </summary>
    [Flags]
    public enum SmartDuplineErrors : byte
    {
        /// <summary>
        /// Each value is a single bit so combinations never overlap.
        /// </summary>
        SendAllCommandsBlock = 0x01, // normally if fails one command send all the commands block is stopped
        SendOnlySingleSmartDuplineCommand = 0x02, // normally if fails one command then all commands from location pool are not sent (usually all commands could fails if lockown locations are not removed)
        IgnoreError = 0x04, // if failed command from location pool send it again anyway
    }
}
