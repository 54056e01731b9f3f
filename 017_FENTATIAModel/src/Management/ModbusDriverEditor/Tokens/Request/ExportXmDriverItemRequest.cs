/*
 * Request token holding a DriverItem and the target FilePath for an export; the constructor
 * requires both but validates neither, so an empty path passes through.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class ExportXmDriverItemRequest : TokenRequest
    {
        public DriverItem DriverItem { get; set; }

        public string FilePath { get; set; }

        public ExportXmDriverItemRequest(DriverItem driverItem, string filePath)
        {
            DriverItem = driverItem;
            FilePath = filePath;
        }
    }
}
