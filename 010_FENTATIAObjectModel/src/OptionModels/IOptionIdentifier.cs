/*
 * Extends the aggregator identifier with a settable owner id, context and system name.
 */
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels;

public interface IOptionIdentifier : IAssetsAggregatorIdentifier
{
    public int OwnerId { get; set; }
    public string Context { get; set; }
    public string SystemName { get; set; }
}
