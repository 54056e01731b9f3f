/*
 * Result of a protocol check: compatibility plus the client's dispatcher and display names.
 */
namespace Ixritor.Dispatcher.Library.Protocols
{
    public interface IProtocolMatch
    {
        bool VersionIsCompatible { get; }
        string ClientDispatcherName { get; }
        string ClientFriendlyName { get; }
    }
}
