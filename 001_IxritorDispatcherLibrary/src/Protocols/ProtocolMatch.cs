using System.Collections.Generic;

namespace Ixritor.Dispatcher.Library.Protocols
{
    /// <summary>
    /// Value object: two matches are equal when all three properties are equal.
    /// </summary>
    internal class ProtocolMatch
        : IProtocolMatch
    {
        public bool VersionIsCompatible { get; set; }
        public string ClientDispatcherName { get; set; }
        public string ClientFriendlyName { get; set; }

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
            var comp = obj as ProtocolMatch;

            if (comp == null)
            {
                return false;
            }//if

            return VersionIsCompatible == comp.VersionIsCompatible
                && ClientDispatcherName == comp.ClientDispatcherName
                && ClientFriendlyName == comp.ClientFriendlyName;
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
            var hashCode = 1027220907;
            // Uses the same three fields as Equals, so equal objects hash alike. The properties
            // are settable, and changing one after the object is put in a hashed collection leaves
            // it under its old hash.
            hashCode = hashCode * -1521134295 + VersionIsCompatible.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ClientDispatcherName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ClientFriendlyName);
            return hashCode;
        }

        #endregion
    }
}
