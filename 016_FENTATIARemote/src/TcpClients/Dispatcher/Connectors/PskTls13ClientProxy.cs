/*
 * BouncyCastle PSK TLS client that keeps the base class's behavior, except that it offers only one
 * cipher suite: ECDHE-PSK key exchange with ChaCha20-Poly1305 and SHA-256.
 */
using Org.BouncyCastle.Tls;
using Org.BouncyCastle.Tls.Crypto;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Connectors;

internal class PskTls13ClientProxy : PskTlsClient
{
    public PskTls13ClientProxy(TlsCrypto tlsCrypto, TlsPskIdentity pskIdentity)
        : base(tlsCrypto, pskIdentity)
    {
    }

    public PskTls13ClientProxy(TlsCrypto tlsCrypto, byte[] identity, byte[] psk)
        : base(tlsCrypto, identity, psk)
    {
    }

    /// <summary>
    /// Only forwards to the base class.
    /// </summary>
    public override void NotifyServerVersion(ProtocolVersion serverVersion)
    {
        base.NotifyServerVersion(serverVersion);
    }

    public override int[] GetCipherSuites()
    {
        return new int[]
        {
            // Override cipher suite to not use TLS 1.3
            CipherSuite.TLS_ECDHE_PSK_WITH_CHACHA20_POLY1305_SHA256
        };
    }
}
