/*
 * Abstract base for responses; each keeps the request it answers in Request.
 */
namespace FENTATIA.Model.Management
{
    public abstract class TokenResponse : Token
    {
        protected TokenResponse(TokenRequest request)
        {
            this.Request = request;
        }


        public virtual TokenRequest Request { get; protected set; }
    }
}
