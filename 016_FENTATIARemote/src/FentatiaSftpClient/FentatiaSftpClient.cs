/*
 * Opens one SFTP session with SSH.NET, using either private-key text or a password. Over that
 * session it uploads and downloads files, lists remote directories and reads the details of a
 * single remote file, copying the SSH.NET entries into FentatiaSftpFileInfo objects. A caller must
 * run Connect or ConnectWithPassword first, because every transfer and listing method works
 * through the one SftpClient field that those methods create. Each connect registers a host-key
 * check that pins the first fingerprint seen for each host and port in a shared file. Failures are
 * caught and kept in FentatiaClientException, so callers check a bool, an empty result or that
 * property instead of catching.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Renci.SshNet;
using Renci.SshNet.Common;
using Renci.SshNet.Sftp;

namespace FENTATIA.Remote.FentatiaSftpClient
{
    /// <summary>
    /// Wraps one SSH.NET SFTP connection; methods report failure by return value and keep the last
    /// caught exception in FentatiaClientException instead of throwing.
    /// </summary>
    public class FentatiaSftpClient
    {
        /// <summary>
        /// Minutes, not seconds: the connect methods build their timeout as new TimeSpan(0,
        /// ConnectionTimeout, 0), so 4 gives a four-minute timeout.
        /// </summary>
        private const int CONNECTION_TIMEOUT_MINUTES = 4;
        private const int CONNECTION_ATTEMPTS = 2;

        /// <summary>
        /// Starts as a plain Exception rather than null and is only ever set to caught exceptions,
        /// so reading its Message is possible even before anything has failed.
        /// </summary>
        public Exception FentatiaClientException { get; private set; }

        /// <summary>
        /// Read by the connect loops. A value of 0 or less still gives one attempt, because the
        /// loop is a do-while.
        /// </summary>
        public int ConnectionAttempts { get; set; } = CONNECTION_ATTEMPTS;
        public int ConnectionTimeout { get; set; } = CONNECTION_TIMEOUT_MINUTES;

        /// <summary>
        /// Null until a connect method runs. Every other instance method works through it, and
        /// Disconnect disposes it.
        /// </summary>
        private SftpClient RenciSftpClient = null;
        /// <summary>
        /// Static, so all instances in the process take turns reading and appending the shared
        /// known-host file.
        /// </summary>
        private static readonly object KnownHostKeysLock = new object();

        public FentatiaSftpClient()
        {
            FentatiaClientException = new Exception();
        }

        public bool Connect(string hostAddress, int hostPort, string username, string key)
        {
            // key holds the private key's text itself, not a file path, and it is parsed with no
            // passphrase.
            var privateKey = GetSftpPrivateKey(key);
            var connInfo = new ConnectionInfo(hostAddress, hostPort, username, new PrivateKeyAuthenticationMethod(username , privateKey))
            {
                Timeout = new TimeSpan(0, ConnectionTimeout, 0),
            };

            RenciSftpClient = new SftpClient(connInfo);
            // Registered before the first Connect so the fingerprint check runs during the
            // handshake. When IsKnownHostKey returns false the host is not trusted, the attempt
            // fails, and its exception is stored like any other.
            RenciSftpClient.HostKeyReceived += (sender, e) => e.CanTrust = IsKnownHostKey(hostAddress, hostPort, e.FingerPrintSHA256);

            // Example with ConnectionAttempts 2: a first failure sets i to 1 and, still not
            // connected, loops again. A second failure sets i to 2 and the loop ends with
            // IsConnected false. A success on either try exits at once.
            int i = 0;
            // Retries only while not connected; each failure overwrites FentatiaClientException, so
            // after two failed tries only the second error is kept.
            do
            {
                try
                {
                    RenciSftpClient.Connect();
                }
                catch (SshConnectionException e)
                {
                    FentatiaClientException = e;
                    i++;
                }
                catch (Exception e)
                {
                    FentatiaClientException = e;
                    i++;
                }
                
            } while ((i < ConnectionAttempts) && !RenciSftpClient.IsConnected);

            return RenciSftpClient.IsConnected;
        }

        /// <summary>
        /// Same connect loop, timeout and host-key check as Connect, but it authenticates with a
        /// password instead of a private key.
        /// </summary>
        public bool ConnectWithPassword(string hostAddress, int hostPort, string username, string password)
        {
            var connInfo = new ConnectionInfo(hostAddress, hostPort, username, new PasswordAuthenticationMethod(username , password))
            {
                Timeout = new TimeSpan(0, ConnectionTimeout, 0),
            };

            RenciSftpClient = new SftpClient(connInfo);
            RenciSftpClient.HostKeyReceived += (sender, e) => e.CanTrust = IsKnownHostKey(hostAddress, hostPort, e.FingerPrintSHA256);

            int i = 0;
            do
            {
                try
                {
                    RenciSftpClient.Connect();
                }
                catch (SshConnectionException e)
                {
                    FentatiaClientException = e;
                    i++;
                }
                catch (Exception e)
                {
                    FentatiaClientException = e;
                    i++;
                }

            } while ((i < ConnectionAttempts) && !RenciSftpClient.IsConnected);

            return RenciSftpClient.IsConnected;
        }

        public void Disconnect()
        {
            // Nothing to release when no connect method has run.
            if(RenciSftpClient == null)
            {
                return;
            }
            if (RenciSftpClient.IsConnected)
            {
                RenciSftpClient.Disconnect();
            }

            // Disposed even when the session has already dropped, so this SftpClient is finished.
            // A later connect call builds a fresh one.
            RenciSftpClient.Dispose();
        }

        public bool SendFile(string localFile, string remoteFile, Action<ulong> uploadCallback = null)
        {
            // Any failure is stored and turned into false, including a missing local file or a
            // null RenciSftpClient when no connect ran.
            try
            {
                using (var localFileStream = File.OpenRead(localFile))
                {
                    // canOverride true replaces an existing remote file. uploadCallback receives
                    // SSH.NET's running count of bytes uploaded.
                    RenciSftpClient.UploadFile(localFileStream, remoteFile, canOverride: true,uploadCallback: uploadCallback);
                }
            }
            catch (Exception e)
            {
                FentatiaClientException = e;
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Returns only non-directory entries; on failure the list is empty and the error is in
        /// FentatiaClientException, so empty can mean either.
        /// </summary>
        public IEnumerable<FentatiaSftpFileInfo> GetRemoteDirectoryFilesInfo(string remoteDir)
        {
            var remFilesInfo = new List<FentatiaSftpFileInfo>();

            try
            {
                var remoteFiles = RenciSftpClient.ListDirectory(remoteDir);

                if (remoteFiles != null)
                {
                    var remFiles = remoteFiles.Where(f => !f.IsDirectory);
                    foreach (var remFile in remFiles)
                    {
                        // Only FullName and Size are copied, so Name keeps its empty default,
                        // unlike in GetRemoteDirectoryInfo.
                        remFilesInfo.Add(new FentatiaSftpFileInfo { FullName = remFile.FullName, Size = remFile.Attributes.Size });
                    }
                }
            }
            catch (Exception e)
            {
                FentatiaClientException = e;
            }

            return remFilesInfo;
        }

        /// <summary>
        /// Lists files and subdirectories with Name and IsDirectory filled in, which DownloadDir
        /// needs to build paths and recurse. On failure it returns an empty list and stores the
        /// exception.
        /// </summary>
        public IEnumerable<FentatiaSftpFileInfo> GetRemoteDirectoryInfo(string remoteDir)
        {
            var remFilesInfo = new List<FentatiaSftpFileInfo>();

            try
            {
                var remoteFiles = RenciSftpClient.ListDirectory(remoteDir);

                if (remoteFiles != null)
                {
                    foreach (var remFile in remoteFiles)
                    {
                        // Dropping names that start with a dot removes the "." and ".." entries of
                        // a listing, so recursion never climbs back up. It also drops hidden
                        // entries such as ".config".
                        if(!remFile.Name.StartsWith("."))
                        remFilesInfo.Add(new FentatiaSftpFileInfo { FullName = remFile.FullName, Name = remFile.Name, Size = remFile.Attributes.Size, IsDirectory = remFile.IsDirectory });
                    }
                }
            }
            catch (Exception e)
            {
                FentatiaClientException = e;
            }

            return remFilesInfo;
        }

        public FentatiaSftpFileInfo GetRemoteFileInfo(string remoteFile)
        {
            FentatiaSftpFileInfo fileInfo = new FentatiaSftpFileInfo();

            try
            {
                // A missing file returns the default object (empty Name and FullName, Size 0) and
                // stores no exception. The helpers treat an empty Name as not found.
                if (RenciSftpClient.Exists(remoteFile))
                {
                    var remFile = RenciSftpClient.Get(remoteFile);

                    fileInfo.Name = remFile.Name;
                    fileInfo.FullName = remFile.FullName;
                    fileInfo.Size = remFile.Attributes.Size;
                }
            }
            catch (Exception e)
            {
                FentatiaClientException = e;
            }

            return fileInfo;
        }

        public bool ReceiveFile(string remoteFile, string localPathToSave, Action<ulong> downloadCallback = null)
        {
            try
            {
                // FileMode.Create truncates an existing local file. The file is opened before the
                // download starts, so a failed transfer leaves it in place with whatever was
                // written.
                using (var localFileStream = File.Open(localPathToSave, FileMode.Create, FileAccess.Write))
                {
                    RenciSftpClient.DownloadFile(remoteFile, localFileStream, downloadCallback: downloadCallback);
                }
            }
            catch (Exception e)
            {
                FentatiaClientException = e;
                return false;
            }

            return true;
        }

        public bool DownloadDir(string localDir, string remoteDir, Action<ulong> downloadCallback)
        {
            // GetRemoteDirectoryInfo reports failure only by replacing FentatiaClientException.
            // Comparing the reference before and after the call therefore tells whether the
            // listing failed: the same object means success, and res starts true.
            var previousException = FentatiaClientException;
            var remFilesInfo = GetRemoteDirectoryInfo(remoteDir);
            bool res = previousException == FentatiaClientException;

            foreach(var remInfo in remFilesInfo)
            {
                // Skips names that would escape or break a local path, on top of the dot-prefix
                // filter already applied to the listing.
                if (!IsPlainFileName(remInfo.Name))
                {
                    continue;
                }

                // Remote paths join with '/', local ones with '\'. Example: localDir "out",
                // remoteDir "/logs" and entry "a.txt" give "/logs/a.txt" and "out\a.txt".
                var remFileName = remoteDir + "/" + remInfo.Name;
                // Only subdirectories are created, at the recursive step. localDir itself must
                // already exist, or every file in it fails to open.
                var locFileName = localDir + "\\" + remInfo.Name;

                if (remInfo.IsDirectory)
                {
                    Directory.CreateDirectory(locFileName);
                    // res stays false once any entry has failed, so a later success cannot hide
                    // an earlier failure.
                    res = DownloadDir(locFileName, remFileName, downloadCallback) && res;
                }
                else
                {
                    // Called without the callback, so there is no per-chunk progress. Instead the
                    // callback below receives each finished file's full size once.
                    var fileRes = ReceiveFile(remFileName, locFileName);
                    res = fileRes && res;

                    if (fileRes && downloadCallback != null)
                    {
                        var fileInfo = new FileInfo(locFileName);
                        downloadCallback.Invoke((ulong)fileInfo.Length);
                    }
                }

            }

            return res;
        }

        /// <summary>
        /// Rejects empty names, "." and "..", either slash, and any character the local file system
        /// forbids in a file name. Example: "a.txt" passes, while "../x" fails on the slash.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name != "." && name != ".."
                && name.IndexOfAny(new[] { '/', '\\' }) < 0
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Trusts the key a host shows the first time, and after that only the same key: each host is kept
        /// as a "host:port fingerprint" line in the application data.
        /// </summary>
        private static bool IsKnownHostKey(string host, int port, string fingerprint)
        {
            // Kept under the user's application-data folder, so every connection made by this
            // user's processes shares the same pins.
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FENTATIA", "sftp_known_host_keys");
            // The trailing space stops prefix matches across ports: "h:22 " does not match a line
            // for "h:2222".
            var entry = host + ":" + port + " ";
            lock (KnownHostKeysLock)
            {
                // Only the first line for the host and port counts. On a mismatch this returns
                // false and leaves the stored fingerprint in place, so a changed host key keeps
                // failing until that line is removed.
                var known = File.Exists(path) ? File.ReadLines(path).FirstOrDefault(line => line.StartsWith(entry)) : null;
                if (known == null)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.AppendAllLines(path, new[] { entry + fingerprint });
                    return true;
                }
                return known == entry + fingerprint;
            }
        }

        /// <summary>
        /// Parses the key text as UTF-8 from memory. Connect passes no passphrase, so the empty
        /// default is what reaches PrivateKeyFile.
        /// </summary>
        private PrivateKeyFile GetSftpPrivateKey(string privateKey, string passhPhrase = "")
        {
            return new PrivateKeyFile(new MemoryStream(Encoding.UTF8.GetBytes(privateKey)), passhPhrase);
        }
    }
}
