/*
 * XML string helpers that escape and unescape names through XmlConvert, and turn any object into
 * its serialized XML text via XmlSerializer.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;


namespace FENTATIA.Model.Management.Common
{
    public static class Extensions
    {
        public static string XmlEncode(this string textToEncode)
        {
            return XmlConvert.EncodeName(textToEncode);
        }

        public static string XmlDecode(this string textToDecode)
        {
            return XmlConvert.DecodeName(textToDecode);
        }

        public static string SaveToString<T>(this T serializableObject)
        {
            // Uses the runtime type rather than T, so a derived object is written with its own
            // members; a null object throws here.
            var xmlSerializer = new XmlSerializer(serializableObject.GetType());
            using (var memoryStream = new MemoryStream())
            {
                // Make sure to specify UTF8 encoding to handle all special characters
                var utf8Encoding = new UTF8Encoding(false);
                // The false argument omits the byte-order mark, so the returned string does not
                // begin with one.
                using (var xmlTextWriter = new XmlTextWriter(memoryStream, utf8Encoding))
                {
                    xmlSerializer.Serialize(xmlTextWriter, serializableObject);
                    // GetBuffer returns the whole internal buffer, which can be longer than the
                    // data, so only Length bytes are decoded.
                    return Encoding.UTF8.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
                }
            }
        }
    }
}
