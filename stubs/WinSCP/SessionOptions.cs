// Stand-in for WinSCP's SessionOptions and TransferOptions (the library is not served by NuGet): only the members the callers use.
using System;
using System.Collections.Generic;

namespace WinSCP
{
    public enum Protocol { Sftp }

    public enum TransferMode { Binary }

    public enum TransferResumeSupportState { Off }

    public enum SshHostKeyPolicy { Check, GiveUpSecurityAndAcceptAny, AcceptNew }

    public sealed class SessionOptions
    {
        internal readonly Dictionary<string, string> RawSettings = new Dictionary<string, string>();

        public Protocol Protocol { get; set; }
        public string HostName { get; set; }
        public int PortNumber { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string SshPrivateKeyPath { get; set; }
        /// <summary>Check trusts only a host key already known; AcceptNew also learns the key of a host not yet known.</summary>
        public SshHostKeyPolicy SshHostKeyPolicy { get; set; }

        /// <summary>As in WinSCP, the same as SshHostKeyPolicy GiveUpSecurityAndAcceptAny (false: Check).</summary>
        public bool GiveUpSecurityAndAcceptAnySshHostKey
        {
            get => SshHostKeyPolicy == SshHostKeyPolicy.GiveUpSecurityAndAcceptAny;
            set => SshHostKeyPolicy = value ? SshHostKeyPolicy.GiveUpSecurityAndAcceptAny : SshHostKeyPolicy.Check;
        }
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
