using FENTATIA.Model.Management.Tokens;
using System.Text;

namespace FENTATIA.Model.Management.Database.Tokens.Request
{
    /// <summary>
    /// A token request to de-serialize the installation database
    /// </summary>
    public class DeSerializationInstallationTokenRequest : DeSerializationTokenRequest
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="theDoc">Document to DeSerialize</param>
        public DeSerializationInstallationTokenRequest(StringBuilder theDoc) : base(theDoc)
        {
        }
    }
}
