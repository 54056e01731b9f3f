/*
 * A protocol version that can be tested against another and written back as text.
 */
namespace Ixritor.Dispatcher.Library.Protocols
{
    public interface IProtocolVersion
    {
        bool Matches(IProtocolVersion version);
        string ToVersionString();
    }
}
