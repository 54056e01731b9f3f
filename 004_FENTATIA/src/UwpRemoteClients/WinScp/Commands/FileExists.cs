/*
 * Asks an open WinSCP session whether a remote path exists and stores the answer in an output
 * object. The constructor creates that object and exposes the same instance as CommandOutput, so
 * callers read Exists from it after execution.
 */
using FENTATIA.FentatiaRemoteClients;
using System.Collections.Generic;

namespace FENTATIA.UwpRemoteClients.WinScp.Commands
{
    /// <summary>
    /// This class has the logic to execute a FileExists action in a WinSCP session
    /// </summary>
    internal class FileExists : SessionCommand
    {
        private readonly FileExistsOutput _fileExistsOutput;

        internal class FileExistsOutput : ISessionCommandOutputFileExists
        {
            public FileExistsOutput()
            {
                Exists = false;
                ExceptionMessages = new List<string>();
                IsFailed = false;
            }

            public bool Exists { get; internal set; }

            public bool IsFailed { get; set; }

            public IList<string> ExceptionMessages { get; set; }
        }

        public string SftpPath { get; set; }

        public FileExists()
        {
            _fileExistsOutput = new FileExistsOutput();
            CommandOutput = _fileExistsOutput;
        }

        protected override void OnExecuteInSession(WinSCP.Session session)
        {
            // Exceptions from the session pass out unhandled; IsFailed and ExceptionMessages are
            // not touched here.
            _fileExistsOutput.Exists = session.FileExists(SftpPath);            
        }
    }
}
