/*
 * Request token for adding a driver tree node: DriverElement is the new node and ParentElement the
 * node it goes under, both stored without null checks.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class CreateDriverElementRequest : TokenRequest
    {
        public DriverTreeNode ParentElement { get; set; }

        public DriverTreeNode DriverElement { get; set; }

        public CreateDriverElementRequest(DriverTreeNode parentElement, DriverTreeNode driverElement)
        {
            ParentElement = parentElement;
            DriverElement = driverElement;
        }
    }
}
