/*
 * Extension helpers for module configuration serialization. A tag's opening and closing XML
 * strings come from InternalSerializationHelper, and a BitArray of exactly eight bits packs into a
 * single byte.
 */
using System;
using System.Collections;
using FENTATIA.Model.Helpers;

namespace FENTATIA.Model.Serializations.ModuleConfiguration
{
    internal static class ModuleConfigurationExtensions
    {
        public static string GetAsXMLTagOpen(this ModuleConfigurationTags ctag)
        {
            return InternalSerializationHelper.GetTagOpen(ctag);
        }

        public static string GetAsXMLTagClose(this ModuleConfigurationTags ctag)
        {
            return InternalSerializationHelper.GetTagClose(ctag);
        }

        /// <summary>
        /// Packs eight bits into one byte, bit 0 the least significant.
        /// </summary>
        public static byte ConvertToByte(this BitArray bits)
        {
            // Any count other than eight throws, so the copy always fills exactly one byte. For
            // example, bits 0 and 2 set give 5.
            if (bits.Count != 8)
            {
                throw new ArgumentException("bits");
            }

            byte[] bytes = new byte[1];
            bits.CopyTo(bytes, 0);
            return bytes[0];
        }
    }
}
