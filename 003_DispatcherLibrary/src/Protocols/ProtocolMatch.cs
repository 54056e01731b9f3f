/*
 * Holds the outcome of comparing a client's protocol with value equality.
 */
namespace Dispatcher.Library.Protocols;

internal class ProtocolMatch : IProtocolMatch
{
    public bool VersionIsCompatible { get; set; }
    public string ClientDispatcherName { get; set; }
    public string ClientFriendlyName { get; set; }

    public override bool Equals(object obj)
    {
        // Two matches are equal only when all three properties are equal, with strings compared by
        // value.
        return obj is ProtocolMatch match &&
               VersionIsCompatible == match.VersionIsCompatible &&
               ClientDispatcherName == match.ClientDispatcherName &&
               ClientFriendlyName == match.ClientFriendlyName;
    }

    /// <summary>
    /// Hashes the same three fields that Equals compares, so equal matches always hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        int hashCode = 1027220907;
        hashCode = hashCode * -1521134295 + VersionIsCompatible.GetHashCode();
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ClientDispatcherName);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ClientFriendlyName);
        return hashCode;
    }
}
