using FENTATIA.Model.Management.Tokens;

namespace FENTATIA.Model.Management.Database.Tokens.Request
{
    /// <summary>
    /// A token request to serialize the database
    /// </summary>
    public class SerializationDatabaseRequest : SerializationTokenRequest
	{
    }
}
