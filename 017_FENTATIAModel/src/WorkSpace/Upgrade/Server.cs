/*
 * Checks an SFTP server for a newer release of the tool and, on request, downloads and starts a
 * separate upgrader program. Check runs three stages in order: it fetches the version JSON, picks
 * a release through ToolReleaseHelper, and fetches that release's notes, publishing an
 * UpgradeEvent at each change of _step. StartUpgrader downloads the upgrader folder and reports
 * byte progress through a callback that shares two counters with SftpGetFiles. Connection settings
 * are chosen in the constructor, from built-in defaults or from WorkSpace test-mode overrides.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using ResourceLoader;
using FENTATIA.Common;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model.WorkSpace.Events;
using FENTATIA.Model.WorkSpace.Upgrade.JsonRule;
using FENTATIA.Model.WorkSpace.Upgrade.JsonRule.V02;
using FENTATIA.Remote.UwpSftpClient.Helpers;
using A = Dispatcher.Library;
using C = System.Console;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.Model.WorkSpace.Upgrade
{
    public class Server
    {
        public Server()
        {
            HostName = "updates.example";
            UserName = "sftpuser";
            Password = "<SFTP_PASSWORD>";
            Directory = "html";
            PortNumber = 22;
            PathUwpToolUpgrader = "/html/updates_pro/uwp_tool_upgrader";

            // Both flags must be true. Host, user, password and directory then come from
            // WorkSpace, and the upgrader path is rebuilt from the new Directory, so directory
            // test gives /test/updates_pro/uwp_tool_upgrader. PortNumber keeps 22 either way.
            if (WorkSpace.CmdTestMode && WorkSpace.CmdUpgraderEnabled)
            {
                HostName = WorkSpace.CmdSftpHostname;
                UserName = WorkSpace.CmdSftpUserName;
                Password = WorkSpace.CmdSftpPassword;
                Directory = WorkSpace.CmdSftpDirectory;
                PathUwpToolUpgrader = "/" + Directory + "/updates_pro/uwp_tool_upgrader";
            }

            /* creazione dir temp */
            var work = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "IxritorUWP"));
            // CreateSubdirectory makes the ToolVer level and a random-named folder beneath it.
            // Each Server instance therefore downloads the version file and release notes into its
            // own folder.
            _tempPath = work.CreateSubdirectory(Path.Combine("ToolVer", Path.GetRandomFileName()));
        }

        public string HostName { get; internal set; }
        public string UserName { get; internal set; }
        public string Password { get; internal set; }
        public string Directory { get; internal set; }
        public int PortNumber { get; internal set; }

        public string PathUwpToolUpgrader { get; internal set; }

        #region internal

        private static WorkSpace WorkSpace => WorkSpace.Instance;

        private static IEventService EventSrv => FactoryEventService.GetEventService();

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private DirectoryInfo _tempPath;

        #endregion


        public ToolRelease NewRelease { get; internal set; }

        public string ReleaseNote { get; internal set; }


        /// <summary>
        /// Last step published. SftpFileDownloadProgressCallback resends it with each percent, so
        /// it must be set before a download starts.
        /// </summary>
        private UpgradeEnum.Step _step = UpgradeEnum.Step.Idle;

        /// <summary>
        /// Runs synchronously and ends by publishing ErrorFileJson, UpToDate, ErrorReleaseNote or
        /// NewVersion. NewRelease, _json and ReleaseNote are cleared first, so a failed stage never
        /// leaves data from an earlier run. A malformed version file makes JsonConvert throw inside
        /// GetNewRelease, and nothing here catches it.
        /// </summary>
        public void Check()
        {
            NewRelease = null;
            _json = string.Empty;
            ReleaseNote = string.Empty;

            /* json file versione */
            _step = UpgradeEnum.Step.GettingVersion;
            EventSrv.Publish(new UpgradeEvent(_step));
            SftpGetFileVersion();
            if (string.IsNullOrEmpty(_json))
            {
                _step = UpgradeEnum.Step.ErrorFileJson;
                EventSrv.Publish(new UpgradeEvent(_step));
                return;
            }

            /* cerca nuova vers */
            _step = UpgradeEnum.Step.ComparingVersion;
            EventSrv.Publish(new UpgradeEvent(_step));
            GetNewRelease(_json);
            // NewRelease stays null both when the file format is not 0.2 and when no rule yields a
            // newer release; both cases report UpToDate.
            if (NewRelease == null)
            {
                _step = UpgradeEnum.Step.UpToDate;
                EventSrv.Publish(new UpgradeEvent(_step));
                return;
            }

            /* release note */
            _step = UpgradeEnum.Step.GettingReleaseNote;
            EventSrv.Publish(new UpgradeEvent(_step));
            // Must follow a non-null NewRelease, because the remote path is built from
            // NewRelease.FullTxt.
            SftpGetReleaseNote();
            if (string.IsNullOrEmpty(ReleaseNote))
            {
                _step = UpgradeEnum.Step.ErrorReleaseNote;
                EventSrv.Publish(new UpgradeEvent(_step));
                return;
            }

            _step = UpgradeEnum.Step.NewVersion;
            EventSrv.Publish(new UpgradeEvent(_step));
        }


        // aggiorna tutto
        // se c' una nuova versione tool la installa
        public void StartUpgrader()
        {
            // step
            bool exit = false;

            // GettingInstaller is published before the download because the progress callback
            // resends _step; the percent events therefore carry GettingInstaller.
            _step = UpgradeEnum.Step.GettingInstaller;
            EventSrv.Publish(new UpgradeEvent(_step));

            /* creazione dir temp */
            var work = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "IxritorUWP"));
            var tempPath = work.CreateSubdirectory(Path.Combine("UwpToolUpgrader", Path.GetRandomFileName()));

            C.WriteLine("Downloading Upgrader 0%");
            // Downloads every file of the remote upgrader folder. The console prints 0% and 100%
            // around it whatever the outcome.
            var ok = SftpGetFiles(PathUwpToolUpgrader, tempPath.FullName);
            C.WriteLine("Downloading Upgrader 100%");

            if (!ok)
            {
                // step
                _step = UpgradeEnum.Step.ErrorInstaller;
                EventSrv.Publish(new UpgradeEvent(_step));

                return;
            }

            // step
            _step = UpgradeEnum.Step.RunningInstaller;
            EventSrv.Publish(new UpgradeEvent(_step));

            /* create process */
            var prcStart = new System.Diagnostics.ProcessStartInfo(Path.Combine(tempPath.FullName, "UwpToolUpgrader.exe"));
            // Folder of the entry assembly. If GetEntryAssembly returns null, path is null and -p
            // gets empty quotes.
            var path = Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location);

            // With culture en-US and folder C:\Tool this gives -c "en-US" -p "C:\Tool" -j
            // "versionHelperPro.json".
            string cmdLine = $"-c \"{ResourceLoader.Culture.Instance.CurrentCulture}\" -p \"{path}\" -j \"{SftpConstants.VersionFileName}\"";

            // Test mode hands the upgrader the same SFTP overrides the constructor used; each
            // option ends with a space.
            if (WorkSpace.CmdTestMode && WorkSpace.CmdUpgraderEnabled)
            {

                cmdLine = cmdLine + " ";

                cmdLine = cmdLine + "-h \"" + WorkSpace.CmdSftpHostname + "\" ";
                cmdLine = cmdLine + "-u \"" + WorkSpace.CmdSftpUserName + "\" ";
                cmdLine = cmdLine + "-P \"" + WorkSpace.CmdSftpPassword + "\" ";
                cmdLine = cmdLine + "-d \"" + WorkSpace.CmdSftpDirectory + "\" ";
            }

            prcStart.Arguments = cmdLine;

            /* download OK, starting */
            try
            {
                var process = A.UwpProcess.Start(prcStart);
                if (process == null)
                {
                    Logger.AddError(Keys.Logger.Errors.lgrErrProcessCreator, new[] { "Model", "CheckUpdateHelper" });
                }
                else
                {
                    exit = true;
                }

                // InstallerReady is published before Environment.Exit so subscribers receive it.
                // When the process is null it is still published, but exit stays false and the
                // application keeps running.
                _step = UpgradeEnum.Step.InstallerReady;
                EventSrv.Publish(new UpgradeEvent(_step));

                if (exit) Environment.Exit(0);
            }
            catch (Exception e)
            {
                // Any exception from starting the process is logged, RunningInstaller is published
                // again, and the application stays open.
                Logger.AddError(Keys.Logger.Errors.lgrErrProcess, new[] { "Model", "CheckUpdateHelper" }, e);

                _step = UpgradeEnum.Step.RunningInstaller;
                EventSrv.Publish(new UpgradeEvent(_step));
            }

        }

        #region json/sftp

        private string _json = string.Empty;


        /// <summary>
        /// Downloads the version JSON into the per-instance temp folder and reads it into _json,
        /// for example from html/versionHelperPro.json. Each failure is logged and returns with
        /// _json unchanged, which Check has already cleared to empty.
        /// </summary>
        public void SftpGetFileVersion()
        { 
            var localFile = _tempPath.FullName + @"\" + SftpConstants.VersionFileName;
            var remoteFile = Directory + "/" + SftpConstants.VersionFileName;
            var user = UserName;
            var pass = Password;
            var serv = HostName;
            var port = PortNumber;
            
            string logGet = string.Empty;
            var ok = UwpSftpClientHelper.ReceiveFileFromRemoteDeviceUsingPassword(localFile, remoteFile, serv, port, user, pass, out logGet);
            if (ok == false)
            {
                /* errore */
                Logger.AddError(string.Format(Keys.Logger.Errors.lgrErrFileVersion, logGet), new[] { "Upgrader" });

                return;
            }

            try
            {
                _json = File.ReadAllText(_tempPath.FullName + @"\" + SftpConstants.VersionFileName);
            }
            catch (Exception e)
            {
                /* errore */
                Logger.AddError(string.Format(Keys.Logger.Errors.lgrErrReadFileVersion, e), new[] { "Upgrader" });
            }

        }



        /// <summary>
        /// handler callback per downloads
        /// </summary>
        /// <param name="downloadedBytes"></param>
        private void SftpFileDownloadProgressCallback(ulong downloadedBytes)
        {
            // https://stackoverflow.com/questions/18301217/ssh-net-sftpclient-doesnt-show-download-progress

            if (_RemoteProjectFileSize > 0)
            {
                // Adds each callback value to the total that SftpGetFiles reset to 0, then takes
                // the percent of the summed folder size: 500 counted out of 2000 gives 25. The
                // guard above skips everything when the size is 0, which avoids a division by
                // zero.
                _RemoteProjectProgress += downloadedBytes;
                var percent = (int)(_RemoteProjectProgress * 100d / _RemoteProjectFileSize);
                C.WriteLine($"Downloading Upgrader" + $" [{percent}%]");

                EventSrv.Publish(new UpgradeEvent(_step, percent));
                
            }
        }
        #endregion


        #region json exe 


        /// <summary>
        /// Builds Directory/updates_pro/UWP40_&lt;FullTxt&gt;/support_files/release_notes.md, for
        /// example html/updates_pro/UWP40_6.2.4.300.M8.113.0921/support_files/release_notes.md.
        /// </summary>
        private void SftpGetReleaseNote()
        {
            var file = "release_notes.md";
            var rPath = $"{Directory}/{SftpConstants.PathUpdateFiles}/{SftpConstants.PrefixUwpName}{NewRelease.FullTxt}/{SftpConstants.DirSupportFiles}/{file}";

            var user = UserName;
            var pass = Password;
            var serv = HostName;
            var port = PortNumber;


            var res = false;

            /* get info: controlla se il file esiste */
            string logNfo;
            // Asks for the remote file info first. A size above 0 downloads from rPath; otherwise
            // the else branch attempts the download from rPathOld.
            var info = UwpSftpClientHelper.GetRemoteFileInfoWithPassword(rPath, serv, port, user, pass, out logNfo);
            if (info.Size > 0)
            {
                /* file ok: get release note */
                res = UwpSftpClientHelper.ReceiveFileFromRemoteDeviceUsingPassword(_tempPath.FullName + @"\" + file, rPath, serv, port, user, pass, out logNfo);
            }
            else
            {
                file = "release_notes.md";
                var lPath =  _tempPath.FullName + @"\" + file;
                var rPathOld = $"{Directory}/{SftpConstants.PathUpdateFiles}/{SftpConstants.PrefixUwpName}{NewRelease.FullTxt}/{SftpConstants.DirSupportFiles}/{file}";

                res = UwpSftpClientHelper.ReceiveFileFromRemoteDeviceUsingPassword(lPath, rPathOld, serv, port, user, pass, out logNfo);
            }

            if (res == false)
            {
                /* errore */
                Logger.AddError(string.Format(Keys.Logger.Errors.lgrErrRelease, logNfo), new[] { "Upgrader" });

                return;
            }

            try
            {
                // On a read error ReleaseNote stays empty, and Check then reports
                // ErrorReleaseNote.
                ReleaseNote = File.ReadAllText(_tempPath.FullName + @"\" + file);
            }
            catch (Exception e)
            {
                /* errore */
                Logger.AddError(string.Format(Keys.Logger.Errors.lgrErrReadReleaseNote, e), new[] { "Upgrader" });
            }
        }


        /// <summary>
        /// Only version 0.2 is decoded into RuleUpdate rules; any other version leaves NewRelease
        /// unchanged.
        /// </summary>
        private void GetNewRelease(string json)
        {
            var i = 1;
            var version = JsonConvert.DeserializeObject<JsonVersion>(json);

            if (version.Version == "0.2")
            {
                var rules = version.Updates.ToObject<List<RuleUpdate>>();

                foreach (var r in rules)
                {
                    // The operator prefix is two characters for <= and one otherwise. Strings of
                    // 21 characters or fewer keep the Compare read from JSON. For example,
                    // <6.2.4.300.M8.113.0921 has 22 characters, so Compare becomes < and
                    // InstalledVersion becomes 6.2.4.300.M8.113.0921. Substring(0, 2) throws on a
                    // string shorter than two characters.
                    i = (r.InstalledVersion.Substring(0, 2) == "<=") ? 2 : 1;

                    if (r.InstalledVersion.Length > 21)
                    {
                        r.Compare = r.InstalledVersion.Substring(0, i);
                        r.InstalledVersion = r.InstalledVersion.Substring(i);
                    }
                }


                // Rules are tried in file order. The first NextVersion accepted by
                // ToolReleaseHelper.GetNewRelease with its Compare becomes NewRelease, and later
                // rules are ignored.
                foreach (var r in rules)
                {
                    //main:6.1.2.0, date:M1.203.1148  **** new: 6.1.2.0.M1.203.1148
                    var n = ToolReleaseHelper.GetNewRelease(r.NextVersion, r.Compare);
                    if (n != null)
                    {
                        NewRelease = n;
                        break;
                    }
                }

            }

            return;
        }


        #endregion


        /// <summary>
        /// Resets both progress counters and lists the remote folder to sum its sizes as the
        /// percent base. It then downloads the whole folder with SftpFileDownloadProgressCallback
        /// and returns whether that succeeded. An empty listing returns false before any download.
        /// </summary>
        private bool SftpGetFiles(string remotePath, string localPath)
        {

            var serv = HostName;
            var port = PortNumber;
            var user = UserName;
            var pass = Password;

            var logInf = string.Empty;

            _RemoteProjectFileSize = 0;
            _RemoteProjectProgress = 0;

            // info: size
            var lfiles = UwpSftpClientHelper.GetRemoteDirFilesInfoWithPassword(remotePath, serv, port, user, pass, out logInf);
            if (lfiles.Any() == false)
            {
                Logger.AddError(Keys.Logger.Errors.lgrErrFirmwareFile, new[] { "Model", "CheckUpdateHelper" });

                return false;
            }

            foreach (var file in lfiles)
            {
                // Negative sizes are skipped so they cannot lower the total.
                if (file.Size >= 0) _RemoteProjectFileSize += file.Size;
            }

            // download
            var ok = UwpSftpClientHelper.ReceiveFilesFromRemoteDirUsingPassword(localPath, remotePath, serv, port, user, pass, out logInf, SftpFileDownloadProgressCallback);
            if (ok == false)
            {
                Logger.AddError(string.Format(Keys.Logger.Errors.lgrErrFirmware, logInf), new[] { "Upgrader" });
            }

            return ok;
        }

        private long _RemoteProjectFileSize;
        private ulong _RemoteProjectProgress;
    }
}
