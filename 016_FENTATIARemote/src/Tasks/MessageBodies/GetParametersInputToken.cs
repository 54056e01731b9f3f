using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.MessageBodies
{
    /// <summary>
    /// Asks the controller for the parameters changed on it since the configuration was written.
    /// </summary>
    public class GetParametersInputToken : TaskInputToken
    {
        public const string TokenTypeName = "GetParametersInputToken";

        public GetParametersInputToken()
        {
            TokenType = TokenTypeName;
        }
    }
}
