/*
 * Answers a publishing edit with the resulting flag, which is nullable, unlike the request's bool.
 */
using FENTATIA.Model.Management.Bacnet.Tokens.Request;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Response
{
    public class EditPublishingResponse : TokenResponse
    {
        public bool? IsPublished { get; internal set; }

        public EditPublishingResponse(TokenRequest request, bool? isPublished) : base(request)
        {
            IsPublished = isPublished;
        }
    }
}
