// Stand-in for WinSCP's SessionOptions and TransferOptions (the library is not served by NuGet): only the members the callers use.
using System;
using System.Collections.Generic;

namespace WinSCP
{
    public enum Protocol { Sftp }

    public enum TransferMode { Binary }

    public enum TransferResumeSupportState { Off }

    public sealed class SessionOptions
    {
        internal readonly Dictionary<string, string> RawSettings = new Dictionary<string, string>();

        public Protocol Protocol { get; set; }
        public string HostName { get; set; }
        public int PortNumber { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string SshPrivateKeyPath { get; set; }
        public bool GiveUpSecurityAndAcceptAnySshHostKey { get; set; }
        public TimeSpan Timeout { get; set; }

        /// <summary>Kept only: the settings tune WinSCP's own engine, which SSH.NET replaces here.</summary>
        public void AddRawSettings(string setting, string value)
        {
            RawSettings[setting] = value;
        }
    }

    public sealed class TransferResumeSupport
    {
        public TransferResumeSupportState State { get; set; }
    }

    public sealed class TransferOptions
    {
        public TransferMode TransferMode { get; set; }
        public TransferResumeSupport ResumeSupport { get; } = new TransferResumeSupport();
    }
}
