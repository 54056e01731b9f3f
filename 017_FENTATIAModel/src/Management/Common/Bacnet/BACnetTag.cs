using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Common.Bacnet
{
    /// <summary>
    /// BACnet tag byte format definitions
    /// </summary>
    public static class BACnetTag
    {
        /// <summary>
        /// A tag number is a primary field component of a tag that encodes the semantics of the data that
        /// apply to either the contextual class or to the application class.If the tag is CONTEXTUAL (as
        /// indicated by the Class bit in the tag’s leading octet), then the tag number shall serve to distinguish the
        /// various appearances of a context-specific primitive value or a context-specific constructed value in a
        /// constructed data value. If the tag is APPLICATION (as indicated by the Class bit in the tag’s leading
        /// octet), then the tag number shall serve to distinguish the various datatypes of application tags. The
        /// application datatypes are identified by a tag number in the range 0 through 12 while the range 13
        /// through 15 is reserved for future use. Only tag numbers 2 through 5 and 8 through 12 are
        /// used as defined in Clause 20.2. The context-specific tags are identified by tag numbers in the range 0
        /// through 14.
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static byte TagNumber(byte tag)
        {
            // The tag number is the high nibble, for example 0x91 gives 9.
            return (byte)((tag >> 4) & 0xF);
        }
        /// <summary>
        /// The class bit determines whether the tag defines a context-specific tag or an application tag.This
        /// class bit, of value 0 or 1, is part of the leading octet of the tag as defined in Clause 20.2.1.
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static byte Class(byte tag)
        {
            // Bit 3 is the class bit: 0x91 gives 0 for application, 0x99 gives 1 for
            // context-specific.
            return (byte)((tag >> 3) & 0x1);
        }
        /// <summary>
        /// LVT field is a three-bit field in the tag field of any BACnet data item. For most data that are dependent
        /// upon the application layer, the LVT field is the final field of the tag. The <see cref="LenValType(byte)"/> definitions are
        /// defined in Clause 20.2.1.3. 
        /// The extended value field, where present, gives the length of the value following the tag.
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static byte LenValType(byte tag)
        {
            // The low three bits are the length, value or type field, for example 0x91 gives 1.
            return (byte)(tag & 0x7);
        }
    }
}
