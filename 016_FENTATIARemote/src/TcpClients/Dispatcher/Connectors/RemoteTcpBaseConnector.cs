/*
 * Plain TCP client connection on a raw Socket, shared by the byte and JSON connectors. Connect
 * resolves RemoteIp, connects within a two-second limit and fills the cached host info. Failures
 * are swallowed and leave the connector disconnected, so callers check Connected. After that,
 * callers poll with ConnectionStillActive, GetAvailableBytes and Send, and the Get...EventArgs
 * methods stamp event args with the cached address and port.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Connectors;

internal class RemoteTcpBaseConnector : IRemoteTcpBaseConnector, IRemoteEventArgs
{
    protected CachedHostInfo RemoteHostInfo = new(); // don't have to wrap in lock context, as these are only r/o access for clients to connection, we only write from within the connection itself

    private Socket _tcpSocket;

    public string RemoteIp { get; set; }

    public int Port { get; set; }

    public IPAddress HostAddress => RemoteHostInfo.HostAddress;

    public int HostPort => RemoteHostInfo.HostPort;

    public string HostDescription => RemoteHostInfo.HostDescription;

    protected IPEndPoint HostEndPoint { get; private set; } = null;

    public bool Connected => _tcpSocket is { Connected: true };

    public void Connect()
    {
        // RemoteIp and Port must be set first. A failed lookup or an empty address list throws
        // here, outside the try, so the exception reaches the caller.
        IPAddress[] ipAddresses = Dns.GetHostAddresses(RemoteIp);
        // We always take the last address using ipAddresses.Length - 1. In most cases this will be the only address.
        HostEndPoint = new IPEndPoint(ipAddresses[^1], Port);

        // A timeout of -1 means blocking Send and Receive calls wait without limit.
        _tcpSocket = new Socket(HostEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp)
                     {
                         ReceiveTimeout = -1,
                         SendTimeout = -1
                     };

        IAsyncResult result = _tcpSocket.BeginConnect(HostEndPoint.Address, HostEndPoint.Port, null, null);
        WaitHandle connectWaitHandle = result.AsyncWaitHandle;
        try
        {
            // Waits up to 2 seconds. On timeout, Disconnect closes the socket, which drops the
            // pending attempt.
            if (result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(2), false))
            {
                _tcpSocket.EndConnect(result);
                // Host info is refreshed only on success, so a failed attempt leaves the values
                // from any earlier connection for event args.
                RemoteHostInfo.UpdateFrom(_tcpSocket);
            }
            else
            {
                Disconnect();
            }
        }
        catch
        {
            Disconnect();
        }
        finally
        {
            connectWaitHandle.Close();
        }
    }

    public void Disconnect()
    {
        _tcpSocket?.Close();
        _tcpSocket = null;
    }

    public bool ConnectionStillActive()
    {
        if (!Connected)
        {
            return false;
        }

        return _tcpSocket.CheckConnectionStillActive();
    }

    public bool GetAvailableBytes(out byte[] buffer)
    {
        buffer = null;

        int available = Connected ? _tcpSocket.Available : 0;

        if (available <= 0)
        {
            return false;
        }

        buffer = new byte[available];
        _tcpSocket.Receive(buffer, available, SocketFlags.None);

        return true;
    }

    public void Send(byte[] buffer)
    {
        _tcpSocket.Send(buffer, SocketFlags.None);
    }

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
}
