/*
 * Encrypts and decrypts strings with AES-128 in CBC mode with PKCS7 padding, and carries the
 * ciphertext as Base64. Each public method builds a new provider through GetCryptoProvider, which
 * turns the key and IV strings into exactly 16 bytes each, then runs a single TransformFinalBlock
 * over the whole input. Encrypt and Decrypt read the text as UTF-8, while the Driver pair uses one
 * caller-chosen encoding for both the text and the IV. A value decrypts only with the same key, IV
 * and encoding that encrypted it. Every failure is written to the console and returned as null
 * rather than thrown.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace FENTATIA.Common
{
    public class Aes128CbcEncryption
    {
        public static string Encrypt(string clearText, string secretKey, string initVector)
        {
            try
            {
                AesCryptoServiceProvider cryptoProvider = GetCryptoProvider(secretKey, initVector);

                var clearTextBytes = Encoding.UTF8.GetBytes(clearText);

                // PKCS7 always adds padding, so the output length is the next multiple of 16 above
                // the input length: 5 bytes become 16, and exactly 16 bytes become 32.
                var encryptedBytes = cryptoProvider.CreateEncryptor().TransformFinalBlock(clearTextBytes, 0, clearTextBytes.Length);
                var encryptedString = Convert.ToBase64String(encryptedBytes);

                return encryptedString;
            }
            catch (Exception ex)
            {
                // A null text, key or IV, or any provider error, ends here, so callers must check
                // the result for null.
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public static string Decrypt(string data, string secretKey, string initVector)
        {
            try
            {
                AesCryptoServiceProvider cryptoProvider = GetCryptoProvider(secretKey, initVector);

                // A string that is not valid Base64 throws here and so returns null.
                var encryptedDataBytes = Convert.FromBase64String(data);

                // Bytes made with another key or IV can fail the padding check here and return
                // null, or they can decrypt to wrong text without any error.
                var decryptedBytes = cryptoProvider.CreateDecryptor().TransformFinalBlock(encryptedDataBytes, 0, encryptedDataBytes.Length);
                var decryptedString = Encoding.UTF8.GetString(decryptedBytes);

                return decryptedString;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Driver files: the text and the init vector are bytes carried in textEncoding (ISO-8859-1
        /// keeps every byte), not UTF-8 text as in Encrypt.
        /// </summary>
        public static string EncryptDriver(string clearText, string secretKey, string initVector, Encoding textEncoding)
        {
            try
            {
                AesCryptoServiceProvider cryptoProvider = GetCryptoProvider(secretKey, initVector, textEncoding);

                var clearTextBytes = textEncoding.GetBytes(clearText);

                // The key is handled exactly as in Encrypt; only the text bytes and the IV bytes
                // depend on textEncoding.
                var encryptedBytes = cryptoProvider.CreateEncryptor().TransformFinalBlock(clearTextBytes, 0, clearTextBytes.Length);
                return Convert.ToBase64String(encryptedBytes);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public static string DecryptDriver(string data, string secretKey, string initVector, Encoding textEncoding)
        {
            try
            {
                AesCryptoServiceProvider cryptoProvider = GetCryptoProvider(secretKey, initVector, textEncoding);

                var encryptedDataBytes = Convert.FromBase64String(data);

                var decryptedBytes = cryptoProvider.CreateDecryptor().TransformFinalBlock(encryptedDataBytes, 0, encryptedDataBytes.Length);
                return textEncoding.GetString(decryptedBytes);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The key is always UTF-8, while the IV uses initVectorEncoding when it is given and
        /// Encoding.Default when it is not.
        /// </summary>
        private static AesCryptoServiceProvider GetCryptoProvider(string secretKey, string initVector, Encoding initVectorEncoding = null)
        {
            AesCryptoServiceProvider cryptoProvider = new AesCryptoServiceProvider
            {
                KeySize = 128,
                BlockSize = 128,
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7
            };


            // Padding with NUL characters to 16 characters guarantees at least 16 bytes, since
            // UTF-8 gives each character one or more bytes: "abc" becomes its 3 letter bytes plus
            // 13 zero bytes.
            var keyBuffer = Encoding.UTF8.GetBytes(secretKey.PadRight(16, '\0')); //KeySize 16 is an acceptable value for secret key (128 / 8 = 16)
            // Non-ASCII characters or a key longer than 16 characters give more than 16 bytes, and
            // only the first 16 are kept. For example, two 20-character ASCII keys that differ
            // only after their 16th character encrypt identically.
            if (keyBuffer.Length > 16)
            {
                byte[] resizedKeyBuffer = new byte[16];
                Buffer.BlockCopy(keyBuffer, 0, resizedKeyBuffer, 0, 16);
                keyBuffer = resizedKeyBuffer;
            }
            // Without an explicit encoding the IV goes through Encoding.Default, whose byte
            // mapping depends on the platform, so the same IV string gives the same bytes only
            // where that default matches.
            var initVecBuffer = (initVectorEncoding ?? Encoding.Default).GetBytes(initVector.PadRight(16, '\0'));
            if (initVecBuffer.Length > 16)
            {
                byte[] resizedInitVecBuffer = new byte[16];
                Buffer.BlockCopy(initVecBuffer, 0, resizedInitVecBuffer, 0, 16);
                initVecBuffer = resizedInitVecBuffer;
            }

            // The size settings come first, so the key and IV must be exactly 16 bytes here, which
            // the trimming above ensures.
            cryptoProvider.Key = keyBuffer;
            cryptoProvider.IV = initVecBuffer;
            return cryptoProvider;
        }
    }
}
