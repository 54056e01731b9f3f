/*
 * Middle step of the fluent decoder syntax, leading to the choice of implementation.
 */
namespace Ixritor.Dispatcher.Library.Json.FluentSyntax.Interfaces
{
    public interface IDecodeUsing
    {
        IDecodeImplementation Using { get; }
    }
}
