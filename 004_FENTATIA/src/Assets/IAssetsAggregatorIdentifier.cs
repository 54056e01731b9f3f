namespace FENTATIA.Assets
{
    /// <summary>
    /// Identifies the owner of an assets aggregator (an option, a configuration setting); each
    /// identifier type carries its own keys.
    /// </summary>
    public interface IAssetsAggregatorIdentifier
    {
    }
}
