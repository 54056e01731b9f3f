/*
 * Builds Modbus request and response strings in RTU and TCP variants; responses are formatted from
 * a variable array, a hex data buffer and an address mapping mode.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.ModbusDriverTest
{
    public interface IModbusDataFormatter
    {
        string GetRequestRtuString();
        string GetRequestTcpString();

        string GetResponseRtuString(DriverVar[] variableArray, string hexDataBuffer, ADDRESS_MAPPING_MODE drvAddrType);
        string GetResponseTcpString(DriverVar[] variableArray, string hexDataBuffer, ADDRESS_MAPPING_MODE drvAddrType);
    }
}
