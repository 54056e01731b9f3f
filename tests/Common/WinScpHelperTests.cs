/*
 * Sends a file to a local SFTP server through UwpRemoteClient, then checks it with a RemoteClient
 * built fluently from host, port, timeout and credentials. The sent name is found and an unsent
 * one is not, and a wildcard listing downloads exactly that file with its content intact. A wrong
 * password makes the send return false and raises an Error state through StateChanged. Each test
 * works in its own temporary directory, removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FENTATIA.UwpRemoteClients;
using FENTATIA.UwpRemoteClients.WinScp;
using Xunit;

namespace FENTATIA.Tests.Common
{
    /// <summary>
    /// The SFTP helpers of 004 against the openssh-server that .ci/run starts on 127.0.0.1
    /// (port, user and password in FENTATIA_SFTP_PORT / _USER / _PASSWORD).
    /// </summary>
    public class WinScpHelperTests : IDisposable
    {
        private const string Host = "127.0.0.1";
        /// <summary>
        /// Created per test instance, and xUnit builds a new instance for every test, so local
        /// files never collide between tests.
        /// </summary>
        private readonly string _localDir = Directory.CreateTempSubdirectory("fentatia-sftp").FullName;

        /// <summary>
        /// Throws with a message instead of passing null on, so a run without the server stops at
        /// the first setting it reads.
        /// </summary>
        private static string Setting(string name) =>
            Environment.GetEnvironmentVariable(name) ?? throw new InvalidOperationException(name + " is not set: .ci/run starts the SFTP server and sets it");

        private static int Port => int.Parse(Setting("FENTATIA_SFTP_PORT"));

        public void Dispose() => Directory.Delete(_localDir, true);

        [Fact]
        public void SentFileIsListedAndDownloadedBack()
        {
            // A fresh GUID keeps the remote name unique on a server that keeps files from earlier
            // runs, so the wildcard listing matches only this file.
            var name = Guid.NewGuid().ToString("N");
            var source = Path.Combine(_localDir, name + ".cfg");
            File.WriteAllText(source, "configuration");

            var sent = new UwpRemoteClient().SendFileToRemoteDevice(source, name + ".cfg", Host,
                Setting("FENTATIA_SFTP_USER"), Setting("FENTATIA_SFTP_PASSWORD"), Port, 1);
            Assert.True(sent);

            RemoteClient client = new RemoteClientBuilder().Hostname(Host).Port(Port).MinutesTimeOut(1)
                .UserName(Setting("FENTATIA_SFTP_USER")).Password(Setting("FENTATIA_SFTP_PASSWORD"));
            Assert.True(client.FileExists(name + ".cfg").Exists);
            Assert.False(client.FileExists(name + ".missing").Exists);

            var download = Path.Combine(_localDir, "download");
            Directory.CreateDirectory(download);
            var listed = client.GetFiles(name + "*", download);
            Assert.False(listed.IsFailed);
            Assert.Single(listed.DownloadedLocalFiles);
            Assert.EndsWith("/" + name + ".cfg", listed.DownloadedLocalFiles[0]);
            Assert.Equal("configuration", File.ReadAllText(Path.Combine(download, name + ".cfg")));
        }

        [Fact]
        public void WrongPasswordFailsTheSendAndReportsTheError()
        {
            var source = Path.Combine(_localDir, "file.cfg");
            File.WriteAllText(source, "configuration");
            var states = new List<UwpRemoteClientStateChangedEventArgs.States>();
            var client = new UwpRemoteClient();
            client.StateChanged += (sender, e) => states.Add(e.State);

            var sent = client.SendFileToRemoteDevice(source, "file.cfg", Host, Setting("FENTATIA_SFTP_USER"), "wrong", Port, 1);

            Assert.False(sent);
            Assert.Contains(UwpRemoteClientStateChangedEventArgs.States.Error, states);
        }
    }
}
