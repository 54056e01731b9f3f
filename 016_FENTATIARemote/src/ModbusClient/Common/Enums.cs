namespace FENTATIA.Remote.ModbusClient.Common
{
    /// <summary>
    /// Values below 12 are Modbus exception codes. 12, 17 and 18 are local codes, so they must not
    /// clash with device codes.
    /// </summary>
    public class Enums
    {
        // Modbus SlaveExceptionCodes
        public enum ExcCodes
        {
            None = 0,
            IllegalFunction = 1,
            IllegalDataAddress = 2,
            IllegalDataValue = 3,
            SlaveDeviceFailure = 4,
            Acknowledge = 5,
            SlaveDeviceBusy = 6,
            NegativeAcknowledge = 7, // lib [Modbus] NOT Acknowledge [app]
            MemoryParityError = 8,
            GatewayPathUnavailable = 10, // lib [Modbus] Gateway Path Unavailable[app]
            GatewayTargetDeviceFailedToRespond = 11, // lib [Modbus] Gateway Target Device Failed to Respond

            ErrorInvalidCrc = 12, // INTERNAL/LOCAL use
            ErrorCommunicationTimeout = 17, // INTERNAL/LOCAL use
            ErrorUnknown = 18, // INTERNAL/LOCAL use
        }

        // Read Registers Functions
        public enum ReadFunction
        {
            /// <summary>
            /// The values are the Modbus function codes 1 to 4.
            /// </summary>
            ReadCoilStatus = 1,
            ReadInputRegister = 2 ,
            HoldingRegisters = 3,
            InputRegisters = 4,
        }

        // Write Registers Functions
        public enum WriteFunction
        {
            /// <summary>
            /// The values are the Modbus write function codes.
            /// </summary>
            PresetSingleRegister = 6,
            PresetMultipleRegisters = 16,
            ForceSingleCoil = 5,
            ForceMultipleCoils = 15,
        }
    }
}
