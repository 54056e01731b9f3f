/*
 * Abstract base for request and response tokens, carrying an overridable Option.
 */
namespace FENTATIA.Model.Management
{
    public abstract class Token
    {
        protected Token()
        {
        }

        public virtual TokenOption Option { get; set; }
    }
}
