/*
 * Request token carrying the DriverItem whose XML file name is to be looked up.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class GetXmlFileNameRequest : TokenRequest
    {
        public DriverItem DriverItem { get; set; }

        public GetXmlFileNameRequest(DriverItem driverItem)
        {
            DriverItem = driverItem;
        }
    }
}
