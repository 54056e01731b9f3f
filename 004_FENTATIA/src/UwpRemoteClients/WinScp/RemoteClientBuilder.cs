/*
 * Builds a RemoteClient fluently. Each setter writes one field on a single wrapped client and
 * returns the builder for chaining, and an implicit conversion hands over that client.
 */
namespace FENTATIA.UwpRemoteClients.WinScp
{
    public class RemoteClientBuilder
    {
        readonly RemoteClient _remoteClient = new RemoteClient();

        public static implicit operator RemoteClient(RemoteClientBuilder remoteClientBuilder)
        {
            // Returns the same instance every time, so builder calls made after a conversion still
            // change the client that was already handed out.
            return remoteClientBuilder._remoteClient;
        }

        public RemoteClientBuilder UserName(string userName)
        {
            _remoteClient.Username = userName;
            return this;
        }

        public RemoteClientBuilder Hostname(string hostName)
        {
            _remoteClient.Hostname = hostName;
            return this;
        }

        public RemoteClientBuilder Password(string password)
        {
            _remoteClient.Password = password;
            return this;
        }

        public RemoteClientBuilder Port(int port)
        {
            _remoteClient.Port = port;
            return this;
        }

        public RemoteClientBuilder MinutesTimeOut(int minutes)
        {
            _remoteClient.MinutesTimeOut = minutes;
            return this;
        }

    }
}
