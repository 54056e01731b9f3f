/*
 * An asset aggregator carrying a parameter id and an option identifier for a signal.
 */
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals;

public interface ISignalOptionBase : IAssetsAggregator
{
    public AssetInt ParameterId { get; }
    IOptionIdentifier Identifier { get; }
}
