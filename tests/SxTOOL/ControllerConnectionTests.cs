using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using FENTATIA.DataAccess;
using FENTATIA.IO;
using FENTATIA.IO.Networking;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Configuration;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Serializations.Document;
using FENTATIA.Model.Tasks.V2.ConfigurationDownload;
using FENTATIA.Model.WorkSpace;
using Xunit;

namespace FENTATIA.Tests.SxTOOL
{
    /// <summary>
    /// SxTOOL's connection to the controller stand-in that .ci/run starts (stubs/Controller, port 10000): 005's plain
    /// SocketClient, the one CommunicationManager.Setup picks without a key, carries the configuration download the
    /// download task builds, then the GetInfo and upload the receive task sends; the replies are read by counter as
    /// CommunicationManager reads them (CommunicationManager itself hooks the client through WPF's WeakEventManager,
    /// which does not load on Linux).
    /// </summary>
    // Runs alone (the DataAccess collection), as it uses the workspace.
    [Collection("DataAccess")]
    public class ControllerConnectionTests
    {
        [Fact]
        public void AConfigurationSentIsActivatedAndReadBackUnderItsGuid()
        {
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            DataAccessLayer.Instance.Init(WorkSpaceFileHelper.PathTempWorkGlobal);
            WorkSpace.Instance.LoadSettingsFromDb();
            Model.InstallationTests.StartedInstallation();
            // The download task names the configuration with the active sub-project's GUID.
            var guid = ConfigurationModel.Instance.CurrentSubProjectSettings.Guid.Value;
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".uwp");
            Assert.True(WorkSpaceFileHelper.ZipWorkspace(file, true));
            // The file the configuration was saved to, which the download window's task sends.
            WorkSpace.Instance.GetGlobalSettings().PathUser = file;
            var received = new BlockingCollection<byte[]>();
            var client = new SocketClient(false, true);
            client.DataReceived += (s, e) => received.Add(e.Message);
            client.SetupSocketClient("127.0.0.1", 10000, null);
            client.Connect(false);
            // The next message of this type (or the reply to this counter), read into the command.
            T Next<T>(T command, ConfiguratorCommands type) where T : BaseCommand
            {
                while (received.TryTake(out var message, 20000))
                {
                    var header = BaseCommand.ReadCommandHeaderFrom(message, message.Length);
                    if (header.CommandType == type && (header.CommandCounter == 0 || header.CommandCounter == command.CommandCounter))
                    {
                        command.ReadReplyFrom(message, message.Length);
                        return command;
                    }
                }
                throw new TimeoutException(type.ToString());
            }
            T Ask<T>(T command) where T : BaseCommand
            {
                command.SendTo(client);
                return Next(command, command.CommandType);
            }

            try
            {
                Assert.True(SpinWait.SpinUntil(() => client.IsConnected, 20000));
                var start = (StartParameters)TaskParameterFactory.GetConfigurationDownloadStartParameter(true, true, false, false);
                var download = (Configuration_Download)CommunicationManagerFactory.GetCommand_ConfigurationDownload(start.ConfigurationSavedPath, start.ConfigurationGuid);
                download.ModulesQuery = new List<string>();
                Assert.Equal(FENTATIA.IO.Errors.CommandResult.CommandExecutedOk, Ask(download).ExecutionResult);
                Assert.Equal(ConfigurationStates.Completed, Next(new Notify_ConfigurationState(), ConfiguratorCommands.Notify_ConfigurationState).ConfigurationState);

                var info = Ask((Controller_GetInfo)CommunicationManagerFactory.GetCommand_ControllerGetInfo());
                var document = new DocumentDeserializer().RestoreDocument(info.InfoXml, true);
                Assert.Equal(guid, info.Guid);
                var upload = Ask((Configuration_Upload)CommunicationManagerFactory.GetCommand_ConfigurationUpload(
                    document.Guid + "." + ToolVersionHelper.Instance.GetFileExtensionFilter().ToLower()));
                Assert.Equal(File.ReadAllBytes(file), upload.ConfigurationLoaded.ToArray());
            }
            finally
            {
                client.Disconnect();
                File.Delete(file);
            }
        }
    }
}
