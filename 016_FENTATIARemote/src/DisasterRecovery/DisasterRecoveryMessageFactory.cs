/*
 * Builds version 1 request messages for disaster recovery operations, each one pairing a type
 * string, a header and a body object. Every builder runs on the single shared instance returned by
 * Instance and calls GetDefaultHeader, which takes the message id from the Random stored in
 * _random. Init must run before the first builder call, because _random starts null and calling
 * Next on it would throw. Each type string must equal a key registered in
 * JDecoderDisasterRecoveryBodies, so that a message of that type decodes back into the same body
 * class.
 */
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using FENTATIA.Remote.DisasterRecovery.MessageBodies;
using static FENTATIA.Remote.DisasterRecovery.MessageBodies.Common.Enum;
using System;

namespace FENTATIA.Remote.DisasterRecovery
{
    public class DisasterRecoveryMessageFactory
    {
        /// <summary>
        /// Lazy builds the one instance the first time Instance is read. In its default mode that
        /// construction is thread safe, so callers that race on first access still get the same
        /// object.
        /// </summary>
        private static Lazy<DisasterRecoveryMessageFactory> _instance = 
            new Lazy<DisasterRecoveryMessageFactory>(() => new DisasterRecoveryMessageFactory());
        public static DisasterRecoveryMessageFactory Instance => _instance.Value;
        /// <summary>
        /// Only Init assigns this field, and it stays null until then. Every header built by this
        /// class draws its id from here.
        /// </summary>
        private Random _random;

        /// <summary>
        /// If null is passed, Init creates an unseeded Random, so the caller can either supply its
        /// own generator or accept the default. Calling Init again replaces the generator for every
        /// message built afterwards.
        /// </summary>
        public void Init(Random random)
        {
            _random = random ?? new Random();
        }

        #region private methods

        /// <summary>
        /// No builder in this class overrides targetProcess, so every message goes to the default
        /// destination. Each call marks the header as a request and draws a fresh id from
        /// Random.Next, a non-negative int below int.MaxValue.
        /// </summary>
        private IHeaderV1 GetDefaultHeader(string targetProcess = "SdsDispatcherClient")
        {
            return new Header
            {
                kind = Header.KindTypes.REQ,
                destination = targetProcess,
                id = _random.Next()
            };
        }
        #endregion

        /// <summary>
        /// Storage type, file name, password and server flag go into the body constructor unchanged
        /// and in that order.
        /// </summary>
        public IMessage DisasterRecoveryRestoreExecuteCommandMsg(StorageType storagetype, string filename, string password, bool server)
        {
            return new Message
            {
                type = MsgBodyDisasterRecoveryRestoreExecute.MsgType,
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryRestoreExecute(storagetype, filename,password, server)
            };
        }

        /// <summary>
        /// The normal, fast and planned backups share one type and one body class, and only the
        /// body contents tell them apart. Here the third constructor argument is false.
        /// </summary>
        public IMessage DisasterRecoveryBackupExecuteCommandMsg(StorageType storagetype, string password)
        {
            return new Message
            {
                type = MsgBodyDisasterRecoveryBackupExecute.MsgType,
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryBackupExecute(storagetype,password,false)                     
            };
        }

        /// <summary>
        /// This builder calls the body's other constructor, which takes the plan date and time as
        /// strings. Neither string is validated here; both are passed through exactly as given.
        /// </summary>
        public IMessage DisasterRecoveryBackupPlannedExecuteCommandMsg(StorageType storagetype, string planDate, string planTime, string password)
        {
            return new Message
            {
                type = MsgBodyDisasterRecoveryBackupExecute.MsgType,
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryBackupExecute(storagetype,planDate,planTime,password)
            };
        }

        /// <summary>
        /// Matches the normal backup builder except that the third body argument is true.
        /// </summary>
        public IMessage DisasterRecoveryBackupFastExecuteCommandMsg(StorageType storagetype, string password)
        {
            return new Message
            {
                type = MsgBodyDisasterRecoveryBackupExecute.MsgType,
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryBackupExecute(storagetype, password, true)
            };
        }

        public IMessage DisasterRecoveryGetBackupEstimationCommandMsg()
        {
            return new Message
            {
               type = MsgBodyDisasterRecoveryGetBackupEstimation.MsgType,
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryGetBackupEstimation()
            };
        }

