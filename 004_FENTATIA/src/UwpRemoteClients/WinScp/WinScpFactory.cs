/*
 * Builds WinSCP settings for a remote client: SFTP session options from its host, credentials and
 * port, binary transfer options with resume turned off, and a timeout from its minute count.
 */
using FENTATIA.FentatiaRemoteClients;
using WinSCP;

namespace FENTATIA.UwpRemoteClients.WinScp
{
    internal static class WinScpFactory
    {
        #region Public Methods

        internal static SessionOptions GetSessionOptions(IRemoteClient remoteClient)
        {
            return new SessionOptions
            {
                Protocol = Protocol.Sftp,
                HostName = remoteClient.Hostname,
                UserName = remoteClient.Username,
                Password = remoteClient.Password,
                PortNumber = remoteClient.Port,
                SshHostKeyPolicy = SshHostKeyPolicy.AcceptNew
            };
        }

        internal static TransferOptions GetTransferOptions(TransferMode transferMode = TransferMode.Binary)
        {
            return new TransferOptions { TransferMode = transferMode, ResumeSupport = { State = TransferResumeSupportState.Off } };
        }

        internal static System.TimeSpan GetTimeoutTimespan(IRemoteClient remoteClient)
        {
            // TimeSpan normalizes the minutes, so 90 gives 1 hour 30 minutes, and a negative count
            // gives a negative span.
            return new System.TimeSpan(0, remoteClient.MinutesTimeOut, 0);
        }

        #endregion //Public Methods
    }
}
