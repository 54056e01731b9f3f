/*
 * Finds the data file a device's contents are read from and returns its path, or an error message,
 * in a Result. GetFileVmucToDeserialize switches on the device's protocol. For None it checks a
 * local path. For Sftp it builds the remote path with Combine, then downloads the file into a
 * temporary folder through a WinSCP session. Problems are logged through LogWarning and returned
 * as Result errors rather than thrown to the caller.
 */
using System;
using System.IO;
using System.Linq;
using NLog;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Exceptions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Tasks.FirmwareUpdate;
using FENTATIA.Model.WorkSpace.Device;
using WinSCP;

namespace FENTATIA.Model.Management.Import.ModBus.Devices.GetDevices
{
    internal static class VmucHelper
    {

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Tags every warning with the fixed categories "Model", "ImportManager" and
        /// "ConnectionVmucHelper".
        /// </summary>
        private static void LogWarning(string text)
        {
            LogController.AddLogWarn(_logger, text, "Model", "ImportManager", "ConnectionVmucHelper");
        }

        /// <summary>
        /// Returns the file to deserialize
        /// </summary>
        /// <param name="infoDevice"></param>
        /// <param name="pathTemp"></param>
        /// <returns></returns>
        internal static Result GetFileVmucToDeserialize(InfoDevice infoDevice, string pathTemp)
        {
            switch (infoDevice.Protocol)
            {
                // The local case joins FilePath and FileName and only checks that the resulting
                // file exists.
                case CommunicationProtocol.None:
                    var file = Path.Combine(infoDevice.FilePath, infoDevice.FileName);
                    if (File.Exists(file))
                    {
                        return new Result(file, null);
                    }
                    var error = $"File {infoDevice.FileName} or FilePath {infoDevice.FilePath} not correct";
                    LogWarning(error);
                    return new Result(null, error);
                case CommunicationProtocol.Sftp:
                    {
                        // The temporary folder is not created here, so the caller must supply an
                        // existing directory.
                        if (!Directory.Exists(pathTemp))
                        {
                            var error1 = "Directory " + pathTemp + " doesn't exist";
                            
                            LogWarning(error1);
                            return new Result(null, error1);
                        }
                        try
                        {
                            // Path.GetFileName drops any directory part of FileName, so the copy
                            // lands directly in pathTemp: FileName "sub/a.xml" gives
                            // pathTemp\a.xml.
                            var pathToFile = Path.Combine(pathTemp, Path.GetFileName(infoDevice.FileName));
                            if (File.Exists(pathToFile))
                            {
                                // Removes an earlier copy at the destination before the download
                                // writes the new one.
                                File.Delete(pathToFile);
                            }
                            var path = infoDevice.FilePath;
                            // Any configured path containing this directory is replaced by
                            // "/driver" as the remote folder.
                            if (infoDevice.FilePath.Contains("/var/sftpuser/modbususer/driver"))
                            {
                                path = "/driver";
                            }
                            // With path "/driver" and FileName "a.xml" this gives "/driver/a.xml".
                            var fileName = Combine(path, infoDevice.FileName);
                            var sessionOptions = new SessionOptions
                            {
                                Protocol = Protocol.Sftp,
                                HostName = infoDevice.IpOrHostname,
                                UserName = infoDevice.UserName,
                                Password = infoDevice.Password,
                                PortNumber = infoDevice.Port,
                                SshHostKeyPolicy = SshHostKeyPolicy.AcceptNew
                            };
                            // A private key path is set alongside the password, so either can be
                            // used to authenticate.
                            sessionOptions.SshPrivateKeyPath = TaskFirmwareUpdateHelper.GetKeyPath();
                            using (var session = new Session())
                            {
                                session.Open(sessionOptions);
                                var transferOptions = new TransferOptions
                                {
                                    TransferMode = TransferMode.Binary
                                };
                                // The false argument keeps the file on the remote side after
                                // copying.
                                var transferResult = session.GetFiles(fileName, pathToFile, false, transferOptions);
                                // Check throws if the transfer failed, which lands in the catch
                                // block below.
                                transferResult.Check();
                                // Only the first transfer is used; if none happened, a "not found"
                                // error is returned.
                                var transfer = transferResult.Transfers.FirstOrDefault();
                                if (transfer != null)
                                {
                                    return new Result(transfer.Destination, null);
                                }
                                LogWarning("Unable to find fileresult");
                                return new Result(null, "Unable to find fileresult");
                            }
                            
                        }
                        catch (Exception ex)
                        {
                            // The full exception goes to the warning log, while the caller gets a
                            // localized message formatted with the host.
                            LogWarning(ex.ToString());
                            var message = string.Format(LogsLabels.ImportManagerModbusUnableToFindDriver.Localize(), infoDevice.IpOrHostname);
                            _logger.AddWarn(message, "Model", "ImportManager");
                            return new Result(null, message);
                        }
                    }
                // Other protocols are rejected without logging.
                default:
                    return new Result(null, "Protocol not supported");
            }
            
        }

        /// <summary>
        /// Joins two URI parts with exactly one slash by trimming only the touching ends: "a/" and
        /// "/b" give "a/b", and an empty first part gives "/b".
        /// </summary>
        private static string Combine(string uri1, string uri2)
        {
            uri1 = uri1.TrimEnd('/');
            uri2 = uri2.TrimStart('/');
            return uri1 + "/" + uri2;
        }
        /// <summary>
        /// Carries the outcome of a lookup; in each branch above, exactly one of the two values is
        /// set and the other is null.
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
    }
}
