using System.IO;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Utilities;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.IO.Pem;

namespace FENTATIA.Remote.UwpSftpClient.Helpers
{
    /// <summary>
    /// Makes the throw-away key pair of one SFTP transfer: the private key as OpenSSH key text, as
    /// the SFTP client reads it, and the public key as an authorized_keys line for the controller.
    /// </summary>
    public static class KeyGenerator
    {
        public static (string PrivateKey, string PublicKey) GenerateEd25519Key()
        {
            var generator = new Ed25519KeyPairGenerator();
            generator.Init(new Ed25519KeyGenerationParameters(new SecureRandom()));
            var keyPair = generator.GenerateKeyPair();

            var privateKey = new StringWriter();
            var pemWriter = new PemWriter(privateKey);
            pemWriter.WriteObject(new PemObject("OPENSSH PRIVATE KEY", OpenSshPrivateKeyUtilities.EncodePrivateKey(keyPair.Private)));
            pemWriter.Writer.Flush();

            var publicKey = "ssh-ed25519 " + System.Convert.ToBase64String(OpenSshPublicKeyUtilities.EncodePublicKey(keyPair.Public));
            return (privateKey.ToString(), publicKey);
        }
    }
}
