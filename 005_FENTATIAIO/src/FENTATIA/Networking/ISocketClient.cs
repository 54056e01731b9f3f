/*
 * Socket client contract: SetupSocketClient takes host, port and an optional psk byte array,
 * Connect and Disconnect manage the link, Send passes a stream, and events report connection
 * changes and received data.
 */
using System;
using System.IO;

using FENTATIA.IO.Networking.SocketEventArgs;

namespace FENTATIA.Networking
{
    public interface ISocketClient
    {
        string HostName { get; }
        int Port { get; }
        bool IsConnected { get; }

        void SetupSocketClient(string hostName, int port, byte[] psk = null);

        event EventHandler<ConnectSocketEventArgs> Connected;
        event EventHandler<ConnectSocketEventArgs> ConnectionError;
        event EventHandler<ConnectSocketEventArgs> Disconnected;
        event EventHandler<DataReceiveArgs> DataReceived;

        void Connect(bool? logData = null);
        void Disconnect();

        void Send(Stream s);
    }
}
