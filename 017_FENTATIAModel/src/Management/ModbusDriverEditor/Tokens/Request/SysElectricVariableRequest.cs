/*
 * Payload-free request token; its type alone asks for the system electric variables.
 */
namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class SysElectricVariableRequest : TokenRequest
    {
        public SysElectricVariableRequest()
        {
        }
    }
}
