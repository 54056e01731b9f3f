namespace FENTATIA.Model.Management.Database.Tokens.Request
{
    /// <summary>
    /// A token request to get aggregator item db component
    /// </summary>
    public class GetAggregatorItemDbRequest : TokenRequest
    {

    }
}
