// Controller stand-in: the plain command protocol of 005 CommunicationManager (SxTOOL's connection) on port 10000,
// which also takes the TLS clients, told apart by their first byte. A command is framed "ixritor", its length
// (4 bytes) and "end" (016 ByteMessageHelper); inside are 005 DataFormatter fields (a type byte, then the value;
// strings and collections with a 2-byte count). A request is counter, type and revision, then its fields; the reply
// repeats the header, adds a result code (0 done, 2 failed) and the fields the command's DeserializeOptionalParams
// reads. Notifications carry counter 0. A command not served here stays unanswered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace FENTATIA.Controller
{
    internal partial class Controller
    {
        private static readonly byte[] Start = Encoding.ASCII.GetBytes("ixritor");
        // The controller's clock: its time zone and how far it was set from the real time in that zone.
        private string _zone = "Etc/UTC";
        private TimeSpan _clockOffset;
        private bool _ntpActive;
        private List<string> _ntpServers = new List<string>();

        /// <summary>
        /// Port 10000: a TLS client says hello at once (first byte 0x16) and goes to the TLS side; a command client
        /// waits to be told the controller's state, so one that sends nothing within half a second is served too.
        /// </summary>
        public void Serve(NetworkStream stream)
        {
            var first = new byte[1];
            if (stream.Socket.Poll(500000, SelectMode.SelectRead) && stream.Socket.Receive(first, SocketFlags.Peek) == 1 && first[0] == 0x16)
                ServeTls(stream);
            else
                ServeCommands(stream);
        }

        private string Mac => string.Join(":", Guid.Parse(Uuid).ToByteArray().Take(6).Select(b => b.ToString("X2")));

        /// <summary>
        /// On connection the controller tells its network and storage state; then it answers each command, and
        /// while live is on it sends the signals of the active configuration every second.
        /// </summary>
        private void ServeCommands(NetworkStream stream)
        {
            var ip = ((IPEndPoint)stream.Socket.LocalEndPoint).Address.ToString();
            var live = (HashSet<int>)null;
            var open = true;
            void Send(uint counter, int type, int revision, int result, Fields fields = null)
            {
                var body = new Fields().UInt(counter).Int(type).Int(revision).Int(result).Stream;
                fields?.Stream.WriteTo(body);
                var frame = Start.Concat(BitConverter.GetBytes((uint)body.Length)).Concat(body.ToArray()).Concat(Encoding.ASCII.GetBytes("end")).ToArray();
                lock (stream) stream.Write(frame, 0, frame.Length);
            }
            Fields Notify() => new Fields().Str(ip).Str(Mac).Str(Uuid);

            // Internet state (-115): the LAN it is reached on works, there is no modem. Mass storage (-107): the
            // SD card is the disk that holds its configurations.
            Send(0, -115, 0, 0, Notify().Int(1).Int(0));
            var disk = new DriveInfo(Path.GetFullPath(_store));
            Send(0, -107, 0, 0, Notify().Int(1).Bool(true).UInt((uint)(disk.TotalSize / 1024)).UInt((uint)(disk.AvailableFreeSpace / 1024))
                .UInt((uint)((disk.TotalSize - disk.AvailableFreeSpace) / 1024)));
            new Thread(() =>
            {
                while (open)
                {
                    Thread.Sleep(1000);
                    if (live != null && open) Send(0, -104, 0, 0, LiveSignals(Notify(), live));
                }
            }) { IsBackground = true }.Start();

            try
            {
                foreach (var request in Requests(stream))
                {
                    var r = new Reader(request);
                    var (counter, type, revision) = (r.UInt(), r.Int(), r.Int());
                    void Reply(int result, Fields fields = null) => Send(counter, type, revision, result, fields);
                    Console.WriteLine("< command " + type);
                    switch (type)
                    {
                        case 102: // Configuration_Download: name, overwrite, activate, subnets, options, filter, the file, modules
                            var name = Path.GetFileName(r.Str());
                            r.Bool();
                            var activate = r.Bool();
                            r.Int();
                            r.Int();
                            r.Str();
                            var file = r.Bytes();
                            var query = r.Strs();
                            lock (_lock) File.WriteAllBytes(Path.Combine(_store, name), file);
                            var error = activate ? Activate(name) : null;
                            Reply(error == null ? 0 : 2);
                            // It has no bus: every module of the configuration it was to program is not present.
                            if (error == null && activate)
                                Send(0, -101, 0, 0, ConfigurationState(Notify(), name, query));
                            break;
                        case 106: // Configuration_Upload: the configuration of that name
                            var path = Path.Combine(_store, Path.GetFileName(r.Str()));
                            lock (_lock)
                                if (File.Exists(path)) Reply(0, new Fields().Bytes(File.ReadAllBytes(path)));
                                else Reply(2);
                            break;
                        case 200: // Controller_GetInfo
                            Reply(0, Info(ip, live != null));
                            break;
                        case 201: // Controller_HardwareReset: it restarts a second later, which ends the connection
                            Reply(0);
                            Thread.Sleep(1000);
                            return;
                        case 210: // Controller_SetNtpSettings
                            lock (_lock)
                                (_ntpActive, _ntpServers) = (r.Bool(), r.More ? r.Strs() : new List<string>());
                            Reply(0);
                            break;
                        case 212: // Controller_GetHour
                            Reply(0, Hour());
                            break;
                        case 213: // Controller_SetHour: date and time in the time zone given
                            var set = new DateTime((int)r.UInt(), (int)r.UInt(), (int)r.UInt(), (int)r.UInt(), (int)r.UInt(), (int)r.UInt());
                            lock (_lock)
                            {
                                _zone = r.Str();
                                _clockOffset = set - TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, Zone());
                            }
                            Reply(0);
                            break;
                        case 215: // Controller_SystemUpgrade: image name, erase the configurations but the active one, the image
                            var image = Path.GetFileName(r.Str());
                            var erase = r.Bool();
                            Directory.CreateDirectory(_incoming);
                            File.WriteAllBytes(Path.Combine(_incoming, image), r.Bytes());
                            lock (_lock)
                            {
                                _firmware = image;
                                if (erase)
                                    foreach (var old in Directory.GetFiles(_store).Where(f => Path.GetFileName(f) != _active)) File.Delete(old);
                            }
                            Reply(0);
                            // Upgrade states (-108): image received, system upgraded, reboot; the reboot ends the connection.
                            foreach (var state in new[] { 3, 5, 7 }) Send(0, -108, 0, 0, Notify().Int(state).Str(image));
                            Thread.Sleep(1000);
                            return;
                        case 218: // Controller_GetRuntimeInfo: "## PREFIX_n|group" lines, then "name|value" lines
                            lock (_lock)
                                Reply(0, new Fields().Strs(new List<string> { "## PREFIX_0|controller", "uuid|" + Uuid, "uptime|" + (Now - _startedAt),
                                    "configuration|" + _active, "firmware|" + _firmware, "time_zone|" + _zone, "live|" + (live != null ? "on" : "off") }));
                            break;
                        case 400: // LiveFunctions_AddAll: every signal of the active configuration
                            lock (_lock) live = new HashSet<int>(_signals.Keys);
                            Reply(0);
                            break;
                        case 401: // LiveFunctions_Add: the signals of the elements named
                            r.Int();
                            var ids = r.Ints().Select(i => i.ToString()).ToList();
                            lock (_lock)
                                live = new HashSet<int>(_active == null ? Enumerable.Empty<int>() : Elements(_active, "Modules", "Functions")
                                    .Where(e => ids.Contains(e.Name)).SelectMany(e => ((JObject)e.Value["Signals"])?.Properties() ?? Enumerable.Empty<JProperty>())
                                    .Select(p => int.Parse(p.Name)));
                            Reply(0);
                            break;
                        case 404: // LiveFunctions_RemoveAll
                            live = null;
                            Reply(0);
                            break;
                        case 800: // Report_ExecuteAction: a table of its options; it holds no event or history records, so a delete (action 2) is done
                            if (r.Table()["report_action"] == "2") Reply(0);
                            break;
                    }
                }
            }
            finally
            {
                open = false;
            }
        }

        /// <summary>The commands of one connection: each frame's content, until the tool closes it.</summary>
        private static IEnumerable<byte[]> Requests(Stream stream)
        {
            var buffer = new List<byte>();
            var bytes = new byte[65536];
            int read;
            while ((read = ReadOrEnd(stream, bytes)) > 0)
            {
                buffer.AddRange(bytes.Take(read));
                int at;
                while ((at = IndexOf(buffer, Start)) >= 0 && buffer.Count >= at + 11)
                {
                    var length = (int)BitConverter.ToUInt32(buffer.GetRange(at + 7, 4).ToArray(), 0);
                    if (buffer.Count < at + 11 + length + 3) break;
                    yield return buffer.GetRange(at + 11, length).ToArray();
                    buffer.RemoveRange(0, at + 11 + length + 3);
                }
            }
        }

        private static int ReadOrEnd(Stream stream, byte[] bytes)
        {
            try { return stream.Read(bytes, 0, bytes.Length); }
            catch (IOException) { return 0; }
        }

        private static int IndexOf(List<byte> buffer, byte[] pattern)
        {
            for (var i = 0; i + pattern.Length <= buffer.Count; i++)
                if (pattern.Select((b, j) => buffer[i + j] == b).All(x => x)) return i;
            return -1;
        }

        private TimeZoneInfo Zone()
        {
            try { return TimeZoneInfo.FindSystemTimeZoneById(_zone); }
            catch (Exception e) when (e is TimeZoneNotFoundException || e is InvalidTimeZoneException) { return TimeZoneInfo.Utc; }
        }

        /// <summary>Its clock: date and time, UTC offset and daylight saving (hours), time zone.</summary>
        private Fields Hour()
        {
            lock (_lock)
            {
                var zone = Zone();
                var now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, zone) + _clockOffset;
                return new Fields().UInt((uint)now.Year).UInt((uint)now.Month).UInt((uint)now.Day).UInt((uint)now.Hour).UInt((uint)now.Minute)
                    .UInt((uint)now.Second).Int((int)zone.BaseUtcOffset.TotalHours).Int(zone.IsDaylightSavingTime(now) ? 1 : 0).Str(_zone);
            }
        }

        /// <summary>
        /// Name, MAC, serial, versions (the firmware image it was last sent), network, NTP, DNS, DDNS, protection,
        /// live, actions required, and the active configuration: its GUID and its description (the document the tool
        /// reads back: GUID and file name, one a line), modem address, disaster-recovery operation.
        /// </summary>
        private Fields Info(string ip, bool live)
        {
            lock (_lock)
            {
                var guid = _active == null ? "" : Path.GetFileNameWithoutExtension(_active);
                var info = _active == null ? "" : $"<global>\n<guid>{guid}</guid>\n<filename>{Convert.ToBase64String(Encoding.UTF8.GetBytes(_active))}</filename>\n</global>";
                return new Fields().Str("").Str(Mac).Str(Uuid).Str("").Str(_firmware).Str(_firmware).Str(ip).Str("").Str("").Bool(false).Str("")
                    .Bool(_ntpActive).Strs(_ntpServers).Int(0).Strs(new List<string>()).Bool(false).Str("").Str("").Str("").Str("")
                    .Int(0).Bool(live).UInt(0).Str(guid).Str(info).Str("").Int(0);
            }
        }

        /// <summary>Configuration completed (7): each module of its sub-projects (or of those asked for) not present (4).</summary>
        private Fields ConfigurationState(Fields fields, string name, List<string> query)
        {
            var modules = Elements(name, "Modules").Where(m => query.Count == 0 || query.Contains(m.Name)).Select(m => int.Parse(m.Name)).ToList();
            fields.Int(7).Int(modules.Count);
            foreach (var module in modules) fields.Int(module).Int(1).Int(4).Ints(new List<int>()).Table();
            return fields;
        }

        /// <summary>The elements (by id) of those kinds in the sub-projects (installation.json) of a configuration held.</summary>
        private List<JProperty> Elements(string name, params string[] kinds)
        {
            var elements = new List<JProperty>();
            using var zip = ZipFile.OpenRead(Path.Combine(_store, name));
            foreach (var entry in zip.Entries.Where(e => e.Name == "installation.json"))
            {
                using var reader = new StreamReader(entry.Open());
                var installation = JObject.Parse(reader.ReadToEnd());
                elements.AddRange(kinds.SelectMany(k => ((JObject)installation[k])?.Properties() ?? Enumerable.Empty<JProperty>()));
            }
            return elements;
        }

        /// <summary>The signals held (those live was asked for), each as a base signal (type 0) with its value and state.</summary>
        private Fields LiveSignals(Fields fields, HashSet<int> live)
        {
            lock (_lock)
            {
                var signals = _signals.Where(s => live.Contains(s.Key)).ToList();
                fields.Str(_active == null ? "" : Path.GetFileNameWithoutExtension(_active)).UInt((uint)signals.Count);
                foreach (var s in signals)
                    fields.Int(s.Key).Int(0).Int(0).Str("").Double(double.Parse((string)s.Value["V"], CultureInfo.InvariantCulture)).Int(0).Int(1)
                        .Str(Now.ToString()).Str(_activatedAt.ToString()).Int((int)s.Value["S"]).Int(0).Table();
                return fields;
            }
        }

        /// <summary>Fields written as 005's DataFormatter writes them.</summary>
        private class Fields
        {
            public readonly MemoryStream Stream = new MemoryStream();

            private Fields Put(byte type, byte[] value)
            {
                Stream.WriteByte(type);
                Stream.Write(value, 0, value.Length);
                return this;
            }

            public Fields Bool(bool value) => Put(1, new[] { (byte)(value ? 1 : 0) });

            public Fields Int(int value) => Put(4, BitConverter.GetBytes(value));

            public Fields UInt(uint value) => Put(8, BitConverter.GetBytes(value));

            public Fields Double(double value) => Put(11, BitConverter.GetBytes(value));

            public Fields Str(string value) => Put(12, Text(value));

            private static byte[] Text(string value) => BitConverter.GetBytes((ushort)value.Length).Concat(Encoding.ASCII.GetBytes(value)).ToArray();

            // A collection: its count, then the first item with its type byte and the others without.
            private Fields Items(byte type, int count, IEnumerable<byte[]> items) =>
                Put(count > 0xffff ? (byte)15 : type, count > 0xffff ? BitConverter.GetBytes((uint)count) : BitConverter.GetBytes((ushort)count))
                    .Raw(items.SelectMany((item, i) => i == 0 ? item : item.Skip(1)).ToArray());

            private Fields Raw(byte[] bytes)
            {
                Stream.Write(bytes, 0, bytes.Length);
                return this;
            }

            public Fields Bytes(byte[] value) => Put(value.Length > 0xffff ? (byte)15 : (byte)13,
                value.Length > 0xffff ? BitConverter.GetBytes((uint)value.Length) : BitConverter.GetBytes((ushort)value.Length)).Raw(value.Length > 0 ? new byte[] { 6 }.Concat(value).ToArray() : value);

            public Fields Strs(List<string> value) => Items(13, value.Count, value.Select(s => new byte[] { 12 }.Concat(Text(s)).ToArray()));

            public Fields Ints(List<int> value) => Items(13, value.Count, value.Select(v => new byte[] { 4 }.Concat(BitConverter.GetBytes(v)).ToArray()));

            // An empty table of additional strings.
            public Fields Table() => Put(14, new byte[2]);
        }

        /// <summary>Fields read as 005's DataFormatter reads them.</summary>
        private class Reader
        {
            private readonly BinaryReader _reader;

            public Reader(byte[] bytes)
            {
                _reader = new BinaryReader(new MemoryStream(bytes));
            }

            public bool More => _reader.BaseStream.Position < _reader.BaseStream.Length;

            public bool Bool() => _reader.ReadBytes(2)[1] != 0;

            public int Int()
            {
                _reader.ReadByte();
                return _reader.ReadInt32();
            }

            public uint UInt()
            {
                _reader.ReadByte();
                return _reader.ReadUInt32();
            }

            public string Str(bool typed = true)
            {
                if (typed) _reader.ReadByte();
                return Encoding.ASCII.GetString(_reader.ReadBytes(_reader.ReadUInt16()));
            }

            private int Count() => _reader.ReadByte() >= 15 ? (int)_reader.ReadUInt32() : _reader.ReadUInt16();

            public byte[] Bytes()
            {
                var count = Count();
                if (count > 0) _reader.ReadByte();
                return _reader.ReadBytes(count);
            }

            public List<string> Strs() => Enumerable.Range(0, Count()).Select(i => Str(i == 0)).ToList();

            public List<int> Ints() => Enumerable.Range(0, Count()).Select(i => i == 0 ? Int() : _reader.ReadInt32()).ToList();

            // A table of strings: the first key and value with their type byte, the others without.
            public Dictionary<string, string> Table() => Enumerable.Range(0, Count()).ToDictionary(i => Str(i == 0), i => Str(i == 0));
        }
    }
}