        /// <summary>
        /// From here on, several builders use a literal type string rather than a MsgType constant.
        /// Each literal must match the string registered in JDecoderDisasterRecoveryBodies
        /// character for character, or that type will no longer map to its body class.
        /// </summary>
        public IMessage DisasterRecoveryGetBackupLogCommandMsg()
        {
            return new Message
            {
                type = "DisasterRecoveryGetBackupLog",
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryGetBackupLog()
            };
        }

        public IMessage DisasterRecoveryGetBackupLogRunCommandMsg()
        {
            return new Message
            {
                type = "DisasterRecoveryGetBackupLogRun",
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryGetBackupLogRun()
            };
        }

        public IMessage DisasterRecoveryGetRecoverEstimationCommandMsg()
        {
            return new Message
            {
                type = "DisasterRecoveryGetRecoverEstimation",
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryGetRecoverEstimation()
            };
        }

        public IMessage DisasterRecoveryGetRecoveryListCommandMsg(StorageType storagetype)
        {
            return new Message
            {
                type = MsgBodyDisasterRecoveryGetRecoveryList.MsgType,
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryGetRecoveryList(storagetype)
            };
        }

        public IMessage DisasterRecoveryBackupAbortCommandMsg()
        {
            return new Message
            {
                type = "DisasterRecoveryBackupAbort",
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryBackupAbort()
            };
        }

        /// <summary>
        /// generateKey is passed into the body unchanged.
        /// </summary>
        public IMessage DisasterRecoveryGeneratePreSharedKeyCommandMsg(bool generateKey)
        {
            return new Message
            {
                type = "DisasterRecoveryGeneratePreSharedKey",
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryGeneratePreSharedKey(generateKey)
            };
        }

        /// <summary>
        /// The arguments reach the body in the order they arrive: server number, ip, directory,
        /// user, password. None of them is checked here.
        /// </summary>
        public IMessage DisasterRecoveryServerTestCommandMsg(int server, string ip, string dir, string user, string pass)
        {
            return new Message
            {
                type = "DisasterRecoveryServerTest",
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryServerTest(server, ip, dir, user, pass)
            };
        }

        public IMessage DisasterRecoveryGetStorageSpaceCommandMsg()
        {
            return new Message
            {
                type = "DisasterRecoveryGetStorageSpace",
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryGetStorageSpace()
            };
        }

        /// <summary>
        /// dev and writeOnOff are passed into the body unchanged.
        /// </summary>
        public IMessage DisasterRecoveryPrepareStorageSpaceCommandMsg(int dev, bool writeOnOff)
        {
            return new Message
            {
                type = "DisasterRecoveryPrepareStorageSpace",
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryPrepareStorageSpace(dev, writeOnOff)
            };
        }

        public IMessage DisasterRecoveryGetOperationRunningCommandMsg()
        {
            return new Message
            {
                type = "DisasterRecoveryGetOperationRunning",
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryGetOperationRunning()
            };
        }

        /// <summary>
        /// The password goes into the body exactly as given, with no checking or encoding in this
        /// class.
        /// </summary>
        public IMessage DisasterRecoverySetPasswordCommandMsg(string password)
        {
            return new Message
            {
                type = MsgBodyDisasterRecoverySetPassword.MsgType,
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoverySetPassword(password)
            };
        }

        public IMessage DisasterRecoveryGetPasswordCommandMsg()
        {
            return new Message
            {
                type = MsgBodyDisasterRecoveryGetPassword.MsgType,
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryGetPassword()
            };
        }

        public IMessage DisasterRecoveryFtpServerPasswordGetCommandMsg()
        {
            return new Message
            {
                type = MsgBodyDisasterRecoveryFtpServerPasswordGet.MsgType,
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryFtpServerPasswordGet()
            };
        }

        /// <summary>
        /// As with SetPassword, the password is placed in the body exactly as received.
        /// </summary>
        public IMessage DisasterRecoveryFtpServerPasswordSaveCommandMsg(string password)
        {
            return new Message
            {
                type = MsgBodyDisasterRecoveryFtpServerPasswordSave.MsgType,
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDisasterRecoveryFtpServerPasswordSave(password)
            };
        }
    }
}
