// Controller stand-in: what the controller holds (its uuid, the configurations it was sent, the active one with its
// signals, the parameters changed since, the firmware image, its SD card and USB stick) and its answers to the tool,
// the same on both ports; its settings and password are in Settings.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tls;
using Org.BouncyCastle.Tls.Crypto.Impl.BC;

namespace FENTATIA.Controller
{
    internal partial class Controller
    {
        // Its part number: not a secure edition, whose part number ends in "SE".
        private const string PartNumber = "CONTROLLER-STAND-IN";
        private readonly string _sent;
        private readonly string _incoming;
        private readonly string _keys;
        private readonly string _store;
        private readonly string _sd;
        private readonly string _usb;
        private readonly object _lock = new object();
        private readonly int _startedAt = Now;
        private readonly SortedDictionary<int, JObject> _signals = new SortedDictionary<int, JObject>();
        private readonly SortedDictionary<int, JObject> _changed = new SortedDictionary<int, JObject>();
        private string _active;
        private int _activatedAt;
        private string _firmware = "";

        public Controller(string dir)
        {
            _sent = Path.Combine(dir, "sftp", "configuration");
            _incoming = Path.Combine(dir, "sftp", "incoming");
            _keys = Path.Combine(dir, "keys");
            _store = Path.Combine(dir, "store");
            // The SD card and the USB stick are inserted while their folders are there.
            _sd = Path.Combine(dir, "sftp", "sd");
            _usb = Path.Combine(dir, "sftp", "usb");
            Directory.CreateDirectory(_keys);
            Directory.CreateDirectory(_store);
            Directory.CreateDirectory(_sd);
            Directory.CreateDirectory(_usb);
            _key = FactoryKey;
            // The firmware upload logs in as fwupdate with the project's key (017 CtrlManager/FwUpgrade).
            File.Copy(Path.Combine(AppContext.BaseDirectory, "fwupdate_id_key.pub"), Path.Combine(_keys, "fwupdate"), true);
            File.WriteAllText(Path.Combine(_keys, "configurationuser"), "");
        }

        public string Uuid { get; } = Guid.NewGuid().ToString();

