using System;
using System.IO;
using static FENTATIA.Remote.Networking.SocketEventArgs;

namespace FENTATIA.Remote.Networking
{
    public interface ISocketClient
    {
        string HostName { get; }
        int Port { get; }
        bool IsConnected { get; }

        /// <summary>
        /// Send setup parameters
        /// </summary>
        /// <param name="hostName">remote ip address in form of string</param>
        /// <param name="port">port number</param>
        /// <param name="psk">pre shared key in form of byte[]</param>
        void SetupSocketClient(string hostName, int port, byte[] psk = null);


        event EventHandler<ConnectSocketEventArgs> Connected;
        event EventHandler<ConnectSocketEventArgs> ConnectionError;
        event EventHandler<ConnectSocketEventArgs> Disconnected;
        event EventHandler<DataReceiveArgs> DataReceived;

        /// <summary>
        /// logData is nullable, so leaving it out is different from passing false.
        /// </summary>
        void Connect(bool? logData = default);
        void Disconnect();
        void Send(Stream s);
    }
}
