namespace FENTATIA.Model.Management.Relationships.Tokens.Request
{
    /// <summary>
    /// A token request to get the relationships and the signals linked to them
    /// </summary>
    public class GetRelationshipsRequest : TokenRequest
    {
    }
}
