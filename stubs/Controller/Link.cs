// Controller stand-in: one connection of the tool, carrying JSON messages framed ":->{json}<-:" as 003's
// JsonMessageHelper frames them: {"type","version":1,"header":{...},"body":{...}}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FENTATIA.Controller
{
    internal class Link
    {
        private const string MsgHeader = ":->";
        private const string MsgFooter = "<-:";
        private readonly Stream _stream;
        private readonly object _writeLock = new object();
        private long _nextId;

        public Link(Stream stream)
        {
            _stream = stream;
        }

        public bool Open { get; set; } = true;

        /// <summary>Live is on: the controller pushes its state on this link.</summary>
        public bool Live { get; set; }

        /// <summary>The messages the tool sends, until it closes the connection.</summary>
        public IEnumerable<JObject> Receive()
        {
            var decoder = Encoding.UTF8.GetDecoder();
            var bytes = new byte[65536];
            var chars = new char[Encoding.UTF8.GetMaxCharCount(bytes.Length)];
            var text = new StringBuilder();
            int read;
            while ((read = ReadOrEnd(bytes)) > 0)
            {
                text.Append(chars, 0, decoder.GetChars(bytes, 0, read, chars, 0));
                var all = text.ToString();
                int start, end;
                while ((start = all.IndexOf(MsgHeader, StringComparison.Ordinal)) >= 0
                       && (end = all.IndexOf(MsgFooter, start, StringComparison.Ordinal)) >= 0)
                {
                    yield return JObject.Parse(all.Substring(start + MsgHeader.Length, end - start - MsgHeader.Length));
                    all = all.Substring(end + MsgFooter.Length);
                }
                text.Clear().Append(all);
            }
            Open = false;
        }

        private int ReadOrEnd(byte[] bytes)
        {
            try { return _stream.Read(bytes, 0, bytes.Length); }
            catch (IOException) { return 0; }
        }

        /// <summary>Sends a message of its own, or with request a reply to it (header repId and kind REP).</summary>
        public void Send(string type, object body, JObject request = null)
        {
            var header = new JObject
            {
                ["destination"] = request?["header"]?["source"] ?? "SxTool",
                ["id"] = System.Threading.Interlocked.Increment(ref _nextId),
                ["source"] = request?["header"]?["destination"] ?? "SdsDispatcherClient",
                ["timestamp"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                ["repId"] = request?["header"]?["id"] ?? 0,
                ["kind"] = request == null ? 0 : 1,
                ["priority"] = 0,
            };
            var message = new JObject { ["type"] = type, ["version"] = 1, ["header"] = header, ["body"] = JToken.FromObject(body) };
            var frame = Encoding.UTF8.GetBytes(MsgHeader + message.ToString(Formatting.None) + MsgFooter);
            lock (_writeLock)
            {
                _stream.Write(frame, 0, frame.Length);
                _stream.Flush();
            }
        }
    }
}
