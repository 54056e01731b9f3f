/*
 * Request token carrying the driver tree node to delete, stored as given with no null check.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class DeleteDriverElementRequest : TokenRequest
    {
        public DriverTreeNode DriverElement { get; set; }

        public DeleteDriverElementRequest(DriverTreeNode driverElement)
        {
            DriverElement = driverElement;
        }
    }
}
