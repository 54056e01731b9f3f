/*
 * Each method returns a new request of the matching type, wrapping the device or the list of
 * mapped Modbus devices it is given; the manager that receives the token acts on its type.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Import.ModBus.Devices.Mapped;
using FENTATIA.Model.Management.Import.ModBus.Devices.Tokens.Request;

namespace FENTATIA.Model.Management.Import.ModBus.Devices.Tokens
{
    /// <summary>
    /// The requests of the Modbus device import manager.
    /// </summary>
    public static class TokenFactory
    {
        public static TokenRequest ImportDevicesRequest(InfoDevice device)
        {
            return new ImportDevicesRequest(device);
        }

        public static TokenRequest GetListModbusDevice()
        {
            return new GetListModbusDeviceRequest();
        }

        /// <summary>
        /// ValidateModbus, GenerateModule and SetListModbusDevice all take the same kind of list
        /// and differ only in the request type they create.
        /// </summary>
        public static TokenRequest ValidateModbus(IList<MappedModbusDevice> listModbusDevice)
        {
            return new ValidateModbusRequest(listModbusDevice);
        }

        public static TokenRequest GenerateModule(IList<MappedModbusDevice> listModbusDevice)
        {
            return new GenerateModuleRequest(listModbusDevice);
        }

        public static TokenRequest SetListModbusDevice(IList<MappedModbusDevice> listModbusDevice)
        {
            return new SetListModbusDeviceRequest(listModbusDevice);
        }
    }
}
