 

/*
 * Holds no state beyond TokenRequest, and its empty constructor only runs the base constructor.
 */
namespace FENTATIA.Model.Management.FieldManager.Tokens.Request
{
    public class ValidateFieldModuleTokenRequest : TokenRequest
    {
        public ValidateFieldModuleTokenRequest()
        {
        }
    }
}
