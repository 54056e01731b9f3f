using System;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    /// <summary>
    /// Type of calendar used to suppress an alarm on one or more data logger.
    /// </summary>
    [Flags]
    public enum CalendarType
    {
        /// <summary>
        /// Each member is a distinct bit, so members combine. For example, Level | Command is 3.
        /// There is no zero member.
        /// </summary>
        Level = 1 << 0,
        Command = 1 << 1,
        TiltRoller = 1 << 2,
        CarHeating = 1 << 3,
    }
}
