/*
 * A local TLS server on a free loopback port answers as the controller. It accepts the client's
 * PSK handshake, reads one framed request, writes one framed discovery reply, and then waits until
 * the client has published the result event. Meanwhile the test connects the client with a key
 * derived from a password, starts a full discovery, and waits on the server task. The task returns
 * the request's system name, so the test checks both what was asked and how the reply became found
 * sub-masters and modules.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FENTATIA.Common;
using FENTATIA.Events;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Tests.Remote;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Tls;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// SxTOOL's module discovery: the controller (a TLS stand-in on 127.0.0.1) answers the discovery
    /// with the modules it found, each with the sub-master it sits on; the result lists them under
    /// their sub-master.
    /// </summary>
    [Collection("DispatcherClients")]
    public class ModuleDiscoveryTaskTests
    {
        /// <summary>
        /// Builds the three-part address object in the form the reply carries. The same numbers
        /// come back later as SinAddress fields.
        /// </summary>
        private static JObject Sin(int high, int medium, int low) => new JObject { ["High"] = high, ["Medium"] = medium, ["Low"] = low };

        [Fact]
        public void TheFoundModulesAreListedUnderTheSubMasterTheyWereFoundOn()
        {
            InstallationTests.StartedInstallation();
            FENTATIA.Remote.Tasks.TaskMessageFactory.Instance.Init(null);
            // Port 0 lets the operating system pick a free port, which is read back from
            // LocalEndpoint when connecting.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = DispatcherClientFactory.GetTlsRemoteDispatcherClient();
            IEventService events = FactoryEventService.GetEventService();
            NetworkDiscoveryOutputEventModel output = null;
            // The handler keeps the last event with this name. The server task waits until it is
            // set, so the reply has been processed before the server returns.
            int outputs = events.Subscribe(ea => output = ea.Event as NetworkDiscoveryOutputEventModel, NetworkDiscoveryOutputEventModel.Name);
            try
            {
                var controller = Task.Run(() =>
                {
                    using var socket = listener.AcceptTcpClient();
                    var protocol = new TlsServerProtocol(socket.GetStream());
                    protocol.Accept(new RemoteTlsClientTests.ControllerPskServer());
                    // The request is read before any reply is written, so it is the client's
                    // discovery start that triggers the answer.
                    var request = JObject.Parse(CarParkTaskTests.ReadFrame(protocol.Stream));
                    var subMaster = new JObject { ["Sin"] = Sin(1, 2, 3), ["ShortAddress"] = 2, ["Type"] = 1, ["PhysicallyConnected"] = true, ["Status"] = 0 };
                    // The module carries its sub-master inline, and the result groups modules
                    // under that sub-master's address.
                    var module = new JObject { ["Sin"] = Sin(9, 8, 7), ["Family"] = 5, ["SubFamily"] = 6, ["FwRevision"] = 3, ["ShortAddress"] = 4, ["Lane"] = 1, ["Line"] = 2, ["Position"] = 3, ["SubMaster"] = subMaster };
                    var reply = new JObject
                    {
                        ["type"] = "TaskMessage",
                        ["version"] = 1,
                        ["header"] = JObject.Parse("{\"destination\":\"SxTool\",\"id\":7,\"source\":\"ctrl\",\"timestamp\":0,\"repId\":0,\"kind\":0,\"priority\":0}"),
                        ["body"] = new JObject
                        {
                            ["SystemName"] = "DiscoveryModules",
                            ["Token"] = new JObject { ["TokenType"] = "DiscoveryModulesOutputToken", ["IsDiscoveryWithError"] = false, ["DiscoveredModules"] = new JArray(module) }
                        }
                    };
                    // The reply is compact JSON framed by ":->" and "<-:".
                    var bytes = Encoding.UTF8.GetBytes(":->" + reply.ToString(Newtonsoft.Json.Formatting.None) + "<-:");
                    protocol.Stream.Write(bytes, 0, bytes.Length);
                    protocol.Stream.Flush();
                    // The server task returns, disposing the socket, only after the output event
                    // has arrived or ten seconds have passed.
                    Assert.True(SpinWait.SpinUntil(() => output != null, 10000));
                    return (string)request["body"]["SystemName"];
                });
                // The key is set before Connect because the PSK handshake needs it.
                client.PreSharedKey = RemoteTlsClientTests.DeriveKey("admin");
                client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                Assert.True(client.IsConnected);

                // Init followed by Start with full-discovery parameters sends the request that the
                // server task is waiting for.
                TasksHolder.Instance.ModulesDiscovery.Init(null);
                TasksHolder.Instance.ModulesDiscovery.Start(TaskParameterFactory.GetStartParametersFullDiscovery());

                Assert.True(controller.Wait(TimeSpan.FromSeconds(20)));
                Assert.Equal("DiscoveryModules", controller.Result);
                // The sub-master is found by its address 1.2.3. Its expected part number, a
                // network address of 2 from ShortAddress, and the discovered flag must all match.
                var found = output.FoundSubMasters.Single(s => s.Sin == new SinAddress { High = 1, Medium = 2, Low = 3 });
                Assert.Equal(("SH2MCG24", 2, true), (found.PartNumber, found.NetworkAddress, found.IsDiscovered));
                var foundModule = Assert.Single(found.FoundModules);
                Assert.Equal((9, 8, 7, 5, 6, 3, 4), (foundModule.Sin.High, foundModule.Sin.Medium, foundModule.Sin.Low, foundModule.Family, foundModule.SubFamily, foundModule.FwRevision, foundModule.ShortAddress));
            }
            finally
            {
                // Cleanup drops the subscription, then the client connection, then the listener,
                // whether or not the server task finished.
                events.UnSubscribe(outputs);
                client.Disconnect();
                listener.Stop();
            }
        }
    }
}
