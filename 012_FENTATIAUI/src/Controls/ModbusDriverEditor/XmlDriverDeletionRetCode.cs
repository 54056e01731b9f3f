/*
 * Four deletion results; Success is last, and the zero default is InUse.
 */
namespace FENTATIA.UI.Controls.ModbusDriverEditor
{
    public enum XmlDriverDeletionRetCode { InUse, DeleteError, NotFound, Success }
}
