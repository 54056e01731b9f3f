/*
 * Builds request messages for the live channel. Every builder passes a type string and a body
 * object to GetMessage, which wraps them in a version 1 REQ message with a random id. The instance
 * builders and the static helpers all go through the one lazily created instance, so they share a
 * single Random. Until Init has run on that instance, _random is null and every builder throws a
 * NullReferenceException.
 */
using System;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using FENTATIA.Remote.Interfaces;
using FENTATIA.Remote.Live.MessageBodies;

namespace FENTATIA.Remote.Live
{
    /// <summary>
    /// Builds the live messages: live data, diagnostics, DALI commands, controller resets,
    /// firmware upgrade and the SFTP key of a configuration transfer. A single lazily created
    /// instance is shared, and Init must run before any builder is used.
    /// </summary>
    public class LiveMessageFactory : ILiveMessageFactory, IMessageFactory
    {
        /// <summary>
        /// Lazy in its default mode creates the factory only once, even if several threads touch
        /// Instance first at the same time.
        /// </summary>
        private static readonly Lazy<LiveMessageFactory> _instance = new Lazy<LiveMessageFactory>(() => new LiveMessageFactory());
        public static LiveMessageFactory Instance => _instance.Value;
        /// <summary>
        /// This field is set only by Init; every message id is drawn from it.
        /// </summary>
        private Random _random;

        /// <summary>
        /// A null argument falls back to a new, unseeded Random. Passing a seeded Random makes the
        /// id sequence repeatable, for example in tests. Calling Init again replaces the generator.
        /// </summary>
        public void Init(Random random)
        {
            _random = random ?? new Random();
        }

        /// <summary>
        /// The id comes from Random.Next, so it lies between 0 and int.MaxValue - 1. Ids can
        /// repeat, and nothing here checks that they are unique. Without a targetProcess argument,
        /// the message is addressed to "SdsDispatcherClient".
        /// </summary>
        private IMessage GetMessage(string type, IBody body, string targetProcess = "SdsDispatcherClient")
        {
            return new Message
            {
                type = type,
                version = 1,
                header = new Header { kind = Header.KindTypes.REQ, destination = targetProcess, id = _random.Next() },
                body = body
            };
        }

        public IMessage GetLiveGetInfoMsg() => GetMessage("LiveGetInfo", new MsgBodyLiveGetInfo());
        public IMessage GetLiveSignalDetails(int id) => GetMessage("LiveSignalDetails", new MsgBodyLiveSignalDetails(id));
        public IMessage GetLiveLogElement(int id, int log) => GetMessage("LiveLogElement", new MsgBodyLiveLogElement(id, log));
        public IMessage GetLiveCommandMsg(bool onOff) => GetMessage("LiveCommand", new MsgBodyLiveCommand(onOff));
        public IMessage GetLiveCommandMsgJson(int paramterId, int ownerId, string sysName, string jsonString) => GetMessage("LiveCommandJson", new MsgBodyLiveCommandJson(paramterId, ownerId, sysName, jsonString));
        public IMessage GetLiveConnectionInfoMsg() => GetMessage("LiveConnectionInfo", new MsgBodyLiveConnectionInfo());
        public IMessage GetLiveSystemInfoMsg() => GetMessage("LiveSystemInfo", new MsgBodyLiveSystemInfo());
        /// <summary>
        /// The Dali2 and DaliT8 builders use the same body class and differ only in the message
        /// type string.
        /// </summary>
        public IMessage GetDali2CommandMsg(string command) => GetMessage("LiveDali2Command", new MsgBodyLiveDaliCommand(command));
        public IMessage GetDaliT8CommandMsg(string command) => GetMessage("LiveDaliT8Command", new MsgBodyLiveDaliCommand(command));
        public IMessage GetMsgBodyDali2Action(int gwSin, int act, int addr, int val, int tc, int tout) => GetMessage("LiveDali2Action", new MsgBodyLiveDali2Action(gwSin, act, addr, val, tc, tout));
        /// <summary>
        /// These three builders share MsgBodyLiveModuleCommand and pass the id through unchanged.
        /// Only the type string tells the receiver which operation is meant.
        /// </summary>
        public IMessage GetCounterResetCommandMsgJson(int id) => GetMessage("LiveCounterReset", new MsgBodyLiveModuleCommand(id));
        public IMessage GetCommandResetDiagnostic(int id) => GetMessage("LiveResetDiagnostic", new MsgBodyLiveModuleCommand(id));
        public IMessage GetCommandSkipProgramming(int id) => GetMessage("LiveSkipProgramming", new MsgBodyLiveModuleCommand(id));
        public IMessage GetStopHsBusProgrammingMsg(int id) => GetMessage("StopHsBusProgramming", new MsgBodyStopHsBusProgramming(id));

        /// <summary>
        /// The controller answers with the same type, its body holding every changed parameter.
        /// </summary>
        public IMessage GetCommandGetAllChangedParameters() => GetMessage("LiveNotifyChangedParameters", new MsgBodyLiveNotifyChangedParameters());

        /// <summary>
        /// Saving and deleting use the same message type. The SftpKeyOperation value in the body
        /// chooses between the two.
        /// </summary>
        public IMessage GetConfigurationDownloadManageSftpKey_SaveKeyMsg(byte[] publicKey) =>
            GetMessage("LiveConfigurationDownloadManageSftpKey", new MsgBodyLiveConfigurationDownloadManageSftpKey(SftpKeyOperation.SAVE_KEY, publicKey));

        /// <summary>
        /// A delete carries a null key, because only the operation is needed.
        /// </summary>
        public IMessage GetConfigurationDownloadManageSftpKey_DeleteKeyMsg() =>
            GetMessage("LiveConfigurationDownloadManageSftpKey", new MsgBodyLiveConfigurationDownloadManageSftpKey(SftpKeyOperation.DELETE_KEY, null));

        /// <summary>
        /// These static helpers go through Instance, so Init must have run on Instance before they
        /// are called.
        /// </summary>
        public static IMessage FactoryReset() => Instance.GetMessage("LiveFactoryReset", new MsgBodyLiveFactoryReset());
        public static IMessage GetProtection() => Instance.GetMessage("LiveGetProtection", new MsgBodyLiveGetProtection());
        public static IMessage ResetConfiguration() => Instance.GetMessage("LiveResetConfiguration", new MsgBodyLiveResetConfiguration());
        public static IMessage ResetWebPassword(string userName) => Instance.GetMessage("LiveResetWebPassword", new MsgBodyLiveResetWebPassword(userName));
        public static IMessage PrepareFirmwareUpgrade() => Instance.GetMessage("LivePrepareFirmwareUpgrade", new MsgBodyLivePrepareFirmwareUpgrade());
        public static IMessage StartFirmwareUpgrade(string firmwareFileName, bool useOldFirmware) => Instance.GetMessage("LiveStartFirmwareUpgrade", new MsgBodyLiveStartFirmwareUpgrade(firmwareFileName, useOldFirmware));
    }
}
