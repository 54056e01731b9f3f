/*
 * An asset aggregator that exposes a parameter id and an option identifier.
 */
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Functions;

public interface IFunctionOptionBase : IAssetsAggregator
{
    public AssetInt ParameterId { get; }
    IOptionIdentifier Identifier { get; }
}
