/*
 * Response carrying one looked-up address; IsAddressValid is true unless the address equals -1, so
 * 0 counts as valid and -1 is the only invalid value.
 */
using Req = FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses
{
    public class ConfigurationCompileGetAddressResponse : TokenResponse
    {
        public ConfigurationCompileGetAddressResponse(TokenRequest request, int address) : base(request)
        {
            Address = address;
        }

        public int Address { get; private set; }
        public bool IsAddressValid { get { return Address != -1; } }
    }
}
