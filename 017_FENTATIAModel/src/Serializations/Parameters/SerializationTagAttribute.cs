/*
 * Defines an attribute for classes, properties and fields that carries an optional ParameterTags
 * value, which is null when the parameterless constructor is used.
 */
using System;

namespace FENTATIA.Model.Serializations.Parameters
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    internal class SerializationTagAttribute : Attribute
    {
        internal SerializationTagAttribute() { Tag = null; }
        internal SerializationTagAttribute(ParameterTags tag) { Tag = tag; }
        public ParameterTags? Tag { get; set; }
    }
}
