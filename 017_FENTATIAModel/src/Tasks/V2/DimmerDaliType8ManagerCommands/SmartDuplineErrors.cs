using System;

namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands
{
    /// <summary>
    /// Same name and bit values as the enum in CarParkCalibrationCommand, but a different namespace
    /// makes it a distinct type with no implicit conversion between the two.
    /// </summary>
    [Flags]
    public enum SmartDuplineErrors : byte
    {
        SendAllCommandsBlock = 0x01, // normally if fails one command send all the commands block is stopped
        SendOnlySingleSmartDuplineCommand = 0x02, // normally if fails one command then all commands from location pool are not sent (usually all commands could fails if lockown locations are not removed)
        IgnoreError = 0x04, // if failed command from location pool send it again anyway
    }
}
