/*
 * Request token naming, by long id, a driver item to copy; newName defaults to null and copyNum to
 * 1, which is stored in Num.
 */
namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class CopyDriverItemRequest : TokenRequest
    {
        public long IdDriver { get; set; }

        public string NewName { get; set; }

        public uint Num { get; set; }

        public CopyDriverItemRequest(long idDriver, string newName = null, uint copyNum = 1)
        {
            IdDriver = idDriver;
            NewName = newName;
            Num = copyNum;
        }
    }
}
