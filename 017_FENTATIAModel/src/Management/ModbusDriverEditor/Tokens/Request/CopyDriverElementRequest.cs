/*
 * Request token describing a copy of a driver tree node: the source element plus an optional new
 * name, copy count, target parent and address offset.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class CopyDriverElementRequest : TokenRequest
    {
        public DriverTreeNode NewParent { get; set; }

        public DriverTreeNode DriverElement { get; set; }

        public string NewName { get; set; }

        public uint Num { get; set; }

        public uint? OffsetAddress { get; set; }

        /// <summary>
        /// Only driverElement is required; omitted arguments leave NewName, NewParent and
        /// OffsetAddress null and Num at 1.
        /// </summary>
        public CopyDriverElementRequest(DriverTreeNode driverElement,
            string newName = null, uint copyNum = 1, DriverTreeNode newParent = null, uint? offsetAddress = null)
        {
            NewParent = newParent;
            DriverElement = driverElement;
            NewName = newName;
            Num = copyNum;
            OffsetAddress = offsetAddress;
        }
    }
}
