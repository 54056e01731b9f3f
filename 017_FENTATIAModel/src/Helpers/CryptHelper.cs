/*
 * Wraps BouncyCastle for two jobs: RSA-encrypting a short string with a public key read from PEM
 * text, and deriving keys with PBKDF2-SHA256 through the global BouncyCastleHashing class,
 * returned either as hex text or as raw bytes.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.OpenSsl;
using System;
using System.IO;
using System.Text;

namespace FENTATIA.Model.Helpers
{
    public static class CryptHelper
    {
        /// <summary>
        /// Encrypts the ASCII bytes of the input in one PKCS#1 v1.5 block and returns Base64. There
        /// is no chunking, so the input must fit in a single block for the key size. Non-ASCII
        /// characters become '?' before encryption.
        /// </summary>
        public static string CryptStringByPublicKey(string pemString, string stringToCrypt)
        {
            AsymmetricKeyParameter readKey = GetPublicKey(pemString);

            Pkcs1Encoding e = new Pkcs1Encoding(new RsaEngine());
            e.Init(true, readKey);

            byte[] data = Encoding.ASCII.GetBytes(stringToCrypt);
            return Convert.ToBase64String(e.ProcessBlock(data, 0, data.Length));
        }

        public static AsymmetricKeyParameter GetPublicKey(string privateKeyString)
        {
            AsymmetricKeyParameter publicKey;
            using (var sr = new StringReader(privateKeyString))
            {
                var pr = new PemReader(sr);
                // Only the first PEM object is read, and it is cast straight to a key parameter,
                // so the text must start with a public key block.
                publicKey = (AsymmetricKeyParameter)pr.ReadObject();
            }
            return publicKey;
        }

        public static string GetHashHex(string password, string salt, int iterations, int length)
        {
            var hasher = new global::BouncyCastleHashing();
            return hasher.PBKDF2_SHA256_GetHashHex(password, salt, iterations, length);
        }

        public static byte[] GetPskBytes(string password, string salt, int iterations, int length)
        {
            var hasher = new global::BouncyCastleHashing();
            // Here the salt is turned into ASCII bytes before hashing, while GetHashHex passes the
            // salt string through unchanged.
            var saltBytes = Encoding.ASCII.GetBytes(salt);
            return hasher.PBKDF2_SHA256_GetHash(password, saltBytes, iterations, length);
        }

    }
}
