using System;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    /// <summary>
    /// Tag a function configuration class or member is written under; the parameterless form marks
    /// a member without a tag of its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    internal class SerializationTagAttribute : Attribute
    {
        internal SerializationTagAttribute() { Tag = null; }
        internal SerializationTagAttribute(FunctionConfigurationTags tag) { Tag = tag; }
        public FunctionConfigurationTags? Tag { get; set; }
    }
}
