/*
 * Builds WinSCP command objects without running them; a GetFiles command acts only when a remote
 * client executes it, in batch or session mode.
 */
using FENTATIA.FentatiaRemoteClients;
using FENTATIA.UwpRemoteClients.WinScp.Commands;

namespace FENTATIA.UwpRemoteClients
{
    public static class CommandFactory
    {
        /// <summary>
        /// WinSCP download file command generator
        /// </summary>
        /// <param name="remotePath">Path in the ctrl side where the file is located</param>
        /// <param name="uploadToLocalPath">Path where you want to download the file</param>
        /// <param name="removeRemoteFiles">if true the remote file in ctrl side is removed</param>
        /// <returns></returns>
        public static ISessionCommand GetFilesCommand(string remotePath, string uploadToLocalPath, bool removeRemoteFiles)
        {
            // Copies the three arguments into the command's properties, storing the remote path as
            // SftpPath.
            return new GetFiles()
            {
                SftpPath = remotePath,
                UploadToLocalPath = uploadToLocalPath,
                RemoveRemoteFiles = removeRemoteFiles
            };
        }
    }
}
