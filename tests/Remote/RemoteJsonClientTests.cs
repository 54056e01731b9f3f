using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;
using FENTATIA.Remote.CmtClient;
using FENTATIA.Remote.CmtClient.MessageBodies;
using FENTATIA.Remote.Tasks.Activation;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENTATIA.Tests.Remote {
  // The plain TCP client is a singleton: its tests run one after the other in this class.
  public class RemoteJsonClientTests {
    private const string Header = "\"header\":{\"destination\":\"SxTool\",\"id\":7,\"source\":\"ctrl\",\"timestamp\":0,\"repId\":0,\"kind\":0,\"priority\":0}";

    private static async Task<IMessage> ReceiveFromController(TcpListener listener, string frame, Action<NetworkStream> afterReceive = null) {
      var client = DispatcherClientFactory.GetRemoteDispatcherClient();
      var received = new TaskCompletionSource<IMessage>();
      EventHandler<DispatcherDataReceiveArgs> handler = (s, e) => received.TrySetResult(e.Message);
      client.DataReceived += handler;
      try {
        var accept = listener.AcceptTcpClientAsync();
        client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        Assert.True(client.IsConnected);
        using var controller = await accept;
        var stream = controller.GetStream();
        var bytes = Encoding.UTF8.GetBytes(frame);
        stream.Write(bytes, 0, bytes.Length);
        var message = await received.Task.WaitAsync(TimeSpan.FromSeconds(5));
        afterReceive?.Invoke(stream);
        return message;
      } finally {
        client.DataReceived -= handler;
        client.Disconnect();
      }
    }

    private static string ReadFrame(NetworkStream stream) {
      stream.ReadTimeout = 5000;
      var text = new StringBuilder();
      var buffer = new byte[4096];
      while (!text.ToString().EndsWith("<-:")) {
        int n = stream.Read(buffer, 0, buffer.Length);
        Assert.True(n > 0, "connection closed before a whole frame arrived");
        text.Append(Encoding.UTF8.GetString(buffer, 0, n));
      }
      return text.ToString();
    }

    [Fact]
    public async Task ClientReceivesTheControllersLogAndSendsAFramedCommand() {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      try {
        CmtClientMessageFactory.Instance.Init(new Random(1));
        string sent = null;
        var message = await ReceiveFromController(listener,
          ":->{\"type\":\"log\",\"version\":1," + Header + ",\"body\":{\"level\":\"INFO\",\"usrmsg\":\"4d2c-uuid;1\",\"sysmsg\":\"uuid\"}}<-:",
          stream => {
            DispatcherClientFactory.GetRemoteDispatcherClient().Send(CmtClientMessageFactory.Instance.PrepareConfigurationFile("cfg.uwp", FileActionEnum.Write));
            sent = ReadFrame(stream);
          });

        Assert.Equal("log", message.type);
        var log = Assert.IsType<MsgBodyLog>(message.body);
        Assert.Equal(MsgBodyLog.LogLevel.INFO, log.Level);
        Assert.Equal("4d2c-uuid;1", log.UserMessage);

        Assert.StartsWith(":->", sent);
        var json = JObject.Parse(sent.Substring(3, sent.Length - 6));
        Assert.Equal("ToolPrepareConfigurationFile", (string)json["type"]);
        Assert.Equal(0, (int)json["header"]["kind"]);
        Assert.Equal("cfg.uwp", (string)json["body"]["ConfigurationFileName"]);
        Assert.Equal((int)FileActionEnum.Write, (int)json["body"]["FileAction"]);
      } finally {
        listener.Stop();
      }
    }

    [Fact]
    public async Task TaskMessageTokenIsDecodedIntoItsOwnClass() {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      try {
        var message = await ReceiveFromController(listener,
          ":->{\"type\":\"TaskMessage\",\"version\":1," + Header + ",\"body\":{\"SystemName\":\"Activation\",\"Token\":{\"TokenType\":\"ActivationProgressToken\",\"a\":3,\"s\":2,\"t\":5,\"p\":40,\"e\":0,\"m\":\"copying\"}}}<-:");

        var body = Assert.IsType<TaskMessageBody>(message.body);
        Assert.Equal("Activation", body.SystemName);
        var token = Assert.IsType<ActivationProgressToken>(body.Token);
        Assert.Equal(3, token.ActivityCode);
        Assert.Equal(5, token.ActivitySteps);
        Assert.Equal("copying", token.Msg);
      } finally {
        listener.Stop();
      }
    }
  }
}
