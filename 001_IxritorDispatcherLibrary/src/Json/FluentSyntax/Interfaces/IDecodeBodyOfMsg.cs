/*
 * First step of the fluent decoder syntax: names the message type whose body is described.
 */
namespace Ixritor.Dispatcher.Library.Json.FluentSyntax.Interfaces
{
    public interface IDecodeBodyOfMsg
    {
        IDecodeUsing BodyOfMessage(string msgType);
    }
}
