/*
 * Drives the remote command task end to end against a TLS listener on the loopback that plays the
 * controller. The test connects the TLS dispatcher client with a pre-shared key, then starts the
 * task with a five-byte frame. The listener thread reads each request block, answers it with a
 * feedback token and keeps the request bytes. The first answer fails its check byte, so the task
 * has to send the same frame again. The second answer passes and must arrive at the event service
 * as a SendSmartDuplineEventModel.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FENTATIA.Events;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Tests.Remote;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Tls;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The car-park diagnostic manager's Smart-Dupline frame typed by hand: the car-park task sends
    /// it to the controller (a TLS stand-in on 127.0.0.1) in a block of its own, and the reply's
    /// five bytes reach the manager; a reply that fails its check byte is sent again first.
    /// </summary>
    [Collection("DispatcherClients")]
    public class CarParkTaskTests
    {
        /// <summary>
        /// Reads until the closing marker has arrived, because one Read may return only part of a
        /// frame. A closed stream, where Read returns 0, throws instead of looping forever. It
        /// returns the text between the opening and closing markers.
        /// </summary>
        internal static string ReadFrame(Stream stream)
        {
            var text = new StringBuilder();
            var buffer = new byte[4096];
            while (!text.ToString().Contains("<-:"))
            {
                int n = stream.Read(buffer, 0, buffer.Length);
                if (n <= 0) throw new IOException("closed");
                text.Append(Encoding.UTF8.GetString(buffer, 0, n));
            }
            string s = text.ToString();
            // Adding 3 skips the three characters of the opening marker.
            int start = s.IndexOf(":->", StringComparison.Ordinal) + 3;
            return s.Substring(start, s.IndexOf("<-:", StringComparison.Ordinal) - start);
        }

        /// <summary>
        /// Builds the controller's feedback for one block. It echoes the block number and the first
        /// item's network and request, adds the given reply bytes as Base64, and writes the JSON
        /// between the same markers ReadFrame looks for.
        /// </summary>
        private static void Reply(Stream stream, JToken block, byte[] reply)
        {
            var item = block["CommandItems"][0];
            var feedback = new JObject
            {
                ["type"] = "TaskMessage",
                ["version"] = 1,
                ["header"] = JObject.Parse("{\"destination\":\"SxTool\",\"id\":7,\"source\":\"ctrl\",\"timestamp\":0,\"repId\":0,\"kind\":0,\"priority\":0}"),
                ["body"] = new JObject
                {
                    ["SystemName"] = "SendSmartDuplineCommands",
                    ["Token"] = new JObject
                    {
                        ["TokenType"] = "SendSmartDuplineCommandsFeedbackToken",
                        ["BlockNumber"] = block["BlockNumber"],
                        ["CommandItems"] = new JArray(new JObject { ["Network"] = item["Network"], ["Request"] = item["Request"], ["Reply"] = Convert.ToBase64String(reply) })
                    }
                }
            };
            // Formatting.None keeps the JSON on a single line between the markers.
            var bytes = Encoding.UTF8.GetBytes(":->" + feedback.ToString(Newtonsoft.Json.Formatting.None) + "<-:");
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        [Fact]
        public void AFrameTypedByHandIsSentAgainOnABadReplyAndItsGoodReplyReachesTheManager()
        {
            byte[] good = { 10, 1, 2, 3, 0 };
            // The check byte is computed over the first four bytes and stored in the fifth.
            good[4] = SmartDuplineCommandHelper.CalculateCrcSmartDupline(good.Take(4));
            // XOR with 0xFF flips every bit of the check byte, so bad differs from good only there
            // and always fails the check.
            byte[] bad = { 10, 1, 2, 3, (byte)(good[4] ^ 0xFF) };

            // The task reads the installation (a loaded project's) when it is initialised.
            InstallationTests.StartedInstallation();
            // The controller manager sets the task messages up at start-up.
            FENTATIA.Remote.Tasks.TaskMessageFactory.Instance.Init(null);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = DispatcherClientFactory.GetTlsRemoteDispatcherClient();
            IEventService events = FactoryEventService.GetEventService();
            SendSmartDuplineEventModel answer = null;
            // The handler keeps the last event of that name; the controller thread spins until it
            // is set.
            int subscription = events.Subscribe(ea => answer = ea.Event as SendSmartDuplineEventModel, SendSmartDuplineEventModel.Name);
            try
            {
                var controller = Task.Run(() =>
                {
                    using var socket = listener.AcceptTcpClient();
                    // The server side of the handshake uses the PSK server from
                    // RemoteTlsClientTests; the client must derive its key from the same text.
                    var protocol = new TlsServerProtocol(socket.GetStream());
                    protocol.Accept(new RemoteTlsClientTests.ControllerPskServer());
                    // Answers bad first and then good. ToArray runs both exchanges on this thread
                    // in order and keeps each block's request bytes.
                    var requests = new[] { bad, good }.Select(reply =>
                    {
                        var block = JObject.Parse(ReadFrame(protocol.Stream))["body"]["Token"]["Blocks"][0];
                        Reply(protocol.Stream, block, reply);
                        return Convert.FromBase64String((string)block["CommandItems"][0]["Request"]);
                    }).ToArray();
                    // The thread returns only after the good reply has reached the event service,
                    // so the main thread's Wait covers the event as well.
                    Assert.True(SpinWait.SpinUntil(() => answer != null, 10000));
                    return requests;
                });
                // The key is set before Connect so the handshake can use it.
                client.PreSharedKey = RemoteTlsClientTests.DeriveKey("admin");
                client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                Assert.True(client.IsConnected);

                TasksHolder.Instance.RemoteSmart.Init(null);
                TasksHolder.Instance.RemoteSmart.Start(TaskParameterFactory.SendSmartDuplineCommand(1, 10, 20, 30, 40, 50));

                Assert.True(controller.Wait(TimeSpan.FromSeconds(20)));
                // Both requests, the first one and the one sent again, must equal the frame bytes
                // 10, 20, 30, 40, 50 given to the task.
                Assert.All(controller.Result, request => Assert.Equal(new byte[] { 10, 20, 30, 40, 50 }, request));
                // The event must carry the good reply's bytes, so the bad reply never reached the
                // manager.
                Assert.Equal(good.Select(b => (int)b), new[] { answer.SdResponse1, answer.SdResponse2, answer.SdResponse3, answer.SdResponse4, answer.SdResponse5 });
            }
            finally
            {
                // Cleaning up in finally frees the shared event service, the client and the port
                // even when an assertion fails.
                events.UnSubscribe(subscription);
                client.Disconnect();
                listener.Stop();
            }
        }
    }
}
