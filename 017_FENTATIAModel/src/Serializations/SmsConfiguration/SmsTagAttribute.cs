/*
 * Marks a class, property or field with an optional SmsConfigurationsTags value; the parameterless
 * constructor leaves Tag null, and the other sets it.
 */
using System;

namespace FENTATIA.Model.Serializations.SmsConfiguration
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    internal class SmsTagAttribute:Attribute
    {
        internal SmsTagAttribute()
        {
            this.Tag = null;
        }

        internal SmsTagAttribute(SmsConfigurationsTags tag)
        {
            this.Tag = tag;
        }

        public SmsConfigurationsTags? Tag { get; set; }

        
    }
}
