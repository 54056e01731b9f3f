/*
 * Same shape as the function and signal option bases: a parameter id plus an identifier.
 */
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Modules;

public interface IModuleOptionBase : IAssetsAggregator
{
    public AssetInt ParameterId { get; }
    IOptionIdentifier Identifier { get; }
}
