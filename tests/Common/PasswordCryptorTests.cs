using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using FENTATIA.Common;
using Xunit;

namespace FENTATIA.Tests.Common
{
    /// <summary>An encrypted password is its IV followed by the AES-128-CBC cipher text, the key the passphrase.</summary>
    public class PasswordCryptorTests
    {
        [Fact]
        public void TheStoredIvIsTheOneTheCipherUsedAndThePasswordReadsBack()
        {
            const string password = "controller password 1";
            var message = Convert.FromBase64String(PasswordCryptor.PwdEncrypt(password, "passphrase"));

            var aes = Aes.Create();
            aes.Key = Encoding.UTF8.GetBytes("passphrase".PadRight(16, '\0'));
            var clear = aes.DecryptCbc(message.Skip(16).ToArray(), message.Take(16).ToArray());

            Assert.Equal(password, Encoding.UTF8.GetString(clear));
            Assert.Equal(password, PasswordCryptor.PwdDecrypt(Convert.ToBase64String(message), "passphrase"));
            // A password stored before still reads back.
            Assert.Equal(password, PasswordCryptor.PwdDecrypt("2z6hd1blzPfw5bJ/f19EBxExbXy07A4DCjOONyjkBM84KfvUn1ARt+irTLc32K3R", "passphrase"));
        }
    }
}
