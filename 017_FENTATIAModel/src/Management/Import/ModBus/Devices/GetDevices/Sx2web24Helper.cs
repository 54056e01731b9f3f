/*
 * Resolves a local file path for a device description to be deserialized, returning either that
 * path or an error message. Devices with no protocol use the file in place. SFTP devices have the
 * file downloaded with WinSCP into a temp directory. When the remote FilePath names a zip archive,
 * the entry matching FileName is extracted beside it. Other protocols are rejected, and exceptions
 * during download or extraction are logged and returned as a localized error.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using NLog;
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Readers;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.WorkSpace.Device;
using WinSCP;

namespace FENTATIA.Model.Management.Import.ModBus.Devices.GetDevices
{
    internal static class Sx2web24Helper
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Every Result built in this class sets exactly one of the two properties and leaves the
        /// other null, so callers can test Error for null.
        /// </summary>
        public class Result
        {
            public string FileToDeserialize { get; }
            public string Error { get; }

            public Result(string fileToDeserialize, string error)
            {
                FileToDeserialize = fileToDeserialize;
                Error = error;
            }
        }

        private static void LogWarn(string text)
        {
            LogController.AddLogWarn(_logger, text, "Model", "ImportManager",
                "ConnectionSx2web24Helper");
        }

        internal static Result GetFileSh2Web24ToDeserialize(InfoDevice infoDevice, string pathTemp)
        {
            // With no protocol, FilePath is a local directory and FileName the file inside it.
            if (infoDevice.Protocol == CommunicationProtocol.None)
            {
                var pathFile = Path.Combine(infoDevice.FilePath, infoDevice.FileName);
                if (File.Exists(pathFile))
                {
                    return new Result(pathFile, null);
                }
                var error = $"File {infoDevice.FileName} or FilePath {infoDevice.FilePath} not correct";
                LogWarn(error);
                return new Result(null, error);
            }
            if (infoDevice.Protocol != CommunicationProtocol.Sftp)
            {
                const string e = "Protocol not supported";
                return new Result(null, e);
            }
            if (!Directory.Exists(pathTemp))
            {
                var error = "Directory " + pathTemp + " doesn't exist";
                LogWarn(error);
                return new Result(null, error);
            }

            try
            {
                string tmpPathZipfile;
                // A ".zip" FilePath is the remote archive and FileName the entry inside it, so
                // "/x/drv.zip" downloads to pathTemp/drv.zip. Otherwise FilePath is a directory,
                // and the download target equals pathFileToDeserialize.
                if (Path.GetExtension(infoDevice.FilePath) == ".zip")
                {
                    tmpPathZipfile = Path.Combine(pathTemp, Path.GetFileName(infoDevice.FilePath));
                }
                else
                {
                    tmpPathZipfile = Path.Combine(pathTemp, Path.GetFileName(infoDevice.FileName));
                }
                
                //Remove old files:
                if (File.Exists(tmpPathZipfile))
                {
                    File.Delete(tmpPathZipfile);
                }

                // Deleting any earlier copy before the transfer means the file at the returned
                // path was written by this call.
                var pathFileToDeserialize = Path.Combine(pathTemp, Path.GetFileName(infoDevice.FileName));
                if (File.Exists(pathFileToDeserialize))
                {
                    File.Delete(pathFileToDeserialize);
                }

                string remoteFile;
                if (Path.GetExtension(infoDevice.FilePath) == ".zip")
                {
                    remoteFile = infoDevice.FilePath;
                }
                else
                {
                    var remoteDir = infoDevice.FilePath;
                    // Any directory containing this server path is replaced wholesale by
                    // "/driver", so "/var/sftpuser/modbususer/driver/sub" also becomes "/driver".
                    if (infoDevice.FilePath.Contains("/var/sftpuser/modbususer/driver"))
                    {
                        remoteDir = "/driver";
                    }
                    remoteFile = Combine(remoteDir, infoDevice.FileName);
                }
                
                var sessionOptionRead = new SessionOptions
                {
                    Protocol = Protocol.Sftp,
                    HostName = infoDevice.IpOrHostname,
                    UserName = infoDevice.UserName,
                    Password = infoDevice.Password,
                    PortNumber = infoDevice.Port,
                    SshHostKeyPolicy = SshHostKeyPolicy.AcceptNew,
                    SshPrivateKeyPath = Tasks.FirmwareUpdate.TaskFirmwareUpdateHelper.GetKeyPath()
                };

                using (var session = new Session())
                {
                    session.Open(sessionOptionRead);
                    var transferOption = new TransferOptions {TransferMode = TransferMode.Binary};
                    // The false argument keeps the remote file. Check throws if the transfer
                    // failed, and the catch below turns that into an error Result.
                    var result = session.GetFiles(remoteFile, tmpPathZipfile, false, transferOption);
                    result.Check();
                    // An empty transfer list yields an error instead of a path.
                    var transfer = result.Transfers.FirstOrDefault();
                    if (transfer == null)
                    {
                        LogWarn("Unable to find fileresult");
                        return new Result(null, "Unable to find fileresult");
                    }

                    
                    if (Path.GetExtension(infoDevice.FilePath) == ".zip")
                    {
                        using (var zipfile = ArchiveFactory.Open(transfer.Destination))
                        {
                            // The key must match FileName exactly, including case and any folder
                            // prefix inside the archive. SingleOrDefault throws if several entries
                            // match, which ends in the catch.
                            var entry =
                                zipfile.Entries.SingleOrDefault(
                                    (archiveEntry) => !archiveEntry.IsDirectory && archiveEntry.Key.Equals(infoDevice.FileName));
                            if (entry == null)
                            {
                                var error = $"File unzipped {infoDevice.FileName} not found";
                                LogWarn(error);
                                return new Result(null, error);
                            }

                            // ExtractFullPath keeps the entry's folders, so the file lands at
                            // pathTemp combined with its key, which equals FileName. This matches
                            // the path returned below.
                            var extract = new ExtractionOptions {ExtractFullPath = true, Overwrite = true};
                            entry.WriteToDirectory(pathTemp, extract);
                        }
                    }

                    // For a plain download this is the transfer destination itself. For a zip it
                    // is the extracted entry, while the archive stays in pathTemp.
                    return new Result(Path.Combine(pathTemp, infoDevice.FileName), null);
                }
            }
            catch (Exception e)
            {
                // The full exception goes to the log, while the caller only receives the localized
                // message filled with the device host.
                LogWarn(e.ToString());
                var error = string.Format(LogsLabels.ImportManagerModbusUnableToFindDriver.Localize(),
                    infoDevice.IpOrHostname);
                _logger.AddWarn(error, "Model", "ImportManager");
                return new Result(null, error);
            }
        }

        /// <summary>
        /// Joins two remote path parts with exactly one slash, e.g. "/driver/" and "/a.xml" give
        /// "/driver/a.xml".
        /// </summary>
        private static string Combine(string uri1, string uri2)
        {
            uri1 = uri1.TrimEnd('/');
            uri2 = uri2.TrimStart('/');
            return uri1 + "/" + uri2;
        }
    }
}
