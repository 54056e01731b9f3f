/*
 * An immutable protocol version whose nullable major, minor and build parts are paired with one of
 * the two ProtocolStringHelper forms, which decides both its display string and how it matches.
 * Instances come only from the fluent entry points From and Any, or from parsing strings such as
 * "2", "1.x" or "2;1.x". From and Any both return one shared wildcard instance that has no parts.
 * Matching is one-way: this version's parts become a regex, which is then tested against the other
 * version's display string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Ixritor.Dispatcher.Library.Protocols.FluentSyntax;

namespace Ixritor.Dispatcher.Library.Protocols
{
    public class ProtocolVersion
        : IProtocolVersion, IFluentProtocolVersionFrom, IFluentProtocolVersionAny
    {
        /// <summary>
        /// With every part null, this instance displays as "x" and matches any version, and it also
        /// serves as the receiver for the fluent calls.
        /// </summary>
        private static readonly Lazy<ProtocolVersion> _anyVersion = new Lazy<ProtocolVersion>( () => new ProtocolVersion( ProtocolStringHelper.AnyVersion ) );

        private static ProtocolVersion Instance
        {
            get { return _anyVersion.Value; }
        }

        private readonly ProtocolStringHelper _stringHelper;
        private readonly int? _major;
        private readonly int? _minor;
        private readonly int? _build;

        private ProtocolVersion( ProtocolStringHelper helper, int? major = null, int? minor = null, int? build = null )
        {
            _stringHelper = helper;
            _major = major;
            _minor = minor;
            _build = build;
        }

        public static IFluentProtocolVersionFrom From
        {
            get { return Instance; }
        }

        /// <summary>
        /// Always carries three parts: SpecificVersion(2) is "2.0.0", as are "2" and "2.0" parsed
        /// from a string.
        /// </summary>
        public IProtocolVersion SpecificVersion( int major, int minor = 0, int build = 0 )
        {
            return new ProtocolVersion( ProtocolStringHelper.SpecificVersion, major, minor, build );
        }

        public IProtocolVersion VersionString( string versionStr )
        {
            return ParseFromVersionString( versionStr );
        }

        public IEnumerable<IProtocolVersion> MultipleVersionsString( string multipleVersionsStr ) {
            if (String.IsNullOrEmpty(multipleVersionsStr))
            {
                return Enumerable.Empty<IProtocolVersion>();
            }//if

            // Empty entries are dropped, so "2;;1.x" yields 2.0.0 and 1.x, and entries that parse
            // to null are filtered out. The result is a deferred LINQ query, so parsing runs again
            // on each enumeration.
            return multipleVersionsStr.Split( new[] {';'}, StringSplitOptions.RemoveEmptyEntries ).Select( x => From.VersionString( x ) ).Where( x => x != null );
        }

        public static IFluentProtocolVersionAny Any
        {
            get { return Instance; }
        }

        /// <summary>
        /// A missing trailing part means any value: SubversionOf(1) shows as "1.x" and matches "1",
        /// "1.0.0" or "1.5.x".
        /// </summary>
        public IProtocolVersion SubversionOf( int major )
        {
            return new ProtocolVersion( ProtocolStringHelper.AnyVersion, major );
        }

        public IProtocolVersion SubversionOf( int major, int minor )
        {
            return new ProtocolVersion( ProtocolStringHelper.AnyVersion, major, minor );
        }

        public IProtocolVersion SubversionOf( int major, int minor, int build )
        {
            return new ProtocolVersion( ProtocolStringHelper.AnyVersion, major, minor, build );
        }

        /// <summary>
        /// Returns the shared wildcard instance, so ProtocolVersion.Any.Version matches everything.
        /// </summary>
        public IProtocolVersion Version { get { return Instance; } }

        public bool Matches( IProtocolVersion version )
        {
            if (version == null)
            {
                return false;
            }//if

            // The pattern is rebuilt from this instance's parts on each call and applied to the
            // other side's string, so 1.x matches 1.2.0 but 1.2.0 does not match 1.x.
            var regexpForMatch = _stringHelper.ToRegExpString( _major, _minor, _build );
            return Regex.IsMatch(version.ToVersionString(), regexpForMatch);
        }

        public string ToVersionString()
        {
            return _stringHelper.ToVersionString( _major, _minor, _build );
        }

        internal static ProtocolVersion ParseFromVersionString( string versionString )
        {
            if (String.IsNullOrEmpty( versionString ))
            {
                return null;
            }//if

            // Empty entries are dropped, so a string made only of dots gives no parts and returns
            // null.
            var versionParts = versionString.Split( ".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries );
            if (versionParts.Length == 0)
            {
                return null;
            }

            // Any string ending in x takes the wildcard form, whatever its other parts are.
            var stringHelper = versionString.EndsWith("x") ? ProtocolStringHelper.AnyVersion : ProtocolStringHelper.SpecificVersion;
            // A specific version's missing parts count as 0, so "2" and "2.0" are "2.0.0".
            var missingPart = stringHelper == ProtocolStringHelper.SpecificVersion ? (int?)0 : null;
            // Example: "1.x" gives major 1, minor null from the x and build null as missing, and
            // it displays again as "1.x". A first part that is x or not a number leaves major
            // null, and the version then matches every string.
            var major = versionParts.Length < 1 ? null : FromVersionPart( versionParts[ 0 ] );
            var minor = versionParts.Length < 2 ? missingPart : FromVersionPart( versionParts[ 1 ] );
            var build = versionParts.Length < 3 ? missingPart : FromVersionPart( versionParts[ 2 ] );

            return new ProtocolVersion( stringHelper, major, minor, build );
        }

        private static int? FromVersionPart( string part )
        {
            int val;

            if (part != "x" && int.TryParse( part, out val ))
            {
                return val;
            }

            return null;
        }

        #region Overrides of Object

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <returns>
        /// true if the specified System.Object is equal to the current System.Object; otherwise, false.
        /// </returns>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param><filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            var comp = obj as ProtocolVersion;

            if (comp == null)
            {
                return false;
            }//if

            // The helpers are compared by reference, which is enough because only the two
            // singleton forms exist. So a version parsed from "1.x" equals SubversionOf(1).
            return EqualityComparer<ProtocolStringHelper>.Default.Equals(_stringHelper, comp._stringHelper) && _major == comp._major && _minor == comp._minor && _build == comp._build;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current System.Object.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            // Combines the same four fields that Equals compares, so equal versions hash alike.
            var hashCode = 1459699939;
            hashCode = hashCode * -1521134295 + EqualityComparer<ProtocolStringHelper>.Default.GetHashCode(_stringHelper);
            hashCode = hashCode * -1521134295 + _major.GetHashCode();
            hashCode = hashCode * -1521134295 + _minor.GetHashCode();
            hashCode = hashCode * -1521134295 + _build.GetHashCode();
            return hashCode;
        }

        #endregion
    }
}
