// Controller stand-in: disaster recovery. A backup is a zip it makes of what it holds (its configurations, or for a
// fast backup the active one alone, with the active name and the parameters changed since) in its SD card or USB
// stick, the folders sd and usb of its SFTP root (/mnt/sd and /mnt/usb to the tool), which it lists and restores from;
// diskuser copies backups there from the PC (sftp.sh). Also the backup and remote-server passwords, the pre-shared key,
// and on SxTOOL's link the Ethernet addresses and the changed parameters. It reaches no remote server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Utilities;
using Org.BouncyCastle.Security;

namespace FENTATIA.Controller
{
    internal partial class Controller
    {
        private static readonly string[] Devices = { "sd", "usb" };
        private readonly List<JObject> _backupLog = new List<JObject>();
        private string _backupPassword = "";
        private string _ftpPassword = "";
        private string _preSharedKey;
        private JObject _plan;
        private Timer _planTimer;

        /// <summary>
        /// Answers a disaster recovery request, or the Ethernet addresses or changed parameters task; false for any other.
        /// Replies carry the request's body with the answer's fields set, in the wire names of 016's message bodies.
        /// </summary>
        private bool AnswerRecovery(Link link, string type, JObject body, JObject msg)
        {
            lock (_lock)
            {
                switch (type)
                {
                    case "DisasterRecoveryGetStorageSpace":
                        // s, st, su, sa for the SD card, u... for the USB stick, in MB; each there while its folder is.
                        body["r"] = true;
                        for (var device = 0; device < 2; device++)
                        {
                            var key = Devices[device].Substring(0, 1);
                            var there = Directory.Exists(Folder(device));
                            var disk = there ? new DriveInfo(Folder(device)) : null;
                            body[key] = there;
                            body[key + "t"] = there ? (int)(disk.TotalSize >> 20) : 0;
                            body[key + "u"] = there ? (int)((disk.TotalSize - disk.AvailableFreeSpace) >> 20) : 0;
                            body[key + "a"] = there ? (int)(disk.AvailableFreeSpace >> 20) : 0;
                        }
                        break;
                    case "DisasterRecoverySetPassword":
                    case "DisasterRecoveryGetPassword":
                        if (type == "DisasterRecoverySetPassword") _backupPassword = (string)body["p"] ?? "";
                        body["s"] = BackupSerial;
                        body["p"] = _backupPassword;
                        body["r"] = true;
                        break;
                    case "DisasterRecoveryGetBackupEstimation":
                        // Sizes in KB; a backup here ends within the minute. No schedule and no remote server are set.
                        var active = _active == null ? null : new FileInfo(Path.Combine(_store, _active));
                        body["s"] = (int)((Directory.GetFiles(_store).Sum(f => new FileInfo(f).Length) + 1023) >> 10);
                        body["fs"] = (int)(((active?.Length ?? 0) + 1023) >> 10);
                        body["t"] = body["ft"] = body["st"] = body["nu"] = 0;
                        body["pd"] = _plan?["pd"] ?? "";
                        body["pt"] = _plan?["pt"] ?? "";
                        body["pe"] = _plan?["pe"] ?? false;
                        body["re"] = false;
                        body["r"] = true;
                        break;
                    case "DisasterRecoveryGetOperationRunning":
                        // A backup or restore ends before its reply (a planned one holds the requests while it runs):
                        // none (0) runs when asked.
                        body["o"] = 0;
                        body["r"] = true;
                        break;
                    case "DisasterRecoveryGetRecoveryList":
                        var folder = Folder(Array.IndexOf(new[] { "MicroSd", "Usb" }, (string)body["StorageTypeStr"]));
                        var files = Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles().OrderBy(f => f.Name).ToList() : null;
                        body["RecoveryListMap"] = JToken.FromObject(files?.Select(f => new
                        {
                            F = "/mnt/" + Path.GetFileName(folder) + "/" + f.Name,
                            S = (int)f.Length,
                            D = (int)new DateTimeOffset(f.LastWriteTimeUtc).ToUnixTimeSeconds(),
                        }) ?? Enumerable.Empty<object>());
                        body["Success"] = files != null;
                        break;
                    case "DisasterRecoveryBackupExecute":
                        // A planned date and time keep the backup for then; without them it runs now.
                        if ((string)body["pd"] is { Length: > 0 } date)
                            body["r"] = Plan((int)body["d"], date, (string)body["pt"], (string)body["p"]);
                        else
                            body["r"] = Backup((int)body["d"], (bool)body["f"], (string)body["p"]) == null;
                        break;
                    case "DisasterRecoveryBackupAbort":
                        // Nothing runs past its reply; a planned backup not yet made is dropped.
                        _planTimer?.Dispose();
                        if (_plan != null && !(bool)_plan["pe"]) _plan = null;
                        body["r"] = true;
                        break;
                    case "DisasterRecoveryRestoreExecute":
                        body["r"] = !(bool)body["s"] && Restore((int)body["d"], Path.GetFileName((string)body["f"]), (string)body["p"]) == null;
                        break;
                    case "DisasterRecoveryPrepareStorageSpace":
                        // Writable (w) lets diskuser copy a backup in; else the folder is read-only to it again.
                        var storage = Folder((int)body["d"]);
                        if (Directory.Exists(storage)) File.SetUnixFileMode(storage, (UnixFileMode)((bool)body["w"] ? 0b111_111_111 : 0b111_101_101));
                        body["r"] = Directory.Exists(storage);
                        break;
                    case "DisasterRecoveryGetBackupLog":
                    case "DisasterRecoveryGetBackupLogRun":
                        // The log of the operations ended, newest first; the run log of the one running is empty, as
                        // none runs when asked.
                        body["BackupLogList"] = type.EndsWith("Run") ? new JArray() : new JArray(_backupLog);
                        body["Success"] = true;
                        break;
                    case "DisasterRecoveryGeneratePreSharedKey":
                        // The public half of the key it would log in to a remote server with; n asks for a new one.
                        if ((bool)body["n"] || _preSharedKey == null)
                        {
                            var keys = new Ed25519KeyPairGenerator();
                            keys.Init(new Ed25519KeyGenerationParameters(new SecureRandom()));
                            _preSharedKey = "ssh-ed25519 " + Convert.ToBase64String(OpenSshPublicKeyUtilities.EncodePublicKey(keys.GenerateKeyPair().Public)) + " controller";
                        }
                        body["f"] = "backup_id_key.pub";
                        body["k"] = _preSharedKey;
                        body["r"] = true;
                        break;
                    case "DisasterRecoveryFtpServerPasswordSave":
                        _ftpPassword = (string)body["p"] ?? "";
                        body["r"] = true;
                        break;
                    case "DisasterRecoveryFtpServerPasswordGet":
                        // No remote server is set (type None); its password is the one saved.
                        body["rs"] = 0;
                        body["ip"] = body["dir"] = body["usr"] = "";
                        body["po"] = 0;
                        body["psw"] = _ftpPassword;
                        body["r"] = true;
                        break;
                    case "TaskMessage" when (string)body["SystemName"] == "GetEthAddresses":
                        // The address it listens on (Program.cs).
                        body["Token"] = new JObject { ["TokenType"] = "GetEthAddressesOutputToken", ["ErrorCode"] = 0, ["ErrorInfo"] = "",
                            ["MacAddress"] = Mac, ["IpAddress"] = IPAddress.Loopback.ToString() };
                        break;
                    case "TaskMessage" when (string)body["SystemName"] == "GetParameters":
                        // The parameters changed since the active configuration, each value as the JSON the tool sent.
                        body["Token"] = new JObject { ["TokenType"] = "GetParametersOutputToken", ["ErrorCode"] = 0, ["ErrorInfo"] = "",
                            ["Params"] = new JArray(_changed.Select(p => new JObject { ["Id"] = p.Key, ["Value"] = p.Value.ToString(Formatting.None) })) };
                        break;
                    default:
                        return false;
                }
            }
            link.Send(type, body, msg);
            return true;
        }

