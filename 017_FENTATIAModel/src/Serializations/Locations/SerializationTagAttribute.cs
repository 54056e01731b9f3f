/*
 * Marks a class, property or field with an optional LocationTags value that
 * LLocations.TransalteToXML reads to name and order elements. Without an argument, Tag stays null
 * and the member is not written.
 */
using System;

namespace FENTATIA.Model.Serializations.Locations
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    internal class SerializationTagAttribute:Attribute
    {
        internal SerializationTagAttribute()
        {
            this.Tag = null;
        }

        internal SerializationTagAttribute(LocationTags tag)
        {
            this.Tag = tag;
        }

        public LocationTags? Tag { get; set; }

        
    }
}
