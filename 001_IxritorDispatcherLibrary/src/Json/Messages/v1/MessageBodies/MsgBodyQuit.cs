/*
 * Empty body whose type alone marks a quit message.
 */
namespace Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies
{
    internal class MsgBodyQuit : IBody
    {
    }
}
