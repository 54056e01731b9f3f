/*
 * Request token carrying the DriverItem to save, stored as passed with no null check.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class SaveDriverItemRequest : TokenRequest
    {
        public DriverItem DriverItem { get; set; }

        public SaveDriverItemRequest(DriverItem driverItem)
        {
            DriverItem = driverItem;
        }
    }
}