        // The SD card (0) and the USB stick (1): folders sd and usb beside configuration/; null for any other device.
        private string Folder(int device) => device == 0 || device == 1 ? Path.Combine(Path.GetDirectoryName(_sent), Devices[device]) : null;

        // The serial that its system info tells, which names its backups.
        private string BackupSerial => (string)JObject.FromObject(SystemInfo())["sn"] ?? "";

        // Its clock, which names the backups and times a planned one.
        private DateTime BackupTime() => TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, Zone()) + _clockOffset;

        // The tool leaves the password empty where the backup password stands for it (the disaster-recovery window).
        private string Hash(string password) =>
            Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(string.IsNullOrEmpty(password) ? _backupPassword : password)));

        /// <summary>
        /// A backup: UWPBACKUP_serial_date_time.bck, a zip of the stored configurations (a fast one: the active one) under
        /// configurations/, and backup.json with the active one's name, the changed parameters and the password's hash.
        /// Null when done, else why not.
        /// </summary>
        private string Backup(int device, bool fast, string password)
        {
            var name = "UWPBACKUP_" + BackupSerial + "_" + BackupTime().ToString("yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture) + ".bck";
            return Run(fast ? "FastBackup" : "Backup", device, name, () =>
            {
                using var zip = ZipFile.Open(Path.Combine(Folder(device), name), ZipArchiveMode.Create);
                foreach (var file in Directory.GetFiles(_store).Where(f => !fast || Path.GetFileName(f) == _active))
                    zip.CreateEntryFromFile(file, "configurations/" + Path.GetFileName(file));
                using var writer = new StreamWriter(zip.CreateEntry("backup.json").Open());
                writer.Write(new JObject { ["Active"] = _active, ["Changed"] = JToken.FromObject(ChangedParameters()), ["Password"] = Hash(password) });
                return null;
            });
        }

        /// <summary>
        /// A restore puts a backup back: its configurations among the available ones, its active one activated and the
        /// parameters changed then. The password must be the one it was made with.
        /// </summary>
        private string Restore(int device, string name, string password) => Run("Restore", device, name, () =>
        {
            using var zip = ZipFile.OpenRead(Path.Combine(Folder(device), name));
            using var reader = new StreamReader(zip.GetEntry("backup.json")?.Open() ?? throw new InvalidDataException(name + " is no backup"));
            var backup = JObject.Parse(reader.ReadToEnd());
            if ((string)backup["Password"] != Hash(password)) return "wrong password";
            foreach (var entry in zip.Entries.Where(e => e.FullName.StartsWith("configurations/")))
                entry.ExtractToFile(Path.Combine(_store, entry.Name), true);
            var error = (string)backup["Active"] is string active ? Activate(active) : null;
            _changed.Clear();
            foreach (var changed in backup["Changed"]) _changed[(int)changed["I"]] = (JObject)changed["S"];
            return error;
        });

        /// <summary>
        /// Runs a backup or restore and logs it: start and end (epoch), operation, file, size, progress, how it ended
        /// (End or Error), why, and the storage.
        /// </summary>
        private string Run(string operation, int device, string name, Func<string> work)
        {
            if (Folder(device) == null) return "no storage " + device;
            var path = Path.Combine(Folder(device), name);
            var start = Now;
            string error;
            try { error = work(); }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is JsonException || e is UnauthorizedAccessException)
            {
                error = e.Message;
            }
            _backupLog.Insert(0, new JObject { ["S"] = start.ToString(), ["F"] = Now.ToString(), ["O"] = operation, ["N"] = "/mnt/" + Devices[device] + "/" + name,
                ["Z"] = (File.Exists(path) ? new FileInfo(path).Length : 0).ToString(), ["P"] = "100", ["T"] = error == null ? "End" : "Error",
                ["E"] = error ?? "", ["R"] = "/mnt/" + Devices[device] });
            return error;
        }

        /// <summary>A planned backup, made at its date and time on its clock; it then reads as executed.</summary>
        private bool Plan(int device, string date, string time, string password)
        {
            if (Folder(device) == null) return false;
            var at = DateTime.ParseExact(date + " " + time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            var plan = _plan = new JObject { ["pd"] = date, ["pt"] = time, ["pe"] = false };
            _planTimer?.Dispose();
            _planTimer = new Timer(_ =>
            {
                lock (_lock)
                {
                    Backup(device, false, password);
                    plan["pe"] = true;
                }
            }, null, at > BackupTime() ? at - BackupTime() : TimeSpan.Zero, Timeout.InfiniteTimeSpan);
            return true;
        }
    }
}
