using FENTATIA.IO;
using FENTATIA.Remote.TcpClients;

namespace FENTATIA.Model.Installation
{
    /// <summary>
    /// The connection of the tool to the controller of the installation: one for the whole
    /// program, reached with GetInstance. Commands, connection and the controller's state come
    /// from <see cref="CommunicationManager"/>; a connection set up with a pre-shared key is a
    /// secure (TLS) one.
    /// </summary>
    public class InstallationCommunicationManager : CommunicationManager
    {
        private static readonly InstallationCommunicationManager _instance = new InstallationCommunicationManager();

        private InstallationCommunicationManager()
        {
        }

        public static InstallationCommunicationManager GetInstance()
        {
            return _instance;
        }

        public bool IsSecureConnection => Psk != null;

        /// <summary>
        /// Length of the password the user unlocked the controller with (the password itself is
        /// not kept).
        /// </summary>
        public int PasswordLength { get; set; }

        /// <summary>
        /// Asks the controller for its information (version, state, pending actions); the answer
        /// updates the controller's status.
        /// </summary>
        public void RequestGetInfo()
        {
            SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());
        }

        /// <summary>
        /// Stops the keep-alive pings to the controller, which is offline while its firmware is upgraded.
        /// </summary>
        public void PausePing()
        {
            DispatcherClientFactory.GetRemoteDispatcherClient().PausePing();
        }

        /// <summary>
        /// Starts the keep-alive pings to the controller again.
        /// </summary>
        public void ResumePing()
        {
            DispatcherClientFactory.GetRemoteDispatcherClient().ResumePing();
        }
    }
}
