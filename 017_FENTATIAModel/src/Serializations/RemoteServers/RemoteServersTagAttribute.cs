/*
 * Marks a class, property or field with an optional RemoteServersTags value. The parameterless
 * constructor leaves Tag null, and the other constructor sets it to the given tag.
 */
using System;

// ************************** SERIALIZATION CREATION  *************************

namespace FENTATIA.Model.Serializations.RemoteServers
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    internal class RemoteServersTagAttribute:Attribute
    {
        internal RemoteServersTagAttribute()
        {
            this.Tag = null;
        }

        internal RemoteServersTagAttribute(RemoteServersTags tag)
        {
            this.Tag = tag;
        }

        public RemoteServersTags? Tag { get; set; }

        
    }
}
