// Controller stand-in: the settings the tool sets and gets back (clock, network, DynDNS, HTTP, ACL), its password
// and SxTOOL's protection, and the resets that drop them. Kept in memory: each get returns what the last set stored,
// or the factory state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace FENTATIA.Controller
{
    internal partial class Controller
    {
        // Protection flag 4: controller commands (the resets) need the password; flag 32768: changes enabled (unlocked).
        private const int ProtectCommands = 4;
        private const int Unlocked = 32768;
        // The key of the TLS port, which the password change replaces (the tool sends keys, not passwords).
        private byte[] _key;
        // Network, DynDns, HttpsSettings, AclSettings: the body of the last set.
        private readonly Dictionary<string, JObject> _settings = new Dictionary<string, JObject>();
        // SxTOOL's protection: the MD5 of its password ("" none) and its flags.
        private string _protectionPassword = "";
        private int _protectionFlags;

        private byte[] FactoryKey => Rfc2898DeriveBytes.Pbkdf2(Encoding.ASCII.GetBytes("admin"), Encoding.ASCII.GetBytes(Uuid), 9376, HashAlgorithmName.SHA256, 32);

        private bool CommandsLocked
        {
            get { lock (_lock) return (_protectionFlags & ProtectCommands) != 0 && (_protectionFlags & Unlocked) == 0; }
        }

        private static int Epoch(DateTime time) => (int)(time - DateTime.UnixEpoch).TotalSeconds;

        /// <summary>Its clock as the plain side keeps it: zone, UTC and local time (epoch seconds), NTP.</summary>
        private object Clock()
        {
            lock (_lock)
                return new { TimeZone = _zone, TimeUtc = Epoch(DateTime.UtcNow + _clockOffset), TimeLocal = Epoch(TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, Zone()) + _clockOffset),
                    NtpEnable = _ntpActive, NtpServers = _ntpServers };
        }

        /// <summary>A zone given is taken; NTP on takes its servers and the real time, else a time given (not 0) is set.</summary>
        private void SetClock(JObject body)
        {
            lock (_lock)
            {
                if (!string.IsNullOrEmpty((string)body["TimeZone"])) _zone = (string)body["TimeZone"];
                if ((bool)body["NtpEnable"]) (_ntpActive, _ntpServers, _clockOffset) = (true, body["NtpServers"].ToObject<List<string>>(), TimeSpan.Zero);
                else if ((int)body["TimeUtc"] != 0) (_ntpActive, _clockOffset) = (false, DateTimeOffset.FromUnixTimeSeconds((int)body["TimeUtc"]).UtcDateTime - DateTime.UtcNow);
            }
        }

        /// <summary>A setting as last set, or as it leaves the factory: its address is the one it listens on.</summary>
        private JObject Setting(string kind)
        {
            lock (_lock)
                if (_settings.TryGetValue(kind, out var setting)) return setting;
            switch (kind)
            {
                case "NetworkSettings":
                    var address = NetworkInterface.GetAllNetworkInterfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses).First(a => a.Address.Equals(IPAddress.Loopback));
                    return JObject.FromObject(new { Hostname = Dns.GetHostName(), IsDhcp = false, IpAddress = address.Address.ToString(), SubnetMask = address.IPv4Mask.ToString(),
                        DefaultGateway = "", IsDnsAuto = false, DnsPreferred = "", DnsAlternative = "" });
                case "DynDns":
                    return JObject.FromObject(new { Enabled = false, Provider = "", User = "", Domain = "", Password = "" });
                case "HttpsSettings":
                    return JObject.FromObject(new { HttpsPort = 443, HttpPort = 80, EnableHttp = false });
                default:
                    return JObject.FromObject(new { AclListRules = new List<string>() });
            }
        }

        /// <summary>The old key (hex) must be the one in use; then the new one replaces it.</summary>
        private bool ChangePassword(string oldKey, string newKey)
        {
            lock (_lock)
            {
                if (!string.Equals(oldKey, Convert.ToHexString(_key), StringComparison.OrdinalIgnoreCase)) return false;
                _key = Convert.FromHexString(newKey);
                return true;
            }
        }

        /// <summary>
        /// SxTOOL's protection change (Action bits: 1 flags, 2 unlock, 4 lock, 8 password and flags, 16 remove all), once
        /// the password (MD5) is right or none is set; false when it is wrong.
        /// </summary>
        private bool SetProtection(JObject rule)
        {
            var action = (int)rule["Action"];
            lock (_lock)
            {
                if (_protectionPassword != "" && (string)rule["Password"] != _protectionPassword) return false;
                if ((action & 1) != 0) _protectionFlags = (int)rule["NewProtectionFlags"];
                if ((action & 2) != 0) _protectionFlags |= Unlocked;
                if ((action & 4) != 0) _protectionFlags &= ~Unlocked;
                if ((action & 8) != 0) (_protectionPassword, _protectionFlags) = ((string)rule["NewPassword"], (int)rule["NewProtectionFlags"]);
                if ((action & 16) != 0) (_protectionPassword, _protectionFlags) = ("", 0);
                return true;
            }
        }

        /// <summary>SxTOOL's protection answer: wrong password, refused as protected, the flags, the action done.</summary>
        private JObject Protection(bool wrongPassword, bool refused, int action)
        {
            lock (_lock)
                return JObject.FromObject(new { WrongPassword = wrongPassword, ProtectedWithPassword = refused, ProtectionFlags = _protectionFlags, Action = action });
        }

        /// <summary>The active configuration and the parameters changed under it are dropped.</summary>
        private void ResetConfiguration()
        {
            lock (_lock)
            {
                _active = null;
                _signals.Clear();
                _changed.Clear();
            }
        }

        /// <summary>Also the stored settings, the clock's zone and NTP, the password and the protection go back to the factory's.</summary>
        private void FactoryReset()
        {
            ResetConfiguration();
            lock (_lock)
            {
                _settings.Clear();
                (_zone, _clockOffset, _ntpActive, _ntpServers) = ("Etc/UTC", TimeSpan.Zero, false, new List<string>());
                _key = FactoryKey;
                (_protectionPassword, _protectionFlags) = ("", 0);
            }
        }
    }
}
