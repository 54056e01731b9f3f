/*
 * JSON connector that runs over TLS with a pre-shared key instead of a bare socket. Connect opens
 * a TcpClient, wraps its stream in a BouncyCastle TlsClientProtocol and runs the handshake with
 * the single suite from PskTls13ClientProxy; any failure is swallowed and leaves the connector
 * disconnected. Reads and writes then go through the protocol's decrypted stream, and the
 * TcpClient's socket serves only for byte counts and liveness polling. Event args carry the
 * address and port cached after a successful handshake.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Dispatcher.Library.Json.Messages;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tls;
using Org.BouncyCastle.Tls.Crypto.Impl.BC;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Remote.TcpClients.Dispatcher.Helpers;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Connectors;

/// <summary>
/// JSON connector over PSK TLS; each instance owns its own TcpClient.
/// </summary>
internal class RemoteTls13JsonConnector : IRemoteTcpJsonConnector
{
    /// <summary>
    /// One random source, shared by every instance, feeds the TLS crypto.
    /// </summary>
    private static readonly SecureRandom _secureRandom = new();

    private TcpClient _tcpClient;

    private TlsClientProtocol _protocol;

    public static class DefaultValues
    {
        public const string RemoteIp = "localhost"; // loopback
        public const int SecurePort = 10000; // careful of conflicts with non-secure port
    }

    public string RemoteIp { get; set; } = DefaultValues.RemoteIp;

    public int Port { get; set; } = DefaultValues.SecurePort;

    public byte[] PreSharedKey { get; set; } = null;

    public IPAddress HostAddress => RemoteHostInfo.HostAddress;

    public int HostPort => RemoteHostInfo.HostPort;

    public string HostDescription => RemoteHostInfo.HostDescription;

    protected CachedHostInfo RemoteHostInfo = new(); // don't have to wrap in lock context, as these are only r/o access for clients to connection, we only write from within the connection itself

    public bool Connected => _protocol is { IsClosed: false };

    public void Connect()
    {
        // PreSharedKey must be set before Connect. The identity label sent with it is fixed.
        var preSharedKey = new BasicTlsPskIdentity("FENTATIA_TOOL", PreSharedKey);
        var pskTlsClient = new PskTls13ClientProxy(new BcTlsCrypto(_secureRandom), preSharedKey);

        try
        {
            _tcpClient = new TcpClient(RemoteIp, Port);
            _protocol = new TlsClientProtocol(_tcpClient.GetStream());
            _protocol.Connect(pskTlsClient);

            // Cached only after the handshake completes, so a failed attempt leaves earlier host
            // values in place.
            RemoteHostInfo.UpdateFrom(_tcpClient);
        }
        catch
        {
            Disconnect();
        }
    }

    public void Disconnect()
    {
        // Clearing _protocol is what makes Connected read false.
        _protocol?.Close();
        _protocol = null;
        _tcpClient = null;
    }

    public bool ConnectionStillActive()
    {
        if (!Connected)
        {
            return false;
        }

        return _tcpClient.Client.CheckConnectionStillActive();
    }

    public bool GetAvailableBytes(out byte[] buffer)
    {
        buffer = null;

        // Available counts raw bytes on the socket, TLS record overhead included, so it sizes the
        // buffer but not the plaintext length.
        int available = Connected ? _tcpClient.Available : 0;

        if (available <= 0)
        {
            return false;
        }

        buffer = new byte[available];
        int readBytes = _protocol.Stream.Read(buffer, 0, available); // tlsClient writes its data to socket
        // Trims the buffer to the decrypted count. For example, if 120 raw bytes are available and
        // Read returns 91, the buffer ends at 91 bytes.
        Array.Resize(ref buffer, readBytes);

        return true;
    }

    public void Send(byte[] buffer)
    {
        Stream outStream = _protocol.Stream;
        outStream.Write(buffer, 0, buffer.Length);
        // Flushes so the written data is not left pending in the stream.
        outStream.Flush();
    }

    #region IDispatcherConnector

    public DispatcherConnectArgs GetConnectedEventArgs()
    {
        return new RemoteConnectArgs(HostAddress, HostPort, DispatcherClientState.Connected);
    }

    public DispatcherDisconnectArgs GetDisconnectedEventArgs(DispatcherClientError disconnectReason)
    {
        return new RemoteDisconnectArgs(HostAddress, HostPort, disconnectReason);
    }

    public DispatcherErrorArgs GetConnectionErrorEventArgs(Exception e)
    {
        return new RemoteErrorArgs(HostAddress, HostPort, e);
    }

    public DispatcherDataReceiveArgs GetDataReceivedEventArgs(IMessage incomingMsg)
    {
        return new RemoteDataReceiveArgs(HostAddress, HostPort, incomingMsg);
    }

    #endregion
}
