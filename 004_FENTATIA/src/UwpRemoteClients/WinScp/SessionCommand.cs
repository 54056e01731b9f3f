/*
 * Base class for the WinSCP commands. ExecuteInSession runs the subclass's OnExecuteInSession
 * against the given session, and each subclass sets CommandOutput to the output object it fills.
 */
using FENTATIA.FentatiaRemoteClients;
using System.Security.Cryptography.X509Certificates;
using WinSCP;

namespace FENTATIA.UwpRemoteClients.WinScp
{
    internal abstract class SessionCommand : ISessionCommand
    {
        public ISessionCommandOutput CommandOutput { get; protected set; }

        /// <summary>
        /// Abtract method to execute a command which is being imported from a WinSCP.Session.
        /// The implementation of this method is specific to each command.
        /// </summary>
        /// <param name="session">A session coming from a WinSCP.
        /// It is received in order to facilitate the call of specific command's methods.</param>
        protected abstract void OnExecuteInSession(WinSCP.Session session);

        /// <summary>
        /// Executes a command on a session that comes in from a WinSCP.
        /// </summary>
        /// <param name="session">A session coming from a WinSCP</param>
        public void ExecuteInSession(WinSCP.Session session)
        {
            // There is no error handling here, so exceptions from the command reach the caller,
            // and a command that never sets CommandOutput leaves it null.
            OnExecuteInSession(session);
        }
    }
}
