/*
 * Tests a configuration command's round trip, with a TcpListener on the loopback acting as the
 * controller. The helpers build controller-side bytes: typed ints and strings, and a reply made of
 * counter, command type, a zero int and result, followed by the body. Frame wraps a body the way
 * the socket reads it. The first test sends a command over SocketClient, unpacks what the listener
 * receives, answers with a framed reply and waits for DataReceived to pass it to ReadReplyFrom.
 * The second test feeds replies straight to ReadReplyFrom to show the counter check and how a
 * refusal is kept.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.Errors;
using FENTATIA.IO.Networking;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Configuration;
using Xunit;

namespace FENTATIA.Tests.IO {
  public class RemoteCommandTests {
    // Values as the controller writes them: a type byte, then the value, little-endian.
    internal static byte[] Int(int v) => new[] { (byte)DataType.Integer32 }.Concat(BitConverter.GetBytes(v)).ToArray();
    internal static byte[] UInt(uint v) => new[] { (byte)DataType.Unsigned32 }.Concat(BitConverter.GetBytes(v)).ToArray();
    /// <summary>
    /// With typed false the String type byte is left out, as for an array element after the first.
    /// The length is two little-endian bytes and the text is ASCII.
    /// </summary>
    internal static byte[] Str(string s, bool typed = true) =>
      (typed ? new[] { (byte)DataType.String } : new byte[0]).Concat(BitConverter.GetBytes((ushort)s.Length)).Concat(Encoding.ASCII.GetBytes(s)).ToArray();
    internal static byte[] Reply(uint counter, ConfiguratorCommands type, CommandResult result, params byte[][] body) =>
      UInt(counter).Concat(Int((int)type)).Concat(Int(0)).Concat(Int((int)result)).Concat(body.SelectMany(b => b)).ToArray();

    // The byte channel's frame: "ixritor", the body length, the body, "end".
    private static byte[] Frame(byte[] body) =>
      Encoding.ASCII.GetBytes("ixritor").Concat(BitConverter.GetBytes((uint)body.Length)).Concat(body).Concat(Encoding.ASCII.GetBytes("end")).ToArray();

    private static byte[] ReadFrame(Stream stream) {
      // The head is the seven marker bytes plus the four-byte body length, 11 bytes in all.
      var head = new byte[11];
      // Stream.Read may return fewer bytes than asked for, so it loops until the head is full.
      for (int read = 0; read < head.Length;) read += stream.Read(head, read, head.Length - read);
      // The length sits at offset 7, after the marker, and 3 is added for the closing marker; a
      // 20-byte body means 23 more bytes to read.
      var rest = new byte[BitConverter.ToUInt32(head, 7) + 3];
      for (int read = 0; read < rest.Length;) read += stream.Read(rest, read, rest.Length - read);
      // Drops the closing marker so only the body is returned.
      return rest[..^3];
    }

    [Fact]
    public void CommandGoesToTheControllerAndItsReplyIsRead() {
      // Port 0 lets the system choose a free port, which is read back from LocalEndpoint when
      // connecting.
      var controller = new TcpListener(IPAddress.Loopback, 0);
      controller.Start();
      var socket = new SocketClient(false, true);
      var connected = new ManualResetEventSlim();
      var replied = new ManualResetEventSlim();
      var command = new Configuration_GetAvailable();
      socket.Connected += (s, e) => connected.Set();
      // The reply is parsed in the socket's receive handler, so the test waits on replied before
      // checking the command.
      socket.DataReceived += (s, e) => { command.ReadReplyFrom(e.Message, e.MessageLen); replied.Set(); };
      try {
        socket.SetupSocketClient("127.0.0.1", ((IPEndPoint)controller.LocalEndpoint).Port, null);
        socket.Connect();
        using var link = controller.AcceptTcpClient();
        // Connected is raised by the socket client; nothing is sent until it fires or five seconds
        // pass.
        Assert.True(connected.Wait(5000));

        command.SendTo(socket);
        // Reading from the listener's side yields the exact body the command wrote.
        var message = ReadFrame(link.GetStream());

        var header = BaseCommand.ReadCommandHeaderFrom(message, message.Length);
        Assert.Equal(command.CommandCounter, header.CommandCounter);
        Assert.Equal(ConfiguratorCommands.Configuration_GetAvailable, header.CommandType);
        Assert.Equal(0, header.CommandRevision);
        // The body ends with the extension type All as a typed int: one type byte and four value
        // bytes.
        Assert.Equal(Int((int)ConfigurationExtensionTypes.All), message[^5..]);
        // Between sending and any reply, the command counts as executing.
        Assert.Equal(CommandState.Executing, command.CommandState);

        // The file list is an array of two strings: the first one carries its type byte, the
        // second does not.
        var files = new[] { (byte)DataType.Array, (byte)2, (byte)0 }.Concat(Str("a.xml")).Concat(Str("b.xml", false)).ToArray();
        // The reply carries the command's own counter, so ReadReplyFrom accepts it.
        var reply = Frame(Reply(command.CommandCounter, ConfiguratorCommands.Configuration_GetAvailable, CommandResult.CommandExecutedOk, Str("site.uwp"), files));
        link.GetStream().Write(reply, 0, reply.Length);

        Assert.True(replied.Wait(5000));
        Assert.Equal(CommandState.Executed, command.CommandState);
        Assert.Equal(CommandResult.CommandExecutedOk, command.ExecutionResult);
        Assert.Equal("site.uwp", command.ActualConfiguration);
        Assert.Equal(new[] { "a.xml", "b.xml" }, command.XmlInfoFileList);
      } finally {
        socket.Disconnect();
        socket.Dispose();
        controller.Stop();
      }
    }

    [Fact]
    public void ReplyOfAnotherCommandIsIgnoredAndAFailureKeepsItsCode() {
      var command = new Configuration_GetAvailable();
      // The counter is one higher than the command's, and the command stays NotSent with result
      // AlreadyExecuting.
      var other = Reply(command.CommandCounter + 1, ConfiguratorCommands.Configuration_GetAvailable, CommandResult.CommandExecutedOk, Str("x.uwp"));
      command.ReadReplyFrom(other, other.Length);
      Assert.Equal(CommandState.NotSent, command.CommandState);
      Assert.Equal(CommandResult.AlreadyExecuting, command.ExecutionResult);

      // A refusal with no body still marks the command executed and keeps the controller's code,
      // and ActualConfiguration stays empty.
      var refused = Reply(command.CommandCounter, ConfiguratorCommands.Configuration_GetAvailable, CommandResult.WRONG_PASSWORD);
      command.ReadReplyFrom(refused, refused.Length);
      Assert.Equal(CommandState.Executed, command.CommandState);
      Assert.Equal(CommandResult.WRONG_PASSWORD, command.ExecutionResult);
      Assert.Equal(string.Empty, command.ActualConfiguration);
    }
  }
}
