/*
 * Adds one-call shortcuts to any IRemoteClient. Each builds a single command, runs it through
 * ExecuteBatchCommand, and returns its output cast to the expected output interface.
 */
using FENTATIA.FentatiaRemoteClients;
using FENTATIA.UwpRemoteClients.WinScp.Commands;

namespace FENTATIA.UwpRemoteClients
{
    public static class RemoteClientExtensions
    {
        public static ISessionCommandOutputGetFiles GetFiles(this IRemoteClient rc, string remoteDirectory, string localDirectory)
        {
            var command = new GetFiles()
            {
                SftpPath = remoteDirectory,
                UploadToLocalPath = localDirectory
            };

            // The as cast yields null when the output is not of this type; RemoveRemoteFiles is
            // left unset here.
            return rc.ExecuteBatchCommand(command).CommandOutput as ISessionCommandOutputGetFiles;
        }

        public static ISessionCommandOutputFileExists FileExists(this IRemoteClient rc, string remoteDirectory)
        {
            var command = new FileExists()
            {
                SftpPath = remoteDirectory
            };

            return rc.ExecuteBatchCommand(command).CommandOutput as ISessionCommandOutputFileExists;
        }
    }
}
