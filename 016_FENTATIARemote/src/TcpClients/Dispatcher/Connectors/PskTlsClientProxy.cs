using Org.BouncyCastle.Tls;
using Org.BouncyCastle.Tls.Crypto;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Connectors;

/// <summary>
/// PSK client limited to the same single ChaCha20-Poly1305 ECDHE-PSK suite.
/// </summary>
internal class PskTlsClientProxy : PskTlsClient
{
    public PskTlsClientProxy(TlsCrypto crypto, TlsPskIdentity pskIdentity)
        : base(crypto, pskIdentity)
    {
    }

    public override void NotifyServerVersion(ProtocolVersion serverVersion)
    {
        base.NotifyServerVersion(serverVersion);
    }

    public override int[] GetCipherSuites()
    {
        return new int[]
        {
            // Older Android devices (Android < 10) can't handle the TLS 1.3 handshake that a server may or may not offer.
            // Therefore we only support an older TLS 1.2 and other ciphers
            // to not get a "Cannot connect to server" error
            CipherSuite.TLS_ECDHE_PSK_WITH_CHACHA20_POLY1305_SHA256
        };
    }
}
