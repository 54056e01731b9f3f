/*
 * Checks the remote JSON clients over a real loopback TCP connection. A listener on a free port
 * plays the controller, and the shared dispatcher client connects to it. A frame wrapped in :->
 * and <-: is written to the socket, and the decoded message is caught from the DataReceived event.
 * One test also sends a command back and reads the framed reply from the socket. Another calls the
 * DbManagement body decoder directly after finding it by reflection. Each test disconnects the
 * singleton client and unhooks its handler in finally.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;
using FENTATIA.Remote.CmtClient;
using FENTATIA.Remote.CmtClient.MessageBodies;
using FENTATIA.Remote.DbManagementClient;
using FENTATIA.Remote.DbManagementClient.MessageBodies;
using FENTATIA.Remote.Live.MessageBodies;
using FENTATIA.Remote.Tasks.Activation;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENTATIA.Tests.Remote {
  // The plain TCP client is a singleton: its tests run one after the other in this class.
  // The dispatcher clients are singletons that share their message plumbing: these classes run one at a time.
  [Collection("DispatcherClients")]
  public class RemoteJsonClientTests {
    /// <summary>
    /// Header spliced into every frame after type and version, with kind 0 and id 7.
    /// </summary>
    private const string Header = "\"header\":{\"destination\":\"SxTool\",\"id\":7,\"source\":\"ctrl\",\"timestamp\":0,\"repId\":0,\"kind\":0,\"priority\":0}";

    /// <summary>
    /// The handler is hooked before connecting so no frame is missed. Then the connection is
    /// accepted, the frame is written and the first decoded message is awaited. afterReceive runs
    /// on the still-open stream before the message is returned.
    /// </summary>
    private static async Task<IMessage> ReceiveFromController(TcpListener listener, string frame, Action<NetworkStream> afterReceive = null) {
      var client = DispatcherClientFactory.GetRemoteDispatcherClient();
      var received = new TaskCompletionSource<IMessage>();
      // TrySetResult keeps only the first message; any later one is ignored instead of throwing.
      EventHandler<DispatcherDataReceiveArgs> handler = (s, e) => received.TrySetResult(e.Message);
      client.DataReceived += handler;
      try {
        // Accept is started before Connect and awaited only once the client reports it is
        // connected.
        var accept = listener.AcceptTcpClientAsync();
        client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        // The test spins up to 20 s on IsConnected; a timeout fails here rather than hanging in
        // accept.
        Assert.True(System.Threading.SpinWait.SpinUntil(() => client.IsConnected, 20000));
        using var controller = await accept;
        var stream = controller.GetStream();
        var bytes = Encoding.UTF8.GetBytes(frame);
        stream.Write(bytes, 0, bytes.Length);
        // WaitAsync limits the wait to 20 s and throws TimeoutException if nothing is decoded.
        var message = await received.Task.WaitAsync(TimeSpan.FromSeconds(20));
        // The controller socket is disposed only when this method ends, so afterReceive can still
        // read replies.
        afterReceive?.Invoke(stream);
        return message;
      } finally {
        // Unhooking and disconnecting in finally frees the singleton for the next test, even after
        // a failed assertion.
        client.DataReceived -= handler;
        client.Disconnect();
      }
    }

    /// <summary>
    /// Reads until the text ends with the closing &lt;-: marker. A 0-byte read means the peer
    /// closed and fails the test, and the 20 s read timeout throws if no whole frame arrives.
    /// </summary>
    private static string ReadFrame(NetworkStream stream) {
      stream.ReadTimeout = 20000;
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
      // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      try {
        CmtClientMessageFactory.Instance.Init(new Random(1));
        string sent = null;
        var message = await ReceiveFromController(listener,
          ":->{\"type\":\"log\",\"version\":1," + Header + ",\"body\":{\"level\":\"INFO\",\"usrmsg\":\"4d2c-uuid;1\",\"sysmsg\":\"uuid\"}}<-:",
          stream => {
            // Sent through the same singleton while it is still connected, so the reply lands on
            // this controller stream.
            DispatcherClientFactory.GetRemoteDispatcherClient().Send(CmtClientMessageFactory.Instance.PrepareConfigurationFile("cfg.uwp", FileActionEnum.Write));
            sent = ReadFrame(stream);
          });

        Assert.Equal("log", message.type);
        var log = Assert.IsType<MsgBodyLog>(message.body);
        Assert.Equal(MsgBodyLog.LogLevel.INFO, log.Level);
        Assert.Equal("4d2c-uuid;1", log.UserMessage);

        Assert.StartsWith(":->", sent);
        // Strips the three-character markers at both ends: 3 from the start, and 6 off the length
        // in all.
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
        // TokenType picks the token class; a, t and m map to ActivityCode, ActivitySteps and Msg.
        var token = Assert.IsType<ActivationProgressToken>(body.Token);
        Assert.Equal(3, token.ActivityCode);
        Assert.Equal(5, token.ActivitySteps);
        Assert.Equal("copying", token.Msg);
      } finally {
        listener.Stop();
      }
    }

    [Fact]
    public async Task Dali2ScanItemIsDecodedIntoItsBodyAndRecord() {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      try {
        var message = await ReceiveFromController(listener,
          ":->{\"type\":\"Dali2Item\",\"version\":1," + Header + ",\"body\":{\"item\":\"inst\",\"obj\":{\"typ\":3,\"gs\":66051,\"sa\":12,\"idx\":1,\"en\":true}}}<-:");

        var body = Assert.IsType<MsgBodyDali2Item>(message.body);
        Assert.Equal("inst", body.Item);
        // The body keeps obj as JSON for InstanceHelper: typ 3 gives the PIR record, gs becomes
        // GwSin, sa becomes DaliSa and en becomes Enabled.
        var record = Assert.IsType<RecordInstPir>(InstanceHelper.GetFromSerializedObject(body.Obj.ToString()));
        Assert.Equal(InstanceHelper.TypeEnum.Pir, record.GetTypeEnum());
        Assert.Equal(66051, record.GwSin);
        Assert.Equal(12, record.DaliSa);
        Assert.True(record.Enabled);
      } finally {
        listener.Stop();
      }
    }

    [Fact]
    public async Task CounterResetReplyIsDecodedWithItsResultCode() {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      try {
        var message = await ReceiveFromController(listener,
          ":->{\"type\":\"LiveCounterReset\",\"version\":1," + Header + ",\"body\":{\"i\":812,\"ReturnCode\":2}}<-:");

        var body = Assert.IsType<MsgBodyCounterReset>(message.body);
        // The short key i is read as Id.
        Assert.Equal(812, body.Id);
        Assert.Equal(2, body.ReturnCode);
      } finally {
        listener.Stop();
      }
    }

    [Fact]
    public void DbManagementListReplyUnderItsRequestTypeIsDecodedIntoTheSuccessBody() {
      DbManagementClientMessageFactory.Instance.Init(new Random(1));
      var request = DbManagementClientMessageFactory.Instance.DbManagementSendListMsg();
      // The decoder class is found by its full name in the message bodies' assembly and created by
      // reflection.
      var decoder = (JsonBodyDecoder)Activator.CreateInstance(typeof(MsgBodyDbManagementSendList).Assembly
        .GetType("FENTATIA.Remote.DbManagementClient.MessageBodies.JDecoderDbManagementBodies"));

      // Decoding under the request's own type gives the list success body, here with Success
      // false.
      var body = decoder.DecodeMessageBody(JObject.Parse("{\"Success\":false}"), request.type);

      Assert.False(Assert.IsType<MsgBodyDbManagementSendList>(body).Success);
    }

    [Fact]
    public async Task ChangedParametersReplyIsDecodedWithItsActivities() {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      try {
        var message = await ReceiveFromController(listener,
          ":->{\"type\":\"TaskMessage\",\"version\":1," + Header + ",\"body\":{\"SystemName\":\"GetParameters\",\"Token\":{\"TokenType\":\"GetParametersOutputToken\",\"AccountAdmin\":\"boss\",\"Params\":[{\"Id\":41,\"Value\":\"{}\",\"Activities\":[{\"ActivityId\":2,\"Action\":\"added\",\"BeginDate\":60,\"StartTime\":3600,\"Duration\":5400,\"ActiveDays\":65,\"BeginValue\":1.5}]}]}}}<-:");

        // The token class comes from TokenType inside the TaskMessage body, as in the activation
        // test.
        var token = Assert.IsType<GetParametersOutputToken>(Assert.IsType<TaskMessageBody>(message.body).Token);
        Assert.Equal("boss", token.AccountAdmin);
        var param = Assert.Single(token.Params);
        Assert.Equal(41, param.Id);
        var activity = Assert.Single(param.Activities);
        Assert.Equal("added", activity.Action);
        Assert.Equal(60, activity.BeginDate);
        // Each activity's short fields keep their numbers: BeginDate 60, ActiveDays 65 and
        // BeginValue 1.5.
        Assert.Equal(65, activity.ActiveDays);
        Assert.Equal(1.5, activity.BeginValue);
      } finally {
        listener.Stop();
      }
    }
  }
}
