/*
 * Uploads local files to a remote host over SFTP with the WinSCP .NET library and reports progress
 * through the StateChanged event. The single-file methods wrap their source/target pair in a
 * one-entry dictionary and hand it to SendFilesToRemoteDevice. That method opens one session, puts
 * each pair in dictionary order, and returns false instead of throwing when anything fails. WinSCP
 * session events become StateChanged notifications carrying a state, a percentage and a message.
 * _lastProgress is shared between the upload method, which resets it, and the progress handler,
 * which uses it to drop repeated percentages.
 */
using System;
using System.Collections.Generic;
using NLog;

namespace FENTATIA.UwpRemoteClients
{
    public class UwpRemoteClient
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Last whole percentage raised through StateChanged; it is reset to zero at the start of
        /// each SendFilesToRemoteDevice call.
        /// </summary>
        private int _lastProgress;

        public bool SendFileToRemoteDevice(string sourceFile, string targetFile, string hostName, string userName = Constants.CTRLSSHUSERNAME, string password = Constants.CTRLSSHUPASSWORD, int portNumber = Constants.CTRLSSHPORT, int timeoutMinutes = 4)
        {
            var fileDict = new Dictionary<string, string>();
            fileDict.Add(sourceFile, targetFile);

            // An empty key path makes SendFilesToRemoteDevice skip setting SshPrivateKeyPath, so
            // only the password is used.
            return SendFilesToRemoteDevice(fileDict, hostName, userName, password, @"", portNumber, timeoutMinutes);
        }

        public bool SendFileToRemoteDeviceUsingKey(string sourceFile, string targetFile,
             string hostName, string userName, string keyPath, int portNumber, int timeoutMinutes = 4)
        {
            var fileDict = new Dictionary<string, string>();
            fileDict.Add(sourceFile, targetFile);

            // The password is passed empty; the key path is what gets set on the session options.
            return SendFilesToRemoteDevice(fileDict, hostName, userName, @"", keyPath, portNumber, timeoutMinutes);
        }

        /// <summary>
        /// Keys are local source paths and values are remote targets, so a source path can appear
        /// only once per call. Returns true only if the session opens and every put succeeds;
        /// exceptions are logged and turned into false.
        /// </summary>
        public bool SendFilesToRemoteDevice(IDictionary<string, string> filesToUpload, string hostName,
            string userName = Constants.CTRLSSHUSERNAME, string password = Constants.CTRLSSHUPASSWORD, string keyPath = @"", int portNumber = Constants.CTRLSSHPORT, int timeoutMinutes = 4)
        {
            var retval = true;
          
            _lastProgress = 0;

            using (var session = new WinSCP.Session())
            {
                session.FileTransferProgress += OnSessionFileTransferProgress;
                session.FileTransferred += OnSessionFileTransferred;
                session.Failed += OnSessionFailed;

                // set reasonable time out
                session.Timeout = new TimeSpan(0, timeoutMinutes, 0);

                var transferOptions = new WinSCP.TransferOptions
                {
                    TransferMode = WinSCP.TransferMode.Binary
                };

                // AcceptNew lets the connection proceed without a preconfigured host key
                // fingerprint.
                var sessionOptions = new WinSCP.SessionOptions
                {
                    Protocol = WinSCP.Protocol.Sftp,
                    HostName = hostName,
                    UserName = userName,
                    Password = password,
                    PortNumber = portNumber,
                    SshHostKeyPolicy = WinSCP.SshHostKeyPolicy.AcceptNew,
                    Timeout = session.Timeout
                };

                // We are able to use Key if file is defined
                if (!string.IsNullOrEmpty(keyPath))
                {
                    sessionOptions.SshPrivateKeyPath = keyPath;
                }

                // to avoid CPU usage   
                sessionOptions.AddRawSettings("SendBuf", "0");


                // Check() turns a failed transfer result into an exception, so the first failing
                // file stops the loop and later files are not sent. Passing false to PutFiles
                // leaves the local source files in place.
                try
                {
                    // Connect()
                    session.Open(sessionOptions);

                    // Iterates files to be uploaded
                    foreach (var file in filesToUpload)
                        session.PutFiles(file.Key, file.Value, false, transferOptions).Check();

                }
                catch (Exception ex)
                {
                    FENTATIA.Extensions.NLogExtensions.AddTrace(_logger, ex.ToString(), new[] { "UwpRemoteClient" });
                    retval = false;
                }
                finally
                {
                    // Close is only attempted when Open succeeded; the session is disposed by the
                    // using block either way.
                    if (session.Opened)
                    {
                        session.Close();
                    }
                    session.FileTransferProgress -= OnSessionFileTransferProgress;
                    session.FileTransferred += OnSessionFileTransferred;
                    session.Failed -= OnSessionFailed;
                }
            }
            return retval;
        }

        #region Events        

        private void OnSessionFailed(object sender, WinSCP.FailedEventArgs e)
        {
            // Errors are raised with progress 0 and WinSCP's error message.
            StateChanged?.Invoke(this,
                new UwpRemoteClientStateChangedEventArgs(UwpRemoteClientStateChangedEventArgs.States.Error, 0, e.Error.Message));
        }
        private void OnSessionOutputDataReceived(object sender, WinSCP.OutputDataReceivedEventArgs e)
        {
            StateChanged?.Invoke(this, new UwpRemoteClientStateChangedEventArgs(UwpRemoteClientStateChangedEventArgs.States.Feedback, _lastProgress, e.Data));
        }

        private void OnSessionFileTransferProgress(object sender, WinSCP.FileTransferProgressEventArgs e)
        {
            // FileProgress is a fraction of the current file; for example, 0.256 becomes 25.6,
            // which Convert.ToInt32 rounds to 26.
            var progress = Convert.ToInt32(e.FileProgress * 100);

            // Raising an event only when the whole percentage changes limits notifications to at
            // most about one per percent.
            if (_lastProgress == progress)
            {
                return;
            }

            _lastProgress = progress;

            StateChanged?.Invoke(this, new UwpRemoteClientStateChangedEventArgs(UwpRemoteClientStateChangedEventArgs.States.Feedback, _lastProgress, ""));
        }

        private void OnSessionFileTransferred(object sender, WinSCP.TransferEventArgs e)
        {
            var error = string.Empty;

            // The message stays empty when the transfer succeeded, and Terminated with 100 is
            // raised for each transferred file either way.
            if (e?.Error != null && !string.IsNullOrEmpty(e.Error.Message))
            {
                error = e.Error.Message;
            }

            StateChanged?.Invoke(this, new UwpRemoteClientStateChangedEventArgs(UwpRemoteClientStateChangedEventArgs.States.Terminated, 100, error));
        }


        #endregion
        #region Send Event

        public event EventHandler<UwpRemoteClientSendEventArgs> Send;

        /// <summary>
        /// Raises Send with Feedback, 0 and an empty message; the upload methods raise
        /// StateChanged, not Send.
        /// </summary>
        public void ResetSend()
        {
            Send?.Invoke(this, new UwpRemoteClientSendEventArgs(UwpRemoteClientSendEventArgs.States.Feedback, 0, ""));
        }
        #endregion
        #region StateChanged Event

        public event EventHandler<UwpRemoteClientStateChangedEventArgs> StateChanged;

        #endregion
    }
}
