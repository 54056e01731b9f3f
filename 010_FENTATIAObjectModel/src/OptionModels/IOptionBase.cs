/*
 * An editable asset aggregator whose only added member is its option identifier.
 */
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels;

public interface IOptionBase : IAssetsAggregator, IEditable
{
    public IOptionIdentifier Identifier { get; }
}
