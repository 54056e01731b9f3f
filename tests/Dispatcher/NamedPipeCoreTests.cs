using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Dispatcher.Library.Cores;
using Dispatcher.Library.Cores.Creators;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Dispatcher.Library.Managers;
using Dispatcher.Library.NamedPipes;
using FENTATIA.Remote.TcpClients;
using Xunit;

namespace FENTATIA.Tests.Dispatcher {
  // The dispatcher clients are singletons that share their message plumbing: these classes run one at a time.
  [Collection("DispatcherClients")]
  public class NamedPipeCoreTests {
    // The endpoints the program gives its cores (Dispatcher.Host, InterProcessDispatcherClient):
    // named-pipe server pools and named-pipe clients.
    private static ICoreItemCreator PipeItemCreator(string subscribePipe) => new CoreItemCreator {
      SubscribeSocketName = subscribePipe,
      EndpointCreator = EndpointFactory.GetEndpointCreator(
        (name, data, state) => NamedPipeFactory.CreateServerPool(name, data, state),
        (name, data, state) => NamedPipeFactory.CreateClientInstance(name, data, state)),
    };

    private static IDispatcherClientCore StartClient(string subscribePipe, string name, ConcurrentQueue<IMessage> received) {
      var client = CoreFactory.GetClientCore(name, PipeItemCreator(subscribePipe));
      client.OnIncomingValidMsgAction = (endpoint, msg, raw) => received.Enqueue(msg);
      _ = client.Run();
      return client;
    }

    private static void Stop(IDispatcherClientCore client) {
      client.AutoReconnect = false;
      client.Stop();
    }

    [Fact]
    public void ServerCoreRelaysAMessageBetweenTwoSubscribedClients() {
      var id = Guid.NewGuid().ToString("N").Substring(0, 8);
      var server = CoreFactory.GetServerCore("dispatcher-" + id, new[] { PipeItemCreator("dispatcher-" + id) });
      _ = server.Run();
      var toA = new ConcurrentQueue<IMessage>();
      var toB = new ConcurrentQueue<IMessage>();
      var clientA = StartClient("dispatcher-" + id, "A-" + id, toA);
      var clientB = StartClient("dispatcher-" + id, "B-" + id, toB);
      try {
        // Each subscription completes with the server's reply on the client's listener pipe.
        Assert.True(SpinWait.SpinUntil(() => clientA.SubscriptionCompleted && clientB.SubscriptionCompleted, 15000));

        clientA.SendMessage(CommonMsgTypesFactory.GetPingMessage("B-" + id, 7));

        Assert.True(SpinWait.SpinUntil(() => !toB.IsEmpty, 10000));
        Assert.True(toB.TryDequeue(out var msg));
        Assert.Equal("PingMessage", msg.type);
        Assert.Equal("A-" + id, msg.HeaderV1().source);
        Assert.Equal(7, Assert.IsType<MsgBodyPing>(msg.body).Count);
        Assert.Empty(toA);
      } finally {
        Stop(clientA);
        Stop(clientB);
        server.Stop();
      }
    }

    [Fact]
    public void MessagesSentInQuickSuccessionAreEachRelayedOnce() {
      var id = Guid.NewGuid().ToString("N").Substring(0, 8);
      var server = CoreFactory.GetServerCore("dispatcher-" + id, new[] { PipeItemCreator("dispatcher-" + id) });
      _ = server.Run();
      var toB = new ConcurrentQueue<IMessage>();
      var clientA = StartClient("dispatcher-" + id, "A-" + id, new ConcurrentQueue<IMessage>());
      var clientB = StartClient("dispatcher-" + id, "B-" + id, toB);
      try {
        Assert.True(SpinWait.SpinUntil(() => clientA.SubscriptionCompleted && clientB.SubscriptionCompleted, 15000));
        // Sent back to back, while the write of the first is still pending.
        for (var i = 1; i <= 20; i++) clientA.SendMessage(CommonMsgTypesFactory.GetPingMessage("B-" + id, i));

        Assert.True(SpinWait.SpinUntil(() => toB.Count >= 20, 10000));
        Thread.Sleep(200);
        Assert.Equal(Enumerable.Range(1, 20), toB.Select(m => Assert.IsType<MsgBodyPing>(m.body).Count));
      } finally {
        Stop(clientA);
        Stop(clientB);
        server.Stop();
      }
    }

    [Fact]
    public void InterProcessClientStartsTheHostAndExchangesThroughIt() {
      var client = DispatcherClientFactory.GetInterProcessDispatcherClient();
      var name = "HostTest-" + Guid.NewGuid().ToString("N").Substring(0, 8);
      var received = new ConcurrentQueue<IMessage>();
      client.DataReceived += (sender, args) => received.Enqueue(args.Message);
      // Connect starts Dispatcher.Host beside Dispatcher.Library.dll, then subscribes to it.
      client.Connect(name);
      try {
        Assert.True(SpinWait.SpinUntil(() => client.IsConnected, 60000));
        client.Send(CommonMsgTypesFactory.GetPingMessage(name, 5));
        Assert.True(SpinWait.SpinUntil(() => received.Any(m => m.type == "PingMessage"), 30000));
        var msg = received.First(m => m.type == "PingMessage");
        Assert.Equal(name, msg.HeaderV1().source);
        Assert.Equal(5, Assert.IsType<MsgBodyPing>(msg.body).Count);
      } finally {
        client.Disconnect();
        ManagersFactory.GetDispatcherHostManager().Stop();
      }
    }

    [Fact]
    public void HostKeepsRelayingThroughALongRun() {
      var client = DispatcherClientFactory.GetInterProcessDispatcherClient();
      var name = "HostRun-" + Guid.NewGuid().ToString("N").Substring(0, 8);
      var pings = 0;
      client.DataReceived += (sender, args) => { if (args.Message.type == "PingMessage") Interlocked.Increment(ref pings); };
      client.Connect(name);
      try {
        // A host that an earlier run asked to quit may still hold the single-instance mutex: start again.
        if (!SpinWait.SpinUntil(() => client.IsConnected, 15000)) { client.Disconnect(); client.Connect(name); }
        Assert.True(SpinWait.SpinUntil(() => client.IsConnected, 60000));
        // The host logs every message it relays, far more over this run than a pipe buffer holds.
        for (var i = 0; i < 2000; i++) client.Send(CommonMsgTypesFactory.GetPingMessage(name, i));
        Assert.True(SpinWait.SpinUntil(() => pings == 2000, 60000), pings + " of 2000 relayed");
      } finally {
        ManagersFactory.GetDispatcherHostManager().Stop();
        // The host has quit once it drops the link, so the next test starts one of its own.
        SpinWait.SpinUntil(() => !client.IsConnected, 15000);
        client.Disconnect();
      }
    }
  }
}
