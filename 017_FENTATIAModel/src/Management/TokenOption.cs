/*
 * Abstract, empty base for options attached to a token through Token.Option.
 */
namespace FENTATIA.Model.Management
{
    public abstract class TokenOption
    {
        protected TokenOption()
        {
        }
    }
}
