// Stand-in for WinSCP's results, listings and event arguments (the library is not served by NuGet): only the members the callers use.
using System;
using System.Collections.Generic;

namespace WinSCP
{
    public sealed class TransferEventArgs : EventArgs
    {
        public string FileName { get; internal set; }
        public string Destination { get; internal set; }
        public Exception Error { get; internal set; }
    }

    public sealed class TransferOperationResult
    {
        public List<TransferEventArgs> Transfers { get; } = new List<TransferEventArgs>();
        public List<Exception> Failures { get; } = new List<Exception>();
        public bool IsSuccess => Failures.Count == 0;

        /// <summary>Throws the first failure, if any.</summary>
        public void Check()
        {
            if (!IsSuccess)
                throw new InvalidOperationException(Failures[0].Message, Failures[0]);
        }
    }

    public sealed class RemoteFileInfo
    {
        public string Name { get; internal set; }
        public long Length { get; internal set; }
        public string FilePermissions { get; internal set; }
        public DateTime LastWriteTime { get; internal set; }
    }

    public sealed class RemoteDirectoryInfo
    {
        public List<RemoteFileInfo> Files { get; } = new List<RemoteFileInfo>();
    }

    public sealed class FailedEventArgs : EventArgs
    {
        public Exception Error { get; internal set; }
    }

    public sealed class OutputDataReceivedEventArgs : EventArgs
    {
        public string Data { get; internal set; }
        /// <summary>True when the line came from the command's error output.</summary>
        public bool Error { get; internal set; }
    }

    public sealed class FileTransferProgressEventArgs : EventArgs
    {
        /// <summary>Share of the current file transferred, 0 to 1.</summary>
        public double FileProgress { get; internal set; }
    }
}
