using FENTATIA.Model.Management.Tokens;

namespace FENTATIA.Model.Management.Database.Tokens.Request
{
    /// <summary>
    /// A token request to serialize the installation database
    /// </summary>
    public class SerializationInstallationDatabaseV2Request : SerializationTokenRequest
    {
    }
}
