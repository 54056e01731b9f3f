// Stand-in for WinSCP's Session (the library is not served by NuGet): the members the callers use,
// doing the SFTP transfers and the SSH commands through SSH.NET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Renci.SshNet;
using Renci.SshNet.Sftp;

namespace WinSCP
{
    public sealed class Session : IDisposable
    {
        private ConnectionInfo _connectionInfo;
        /// <summary>Known host keys, a "host:port fingerprint" line each, where WinSCP keeps them in its configuration.</summary>
        private static readonly string KnownHostKeysPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WinSCP", "known_host_keys");
        private static readonly object KnownHostKeysLock = new object();

        private SshHostKeyPolicy _hostKeyPolicy;
        private SftpClient _sftp;
        private SshClient _ssh;

        public TimeSpan Timeout { get; set; } = TimeSpan.FromMinutes(1);

        /// <summary>Kept only: SSH.NET does not reconnect a broken session.</summary>
        public TimeSpan ReconnectTime { get; set; }

        public bool Opened => _sftp != null && _sftp.IsConnected;

        public event EventHandler<FileTransferProgressEventArgs> FileTransferProgress;
        public event EventHandler<TransferEventArgs> FileTransferred;
        public event EventHandler<OutputDataReceivedEventArgs> OutputDataReceived;
        public event EventHandler<FailedEventArgs> Failed;

        public void Open(SessionOptions sessionOptions)
        {
            // WinSCP refuses to open under the Check policy unless SshHostKeyFingerprint is given;
            // this stub has no fingerprint option and instead checks the host key against the
            // known_host_keys file in TrustHostKey.
            var methods = new List<AuthenticationMethod>();
            if (!string.IsNullOrEmpty(sessionOptions.SshPrivateKeyPath))
                methods.Add(new PrivateKeyAuthenticationMethod(sessionOptions.UserName, new PrivateKeyFile(sessionOptions.SshPrivateKeyPath)));
            methods.Add(new PasswordAuthenticationMethod(sessionOptions.UserName, sessionOptions.Password ?? ""));

            var timeout = sessionOptions.Timeout > TimeSpan.Zero ? sessionOptions.Timeout : Timeout;
            _connectionInfo = new ConnectionInfo(sessionOptions.HostName, sessionOptions.PortNumber == 0 ? 22 : sessionOptions.PortNumber,
                sessionOptions.UserName, methods.ToArray())
            {
                Timeout = timeout > TimeSpan.Zero ? timeout : TimeSpan.FromMinutes(1)
            };
            _hostKeyPolicy = sessionOptions.SshHostKeyPolicy;
            _sftp = Connect(new SftpClient(_connectionInfo));
        }

        public void Close()
        {
            _sftp?.Dispose();
            _ssh?.Dispose();
            _sftp = null;
            _ssh = null;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>Uploads a local file, or the files a mask (* ?) in its name matches; a remote path ending in / is a directory.</summary>
        public TransferOperationResult PutFiles(string localPath, string remotePath, bool remove = false, TransferOptions options = null)
        {
            // The options argument is ignored in this stub, unlike WinSCP, which applies its
            // transfer mode and resume support; here an existing remote file is overwritten.
            var result = new TransferOperationResult();
            try
            {
                var files = Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(localPath)), Path.GetFileName(localPath));
                if (files.Length == 0 && !HasMask(localPath))
                    throw new FileNotFoundException("File not found: " + localPath, localPath);
                var toDirectory = remotePath.EndsWith("/") || (_sftp.Exists(remotePath) && _sftp.GetAttributes(remotePath).IsDirectory);
                foreach (var file in files)
                {
                    var target = toDirectory ? remotePath.TrimEnd('/') + "/" + Path.GetFileName(file) : remotePath;
                    Transfer(result, file, target, () =>
                    {
                        using (var stream = File.OpenRead(file))
                        {
                            var length = stream.Length;
                            _sftp.UploadFile(stream, target, true, sent => Progress(sent, length));
                        }
                        if (remove)
                            File.Delete(file);
                    });
                }
            }
            catch (Exception ex)
            {
                AddFailure(result, ex);
            }
            return result;
        }

        /// <summary>Downloads a remote file, or the files a mask (* ?) in its name matches; a local path ending in \ or / is a directory.</summary>
        public TransferOperationResult GetFiles(string remotePath, string localPath, bool remove = false, TransferOptions options = null)
        {
            var result = new TransferOperationResult();
            // The options argument is ignored here as in PutFiles, unlike WinSCP, which applies
            // them; File.Create overwrites any existing local target.
            try
            {
                var slash = remotePath.LastIndexOf('/');
                var directory = slash < 0 ? "." : slash == 0 ? "/" : remotePath.Substring(0, slash);
                var mask = new Regex("^" + Regex.Escape(remotePath.Substring(slash + 1)).Replace(@"\*", ".*").Replace(@"\?", ".") + "$");
                var files = HasMask(remotePath)
                    ? _sftp.ListDirectory(directory).Where(f => f.IsRegularFile && mask.IsMatch(f.Name)).Select(f => f.FullName).ToList()
                    : new List<string> { remotePath };
                var toDirectory = localPath.EndsWith("\\") || localPath.EndsWith("/") || Directory.Exists(localPath);
                foreach (var file in files)
                {
                    var target = toDirectory ? Path.Combine(localPath.TrimEnd('\\', '/'), file.Substring(file.LastIndexOf('/') + 1)) : localPath;
                    Transfer(result, file, target, () =>
                    {
                        var length = _sftp.GetAttributes(file).Size;
                        using (var stream = File.Create(target))
                            _sftp.DownloadFile(file, stream, received => Progress(received, length));
                        if (remove)
                            _sftp.DeleteFile(file);
                    });
                }
            }
            catch (Exception ex)
            {
                AddFailure(result, ex);
            }
            return result;
        }

