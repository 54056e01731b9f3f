using FENTATIA.Model.Management.Tokens;
using System.Text;

namespace FENTATIA.Model.Management.Database.Tokens.Request
{
    /// <summary>
    /// A token request to de-serialize the installation database
    /// </summary>
    public class DeSerializationInstallationV2TokenRequest : DeSerializationTokenRequest
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="theDoc">Document to DeSerialize</param>
        public DeSerializationInstallationV2TokenRequest(StringBuilder theDoc) : base(theDoc)
        {
        }
    }
}
