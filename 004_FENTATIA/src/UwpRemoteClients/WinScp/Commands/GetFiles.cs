/*
 * Downloads the files that match a remote path from an SFTP session into a local folder, in binary
 * mode, and can remove the remote originals. The constructor creates one output object and exposes
 * it as CommandOutput, so the results of every execution land in that same instance.
 */
using FENTATIA.FentatiaRemoteClients;
using System.Collections.Generic;
using System.Linq;
using WinSCP;

namespace FENTATIA.UwpRemoteClients.WinScp.Commands
{
    /// <summary>
    /// This class has the logic to execute a get files action in a WinSCP session
    /// </summary>
    internal class GetFiles : SessionCommand
    {
        private readonly GetFilesOutput _getFilesOutput;

        internal class GetFilesOutput : ISessionCommandOutputGetFiles
        {
            public GetFilesOutput()
            {
                DownloadedLocalFiles = new List<string>();
                ExceptionMessages = new List<string>();
                IsFailed = false;
            }
            
            public IList<string> DownloadedLocalFiles { get; internal set; }

            public bool IsFailed { get; set; }

            public IList<string> ExceptionMessages { get; set; }
        }

        /// <summary>
        /// GetFiles constructor
        /// </summary>
        public GetFiles()
        {
            RemoveRemoteFiles = false;
            _getFilesOutput = new GetFilesOutput();
            CommandOutput = _getFilesOutput;
        }

        /// <summary>
        /// The path of remote files in external sftp server to download
        /// </summary>
        public string SftpPath { get; set; }

        /// <summary>
        /// The path used to upload the files to in the local disk
        /// </summary>
        public string UploadToLocalPath { get; set; }

        /// <summary>
        /// Flag used to indicate if the files must to removed to external sftp server after probe sends them to mapp services
        /// </summary>
        public bool RemoveRemoteFiles { get; set; }

        protected override void OnExecuteInSession(WinSCP.Session session)
        {
            TransferOptions transferOptions = WinScpFactory.GetTransferOptions(TransferMode.Binary);
            // The appended backslash makes WinSCP treat the local path as a folder, so downloaded
            // files keep their remote names. The third argument tells it to delete each remote
            // file after transfer.
            TransferOperationResult transferResult = session.GetFiles(SftpPath, UploadToLocalPath + @"\", RemoveRemoteFiles,
                transferOptions);

            if(!transferResult.IsSuccess)
            {
                // On failure the message list is replaced by the failure messages and IsFailed is
                // set; nothing here resets either of them on success.
                _getFilesOutput.ExceptionMessages = transferResult.Failures.Select(e => e.Message).ToList();
                _getFilesOutput.IsFailed = true;
            }
            // Clearing first stops a repeated run from adding to the previous list. The entries
            // come from every record in Transfers, whether or not the run failed. If the list has
            // been replaced by a type other than List<string>, the cast gives null and the list
            // stays empty.
            _getFilesOutput.DownloadedLocalFiles.Clear();
            (_getFilesOutput.DownloadedLocalFiles as List<string>)
                ?.AddRange(transferResult.Transfers.Select(p => p.FileName).ToList());
        }
    }
}
