/*
 * Represents a protocol version that is either exact or a wildcard and is created through a fluent
 * API. From and Any both return one shared all-null wildcard. Its methods build exact versions,
 * wildcards or parsed ones, each a new immutable object. ProtocolStringHelper turns the three
 * optional parts into a display string and a regex, and matching tests that regex against the
 * other version's display string.
 */
using System.Text.RegularExpressions;
using Dispatcher.Library.Protocols.FluentSyntax;

namespace Dispatcher.Library.Protocols;

public class ProtocolVersion : IProtocolVersion, IFluentProtocolVersionFrom, IFluentProtocolVersionAny
{
    private readonly ProtocolStringHelper _stringHelper;
    private readonly int? _major;
    private readonly int? _minor;
    private readonly int? _build;

    /// <summary>
    /// With every part null, this instance shows as "x", and its regex ^.*$ matches any version.
    /// </summary>
    private static readonly Lazy<ProtocolVersion> _anyVersion = new(
        () => new ProtocolVersion(ProtocolStringHelper.AnyVersion));
    
    private static ProtocolVersion Instance => _anyVersion.Value;

    private ProtocolVersion(ProtocolStringHelper helper, int? major = null, int? minor = null, int? build = null)
    {
        _stringHelper = helper;
        _major = major;
        _minor = minor;
        _build = build;
    }

    public static IFluentProtocolVersionFrom From => Instance;
    
    /// <summary>
    /// Omitted parts default to 0, so SpecificVersion(2) shows as "2.0.0" and only matches "2.0.0".
    /// </summary>
    public IProtocolVersion SpecificVersion(int major, int minor = 0, int build = 0)
    {
        return new ProtocolVersion(ProtocolStringHelper.SpecificVersion, major, minor, build);
    }

    public IProtocolVersion VersionString(string versionStr)
    {
        return ParseFromVersionString(versionStr);
    }
    
    public IEnumerable<IProtocolVersion> MultipleVersionsString(string multipleVersionsStr)
    {
        if(string.IsNullOrEmpty(multipleVersionsStr)) return Array.Empty<IProtocolVersion>();
        // Empty segments are skipped and unparseable entries dropped. For example, "1.x;;2.0"
        // yields two versions. The result is lazy and is parsed on each enumeration.
        return multipleVersionsStr.Split(';', StringSplitOptions.RemoveEmptyEntries)
            .Select(x => From.VersionString(x)).Where(x => x != null);
    }

    public static IFluentProtocolVersionAny Any => Instance;

    public IProtocolVersion SubversionOf(int major)
    {
        // SubversionOf(1) shows as "1.x" and matches "1", "1.5" or "1.5.3".
        return new ProtocolVersion(ProtocolStringHelper.AnyVersion, major);
    }

    public IProtocolVersion SubversionOf(int major, int minor)
    {
        return new ProtocolVersion(ProtocolStringHelper.AnyVersion, major, minor);
    }

    public IProtocolVersion SubversionOf(int major, int minor, int build)
    {
        return new ProtocolVersion(ProtocolStringHelper.AnyVersion, major, minor, build);
    }

    public IProtocolVersion Version => Instance;
    
    /// <summary>
    /// The regex is tested against the other version's string form. Example: "1.x" gives ^1(\..*)?$,
    /// which matches "1.2.0" but not "10.0".
    /// </summary>
    public bool Matches(IProtocolVersion version)
    {
        if (version == null) return false;
        var matchRegexp = _stringHelper.ToRegExpString(_major, _minor, _build);
        // Matching is not symmetric. SubversionOf(1) matches SpecificVersion(1, 0, 0), but the
        // exact regex ^1\.0\.0$ does not match the string "1.x".
        return Regex.IsMatch(version.ToVersionString(), matchRegexp);
    }

    public string ToVersionString() => _stringHelper.ToVersionString(_major, _minor, _build);
    
    /// <summary>
    /// A trailing "x" makes the whole string a wildcard. "1.x" becomes major 1 with a null minor,
    /// shown as "1.x". Non-numeric parts become null. A specific version's missing parts become 0,
    /// so "2" and "2.0" are "2.0.0".
    /// </summary>
    internal static ProtocolVersion? ParseFromVersionString(string versionString)
    {
        if (string.IsNullOrEmpty(versionString)) return null;
        // Empty entries are removed, so "1..2" reads as major 1, minor 2, and a string of only
        // dots returns null.
        var parts = versionString.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return null;
        var protocolStringHelper = versionString.EndsWith("x") ? 
            ProtocolStringHelper.AnyVersion :
            ProtocolStringHelper.SpecificVersion;
        // A wildcard leaves missing parts null so they drop out of its string and regex. An exact
        // version fills them with 0.
        int? missingPart = protocolStringHelper == ProtocolStringHelper.SpecificVersion ? 0 : null;
        return new ProtocolVersion(
            protocolStringHelper,
            parts.Length < 1 ? null : FromVersionPart(parts[0]),
            parts.Length < 2 ? missingPart : FromVersionPart(parts[1]),
            parts.Length < 3 ? missingPart : FromVersionPart(parts[2]));
    }

    private static int? FromVersionPart(string part)
    {
        // "x" is rejected before TryParse. So the lone string "x" gives a null major, which is a
        // wildcard matching everything.
        if (part != "x" && int.TryParse(part, out var value)) return value;
        return null;
    }

    public override bool Equals(object? obj)
    {
        // The helpers are compared by reference, so an exact version and a wildcard with the same
        // parts are never equal.
        return obj is ProtocolVersion version &&
               EqualityComparer<ProtocolStringHelper>.Default.Equals(_stringHelper, version._stringHelper) &&
               _major == version._major &&
               _minor == version._minor &&
               _build == version._build;
    }

    public override int GetHashCode()
    {
        int hashCode = 1459699939;
        hashCode = hashCode * -1521134295 + EqualityComparer<ProtocolStringHelper>.Default.GetHashCode(_stringHelper);
        hashCode = hashCode * -1521134295 + _major.GetHashCode();
        hashCode = hashCode * -1521134295 + _minor.GetHashCode();
        hashCode = hashCode * -1521134295 + _build.GetHashCode();
        return hashCode;
    }
}
