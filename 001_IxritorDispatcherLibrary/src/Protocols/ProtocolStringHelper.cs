/*
 * Turns the nullable major, minor and build parts of a protocol version into a display string or
 * an anchored regular expression. It does so in one of two fixed forms: a wildcard form that ends
 * in ".x" and accepts deeper parts, and an exact form with no tail. The private constructor leaves
 * the two Lazy singletons as the only instances, so the two forms can be told apart by reference.
 */
using System;

namespace Ixritor.Dispatcher.Library.Protocols
{
    internal class ProtocolStringHelper
    {
        /// <summary>
        /// The regex tail (\..*)? lets a pattern for 1.2 also match 1.2.0 or 1.2.x but not 1.20,
        /// because anything extra must start with a dot.
        /// </summary>
        private static readonly Lazy<ProtocolStringHelper> _anyVersion = new Lazy<ProtocolStringHelper>( () => new ProtocolStringHelper() {FinalRegexpPart = "(\\..*)?", FinalVersionPart = ".x"} );

        private static readonly Lazy<ProtocolStringHelper> _specificVersion = new Lazy<ProtocolStringHelper>( () => new ProtocolStringHelper() { FinalRegexpPart = "", FinalVersionPart = String.Empty } );

        private ProtocolStringHelper()
        {
        }

        public static ProtocolStringHelper AnyVersion { get { return _anyVersion.Value; } }

        public static ProtocolStringHelper SpecificVersion { get { return _specificVersion.Value; } }

        private string FinalRegexpPart = String.Empty;
        private string FinalVersionPart = String.Empty;

        private class RegexChars
        {
            public const string None = "";
            public const string StartLine = "^";
            public const string EndLine = "$";
            public const string AnyChar = ".*";
            public const string AnyString = "^.*$";
            public const string LiteralDot = "\\.";            
        }

        /// <summary>
        /// Example: major 1, minor 2 and build null in the wildcard form give ^1\.2(\..*)?$, while
        /// 2, 0, 0 in the exact form give ^2\.0\.0$. A null major gives ^.*$, which matches every
        /// version string.
        /// </summary>
        internal string ToRegExpString( int? major, int? minor, int? build )
        {
            if (major == null)
            {
                return RegexChars.AnyString;//--------------------  --------------------  ----------------
            }

            var regexp =  RegexChars.StartLine;
            regexp += ComposeStringPart( String.Empty, major );
            regexp += ComposeStringPart( RegexChars.LiteralDot, minor );
            regexp += ComposeStringPart( RegexChars.LiteralDot, build );
            regexp += FinalRegexpPart;
            regexp += RegexChars.EndLine;
            return regexp;
        }

        /// <summary>
        /// Mirrors ToRegExpString: the wildcard form with only major 1 gives "1.x", and a null
        /// major gives "x".
        /// </summary>
        public string ToVersionString(int? major, int? minor, int? build)
        {
            if (major == null)
            {
                return "x";
            }//if

            var version = String.Empty;
            version += ComposeStringPart(String.Empty, major);
            version += ComposeStringPart(".", minor);
            version += ComposeStringPart(".", build);
            version += FinalVersionPart;
            return version;
        }

        /// <summary>
        /// A null part contributes nothing, not even its separator.
        /// </summary>
        private static string ComposeStringPart( string before, int? part )
        {
            if (part == null)
            {
                return string.Empty;
            }

            return String.Format("{0}{1}", before, part);
        }
    }
}
