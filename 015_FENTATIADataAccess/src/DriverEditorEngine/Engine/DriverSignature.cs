/*
 * Adds and reads a signature comment at the end of driver XML text. GenerateSignature turns CRLF
 * into LF, adds a trailing newline and takes the lowercase MD5 hex of that text as UTF-8. It then
 * XORs each character with _XorKey, keeping the low byte, base64-encodes the result and wraps it
 * in _startTag and _endTag. CalculateSignature strips everything from the start tag on and hashes
 * the rest the same way. Decode applies the same XOR step to base64 input, and RemoveTag extracts
 * the base64 part from a tagged string.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace FENTATIA.DataAccess.DriverEditorEngine.Engine
{
    public static class DriverSignature
    {
        private const int _signatureLength = 77;
        private const int _XorKey = 30475;

        private const string _startTag = "<!-- <signature>";
        private const string _endTag = "</signature> -->";

        /// <summary>
        /// Example: "a\r\nb" becomes "a\nb\n" and the tag follows that newline directly, so
        /// StripSignature on the result returns exactly the text that was hashed.
        /// </summary>
        public static string GenerateSignature(string driverXmldata)
        {
            driverXmldata = driverXmldata.Replace("\r\n", "\n");
            driverXmldata = driverXmldata + "\n";

            string signature = AddTag(Encode(CalculateMd5(driverXmldata)));

            return driverXmldata = driverXmldata + signature;
        }

        public static string CalculateSignature(string data)
        {
            // Null or empty input yields an empty string instead of the hash of empty text.
            if (string.IsNullOrEmpty(data))
            {
                return string.Empty;
            }

            return CalculateMd5(StripSignature(data));
        }

        /// <summary>
        /// The 16 hash bytes become two uppercase hex digits each, then the whole string is
        /// lowercased, giving 32 characters.
        /// </summary>
        public static string CalculateMd5(string data)
        {
            MD5 md5 = MD5.Create();

            byte[] hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(data));

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }

            return sb.ToString().ToLower();
        }

        /// <summary>
        /// Only looks for the start tag; the signature content is not checked.
        /// </summary>
        public static bool CheckSignature(string driverXmldata)
        {
            return driverXmldata.Contains(_startTag);
        }

        /// <summary>
        /// Cuts at the first start tag. Text without a tag comes back with only its line endings
        /// changed.
        /// </summary>
        public static string StripSignature(string driverXmldata)
        {
            driverXmldata = driverXmldata.Replace("\r\n", "\n");

            if (CheckSignature(driverXmldata))
            {
                int index = driverXmldata.IndexOf(_startTag);
                driverXmldata = driverXmldata.Substring(0, index);
            }

            return driverXmldata;
        }

        public static string Encode(string clearSignature)
        {
            if (string.IsNullOrEmpty(clearSignature))
            {
                return string.Empty;
            }
            
            string Signature = "";
            // XOR with the key and then % 256 keeps only the low 8 bits of each character, so
            // every result is in 0–255 before Encoding.Default turns it into bytes.
            foreach (char c in clearSignature)
            {
                //ecnrypted byte (XOR b)
                Signature += (char)((c ^ _XorKey) % 256);
            }
            byte[] encoded = System.Text.Encoding.Default.GetBytes(Signature);

            return Convert.ToBase64String(encoded);
        }
        public static string Decode(string encodeSignature)
        {
            if (string.IsNullOrEmpty(encodeSignature))
            {
                return string.Empty;
            }

            var encoded = Convert.FromBase64String(encodeSignature);
            // The bytes are read as UTF-8 before the same XOR-and-low-byte step is applied.
            string text = System.Text.Encoding.UTF8.GetString(encoded);

            string Signature = "";
            foreach (char c in text)
            {
                //decrypted byte (XOR b)
                Signature += (char)((c ^ _XorKey) % 256);
            }

            return Signature;
        }

        public static string AddTag(string signature)
        {
            // The signature is trimmed and placed directly between the tags, with no separator.
            signature = _startTag + signature.Trim() + _endTag;
            return signature;
        }

        public static string RemoveTag(string signature)
        {
            if (string.IsNullOrEmpty(signature))
            {
                return string.Empty;
            }

            // Returns empty when the start tag is missing; otherwise it trims the text and removes
            // every occurrence of both tags.
            if (!signature.Contains(_startTag))
            {
                return string.Empty;
            }

            signature = signature.Trim();
            signature = signature.Replace(_startTag, "");
            signature = signature.Replace(_endTag, "");
            return signature;
        }
    }
}