        private static int Now => (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>
        /// The plain port greets with the link's kind (1: not secure, so the factory password needs no change
        /// first) and the uuid with 1 while the factory password is in use (0 once changed); then it answers
        /// as the TLS port does (SxTOOL's requests); the tool's pings need no answer.
        /// </summary>
        public void ServePlain(Stream stream)
        {
            var link = new Link(stream);
            link.Send("log", new { level = "INFO", usrmsg = "1", sysmsg = "unsecure_connection" });
            link.Send("log", new { level = "INFO", usrmsg = Uuid + (_key.SequenceEqual(FactoryKey) ? ";1" : ";0"), sysmsg = "uuid" });
            Serve(link);
        }

        /// <summary>
        /// The TLS port: the key is PBKDF2-SHA256 of the password salted with the uuid, as the tool derives it.
        /// </summary>
        public void ServeTls(Stream stream)
        {
            var tls = new TlsServerProtocol(stream);
            // A copy: the handshake wipes the key it is given.
            tls.Accept(new PskTlsServer(new BcTlsCrypto(new SecureRandom()), new Identities((byte[])_key.Clone())));
            Serve(new Link(tls.Stream));
            tls.Close();
        }

        /// <summary>
        /// Answers each request of the link until the tool closes it or the controller restarts. While live is on,
        /// the state held is pushed every second.
        /// </summary>
        private void Serve(Link link)
        {
            new Thread(() =>
            {
                while (link.Open)
                {
                    Thread.Sleep(1000);
                    if (link.Live && link.Open) PushLive(link);
                }
            }) { IsBackground = true }.Start();

            foreach (var msg in link.Receive())
                if (!Answer(link, msg))
                {
                    // It restarts a second after its answer, which ends the link.
                    Thread.Sleep(1000);
                    break;
                }
            link.Open = false;
        }

        /// <summary>One request, from either port, and its answer; false when the controller restarts, which ends the link.</summary>
        private bool Answer(Link link, JObject msg)
        {
            var type = (string)msg["type"];
            var body = msg["body"] as JObject ?? new JObject();
            string error;
            Console.WriteLine("< " + type);
            switch (type)
            {
                case "LiveConfigurationDownloadManageSftpKey":
                    // Operation 0 authorizes the tool's one-time public key for configurationuser, 1 withdraws it.
                    var key = (int)body["Operation"] == 0 ? Encoding.UTF8.GetString(Convert.FromBase64String((string)body["PublicKey"])) + "\n" : "";
                    File.WriteAllText(Path.Combine(_keys, "configurationuser"), key);
                    link.Send(type, new { Operation = body["Operation"], Executed = true }, msg);
                    break;
                case "ToolPrepareConfigurationFile":
                    error = PrepareConfigurationFile((int)body["FileAction"], Path.GetFileName((string)body["ConfigurationFileName"]));
                    link.Send(type, new { Executed = error == null, ConfigurationFileName = body["ConfigurationFileName"], FileAction = body["FileAction"], ErrCode = error == null ? 0 : 1, ErrMsg = error ?? "" }, msg);
                    break;
                case "TaskMessage" when (string)body.SelectToken("Token.TokenType") == "ActivationStartToken":
                    error = Activate(Path.GetFileName((string)body["Token"]["FileName"]));
                    link.Send(type, new { SystemName = "Activation", Token = new { TokenType = "ActivationEndToken", ErrorCode = error == null ? 0 : 1, ErrorInfo = error ?? "" } }, msg);
                    break;
                case "LiveCommand":
                    link.Live = (bool)body["OnOff"];
                    if (link.Live) PushLive(link);
                    break;
                case "LiveCommandJson":
                    lock (_lock) _changed[(int)body["ParameterId"]] = JObject.Parse((string)body["Json"]);
                    break;
                case "LiveNotifyChangedParameters":
                    link.Send(type, new { MapCP = ChangedParameters() }, msg);
                    break;
                case "LiveConnectionInfo":
                    link.Send(type, ConnectionInfo(link.Live), msg);
                    break;
                case "LiveSystemInfo":
                    link.Send(type, SystemInfo(), msg);
                    break;
                case "ToolPrepareFirmwareUpgrade":
                    // Room for the image that comes to incoming/ as fwupdate.
                    foreach (var file in Directory.GetFiles(_incoming)) File.Delete(file);
                    link.Send(type, new { Executed = true, ErrCode = 0, ErrMsg = "" }, msg);
                    break;
                case "ToolStartFirmwareUpgrade":
                    var image = Path.GetFileName((string)body["FirmwareFileName"]);
                    var found = File.Exists(Path.Combine(_incoming, image));
                    link.Send(type, new { Executed = found, FirmwareFileName = image, ErrCode = found ? 0 : 1, ErrMsg = found ? "" : "no image " + image }, msg);
                    if (found)
                    {
                        lock (_lock) _firmware = image;
                        link.Send("ToolFirmwareUpgradeFeedback", new { Executed = true, ErrorCode = "" });
                    }
                    break;
                case "ToolGetDateTime":
                    link.Send(type, Clock(), msg);
                    break;
                case "ToolSetDateTime":
                    SetClock(body);
                    link.Send(type, Clock(), msg);
                    break;
                case "ToolGetNetworkSettings":
                case "ToolGetDynDns":
                case "ToolGetHttpsSettings":
                case "ToolGetAclSettings":
                    link.Send(type, Setting(type.Substring(7)), msg);
                    break;
                case "ToolSetNetworkSettings":
                case "ToolSetDynDns":
                case "ToolSetHttpsSettings":
                case "ToolSetAclSettings":
                    lock (_lock) _settings[type.Substring(7)] = body;
                    link.Send(type, new JObject(body) { ["Executed"] = true, ["WrongPassword"] = false, ["ProtectedWithPassword"] = false }, msg);
                    break;
                case "ToolChangeProtection":
                    var changed = ChangePassword((string)body["Password"], (string)body["NewPassword"]);
                    link.Send(type, new { Executed = changed, WrongPassword = !changed }, msg);
                    break;
                case "ToolHardwareReset":
                    link.Send(type, new { Executed = true, WrongPassword = false, ProtectedWithPassword = false }, msg);
                    return false;
                case "ToolResetConfiguration":
                    ResetConfiguration();
                    link.Send(type, new { Executed = true }, msg);
                    return false;
                case "ToolFactoryReset":
                    FactoryReset();
                    link.Send(type, new { Executed = true }, msg);
                    return false;
                case "GetResetDbStatus":
                    // It keeps no history, events or alarms: a reset is over once asked, so none is ever running.
                    link.Send(type, new { s = false }, msg);
                    break;
                case "ToolResetDb":
                    link.Send(type, new JObject(body) { ["Executed"] = true }, msg);
                    break;
                case "LiveGetProtection":
                    link.Send(type, Protection(false, false, 0), msg);
                    break;
                case "TaskMessage" when (string)body.SelectToken("Token.TokenType") == "SetProtectionRule":
                    // Answered with the protection it leaves, as the protection request is.
                    var right = SetProtection((JObject)body["Token"]);
                    link.Send("LiveGetProtection", Protection(!right, false, (int)body["Token"]["Action"]), msg);
                    break;
                case "LiveResetWebPassword":
                    // Its web server's two accounts go back to their factory passwords; it serves no pages.
                    var reply = Protection(false, CommandsLocked, 0);
                    reply["UserName"] = body["UserName"];
                    reply["Executed"] = !CommandsLocked && ((string)body["UserName"] == "admin" || (string)body["UserName"] == "user");
                    link.Send(type, reply, msg);
                    break;
                case "LiveResetConfiguration":
                case "LiveFactoryReset":
                    if (CommandsLocked)
                    {
                        link.Send(type, Protection(false, true, 0), msg);
                        break;
                    }
                    if (type == "LiveFactoryReset") FactoryReset();
                    else ResetConfiguration();
                    link.Send(type, Protection(false, false, 0), msg);
                    return false;
                default:
                    // Disaster recovery and SxTOOL's tasks (Recovery.cs); what needs a bus, its modules or an outside
                    // server stays unanswered.
                    AnswerRecovery(link, type, body, msg);
                    break;
            }
            return true;
        }

        /// <summary>
        /// FileAction 0 (write) moves the file sent to /configuration into the available configurations,
        /// 1 (read) puts the active configuration in /configuration for the tool to fetch, 2 empties /configuration.
        /// </summary>
        private string PrepareConfigurationFile(int action, string name)
        {
            lock (_lock)
            {
                switch (action)
                {
                    case 0:
                        if (!File.Exists(Path.Combine(_sent, name))) return "no file " + name;
                        File.Move(Path.Combine(_sent, name), Path.Combine(_store, name), true);
                        return null;
                    case 1:
                        if (_active == null) return "no configuration";
                        File.Copy(Path.Combine(_store, _active), Path.Combine(_sent, _active), true);
                        // A read left half done must not keep configurationuser from sending this name again.
                        File.SetUnixFileMode(Path.Combine(_sent, _active), (UnixFileMode)0b110_110_110);
                        return null;
                    default:
                        foreach (var file in Directory.GetFiles(_sent)) File.Delete(file);
                        return null;
                }
            }
        }

        /// <summary>
        /// An available configuration becomes the active one: the signals of its sub-projects (installation.json)
        /// start at rest, and the parameters changed under the previous one are dropped.
        /// </summary>
        private string Activate(string name)
        {
            var signals = new List<int>();
            try
            {
                using var zip = ZipFile.OpenRead(Path.Combine(_store, name));
                foreach (var entry in zip.Entries.Where(e => e.Name == "installation.json"))
                {
                    using var reader = new StreamReader(entry.Open());
                    signals.AddRange(JObject.Parse(reader.ReadToEnd()).SelectTokens("$['Modules','Functions'].*.Signals")
                        .SelectMany(s => ((JObject)s).Properties()).Select(p => int.Parse(p.Name)));
                }
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is JsonException)
            {
                return e.Message;
            }

            lock (_lock)
            {
                _active = name;
                _activatedAt = Now;
                _signals.Clear();
                foreach (var id in signals) _signals[id] = new JObject { ["V"] = "0", ["S"] = 0 };
                _changed.Clear();
            }
            return null;
        }

        private void PushLive(Link link)
        {
            link.Send("LiveConnectionInfo", ConnectionInfo(true));
            link.Send("LiveSystemInfo", SystemInfo());
            lock (_lock)
            {
                link.Send("LiveNotifySignals", new { MapS = _signals.Select(s => new { I = s.Key, T = _activatedAt, S = s.Value }).ToList() });
                link.Send("LiveNotifyParameters", new { MapP = ChangedParameters() });
            }
        }

        private object ChangedParameters()
        {
            lock (_lock) return _changed.Select(p => new { I = p.Key, S = p.Value }).ToList();
        }

        // Task flag 1: live on.
        private object ConnectionInfo(bool live)
        {
            lock (_lock) return new { tf = live ? 1 : 0, fw = _firmware, un = _startedAt, uc = _activatedAt };
        }

        private object SystemInfo()
        {
            lock (_lock) return new { pn = PartNumber, sn = Uuid, mac = Mac, ver = _firmware, lan = true, sd = Directory.Exists(_sd), usb = Directory.Exists(_usb) };
        }

        /// <summary>The tool presents itself as FENTATIA_TOOL.</summary>
        private class Identities : TlsPskIdentityManager
        {
            private readonly byte[] _psk;

            public Identities(byte[] psk)
            {
                _psk = psk;
            }

            public byte[] GetHint() => null;

            public byte[] GetPsk(byte[] identity) => Encoding.ASCII.GetString(identity) == "FENTATIA_TOOL" ? _psk : null;
        }
    }
}
