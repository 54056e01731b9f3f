using System.Collections.Generic;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.MessageBodies
{
    /// <summary>
    /// The controller's parameters and the names of its admin and user accounts.
    /// </summary>
    public class GetParametersOutputToken : TaskOutputToken
    {
        public const string TokenTypeName = "GetParametersOutputToken";

        public GetParametersOutputToken()
        {
            TokenType = TokenTypeName;
            Params = new List<ParameterJson.Parameter>();
        }

        public string AccountAdmin { get; set; }
        public string AccountUser { get; set; }
        public List<ParameterJson.Parameter> Params { get; set; }
    }
}
