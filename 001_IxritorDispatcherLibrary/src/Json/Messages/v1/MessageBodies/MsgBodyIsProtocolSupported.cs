/*
 * Body of protocol-support questions and replies; only supported replies fill SupportedVersions.
 */
namespace Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies
{
    public class MsgBodyIsProtocolSupported : IBody
    {
        public string ProtocolName;
        public string SupportedVersions;
        public string ClientFriendlyName;
    }
}
