using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Import.ModBus.Devices.Tokens;
using FENTATIA.Model.Management.Import.ModBus.Devices.Tokens.Response;

namespace FENTATIA.Model.Management.Import.ModBus.Devices
{
    /// <summary>
    /// Extension utility for manage converting from Mapped stuff
    /// </summary>
    public static class ModbusDeviceExtensions
    {
        /// <summary>
        /// From list of mapped device generate All compiable field for
        /// genereting and saving new configuation for all register.
        /// </summary>
        public static GenerateModuleResponse ProcessGenerateModule(this ImportManager manager, IList<Mapped.MappedModbusDevice> listModbusDevice)
        {
            // Each helper builds a request token and sends it through ProcessToken; the "as" cast
            // gives null instead of throwing when the response has another type.
            var request = TokenFactory.GenerateModule(listModbusDevice);
            return manager.ProcessToken(request) as GenerateModuleResponse;
        }

        /// <summary>
        /// Return a list of available modbus device in this import
        /// </summary>
        public static GetListModbusDeviceResponse ProcessGetListModbusDevice(this ImportManager manager)
        {
            // Callers must check the result for null before using it.
            var request = TokenFactory.GetListModbusDevice();
            return manager.ProcessToken(request) as GetListModbusDeviceResponse;
        }

        /// <summary>
        /// Import the device into IoT Project
        /// </summary>
        public static ImportDeviceResponse ProcessImportDevice(this ImportManager manager, InfoDevice device)
        {
            // A null result means the response was not an ImportDeviceResponse, so the import
            // cannot be treated as done.
            var request = TokenFactory.ImportDevicesRequest(device);
            return manager.ProcessToken(request) as ImportDeviceResponse;
        }

        /// <summary>
        /// Validate connection
        /// </summary>
        public static ValidateModbusResponse ProcessValidateModbus(this ImportManager manager, IList<Mapped.MappedModbusDevice> listModbusDevice)
        {
            // Uses the same device list as ProcessGenerateModule, so both requests can be built
            // from one mapping.
            var request = TokenFactory.ValidateModbus(listModbusDevice);
            return manager.ProcessToken(request) as ValidateModbusResponse;
        }

        /// <summary>
        /// Set manully Device Object
        /// </summary>
        public static TokenResponse ResponseSetListModbusDevice(this ImportManager manager, IList<Mapped.MappedModbusDevice> listModbusDevice)
        {
            // Returns the response uncast, because any TokenResponse type is accepted here.
            var request = manager.ProcessToken(TokenFactory.SetListModbusDevice(listModbusDevice));
            return request;
        }
    }
}
