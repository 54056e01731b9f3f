using System;
using System.Security.Cryptography;

namespace FENTATIA.Common
{
    public class PasswordCryptor
    {
        public static string PwdEncrypt(string text, string passphrase)
        {
            // Create new instance of random algo.
            AesCryptoServiceProvider cryptoRandomDataGenerator = new AesCryptoServiceProvider();
            cryptoRandomDataGenerator.GenerateIV();
            // The IV reaches the cipher as text: ASCII bytes pass the text encoding unchanged, so the IV used is the one stored.
            cryptoRandomDataGenerator.IV = Array.ConvertAll(cryptoRandomDataGenerator.IV, b => (byte)(b & 0x7F));

            byte[] cipherMsg = Convert.FromBase64String(Aes128CbcEncryption.Encrypt(
                        text, passphrase, System.Text.Encoding.Default.GetString(cryptoRandomDataGenerator.IV)));

            // Create full cipher message. It contains first the IV and then the rest of message
            byte[] fullCipherMessage = new byte[cryptoRandomDataGenerator.IV.Length + cipherMsg.Length];
            Buffer.BlockCopy(cryptoRandomDataGenerator.IV, 0, fullCipherMessage, 0, cryptoRandomDataGenerator.IV.Length);
            Buffer.BlockCopy(cipherMsg, 0, fullCipherMessage, cryptoRandomDataGenerator.IV.Length, fullCipherMessage.Length - cryptoRandomDataGenerator.IV.Length);

            return Convert.ToBase64String(fullCipherMessage);
        }

        public static string PwdDecrypt(string encrypted, string passphrase)
        {
            // Create byte array from encrypted password string.
            byte[] cipheredMessage;
            try
            {
                cipheredMessage = Convert.FromBase64String(encrypted);
            }
            catch (Exception)
            {
                return string.Empty;
            }

            if (cipheredMessage.Length < 16)
            {
                return string.Empty;
            }

            // IV is always the first 128 bits.
            byte[] IV = new byte[16];
            byte[] cipheredFullMessage = new byte[cipheredMessage.Length - 16];
            Array.Copy(cipheredMessage, IV, 16);
            Array.Copy(cipheredMessage, 16, cipheredFullMessage, 0, cipheredMessage.Length - 16);

            return Aes128CbcEncryption.Decrypt(Convert.ToBase64String(cipheredFullMessage), passphrase, System.Text.Encoding.Default.GetString(IV));
        }
    }
}