        public RemoteDirectoryInfo ListDirectory(string path)
        {
            var info = new RemoteDirectoryInfo();
            foreach (ISftpFile file in _sftp.ListDirectory(path))
            {
                info.Files.Add(new RemoteFileInfo
                {
                    Name = file.Name,
                    Length = file.Length,
                    LastWriteTime = file.LastWriteTime,
                    FilePermissions = string.Concat(
                        file.OwnerCanRead ? "r" : "-", file.OwnerCanWrite ? "w" : "-", file.OwnerCanExecute ? "x" : "-",
                        file.GroupCanRead ? "r" : "-", file.GroupCanWrite ? "w" : "-", file.GroupCanExecute ? "x" : "-",
                        file.OthersCanRead ? "r" : "-", file.OthersCanWrite ? "w" : "-", file.OthersCanExecute ? "x" : "-")
                });
            }
            return info;
        }

        public bool FileExists(string path)
        {
            return _sftp.Exists(path);
        }

        /// <summary>Runs a shell command over SSH; each line of its output is raised as OutputDataReceived.</summary>
        public void ExecuteCommand(string command)
        {
            // Returns nothing in this stub, unlike WinSCP, whose ExecuteCommand returns a
            // CommandExecutionResult with output and exit code. Here output arrives only through
            // OutputDataReceived after the command ends, all standard output lines first, then
            // error lines, with empty lines dropped.
            _ssh = _ssh ?? Connect(new SshClient(_connectionInfo));
            using (var cmd = _ssh.RunCommand(command))
            {
                foreach (var line in cmd.Result.Split('\n', StringSplitOptions.RemoveEmptyEntries))
                    OutputDataReceived?.Invoke(this, new OutputDataReceivedEventArgs { Data = line.TrimEnd('\r') });
                foreach (var line in cmd.Error.Split('\n', StringSplitOptions.RemoveEmptyEntries))
                    OutputDataReceived?.Invoke(this, new OutputDataReceivedEventArgs { Data = line.TrimEnd('\r'), Error = true });
            }
        }

        private T Connect<T>(T client) where T : BaseClient
        {
            client.HostKeyReceived += (sender, e) => e.CanTrust = TrustHostKey(e.FingerPrintSHA256);
            try
            {
                client.Connect();
            }
            catch (Exception ex)
            {
                client.Dispose();
                Failed?.Invoke(this, new FailedEventArgs { Error = ex });
                throw;
            }
            return client;
        }

        /// <summary>A known host is trusted only with its known key; AcceptNew stores the key of a new host and trusts it.</summary>
        private bool TrustHostKey(string fingerprint)
        {
            if (_hostKeyPolicy == SshHostKeyPolicy.GiveUpSecurityAndAcceptAny)
                return true;
            var host = _connectionInfo.Host + ":" + _connectionInfo.Port + " ";
            lock (KnownHostKeysLock)
            {
                var known = File.Exists(KnownHostKeysPath) ? File.ReadLines(KnownHostKeysPath).FirstOrDefault(line => line.StartsWith(host)) : null;
                if (known == null && _hostKeyPolicy == SshHostKeyPolicy.AcceptNew)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(KnownHostKeysPath));
                    File.AppendAllLines(KnownHostKeysPath, new[] { host + fingerprint });
                    return true;
                }
                return known == host + fingerprint;
            }
        }

        private void Transfer(TransferOperationResult result, string fileName, string destination, Action copy)
        {
            var transfer = new TransferEventArgs { FileName = fileName, Destination = destination };
            try
            {
                copy();
            }
            catch (Exception ex)
            {
                transfer.Error = ex;
                AddFailure(result, ex);
            }
            result.Transfers.Add(transfer);
            FileTransferred?.Invoke(this, transfer);
        }

        private void AddFailure(TransferOperationResult result, Exception ex)
        {
            result.Failures.Add(ex);
            Failed?.Invoke(this, new FailedEventArgs { Error = ex });
        }

        private void Progress(ulong done, long length)
        {
            FileTransferProgress?.Invoke(this, new FileTransferProgressEventArgs { FileProgress = length == 0 ? 1 : (double)done / length });
        }

        private static bool HasMask(string path)
        {
            return path.IndexOfAny(new[] { '*', '?' }) >= 0;
        }
    }
}
