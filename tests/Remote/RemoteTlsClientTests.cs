/*
 * Checks the TLS remote client's pre-shared-key handshake against a BouncyCastle PSK server on a
 * loopback port. The server knows one identity, whose key is derived from the password admin, and
 * offers one cipher suite. The client is given a key derived from a chosen password, and the test
 * compares the client's connected state with whether the server's handshake completed.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using FENTATIA.Remote.TcpClients;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tls;
using Org.BouncyCastle.Tls.Crypto.Impl.BC;
using Xunit;

namespace FENTATIA.Tests.Remote {
  // The TLS client is a singleton: its tests run one after the other in this class.
  // The dispatcher clients are singletons that share their message plumbing: these classes run one at a time.
  [Collection("DispatcherClients")]
  public class RemoteTlsClientTests {
    private const string Uuid = "4d2c-uuid";

    // The key as the controller manager derives it (017 CryptHelper.GetPskBytes, not built yet):
    // PBKDF2-SHA256 of the password, salt ASCII(uuid), 9376 iterations, 32 bytes.
    internal static byte[] DeriveKey(string password) {
      var generator = new Pkcs5S2ParametersGenerator(new Sha256Digest());
      generator.Init(PbeParametersGenerator.Pkcs5PasswordToBytes(password.ToCharArray()), Encoding.ASCII.GetBytes(Uuid), 9376);
      return ((KeyParameter)generator.GenerateDerivedMacParameters(32 * 8)).GetKey();
    }

    internal class ControllerIdentities : TlsPskIdentityManager {
      public byte[] GetHint() => null;
      /// <summary>
      /// Any other identity gets no key, so only a client presenting FENTATIA_TOOL can finish the
      /// handshake.
      /// </summary>
      public byte[] GetPsk(byte[] identity) => Encoding.ASCII.GetString(identity) == "FENTATIA_TOOL" ? DeriveKey("admin") : null;
    }

    internal class ControllerPskServer : PskTlsServer {
      public ControllerPskServer() : base(new BcTlsCrypto(new SecureRandom()), new ControllerIdentities()) { }
      /// <summary>
      /// Only ECDHE-PSK with ChaCha20-Poly1305 is offered, so the client must support that suite.
      /// </summary>
      public override int[] GetCipherSuites() => new[] { CipherSuite.TLS_ECDHE_PSK_WITH_CHACHA20_POLY1305_SHA256 };
    }

    private static async Task<bool> ConnectWithPassword(string password) {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      var client = DispatcherClientFactory.GetTlsRemoteDispatcherClient();
      try {
        var server = Task.Run(() => {
          using var socket = listener.AcceptTcpClient();
          var protocol = new TlsServerProtocol(socket.GetStream());
          try {
            protocol.Accept(new ControllerPskServer());
            return true;
          } catch (TlsFatalAlert) {
            return false;
          }
        });
        // The key is set before Connect, and IsConnected is read right after Connect returns.
        client.PreSharedKey = DeriveKey(password);
        client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        bool connected = client.IsConnected;
        bool accepted = await server.WaitAsync(System.TimeSpan.FromSeconds(10));
        // Client and server must agree: both connected or both failed.
        Assert.Equal(accepted, connected);
        return connected;
      } finally {
        // The client is a singleton, so it is disconnected even when an assertion fails.
        client.Disconnect();
        listener.Stop();
      }
    }

    [Fact]
    public async Task HandshakeCompletesWithTheKeyOfTheRightPassword() {
      Assert.True(await ConnectWithPassword("admin"));
    }

    [Fact]
    public async Task HandshakeFailsWithAWrongPassword() {
      Assert.False(await ConnectWithPassword("wrong"));
    }
  }
}
