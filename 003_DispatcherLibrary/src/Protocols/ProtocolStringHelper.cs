namespace Dispatcher.Library.Protocols;

/// <summary>
/// Builds display strings and regex patterns from optional version parts. The two shared instances
/// differ only in their suffix: ".x" with an optional trailing "(\..*)?" for wildcards, nothing for exact
/// versions.
/// </summary>
internal class ProtocolStringHelper
{
    #region helpers
    private class RegexChars
    {
        public const string None = "";
        public const string StartLine = "^";
        public const string EndLine = "$";
        public const string AnyChar = ".*";
        public const string AnyString = "^.*$";
        public const string LiteralDot = "\\.";
    }
    #endregion

    private string FinalRegexpPart = string.Empty;
    private string FinalVersionPart = string.Empty;

    private ProtocolStringHelper()
    { }
    
    private static readonly Lazy<ProtocolStringHelper> _anyVersion = new(
        () => new ProtocolStringHelper { FinalRegexpPart = "(" + RegexChars.LiteralDot + RegexChars.AnyChar + ")?", FinalVersionPart = ".x"});
    public static ProtocolStringHelper AnyVersion => _anyVersion.Value;

    private static readonly Lazy<ProtocolStringHelper> _specificVersion = new(
        () => new ProtocolStringHelper { FinalRegexpPart = RegexChars.None, FinalVersionPart = string.Empty });
    
    public static ProtocolStringHelper SpecificVersion => _specificVersion.Value;
    
    /// <summary>
    /// A null major matches anything. Example: AnyVersion with (1, 2, null) gives ^1\.2(\..*)?$, and
    /// SpecificVersion with (1, 2, 0) gives ^1\.2\.0$.
    /// </summary>
    internal string ToRegExpString(int? major, int? minor, int? build )
    {
        if (major == null) return RegexChars.AnyString;
        return RegexChars.StartLine 
            + ComposeStringPart(string.Empty, major)
            + ComposeStringPart(RegexChars.LiteralDot, minor)
            + ComposeStringPart(RegexChars.LiteralDot, build)
            + FinalRegexpPart
            + RegexChars.EndLine;
    }

    public string ToVersionString(int? major, int? minor, int? build)
    {
        // Parts after the first null are still appended when they have values, so (1, null, 3)
        // gives "1.3".
        if (major == null) return "x";
        return string.Empty
            + ComposeStringPart(string.Empty, major)
            + ComposeStringPart("." , minor)
            + ComposeStringPart("." , build)
            + FinalVersionPart;
    }
    
    private static string ComposeStringPart(string before, int? part)
    {
        if (part == null) return string.Empty;
        return $"{before}{part}";
    }
}
