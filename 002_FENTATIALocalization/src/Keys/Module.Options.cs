// Labels of the module global options (010) that their panels show; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Module
    {
        /// <summary>
        /// Options is a non-partial class nested in the partial Module, so all its members are
        /// declared here; a second Options declaration inside Module would fail to compile.
        /// </summary>
        public static class Options
        {
            public static class ModbusComSettings
            {
                /// <summary>
                /// Each label is a static readonly field holding its own name as its literal.
                /// Renaming a field without changing its literal, or the reverse, breaks that
                /// match.
                /// </summary>
                public static readonly Key Address = "Address";
                public static readonly Key AddressTcpIpPort = "AddressTcpIpPort";
                public static readonly Key Timeout = "Timeout";
                public static readonly Key Baud = "Baud";
                public static readonly Key DataLenght = "DataLenght";
                public static readonly Key Parity = "Parity";
                public static readonly Key StopBit = "StopBit";
                public static readonly Key DelayOnNextFrame = "DelayOnNextFrame";
                public static readonly Key FrameTimeoutResponse = "FrameTimeoutResponse";
                public static readonly Key DelayOnFrameReplay = "DelayOnFrameReplay";
                public static readonly Key DelayOnSlaveChange = "DelayOnSlaveChange";
                public static readonly Key TcpConnectionTimeout = "TcpConnectionTimeout";
                public static readonly Key DelayOnTcpReConnection = "DelayOnTcpReConnection";
                public static readonly Key FrameRepetitionOnError = "FrameRepetitionOnError";
                /// <summary>
                /// The driver and device keys share this class with the communication timing keys,
                /// so callers reach all of them through Module.Options.ModbusComSettings.
                /// </summary>
                public static readonly Key DriverName = "DriverName";
                public static readonly Key DriverId = "DriverId";
                public static readonly Key DriverVersion = "DriverVersion";
                public static readonly Key DeviceName = "DeviceName";
                public static readonly Key DeviceId = "DeviceId";
            }

            public static class SmartMcg
            {
                /// <summary>
                /// SmartMcg and Module.Status.Resources both declare NumMinBusVoltage with the same
                /// literal, yet they are distinct fields. The Resources tooltip names are not
                /// always these names with a Tooltip prefix, for example NumFastInput here against
                /// TooltipNumFastInputs there.
                /// </summary>
                public static readonly Key NumSa = "NumSa";
                public static readonly Key NumFastInput = "NumFastInput";
                public static readonly Key NumFastOutput = "NumFastOutput";
                public static readonly Key NumGroupDimmer = "NumGroupDimmer";
                public static readonly Key NumGroupMotor = "NumGroupMotor";
                public static readonly Key NumGroupLightT8 = "NumGroupLightT8";
                public static readonly Key NumGroupAnalogOutput = "NumGroupAnalogOutput";
                public static readonly Key NumEstimatedA = "NumEstimatedA";
                public static readonly Key NumMinBusVoltage = "NumMinBusVoltage";
            }
        }
    }
}
