/*
 * Stores driver documents on disk in a tagged, encrypted form and reads them back. EncryptFile
 * gzips the text twice and appends the lowercase MD5 hex of the compressed text. It then
 * AES-encrypts the result with a passphrase derived from the hashed seed and writes the version
 * tag, followed by base64 of a random IV plus the ciphertext. DecryptFile reverses these steps: it
 * skips the tag by length, decrypts, trims trailing NUL characters, checks and removes the
 * 32-character MD5 suffix, then inflates twice. Every string/byte conversion goes through
 * FileHelper.TextEncoding, which is ISO-8859-1 unless a test instance is injected, so hashing,
 * compression and encryption must all use the same encoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using FENTATIA.Common;
using FENTATIA.DataAccess.DriverEditorEngine.Helpers;

namespace FENTATIA.DataAccess.DriverEditorEngine.Engine
{
    public class DriverEncryptor
    {
        private const string _VERSION = "1.0.0.0";
        /// <summary>
        /// Instance field holding the tag template. The constructor replaces [VER] with _VERSION,
        /// so the tag comparison in IsAnEncryptedDriver and the tag-length offset in
        /// DecryptDocument both depend on the constructor having run.
        /// </summary>
        private string _CRYPT_TAG = "<EOS_driver_encrypted version=\"[VER]\"/>";
        private const string _secretSeed = "0000000000000000000000000000000000000000000000000000000000000000";
        private const string _expectedKeyHash = "<KEY_HASH_PLACEHOLDER>";
        /// <summary>
        /// Length of an MD5 digest written as hex (16 bytes × 2 characters), which
        /// HashCheckAndClean cuts from the end of the decrypted text.
        /// </summary>
        private const int encrMd5Len = 32;
        /// <summary>
        /// Static, so one helper is shared by every DriverEncryptor. SetTestingInstance overwrites
        /// it, and the FileHelper getter creates the default only while it is still null.
        /// </summary>
        private static IFileHelper _fileHelper;

        public DriverEncryptor()
        {
            _CRYPT_TAG = _CRYPT_TAG.Replace("[VER]", _VERSION);
        }
        /// <summary>
        /// Swaps the helper for all instances at once, including the TextEncoding used for hashing,
        /// compression and encryption.
        /// </summary>
        internal static void SetTestingInstance(IFileHelper newInstance)
        {
            _fileHelper = newInstance;
        }
        private static IFileHelper FileHelper
        {
            get
            {
                if (_fileHelper == null)
                {
                    // ISO-8859-1 maps each byte 0–255 to exactly one character, so binary gzip
                    // output turned into a string and back keeps its bytes.
                    _fileHelper = new FileHelper(Encoding.GetEncoding("ISO-8859-1"));
                }

                return _fileHelper;
            }
        }

        /// <summary>
        /// Parses the seed as hex pairs into bytes, hashes them with MD5 and compares the hex
        /// digest with _expectedKeyHash, ignoring case; nothing is encrypted here.
        /// </summary>
        public bool VerifyKey()
        {
            var Key = new List<byte>();
            for (var i = 0; i < _secretSeed.Length; i += 2)
            {
                // Each two hex characters become one byte, e.g. "1F" becomes 31.
                Key.Add(Convert.ToByte(_secretSeed.Substring(i, 2), 16));
            }
            string md5Hash = BitConverter.ToString(MD5.Create().ComputeHash(Key.ToArray())).Replace("-", string.Empty).ToLower();
            return md5Hash.Equals(_expectedKeyHash, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Builds the passphrase given to Aes128CbcEncryption: the same hex-pair parse and MD5 as
        /// VerifyKey, returned as a 32-character lowercase hex string.
        /// </summary>
        private string GetKey()
        {
            var Key = new List<byte>();
            for (var i = 0; i < _secretSeed.Length; i += 2)
            {
                Key.Add(Convert.ToByte(_secretSeed.Substring(i, 2), 16));
            }
            string md5Hash = BitConverter.ToString(MD5.Create().ComputeHash(Key.ToArray())).Replace("-", string.Empty).ToLower();
            return md5Hash;
        }

        public string Version
        {
            get { return _VERSION; }
        }

        /// <summary>
        /// Returns an empty string for a blank path or when the leading characters contain no
        /// version attribute.
        /// </summary>
        public string GetFileVersion(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return string.Empty;
            }

            string version = string.Empty;
            // Only the first tag-length characters are searched. The greedy group ends at the last
            // quote in that prefix, so for the tag built with _VERSION it captures 1.0.0.0.
            var versionMatch = System.Text.RegularExpressions.Regex.Match(GetCryptTag(filePath), "version=\"(.*)\"");

            if (versionMatch.Length > 0)
            {
                version = versionMatch.Groups[1].Value;
            }

            return version;
        }

        /// <summary>
        /// Compares only the leading tag-length characters with the exact current tag, so a file
        /// written with a different version string returns false, and the body is not examined at
        /// all.
        /// </summary>
        public bool IsAnEncryptedDriver(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return false;
            }

            if (!File.Exists(filePath))
            {
                return false;
            }

            //Check the tag first
            if (GetCryptTag(filePath) == _CRYPT_TAG)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compression comes before encryption, so the MD5 appended by EncryptDocument covers the
        /// compressed text, not the original document.
        /// </summary>
        public bool EncryptFile(string filePath, string document)
        {
            document = CompressStreamLevel(document);
            return FileHelper.WriteFileAsText(filePath, EncryptDocument(document));
        }

        /// <summary>
        /// Returns null when the MD5 check fails. When isAnArchiveFile is false, the verified text
        /// is returned without inflating.
        /// </summary>
        public string DecryptFile(string filePath, bool isAnArchiveFile = true)
        {
            var encryptedDocument = FileHelper.ReadFileAsText(filePath);
            var decryptedDocument = DecryptDocument(encryptedDocument);
            string cleanedText = HashCheckAndClean(decryptedDocument);
            if (cleanedText != null && isAnArchiveFile)
            {
                return DecompressStreamLevel(cleanedText);
            }

            return cleanedText;
        }

        /// <summary>
        /// Expects text ending in 32 hex characters; shorter text makes Substring throw. The
        /// recomputed hash is uppercase hex from BitConverter while EncryptDocument writes
        /// lowercase, hence the case-insensitive comparison.
        /// </summary>
        private string HashCheckAndClean(string text)
        {
            string md5Pre = text.Substring(text.Length - encrMd5Len);
            string txt = text.Substring(0, text.Length - encrMd5Len);
            var md5Text = BitConverter.ToString(MD5.Create().ComputeHash(
                    FileHelper.TextEncoding.GetBytes(txt)))
                .Replace("-", string.Empty);
            if (!md5Text.Equals(md5Pre, StringComparison.InvariantCultureIgnoreCase))
                return null;
            return txt;
        }

        protected string DecryptDocument(string document)
        {
            // The tag is skipped by its length and not checked. TrimEnd removes trailing NUL
            // characters so that the hash check reads the real last 32 characters.
            return DriverDecrypt(document.Substring(_CRYPT_TAG.Length), GetKey(), FileHelper.TextEncoding).TrimEnd('\0');
        }

        protected string EncryptDocument(string document)
        {
            // The lowercase MD5 hex of the text is appended before encryption, so after decryption
            // HashCheckAndClean returns null if the key or data does not match.
            string md5 = BitConverter.ToString(MD5.Create().ComputeHash(FileHelper.TextEncoding.GetBytes(document))).Replace("-", string.Empty).ToLower();
            document += md5;
            return _CRYPT_TAG + DriverEncrypt(document, GetKey(), FileHelper.TextEncoding);
        }

        /// <summary>
        /// Returns an empty string when the helper yields no stream or the file is empty; otherwise
        /// returns exactly tag-length characters.
        /// </summary>
        private string GetCryptTag(string filePath)
        {
            var ret = string.Empty;

            using (var stream = FileHelper.OpenReadStream(filePath))
            {
                if (stream != null)
                {
                    using (var sr = new StreamReader(stream))
                    {
                        if (sr.Peek() >= 0)
                        {
                            var b = new char[_CRYPT_TAG.Length];
                            // Read may return fewer characters than asked; the unfilled slots stay
                            // '\0', so a file shorter than the tag never equals it.
                            sr.Read(b, 0, b.Length);
                            ret = new string(b);
                        }
                    }
                }
            }
            return ret;
        }

        public static string DriverEncrypt(string text, string passphrase, Encoding textEncoding = null)
        {
            if (textEncoding == null)
            {
                textEncoding = Encoding.Default;
            }

            var crypto = new System.Security.Cryptography.AesCryptoServiceProvider();
            // A fresh random IV per call, so the same text encrypts to different output each time.
            crypto.GenerateIV();
            // The IV bytes are passed as a string made with textEncoding. EncryptDriver returns
            // base64, which is decoded back to raw ciphertext bytes here.
            var outarr = Convert.FromBase64String(Aes128CbcEncryption.EncryptDriver(text, passphrase, textEncoding.GetString(crypto.IV), textEncoding));

            //Append IV at the start of the string          
            var outaarr2 = new byte[crypto.IV.Length + outarr.Length];
            // The output layout is 16 IV bytes followed by the ciphertext, all base64-encoded;
            // DriverDecrypt relies on this layout.
            Buffer.BlockCopy(crypto.IV, 0, outaarr2, 0, crypto.IV.Length);
            Buffer.BlockCopy(outarr, 0, outaarr2, crypto.IV.Length, outaarr2.Length - crypto.IV.Length);
            return Convert.ToBase64String(outaarr2);

        }

        //encrypted contains 16 bytes of IV at the start of the string as generated by DriverEncrypt above
        public static string DriverDecrypt(string encrypted, string passphrase, Encoding textEncoding = null)
        {
            // With no encoding given, Encoding.Default is used for the IV string and text, which
            // must match the encoding used by DriverEncrypt.
            if (textEncoding == null)
            {
                textEncoding = Encoding.Default;
            }

            var fulldecode = Convert.FromBase64String(encrypted);

            //Extract IV

            var iv = new byte[16];
            // Input that decodes to fewer than 16 bytes gives a negative length here and throws.
            var newencrypted = new byte[fulldecode.Length - 16];
            Array.Copy(fulldecode, iv, 16);
            Array.Copy(fulldecode, 16, newencrypted, 0, fulldecode.Length - 16);

            // The remaining bytes are re-encoded as base64 because DecryptDriver takes base64
            // ciphertext.
            return Aes128CbcEncryption.DecryptDriver(Convert.ToBase64String(newencrypted), passphrase, textEncoding.GetString(iv), textEncoding);

        }

        /// <summary>
        /// Wraps the stream without reading it; the data is inflated only when the caller reads the
        /// returned stream.
        /// </summary>
        private static Stream DecompressStream(Stream originalFileStream)
        {
            return new GZipStream(originalFileStream, CompressionMode.Decompress);
        }

        /// <summary>
        /// The input must be a MemoryStream or the cast throws. The GZipStream is disposed inside
        /// the inner using, which writes its trailer before compressStream is returned; the caller
        /// then uses ToArray, which still works on a closed MemoryStream.
        /// </summary>
        private static Stream CompressStream(Stream originalFileStream)
        {
            var readStream = ((MemoryStream)originalFileStream).ToArray();
            using (var compressStream = new MemoryStream())
            {
                using (Stream compStream = new GZipStream(compressStream, CompressionMode.Compress))
                {
                    compStream.Write(readStream, 0, readStream.Length);
                    compStream.Flush();
                }

                return compressStream;
            }
        }

        public string DecompressStreamLevel(string text)
        {
            // Two inflate passes, matching the two gzip passes in CompressStreamLevel; the text
            // must have been made with the same TextEncoding.
            var stream = DecompressStream(DecompressStream(new MemoryStream(FileHelper.TextEncoding.GetBytes(text))));
            byte[] result;
            using (var memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                result = memoryStream.ToArray();
            }

            return FileHelper.TextEncoding.GetString(result);
        }

        public string CompressStreamLevel(string text)
        {
            // The outer pass compresses the gzip bytes produced by the inner pass.
            var stream = CompressStream(CompressStream(new MemoryStream(FileHelper.TextEncoding.GetBytes(text))));
            var result = ((MemoryStream)stream).ToArray();
            return FileHelper.TextEncoding.GetString(result);
        }

        public static Encoding GetEncoding(string filename)
        {
            // Read the BOM
            var bom = new byte[4];
            // Reads four bytes to check for a byte order mark; in a file shorter than that, the
            // unread entries stay 0. Checks run in order and the first match wins, and text with
            // no recognized mark falls back to ISO-8859-1.
            using (var file = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                file.Read(bom, 0, 4);
            }

            // Analyze the BOM
            if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76) return Encoding.UTF7;
            if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf) return Encoding.UTF8;
            if (bom[0] == 0xff && bom[1] == 0xfe) return Encoding.Unicode; //UTF-16LE
            if (bom[0] == 0xfe && bom[1] == 0xff) return Encoding.BigEndianUnicode; //UTF-16BE
            if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff) return Encoding.UTF32;

            //When we don't know, we use ISO-8859-1
            return Encoding.GetEncoding("ISO-8859-1");
        }
    }
}
