
/*
 * Abstract base for the requests that Manager.ProcessToken accepts.
 */
namespace FENTATIA.Model.Management
{
    public abstract class TokenRequest : Token
    {
        protected TokenRequest() { }
    }
}
