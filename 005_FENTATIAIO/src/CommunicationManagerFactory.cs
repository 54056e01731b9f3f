/*
 * Builds the command objects that describe controller operations: configuration transfer, reports,
 * database reset, live-function subscriptions, network and time settings, upgrades, logging, DALI
 * actions, protection, DDNS and test messages. Most methods pass their arguments straight to a
 * command constructor and return the result without sending it. A few reshape their input first:
 * they append a file extension to a GUID, turn dates into Unix-epoch seconds, clean zero IP
 * addresses with GetCleanIpFromZero, or wrap a single id in a list. The only shared state is the
 * static counter _lastDimension, which every GetCommand_ControllerTestCortexPort call reads and
 * advances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Extensions;
using FENTATIA.IO.Logging;
using FENTATIA.IO.RemoteCommands;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Configuration;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.IO.RemoteCommands.Dali;
using FENTATIA.IO.RemoteCommands.Database;
using FENTATIA.IO.RemoteCommands.LiveFunctions;
using FENTATIA.IO.RemoteCommands.Logging;
using FENTATIA.IO.RemoteCommands.Params;
using FENTATIA.IO.RemoteCommands.Protection;
using FENTATIA.IO.RemoteCommands.Report;
using FENTATIA.IO.RemoteCommands.RawBusAccess;
using FENTATIA.IO.RemoteCommands.SetCarparkOutdoorStatus;
using FENTATIA.IO.RemoteCommands.TestMail;
using FENTATIA.IO.RemoteCommands.TestSms;

namespace FENTATIA.IO
{
    public static class CommunicationManagerFactory
    {
        #region ConfigurationCommands

        /// <summary>
        /// This command launch the download a new configuration.
        /// </summary>
        /// <param name="configurationFullName">The configuration full path name.</param>
        /// <param name="configurationGuid">Configuration GUID.</param>
        /// <param name="overwriteCurrentConfig">if set to <c>true</c> [overwrite current configuration].</param>
        /// <param name="activateConfig">if set to <c>true</c> [activate configuration].</param>
        /// <returns></returns>
        public static IBaseCommand GetCommand_ConfigurationDownload(string configurationFullName, string configurationGuid, bool overwriteCurrentConfig = true,
            bool activateConfig = true)
        {
            // The name must contain a dot. With none, LastIndexOf returns -1 and Substring throws
            // ArgumentOutOfRangeException.
            var extensionStartIndex = configurationFullName.LastIndexOf('.');
            var extension = configurationFullName.Substring(extensionStartIndex);
            var configGuid = configurationGuid;
            // The extension keeps its leading dot. For example, "site.cfg" with GUID "abc" gives
            // "abc.cfg", so the controller-side name is the GUID plus the original extension.
            configGuid += extension;

            return new Configuration_Download(configurationFullName, configGuid, overwriteCurrentConfig, activateConfig);
        }

        /// <summary>
        /// This command launch the activation of a new configuration.
        /// </summary>
        /// <param name="configurationFullName">The configuration full path name.</param>
        /// <returns></returns>
        public static IBaseCommand GetCommand_ConfigurationActivate(string configurationFullName)
        {
            return new Configuration_Activate(configurationFullName);
        }

        /// <summary>
        /// This command gets the available configuration list from controller.
        /// </summary>
        /// <returns></returns>
        public static IBaseCommand GetCommand_ConfigurationGetAvailable(ConfigurationExtensionTypes? configurationType = null)
        {
            // A null type selects the parameterless constructor, so the request carries no type
            // filter. Otherwise the unwrapped value goes to the other constructor.
            return configurationType == null
                ? new Configuration_GetAvailable()
                : new Configuration_GetAvailable(configurationType.Value);
        }

        /// <summary>
        /// This command execute a specified report on controller.
        /// </summary>
        /// <param name="reportTable"></param>
        /// <param name="reportFileFormat"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public static IBaseCommand GetCommand_ReportUpload(ReportTables reportTable, ReportFileFormats reportFileFormat,
            DateTime? fromDate = null, DateTime? toDate = null)
        {
            // The epoch base is marked Local. Its ToLocalTime() below therefore returns it
            // unchanged, and the subtraction measures from a 1970-01-01 00:00 clock value.
            var baseTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);

            uint? epochFromDate = null;
            uint? epochToDate = null;

            if (fromDate != null)
            {
                var dateToUse = fromDate.Value;
                // Only the date part of fromDate is kept, so the interval starts at local midnight
                // of that day.
                var realDate = new DateTime(dateToUse.Year, dateToUse.Month, dateToUse.Day, 0, 0, 0, DateTimeKind.Local);
                // Local midnight is shifted to UTC, and then seconds are counted from the 1970
                // base, which gives the Unix time of that instant. For example, in a UTC+2 zone,
                // midnight becomes 22:00 UTC of the previous day. Convert.ToUInt32 rounds the
                // double, and it throws OverflowException if the result is negative or too large
                // for uint.
                epochFromDate = Convert.ToUInt32((realDate.ToUniversalTime().Subtract(baseTime.ToLocalTime()).TotalSeconds));
            }

            if (toDate != null)
            {
                var dateToUse = toDate.Value;
                // The end bound becomes 23:59:59 of the given day, so the interval includes that
                // whole day. This DateTime has Unspecified kind, which ToUniversalTime treats as
                // local, so it is converted the same way as fromDate.
                var realDate = new DateTime(dateToUse.Year, dateToUse.Month, dateToUse.Day, 23, 59, 59);
                epochToDate = Convert.ToUInt32((realDate.ToUniversalTime().Subtract(baseTime.ToLocalTime()).TotalSeconds));
            }

            // A missing date stays null and is passed on as null for its bound. The filter type is
            // always TimeInterval, even when neither date is given.
            return new Report_ExecuteAction(ReportActions.Create, reportTable, reportFileFormat, ReportFilterTypes.TimeInterval,
                epochFromDate, epochToDate);
        }

        /// <summary>
        /// This command execute a specified report on controller.
        /// </summary>
        /// <returns></returns>
        public static IBaseCommand GetCommand_ReportFtpLogEvets()
        {
            return new Report_ExecuteAction(ReportActions.GetLogs);
        }

        /// <summary>
        /// This command execute a specified report on controller.
        /// </summary>
        /// <returns></returns>
        public static IBaseCommand GetCommand_ReportFtpConnectionTest()
        {
            return new Report_ExecuteAction(ReportActions.ConnectionTest);
        }

        /// <summary>
        /// This command executes the currently downloading configuration state request.
        /// </summary>
        /// <returns></returns>
        public static IBaseCommand GetCommand_ConfigurationGetState()
        {
            return new Configuration_GetState();
        }

        /// <summary>
        /// This command executes the current configuration reload request.
        /// </summary>
        /// <returns></returns>
        public static IBaseCommand GetCommand_ConfigurationReload()
        {
            return new Configuration_Reload();
        }

        /// <summary>
        /// This command executes to upload the current configuration from the controller
        /// </summary>
        /// <param name="configurationToUpload"></param>
        /// <returns></returns>
        public static IBaseCommand GetCommand_ConfigurationUpload(string configurationToUpload)
        {
            return new Configuration_Upload(configurationToUpload);
        }

        public static IBaseCommand GetCommand_ConfigurationGetModuleDetails()
        {
            return new Configuration_GetModuleDetails();
        }

        public static IBaseCommand GetCommand_ReportReset(ReportTables reportTable)
        {
            // This uses the same report command as the report upload, but with the DeleteData
            // action and only a table, so no format, filter or dates are set.
            return new Report_ExecuteAction(ReportActions.DeleteData, reportTable);
        }

        public static IBaseCommand GetCommand_DeleteDatabase()
        {
            // This overload sets no time bounds, so DeleteTimeStart and DeleteTimeEnd keep
            // whatever the command defaults them to.
            return new DatabaseExecuteReset();
        }

        public static IBaseCommand GetCommand_DeleteDatabase(DateTime? start, DateTime? end)
        {
            var commandDate = new DatabaseExecuteReset();

            if (start != null)
            {
                // Unlike the report dates, the value is subtracted from a UTC epoch without any
                // Kind conversion. The clock value of start is therefore read as UTC whatever its
                // Kind. The int cast drops fractional seconds.
                commandDate.DeleteTimeStart = (int)(start.Value - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            }
            if (end != null)
            {
                // The end bound is handled independently of the start, so either one, both or
                // neither may be set.
                commandDate.DeleteTimeEnd = (int)(end.Value - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            }

            return commandDate;
        }

        public static IBaseCommand GetCommand_GetDbTimeRange()
        {
            return new GetDatabaseTimeRange();
        }

        public static IBaseCommand GetCommand_LiveFunctionsExecuteAction(int elementId, string action,
            Dictionary<string, string> actionParams = null)
        {
            // A null actionParams is the default and is forwarded as is.
            return new LiveFunctions_ExecuteAction(elementId, action, actionParams);
        }

        #endregion ConfigurationCommands

        #region LiveFunctionsCommands

        /// <summary>
        /// This command gets specified element's state.
        /// </summary>
        /// <param name="idToAdd"></param>
        /// <returns></returns>
        public static IBaseCommand GetCommand_LiveFunctionsAdd(int idToAdd)
        {
            // A single id is wrapped in a one-element list and sent through the list overload, so
            // both overloads build the same command type.
            return GetCommand_LiveFunctionsAdd(new List<int> { idToAdd });
        }

        /// <summary>
        /// This command gets specified elements' states.
        /// </summary>
        /// <param name="idsToAdd"></param>
        /// <returns></returns>
        public static IBaseCommand GetCommand_LiveFunctionsAdd(IList<int> idsToAdd)
        {
            return new LiveFunctions_Add(idsToAdd);
        }

        /// <summary>
        /// This command gets all elements with Live Functions support.
        /// </summary>
        /// <returns></returns>
        public static IBaseCommand GetCommand_LiveFunctionsAddAll()
        {
            return new LiveFunctions_AddAll();
        }

        /// <summary>
        /// This command gets all elements from a specified server category and Live signals category with Live Functions support.
        /// </summary>
        /// <returns></returns>
        public static IBaseCommand GetCommand_LiveFunctionsAddAll(LiveServerCategories serverCategory, LiveSignalsCategory liveSignalCategory)
        {
            return new LiveFunctions_AddAll(serverCategory, liveSignalCategory);
        }

        /// <summary>
        /// This command gets all elements with Live Functions support subscribed until the moment.
        /// </summary>
        /// <returns></returns>
        public static IBaseCommand GetCommand_LiveFunctionsGetList()
        {
            return new LiveFunctions_GetList();
        }

        /// <summary>
        /// This command gets all elements from a specifiec server category with Live Functions support subscribed until the moment.
        /// </summary>
        /// <returns></returns>
        public static IBaseCommand GetCommand_LiveFunctionsGetList(LiveServerCategories serverCategory)
        {
            return new LiveFunctions_GetList(serverCategory);
        }

        /// <summary>
        /// This command signals the specified element removal.
        /// </summary>
        /// <param name="idToRemove"></param>
        /// <returns></returns>
        public static IBaseCommand GetCommand_LiveFunctionsRemove(LiveServerCategories serverCategory, int idToRemove)
        {
            var idsToRemove = new List<int> { idToRemove };
            // This is the only route into the private category-and-list overload. Callers outside
            // can remove by category only one id at a time.
            return GetCommand_LiveFunctionsRemove(serverCategory, idsToRemove);
        }

        public static IBaseCommand GetCommand_LiveFunctionsRemove(int idToRemove)
        {
            // This overload has no server category. It goes through the public list overload,
            // which uses the category-less LiveFunctions_Remove constructor.
            return GetCommand_LiveFunctionsRemove(new List<int> { idToRemove });
        }


        /// <summary>
        /// This command signals the elements removal.
        /// </summary>
        /// <param name="idsToRemove"></param>
        /// <returns></returns>
        public static IBaseCommand GetCommand_LiveFunctionsRemove(IList<int> idsToRemove)
        {
            return new LiveFunctions_Remove(idsToRemove);
        }

        /// <summary>
        /// This overload is private. It is reached only from the single-id overload that takes a
        /// category.
        /// </summary>
        private static IBaseCommand GetCommand_LiveFunctionsRemove(LiveServerCategories serverCategory, IList<int> idsToRemove)
        {
            return new LiveFunctions_Remove(serverCategory, idsToRemove);
        }

        /// <summary>
        /// This command signals all elements from a specified server category removal.
        /// </summary>
        /// <returns></returns>
        public static IBaseCommand GetCommand_LiveFunctionsRemoveAll(LiveServerCategories serverCategory)
        {
            return new LiveFunctions_RemoveAll(serverCategory);
        }

        #endregion LiveFunctionsCommands

        #region ControllerCommands

        public static IBaseCommand GetCommand_ControllerGetInfo(string ipAddressAsString, int configToolPort)
        {
            // The target address and port are set through the initializer. The parameterless
            // overload below leaves both at the command's defaults.
            return new Controller_GetInfo { ControllerIpAddress = ipAddressAsString, ControllerIpPort = configToolPort };
        }

        public static IBaseCommand GetCommand_ControllerGetInfo()
        {
            return new Controller_GetInfo();
        }

        public static IBaseCommand GetCommand_ControllerSearchModules(bool searchWiredModules = true, bool searchWirelessOrphans = false,
            bool forceSubmasterRescan = true, bool forceWiredRescan = true)
        {
            // By default the search covers wired modules and forces both rescans, but leaves out
            // wireless orphans.
            return new Controller_SearchModules(searchWiredModules, searchWirelessOrphans, forceSubmasterRescan, forceWiredRescan);
        }

        public static IBaseCommand GetCommand_ControllerSetDhcpSettings(bool dhcpActive, string dhcpServer)
        {
            return new Controller_SetDhcpSettings(dhcpActive, dhcpServer);
        }

        public static IBaseCommand GetCommand_ControllerSetDnsServer(DnsStates dnsState, List<string> dnsServers)
        {
            //zero IPs must be converted to '-'
            var cleanDnsServers = dnsServers != null
                ? new List<string>(dnsServers.Select(p => p.GetCleanIpFromZero()))
                : null;

            // A null server list stays null rather than becoming empty. A new list is built, so
            // the caller's list is not changed.
            return new Controller_SetDnsSettings(dnsState, cleanDnsServers);
        }

        public static IBaseCommand GetCommand_ControllerSetGateway(string gateway)
        {
            // The gateway, IP address and subnet mask are all passed through the same zero-IP
            // cleaning as the DNS servers.
            return new Controller_SetGateway(gateway.GetCleanIpFromZero());
        }

        public static IBaseCommand GetCommand_ControllerSetIpAddress(string ipAddress)
        {
            return new Controller_SetIpAddress(ipAddress.GetCleanIpFromZero());
        }

        public static IBaseCommand GetCommand_ControllerSetSubnetMask(string subnetMask)
        {
            return new Controller_SetSubnetMask(subnetMask.GetCleanIpFromZero());
        }

        public static IBaseCommand GetCommand_ControllerSetTimeServer(bool ntpActive, List<string> ntpServers)
        {
            //zero IPs MUST not be converted to '-'
            return new Controller_SetNtpSettings(ntpActive, ntpServers);
        }

        public static IBaseCommand GetCommand_ChangeProtection(string oldPsk, string newPsk)
        {
            return new Controller_ChangeProtection(oldPsk, newPsk);
        }

        public static IBaseCommand GetCommand_ControllerGetHour()
        {
            return new Controller_GetHour();
        }

        public static IBaseCommand GetCommand_ControllerSetHour(DateTimeControllerInfo dateTime)
        {
            return new Controller_SetHour(dateTime);
        }

        public static IBaseCommand GetCommand_ControllerSetName(string nameToAssign)
        {
            return new Controller_SetName(nameToAssign);
        }

        public static IBaseCommand GetCommand_ControllerUpgrade(string fileName, string serverIpAddress)
        {
            return new Controller_Upgrade(fileName, serverIpAddress);
        }

        public static IBaseCommand GetCommand_ControllerSystemUpgrade(string fileName, string imageFile)
        {
            // This overload leaves the erase behaviour to the constructor's own default. The
            // overload below with eraseAllButActive sets it explicitly.
            return new Controller_SystemUpgrade(fileName, imageFile);
        }

        public static IBaseCommand GetCommand_ControllerImageUpgrade(string fileName, bool eraseOtherCfgs = true)
        {
            // Unless the caller says otherwise, eraseOtherCfgs is true.
            return new Controller_ImageUpgrade(fileName, eraseOtherCfgs);
        }

        public static IBaseCommand GetCommand_ControllerSystemUpgrade(string fileName, string imageFile,
            bool eraseAllButActive)
        {
            return new Controller_SystemUpgrade(fileName, imageFile, eraseAllButActive);
        }

        /// <summary>
        /// This static value is shared by all callers for the life of the process. It starts at 10
        /// and is changed only by GetCommand_ControllerTestCortexPort.
        /// </summary>
        private static int _lastDimension = 10;

        /// <summary>
        /// Each call stamps the current value as PortAction and then advances the counter by 10.
        /// After a command carries 150, the counter reaches 160, which is over 150, so it resets to
        /// 10. Successive calls therefore yield 10, 20, …, 150, 10, ….
        /// </summary>
        public static IBaseCommand GetCommand_ControllerTestCortexPort(bool? requestStatus = null)
        {
            var dimensionTestCommand = new Controller_TestCortexPort();
            dimensionTestCommand.PortAction = _lastDimension;
            _lastDimension += 10;
            if (_lastDimension > 150)
                _lastDimension = 10;
            return dimensionTestCommand;
        }

        public static IBaseCommand GetCommand_ControllerSoftwareReset()
        {
            return new Controller_SoftwareReset();
        }

        public static IBaseCommand GetCommand_ControllerHardwareReset(bool hardReset)
        {
            return new Controller_HardwareReset(hardReset);
        }

        public static IBaseCommand GetCommand_ControllerAbortTaskConfiguration()
        {
            // The TerminateTasks value is cast to int because the constructor takes the task
            // selector as an integer.
            return new Controller_AbortTaskExecution((int)TerminateTasks.ConfigurationTasks);
        }

        public static IBaseCommand GetCommand_ControllerAbortTaskConfiguration(string subnetSinToAbort)
        {
            // The subnet SIN is passed with the same ConfigurationTasks selector as the overload
            // above.
            return new Controller_AbortTaskExecution((int)TerminateTasks.ConfigurationTasks, subnetSinToAbort);
        }

        public static IBaseCommand GetCommand_ControllerGetRuntimeInfo(string logPath)
        {
            // The caller's path is set as DestinationFilePath through the object initializer.
            return new Controller_GetRuntimeInfo { DestinationFilePath = logPath };
        }

        #endregion ControllerCommands

        #region LoggingCommands

        public static IBaseCommand GetCommand_LoggingSetLevel(Logging.Logging.LoggingCategoryType logCategory, Logging.Logging.LoggingLevelType level)
        {
            // The category and level types are nested in the Logging class of the Logging
            // namespace, hence the doubled qualifier.
            return new Logging_SetLevel(logCategory, level);
        }

        public static IBaseCommand GetCommand_LoggingStart()
        {
            return new Logging_Start();
        }

        public static IBaseCommand GetCommand_LoggingStop()
        {
            return new Logging_Stop();
        }

        public static IBaseCommand GetCommand_ParameterSetValue(Param_SetValue cmd)
        {
            // The given instance is returned unchanged, not copied. The caller and the returned
            // command are the same object.
            return cmd;
        }

        #endregion LoggingCommands

        #region DaliCommands

        public static IBaseCommand GetCommand_DaliExecuteStartDaliSetup(string daliSinAddress, string subnetSinAddress, bool isFullSetup = true)
        {
            // isFullSetup chooses between a full and an incremental setup start. The stop request
            // below uses the same command type.
            return new Dali_ExecuteActionSetup(daliSinAddress, subnetSinAddress, isFullSetup ? DaliActions.StartSetupFull : DaliActions.StartSetupIncremental);
        }

        public static IBaseCommand GetCommand_DaliExecuteStopDaliSetup(string daliSinAddress, string subnetSinAddress)
        {
            return new Dali_ExecuteActionSetup(daliSinAddress, subnetSinAddress, DaliActions.StopSetup);
        }

        public static IBaseCommand GetCommand_DaliExecuteTurnOnBallast(string daliSinAddress, string subnetSinAddress, int ballastIndex = -1)
        {
            // When no index is given, -1 is forwarded to the command. The turn-off overload uses
            // the same default.
            return new Dali_ExecuteActionBallast(daliSinAddress, subnetSinAddress, BallastActions.TurnOn, ballastIndex);
        }

        public static IBaseCommand GetCommand_DaliExecuteTurnOffBallast(string daliSinAddress, string subnetSinAddress, int ballastIndex = -1)
        {
            return new Dali_ExecuteActionBallast(daliSinAddress, subnetSinAddress, BallastActions.TurnOff, ballastIndex);
        }

        public static IBaseCommand GetCommand_DaliExecuteResetShortAddressesBallast(string daliSinAddress, string subnetSinAddress)
        {
            // No ballast index is passed here, so the constructor's own default applies.
            return new Dali_ExecuteActionBallast(daliSinAddress, subnetSinAddress, BallastActions.ResetShortAddresses);
        }

        public static IBaseCommand GetCommand_DaliExecuteSetupAdvanced(string daliSinAddress, string subnetSinAddress, DaliActionsAdvanced action,
            int? add1 = null, int? add2 = null)
        {
            // Both ballast addresses are optional. When omitted they stay null on the command.
            return new Dali_ExecuteActionAdvanced(daliSinAddress, subnetSinAddress, action)
            {
                BallastAddress1 = add1,
                BallastAddress2 = add2
            };
        }

        #endregion DaliCommands

        #region ProtectionAndPassword

        public static IBaseCommand GetCommand_ProtectionExecuteAction(string password, uint protectionFlags, ProtectionActions protectionAction)
        {
            // Every protection overload creates a new Protection_ExecuteAction. Which configuring
            // method it then calls decides the kind of request.
            var command = new Protection_ExecuteAction();
            command.SetNormalPassword(password, protectionFlags, protectionAction);
            return command;
        }

        public static IBaseCommand GetCommand_ProtectionExecuteAction(string password, ProtectionActions protectionAction)
        {
            var command = new Protection_ExecuteAction();
            command.LockUnlockController(password, protectionAction);
            return command;
        }

        public static IBaseCommand GetCommand_ProtectionExecuteActionOnOldFwUpdate(string password, ProtectionActions protectionAction)
        {
            var command = new Protection_ExecuteAction();
            command.LockUnlockControllerOnFwUpdate(password, protectionAction);
            return command;
        }

        public static IBaseCommand GetCommand_ProtectionLockControllerAction()
        {
            var command = new Protection_ExecuteAction();
            // This is the only protection request built without a password.
            command.LockController();
            return command;
        }

        public static IBaseCommand GetCommand_ProtectionExecuteAction(string password, string oldPassword, uint protectionFlags,
            ProtectionActions protectionAction)
        {
            var command = new Protection_ExecuteAction();
            // Both the new and the old password are handed over together with the flags and
            // action.
            command.ChangeNormalPassword(password, oldPassword, protectionFlags, protectionAction);
            return command;
        }

        #endregion ProtectionAndPassword

        #region DynDnsCommands

        public static IBaseCommand GetCommand_SetDynDnsExecuteAction(bool isDynDnsEnabled, string ddnsProvider, string ddnsUser, string ddnsPassword, string ddnsDomain, List<string> ddnsStrings = null)
        {
            // All DDNS fields are copied straight in. ddnsStrings may stay null when not supplied.
            var command = new Controller_SetDdnsSettings
            {
                DdnsActive = isDynDnsEnabled,
                DdnsProvider = ddnsProvider,
                DdnsUser = ddnsUser,
                DdnsPassword = ddnsPassword,
                DdnsDomain = ddnsDomain,
                DdnsStrings = ddnsStrings
            };
            return command;
        }

        public static IBaseCommand GetCommand_OrphanizeModules()
        {

            // This command takes no arguments and is built with its parameterless constructor.
            return new Configuration_OrphanizeModules();

        }

        #endregion DynDnsCommands

        #region ControllersCommands

        public static IBaseCommand GetCommand_RawBusAccessSendSmartDupline()
        {

            // This command takes no arguments and is built with its parameterless constructor.
            return new RawBusAccess_SendSmartDupline();
        }
        #endregion ControllersCommands

        #region Notifications

        public static IBaseCommand GetCommand_TestMailSending(string smtpUserName, string smtpPassword, string smtpServer,
            string senderName, string mailSubject, string mailAddress, bool smtpEnableSSL)
        {
            // The SMTP credentials and message settings are forwarded unchanged, in the same order
            // as the parameters.
            return new TestMail_CheckSending(smtpUserName, smtpPassword, smtpServer, senderName, mailSubject, mailAddress, smtpEnableSSL);
        }

        public static IBaseCommand GetCommand_TestSmsSending(string phoneNumber)
        {
            // Only the phone number is forwarded.
            return new TestSMS_CheckSending(phoneNumber);
        }

        #endregion TestMails

        #region SetCarparkOutdoorStatus commands
        public static IBaseCommand GetCommand_SetCarparkOutdoorStatus(string moduleSinAddress, byte moduleNetwork, int statusToSet)
        {
            // The module SIN address, its network byte and the status value are passed unchanged
            // to the command's constructor.
            return new SetCarparkOutdoorStatus(moduleSinAddress, moduleNetwork, statusToSet);
        }
        #endregion
    }

}
