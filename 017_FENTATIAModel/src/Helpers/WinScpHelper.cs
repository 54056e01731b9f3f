/*
 * Runs one shell command on the installation's controller through an SFTP session opened with the
 * WinSCP library, and logs the command and session output through NLog. Each call opens, uses and
 * closes its own session, so no connection is kept between calls.
 */
using NLog;
using System;
using System.Threading.Tasks;
using FENTATIA.Extensions;
using FENTATIA.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.Remote;
using WinSCP;

namespace FENTATIA.Model.Helpers
{
    public static class WinScpHelper
    {

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Looked up on every access, so the controller address is read fresh each time session
        /// options are built.
        /// </summary>
        private static Installation.Installation CurrInstallation => Installation.Installation.GetInstance();

        public static void ExecuteCommandWithWinScp(string commandToExecute)
        {
            var sessionOptions = new SessionOptions
            {
                Protocol = Protocol.Sftp,
                HostName = CurrInstallation.CommunicationManager.ControllerIpAddress,
                UserName = "deviceuser",
                Password = "",
                PortNumber = 52325,
                SshHostKeyPolicy = SshHostKeyPolicy.AcceptNew

            };
            // The using block disposes the session even if Open or ExecuteCommand throws.
            using (var session = new global::WinSCP.Session())
            {
                _logger.AddInfo($"Execute command: {commandToExecute} ", "Model", "Task");
                session.ReconnectTime = TimeSpan.FromMinutes(4);
                // Handlers are attached before Open so that output and failures during connecting
                // are logged as well.
                session.OutputDataReceived += SessionOnOutputDataReceived;
                session.Failed += SessionOnFailed;
                session.Open(sessionOptions);
                session.ExecuteCommand(commandToExecute);
                session.Close();
            }
        }

        private static void SessionOnFailed(object sender, FailedEventArgs e)
        {
            var message = $@"Session failed: {e.Error}";
            _logger.AddInfo(message, "Model", "Task");
        }

        /// <summary>
        /// Output data and error text from the session are logged together as one info entry.
        /// </summary>
        private static void SessionOnOutputDataReceived(object sender, OutputDataReceivedEventArgs e)
        {
            var message = $@"Data session: {e.Data}, Error session: {e.Error}"; ;
            _logger.AddInfo(message, "Model", "Task");
        }
    }
}
