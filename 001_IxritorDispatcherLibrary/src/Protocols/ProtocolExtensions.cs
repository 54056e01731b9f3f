/*
 * Extension helpers over a sequence of protocol versions: one joins their version strings with
 * semicolons, and the other tells whether any entry accepts a given version. A null or empty
 * sequence gives an empty string or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixritor.Dispatcher.Library.Protocols
{
    public static class ProtocolExtensions
    {
        public static String ToVersionsString(this IEnumerable<IProtocolVersion> protocols)
        {
            if (protocols == null || protocols.Count() == 0 )
            {
                return string.Empty;
            }//if

            // For SubversionOf(1, 2) and SpecificVersion(2) this yields "1.2.x;2.0.0", which
            // MultipleVersionsString splits back apart.
            var versionList = String.Join( ';'.ToString(), protocols.Select( x => x.ToVersionString() ) );
            return versionList;
        }

        public static bool Matches(this IEnumerable<IProtocolVersion> protocols, IProtocolVersion version)
        {
            if (protocols == null || protocols.Count() == 0)
            {
                return false;
            }//if

            return protocols.Where( x => x.Matches( version ) ).Any();
        }
    }
}
