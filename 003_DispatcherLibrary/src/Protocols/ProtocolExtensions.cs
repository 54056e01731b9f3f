/*
 * Helpers over a sequence of protocol versions: a null or empty sequence gives an empty string or
 * no match.
 */
namespace Dispatcher.Library.Protocols;

public static class ProtocolExtensions
{
    public static string ToVersionsString(this IEnumerable<IProtocolVersion> protocols)
    {
        if (protocols == null || !protocols.Any()) return string.Empty;
        // Joins with ';', the same separator MultipleVersionsString splits on, so the output can
        // be parsed back.
        return string.Join(';'.ToString(), protocols.Select(x => x.ToVersionString()));
    }
    
    public static bool Matches(this IEnumerable<IProtocolVersion> protocols, IProtocolVersion version)
    {
        if (protocols == null || !protocols.Any()) return false;
        // True as soon as any version in the sequence matches.
        return protocols.Where(x => x.Matches(version)).Any();
    }
}
