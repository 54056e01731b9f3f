/*
 * Request token carrying the DriverItem to activate; the constructor stores it without checks and
 * the public setter lets it be replaced.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class ActivateDriverItemRequest : TokenRequest
    {
        public DriverItem DriverItem { get; set; }

        public ActivateDriverItemRequest(DriverItem driverItem)
        {
            DriverItem = driverItem;
        }
    }
}
