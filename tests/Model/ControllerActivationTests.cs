using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using FENTATIA.DataAccess;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.CtrlManager.Download;
using FENTATIA.Remote.CmtClient;
using FENTATIA.Remote.TcpClients;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The activation step of a configuration download: the controller's task replies, sent by a
    /// listener on 127.0.0.1, reach the controller manager through the program's dispatcher client
    /// and move the download to the state the step waits for.
    /// </summary>
    // Runs alone (the DataAccess collection), as it uses the workspace and the shared dispatcher client.
    [Collection("DataAccess")]
    public class ControllerActivationTests
    {
        private const string Header = "\"header\":{\"destination\":\"SxTool\",\"id\":7,\"source\":\"ctrl\",\"timestamp\":0,\"repId\":0,\"kind\":0,\"priority\":0}";
        private static readonly Lazy<CtrlManager> Manager = new Lazy<CtrlManager>(() =>
        {
            // The program starts the controller manager once the workspace settings are loaded.
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            DataAccessLayer.Instance.Init(WorkSpaceFileHelper.PathTempWorkGlobal);
            WorkSpace.Instance.LoadSettingsFromDb();
            CtrlManager.Instance.Init();
            return CtrlManager.Instance;
        });

        private static string Token(string token) =>
            ":->{\"type\":\"TaskMessage\",\"version\":1," + Header + ",\"body\":{\"SystemName\":\"Activation\",\"Token\":" + token + "}}<-:";

        private static string Progress(int activity) => Token("{\"TokenType\":\"ActivationProgressToken\",\"a\":" + activity + ",\"s\":2,\"t\":5,\"p\":40,\"e\":0,\"m\":\"copying\"}");

        private const string End = "{\"TokenType\":\"ActivationEndToken\",\"ErrorCode\":0,\"ErrorInfo\":\"\"}";

        /// <summary>One connection (a fresh session of the manager) and the download state after each reply.</summary>
        private static DownloadEnum[] Session(params string[] frames)
        {
            var manager = Manager.Value;
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = DispatcherClientFactory.GetRemoteDispatcherClient();
            try
            {
                var accept = listener.AcceptTcpClientAsync();
                client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                using var controller = accept.Result;
                Assert.True(SpinWait.SpinUntil(() => client.IsConnected, 20000));
                Thread.Sleep(200);
                var download = manager.GetCtrlData().Download;
                var stream = controller.GetStream();
                return frames.Select(frame =>
                {
                    var before = download.TimeStampActivating;
                    var bytes = Encoding.UTF8.GetBytes(frame);
                    stream.Write(bytes, 0, bytes.Length);
                    Assert.True(SpinWait.SpinUntil(() => download.TimeStampActivating != before, 20000));
                    return download.State;
                }).ToArray();
            }
            finally
            {
                client.Disconnect();
                listener.Stop();
            }
        }

        /// <summary>
        /// The whole download against the controller stand-in that .ci/run starts (stubs/Controller, its folder in
        /// FENTATIA_CONTROLLER_DIR): connect, key, SFTP, prepare and activation; the workspace's file arrives among
        /// the controller's configurations and is activated.
        /// </summary>
        [Fact]
        public void DownloadSendsTheConfigurationAndTheControllerActivatesIt()
        {
            var dir = Environment.GetEnvironmentVariable("FENTATIA_CONTROLLER_DIR") ?? throw new InvalidOperationException("FENTATIA_CONTROLLER_DIR is not set: .ci/run starts the controller stand-in and sets it");
            var manager = Manager.Value;
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".uwp");
            Assert.True(WorkSpaceFileHelper.ZipWorkspace(file, true));
            WorkSpace.Instance.GetGlobalSettings().PathUser = file;
            WorkSpace.Instance.GetGlobalSettings().GlobalName = Path.GetFileName(file);
            manager.UpdateControllerIpAddress("127.0.0.1");
            manager.ToggleConnect();
            try
            {
                Assert.True(SpinWait.SpinUntil(() => manager.CmdLiveEnable, 20000));
                Assert.True(manager.TaskDownload(0, "127.0.0.1"));
                Assert.True(SpinWait.SpinUntil(() => !manager.ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.Download), 60000));
                Assert.Equal(DownloadEnum.Activated, manager.GetCtrlData().Download.State);
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(dir, "store", Path.GetFileName(file))));
            }
            finally
            {
                manager.DisconnectFromCntrl();
                SpinWait.SpinUntil(() => !manager.IsConnected, 5000);
                // The disconnect forces its state 100 ms after it, and would take the next test's connection down.
                Thread.Sleep(200);
                File.Delete(file);
            }
        }

        /// <summary>
        /// Connected to the controller stand-in with live off, the manager asks for the connection and system info
        /// it has not had; the controller's answers show the status bar's bus and LAN items.
        /// </summary>
        [Fact]
        public void ConnectedWithoutLiveTheControllerInfoIsAskedForAndShown()
        {
            var manager = Manager.Value;
            manager.UpdateControllerIpAddress("127.0.0.1");
            manager.ToggleConnect();
            try
            {
                Assert.True(SpinWait.SpinUntil(() => manager.CmdLiveEnable, 20000));
                Assert.True(SpinWait.SpinUntil(() => manager.GetCtrlData().Master.DataReceived && manager.GetCtrlData().System.DataReceived, 20000));
                Assert.True(SpinWait.SpinUntil(() => manager.BarConnLan.IsVisble && manager.BarHsBusTerm.IsVisble, 5000));
                Assert.Equal("StatusBar/Status/ActiveLAN.svg", manager.BarConnLan.IconPath);
                Assert.False(manager.LiveOn);
            }
            finally
            {
                manager.DisconnectFromCntrl();
                SpinWait.SpinUntil(() => !manager.IsConnected, 5000);
                // The disconnect forces its state 100 ms after it, and would take the next test's connection down.
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// The HTTP ports the controller panel sends to the controller stand-in come back from it on the panel's next get.
        /// </summary>
        [Fact]
        public void ASettingSentToTheControllerIsReadBackByTheNextGet()
        {
            var manager = Manager.Value;
            var port = new Random().Next(1024, 65536);
            manager.UpdateControllerIpAddress("127.0.0.1");
            manager.ToggleConnect();
            try
            {
                Assert.True(SpinWait.SpinUntil(() => manager.CmdLiveEnable, 20000));
                var http = manager.GetCtrlData().Http;
                var set = http.LastTimeStampSet;
                manager.Send(CmtClientMessageFactory.Instance.GetToolSetHttpsSettings(port, port - 1, true));
                Assert.True(SpinWait.SpinUntil(() => http.LastTimeStampSet != set, 20000));
                var get = http.LastTimeStampGet;
                manager.Send(CmtClientMessageFactory.Instance.GetToolGetHttpsSettings(0, 0, false));
                Assert.True(SpinWait.SpinUntil(() => http.LastTimeStampGet != get, 20000));
                Assert.Equal((port, port - 1, true), (http.PortS, http.Port, http.EnableS));
            }
            finally
            {
                manager.DisconnectFromCntrl();
                SpinWait.SpinUntil(() => !manager.IsConnected, 5000);
                // The disconnect forces its state 100 ms after it, and would take the next test's connection down.
                Thread.Sleep(200);
            }
        }

        [Fact]
        public void ProgressThenEndActivatesAndAFailedActivityEndsInError()
        {
            Assert.Equal(new[] { DownloadEnum.Activating, DownloadEnum.Activated, DownloadEnum.Activating, DownloadEnum.ActivatedErr, DownloadEnum.ActivatedErr },
                Session(Progress(3), Token(End), Progress(3), Progress(17), Token(End)));
        }
    }
}
