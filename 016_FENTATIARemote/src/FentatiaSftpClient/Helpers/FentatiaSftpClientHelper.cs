/*
 * Offers one-call SFTP operations. Each method creates its own FentatiaSftpClient, connects with
 * key text or a password, and runs a single upload, download, listing or lookup before
 * disconnecting. The result comes back as a bool or an object, and a failure is turned into an
 * error string taken from the client's last stored exception. errorMessage starts empty and stays
 * empty unless a step fails. No connection is kept between calls, so each call makes its own
 * handshake and host-key check.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using FENTATIA.Extensions;
using FENTATIA.Remote.FentatiaSftpClient;

namespace FENTATIA.Remote.UwpSftpClient.Helpers
{
    using FentatiaSftpClient = FENTATIA.Remote.FentatiaSftpClient.FentatiaSftpClient;

    public static class UwpSftpClientHelper
    {
        public static bool SendFileToRemoteDevice(string localFilePath, string remoteFilePath, string hostAddress, int portNumber, string userName, string sftpKey, out string errorMessage, Action<ulong> uploadCallback = null)
        {
            // FentatiaSftpClient names the class here through the alias above, because the
            // namespace of the same name would otherwise clash.
            var fentatiaClient = new FentatiaSftpClient();
            errorMessage = string.Empty;

            bool connected = fentatiaClient.Connect(hostAddress, portNumber, userName, sftpKey);
            
            if (connected)
            {
                // connected is reused for the upload result, so one flag decides whether error
                // text is filled in. Disconnect runs whether or not the upload worked.
                connected = fentatiaClient.SendFile(localFilePath, remoteFilePath, uploadCallback);

                fentatiaClient.Disconnect();
            }

            if (!connected)
            {
                // The message of the last stored failure, whether it came from connecting or from
                // the upload.
                errorMessage = fentatiaClient.FentatiaClientException.Message;
            }

            return connected;
        }

        public static IEnumerable<FentatiaSftpFileInfo> GetRemoteDirFilesInfo(string remoteDir, string hostAddress, int portNumber, string userName, string sftpKey, out string errorMessage)
        {
            IEnumerable<FentatiaSftpFileInfo> files = new List<FentatiaSftpFileInfo>();
            var fentatiaClient = new FentatiaSftpClient();
            errorMessage = string.Empty;
            bool isEmptyDir = false;

            bool connected = fentatiaClient.Connect(hostAddress, portNumber, userName, sftpKey);
            
            if (connected)
            {
                files = fentatiaClient.GetRemoteDirectoryFilesInfo(remoteDir);

                // Any() walks the List the client already built, so nothing is read from the
                // server again.
                isEmptyDir = !files.Any();

                fentatiaClient.Disconnect();
            }

            if (!connected)
            {
                errorMessage = fentatiaClient.FentatiaClientException.Message;
            }

            // Checked last and only set while connected, so for an empty list this text is what
            // the caller receives. An empty list from a failed listing also ends here.
            if (isEmptyDir)
            {
                errorMessage = "the remote directory is emtpy";
            }

            return files;
        }

        /// <summary>
        /// Same steps as GetRemoteDirFilesInfo, but authenticates with a password.
        /// </summary>
        public static IEnumerable<FentatiaSftpFileInfo> GetRemoteDirFilesInfoWithPassword(string remoteDir, string hostAddress, int portNumber, string userName, string password, out string errorMessage)
        {
            IEnumerable<FentatiaSftpFileInfo> files = new List<FentatiaSftpFileInfo>();
            var fentatiaClient = new FentatiaSftpClient();
            errorMessage = string.Empty;
            bool isEmptyDir = false;

            bool connected = fentatiaClient.ConnectWithPassword(hostAddress, portNumber, userName, password);
            
            if (connected)
            {
                files = fentatiaClient.GetRemoteDirectoryFilesInfo(remoteDir);

                isEmptyDir = !files.Any();

                fentatiaClient.Disconnect();
            }

            if (!connected)
            {
                errorMessage = fentatiaClient.FentatiaClientException.Message;
            }

            if (isEmptyDir)
            {
                errorMessage = "the remote directory is emtpy";
            }

            return files;
        }

        public static FentatiaSftpFileInfo GetRemoteFileInfo(string remoteFilePath, string hostAddress, int portNumber, string userName, string sftpKey, out string errorMessage)
        {
            var fileInfo = new FentatiaSftpFileInfo();
            var fentatiaClient = new FentatiaSftpClient();
            errorMessage = string.Empty;

            bool connected = fentatiaClient.Connect(hostAddress, portNumber, userName, sftpKey);
            
            if (connected)
            {
                fileInfo = fentatiaClient.GetRemoteFileInfo(remoteFilePath);
                // The client signals a missing file or a failed lookup only through an empty Name,
                // so Name becomes the success flag. A missing file stores no exception, so
                // errorMessage then comes from the plain Exception set when the client was built.
                connected = fileInfo.Name.IsNotNullOrEmpty();

                fentatiaClient.Disconnect();
            }

            if (!connected)
            {
                errorMessage = fentatiaClient.FentatiaClientException.Message;
            }

            return fileInfo;
        }

        /// <summary>
        /// Password variant of GetRemoteFileInfo, with the same empty-Name test.
        /// </summary>
        public static FentatiaSftpFileInfo GetRemoteFileInfoWithPassword(string remoteFilePath, string hostAddress, int portNumber, string userName, string password, out string errorMessage)
        {
            var fileInfo = new FentatiaSftpFileInfo();
            var fentatiaClient = new FentatiaSftpClient();
            errorMessage = string.Empty;

            bool connected = fentatiaClient.ConnectWithPassword(hostAddress, portNumber, userName, password);
            
            if (connected)
            {
                fileInfo = fentatiaClient.GetRemoteFileInfo(remoteFilePath);
                connected = fileInfo.Name.IsNotNullOrEmpty();
                
                fentatiaClient.Disconnect();
            }

            if (!connected)
            {
                errorMessage = fentatiaClient.FentatiaClientException.Message;
            }

            return fileInfo;
        }

        public static bool ReceiveFileFromRemoteDevice(string localFilePath, string remoteFilePath, string hostAddress, int portNumber, string userName, string sftpKey, out string errorMessage, Action<ulong> downloadCallback = null)
        {
            var fentatiaClient = new FentatiaSftpClient();
            errorMessage = string.Empty;

            bool connected = fentatiaClient.Connect(hostAddress, portNumber, userName, sftpKey);
            
            if (connected)
            {
                // downloadCallback goes straight to the client and receives SSH.NET's running byte
                // count for this one file.
                connected = fentatiaClient.ReceiveFile(remoteFilePath, localFilePath, downloadCallback);

                fentatiaClient.Disconnect();
            }

            if (!connected)
            {
                errorMessage = fentatiaClient.FentatiaClientException.Message;
            }

            return connected;
        }

        /// <summary>
        /// Password variant of ReceiveFileFromRemoteDevice.
        /// </summary>
        public static bool ReceiveFileFromRemoteDeviceUsingPassword(string localFilePath, string remoteFilePath, string hostAddress, int portNumber, string userName, string password, out string errorMessage, Action<ulong> downloadCallback = null)
        {
            var fentatiaClient = new FentatiaSftpClient();
            errorMessage = string.Empty;

            bool connected = fentatiaClient.ConnectWithPassword(hostAddress, portNumber, userName, password);
            
            if (connected)
            {
                connected = fentatiaClient.ReceiveFile(remoteFilePath, localFilePath, downloadCallback);

                fentatiaClient.Disconnect();
            }

            if (!connected)
            {
                errorMessage = fentatiaClient.FentatiaClientException.Message;
            }

            return connected;
        }

        public static bool ReceiveFilesFromRemoteDirUsingPassword(string localDir, string remoteDir, string hostAddress, int portNumber, string userName, string password, out string errorMessage, Action<ulong> downloadCallback = null)
        {
            // Copies remoteDir recursively into localDir, which must already exist. Here
            // downloadCallback is called once per finished file with that file's size, not with
            // running counts. errorMessage shows only the last stored failure even when several
            // files failed.
            var fentatiaClient = new FentatiaSftpClient();
            errorMessage = string.Empty;

            bool connected = fentatiaClient.ConnectWithPassword(hostAddress, portNumber, userName, password);
            
            if (connected)
            {
                // The directory result is false when any listing or entry failed, as DownloadDir
                // returns.
                connected = fentatiaClient.DownloadDir(localDir, remoteDir, downloadCallback);

                fentatiaClient.Disconnect();
            }

            if (!connected)
            {
                errorMessage = fentatiaClient.FentatiaClientException.Message;
            }

            return connected;
        }
    }
}
