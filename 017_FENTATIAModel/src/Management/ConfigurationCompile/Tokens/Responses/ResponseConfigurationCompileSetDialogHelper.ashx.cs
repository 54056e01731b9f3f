/*
 * Response to the dialog-helper request that carries no data of its own; any TokenRequest is
 * accepted.
 */
using Req = FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses
{
    public class ConfigurationCompileSetDialogHelperResponse : TokenResponse
    {
        public ConfigurationCompileSetDialogHelperResponse(TokenRequest request) : base(request)
        {
        }
    }
}
