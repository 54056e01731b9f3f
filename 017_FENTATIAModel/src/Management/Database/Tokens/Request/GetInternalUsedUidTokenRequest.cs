namespace FENTATIA.Model.Management.Database.Tokens.Request
{
    /// <summary>
    /// A token request to get the internal used Uid
    /// </summary>
    public class GetInternalUsedUidTokenRequest : TokenRequest
	{

    }
}
