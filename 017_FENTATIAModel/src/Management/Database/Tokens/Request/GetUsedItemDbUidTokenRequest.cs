namespace FENTATIA.Model.Management.Database.Tokens.Request
{
    /// <summary>
    /// A token request to get all item db uid
    /// </summary>
    public class GetUsedItemDbUidTokenRequest : TokenRequest
	{

    }
}
