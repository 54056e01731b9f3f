/*
 * Answers an instance number edit with the resulting value, which may be null.
 */
using FENTATIA.Model.Management.Bacnet.Tokens.Request;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Response
{
    public class EditInstanceNumberResponse : TokenResponse
    {
        public int? InstanceNumber { get; internal set; }

        public EditInstanceNumberResponse(TokenRequest request, int? instanceNumber) : base(request)
        {
            InstanceNumber = instanceNumber;
        }
    }
}
