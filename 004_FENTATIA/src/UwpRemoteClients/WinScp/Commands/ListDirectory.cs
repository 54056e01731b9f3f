/*
 * Lists a remote directory through a WinSCP session and writes each entry's name, size,
 * permissions and last write time to the console, one line per entry.
 */
using System;

namespace FENTATIA.UwpRemoteClients.WinScp.Commands
{
    /// <summary>
    /// This class has the logic to execute a list dixrectory action in a WinSCP session
    /// </summary>
    internal class ListDirectory : SessionCommand
    {
        /// <summary>
        /// The remote path directory to ist
        /// </summary>
        public string RemoteDirectoryToList { get; set; }

        protected override void OnExecuteInSession(WinSCP.Session session)
        {
            // The listing is only printed, and nothing is stored for the caller.
            var directoryInfo = session.ListDirectory(RemoteDirectoryToList);

            foreach (WinSCP.RemoteFileInfo fileInfo in directoryInfo.Files)
            {
                Console.WriteLine("{0} with size {1}, permissions {2} and last modification at {3}",
                    fileInfo.Name, fileInfo.Length, fileInfo.FilePermissions, fileInfo.LastWriteTime);
            }
        }
    }
}
