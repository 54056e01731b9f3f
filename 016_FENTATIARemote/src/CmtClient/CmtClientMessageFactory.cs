/*
 * Builds the request messages this application sends to the CMT, with one public method per
 * message type, reached through a single lazily created shared instance. Every builder follows the
 * same three steps: create a Message with a fixed type string and version 1, attach the header
 * from GetDefaultHeader, and attach a body object whose constructor receives the method's
 * arguments. The header marks the message as a request to CmtDispatcherClient and carries a random
 * id drawn from a static Random, so Init must run before any builder is called. Each type string
 * used here has a matching registration in JDecoderToolBodies, which pairs it with the same body
 * class for decoding.
 */
using System;
using System.Collections.Generic;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using FENTATIA.Remote.CmtClient.MessageBodies;
using FENTATIA.Remote.Interfaces;
using FENTATIA.Remote.ResetDb.MessageBodies;

namespace FENTATIA.Remote.CmtClient
{
    /// <summary>
    /// Gerador de mensagens publicadas pela aplicação interpretadas pelo CMT 
    /// </summary>
    public class CmtClientMessageFactory: IMessageFactory, ICmtClientMessageFactory
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode runs the lambda once, on the first read of Instance,
        /// even when several threads read it at the same time; every later read returns that same
        /// object.
        /// </summary>
        private static Lazy<CmtClientMessageFactory> _instance = new Lazy<CmtClientMessageFactory>(()=>new CmtClientMessageFactory());

        public static CmtClientMessageFactory Instance
        {
            get
            {
                return _instance.Value;
            }
        }
        /// <summary>
        /// Static, so it is shared by Instance and by any other instance created through the
        /// implicit public constructor. It stays null until Init runs, and until then the first
        /// builder call throws a NullReferenceException inside GetDefaultHeader.
        /// </summary>
        private static Random _random;

        /// <summary>
        /// Sets the id source for every header built afterwards, on all instances. Passing null
        /// falls back to a new unseeded Random, while passing a Random with a fixed seed makes the
        /// id sequence repeat from run to run. Calling Init again replaces the generator for every
        /// caller.
        /// </summary>
        public void Init(Random random)
        {
            _random = random ?? new Random();
        }
        
        //Métodos para gerar as diversas mensagens do protocolo
        //Cada mensagem JSon tem identificador type, version, header e body
        // o header são os mesmos para as diversas mensagens 

        //Reset
        public IMessage GetToolHardwareResetMsg()
        {
            // The type string is the key that JDecoderToolBodies pairs with
            // MsgBodyToolHardwareReset, so renaming it on one side only breaks the pairing.
            // Version is 1 for every message built in this class.
            var message = new Message { @type = "ToolHardwareReset", version = 1 };
          
            // Each call draws a fresh id, so two messages built one after the other normally carry
            // different ids.
            var header = GetDefaultHeader();

            // The body goes out with Executed, WrongPassword and ProtectedWithPassword all false.
            // Nothing in this class sets them.
            var body = new MsgBodyToolHardwareReset();

            message.header = header;
            message.body = body;

            return message;
        }

        //Reset Configuration
        public IMessage GetToolResetConfigurationMsg()
        {
            // Same three steps as above. The body only has an Executed flag, which starts false.
            var message = new Message { @type = "ToolResetConfiguration", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolResetConfiguration();

            message.header = header;
            message.body = body;

            return message;
        }

        // Factory Reset
        public IMessage GetToolFactoryResetMsg()
        {
            // Same three steps as above. The body's Executed flag starts false.
            var message = new Message { @type = "ToolFactoryReset", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolFactoryReset();

            message.header = header;
            message.body = body;

            return message;
        }

        // Factory Reset Bd
        public IMessage ToolResetDbMsg(bool history, bool events, bool alarms, long from, long to)
        {
            // The record-group flags and the from/to range are copied into the body unchanged,
            // with no check on the order of from and to. The body's Executed flag is left false.
            var message = new Message { @type = "ToolResetDb", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolResetDb(history, events, alarms, from, to);

            message.header = header;
            message.body = body;

            return message;
        }

        // Network
        public IMessage GetToolSetNetworkSettings(string hostname, bool isDhcp, string ipAddress, string subnetMask, string defaultGateway, bool isDnsAuto, string dnsPreferred, string dnsAlternative)
        {
            // All eight settings are passed through as given, with no format check on the address,
            // mask, gateway or DNS strings.
            var message = new Message { @type = "ToolSetNetworkSettings", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolSetNetworkSettings(hostname, isDhcp, ipAddress, subnetMask, defaultGateway, isDnsAuto, dnsPreferred, dnsAlternative);

            message.header = header;
            message.body = body;

            return message;
        }
        public IMessage GetToolGetNetworkSettings()
        {
            // The body sent here has every string empty and both flags false. The same class is
            // registered for decoding this type.
            var message = new Message { @type = "ToolGetNetworkSettings", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolGetNetworkSettings();

            message.header = header;
            message.body = body;

            return message;
        }

        // MassStorage
        public IMessage GetToolNotifyMassStorage(bool refresh=false)
        {
            // refresh defaults to false. It is the only value the caller controls, and every other
            // body field keeps its constructor default.
            var message = new Message { @type = "ToolNotifyMassStorage", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolNotifyMassStorage(refresh);

            message.header = header;
            message.body = body;

            return message;
        }

        //Date and Time
        public IMessage SetDateTime(int epochTime, string timeZone, bool ntpEnable, IList<string> ntpServers)
        {
            // epochTime ends up in the body's TimeUtc field, and TimeLocal is always sent as 0.
            // The ntpServers list is held by reference, so later changes to it show through the
            // body.
            var message = new Message { @type = "ToolSetDateTime", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolSetDateTime(epochTime, timeZone, ntpEnable, ntpServers);

            message.header = header;
            message.body = body;

            return message;
        }
        public IMessage GetDateTime()
        {
            var message = new Message { @type = "ToolGetDateTime", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolGetDateTime();

            message.header = header;
            message.body = body;

            return message;
        }

        // DynDns
        public IMessage SetDynDns(bool enabled, string provider, string user, string password, string domain)
        {
            // All five values are stored in the body exactly as passed, nulls included.
            var message = new Message { @type = "ToolSetDynDns", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolSetDynDns(enabled, provider, user, password, domain);

            message.header = header;
            message.body = body;

            return message;
        }
        public IMessage GetDynDns()
        {
            // Uses the parameterless body, whose strings start null and Enabled false.
            var message = new Message { @type = "ToolGetDynDns", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolGetDynDns();

            message.header = header;
            message.body = body;

            return message;
        }

        // Lock
        public IMessage ChangeProtection(string password, string newPassword)
        {
            // Carries both the current and the new password. The body's Executed and WrongPassword
            // start false.
            var message = new Message { @type = "ToolChangeProtection", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolChangeProtection(password, newPassword);

            message.header = header;
            message.body = body;

            return message;
        }
        public IMessage NotifyLock()
        {
            // The body's Locked flag starts false.
            var message = new Message { @type = "ToolNotifyLock", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolNotifyLock();

            message.header = header;
            message.body = body;

            return message;
        }
        public IMessage Unlock(string password)
        {
            // The password goes into the body as given.
            var message = new Message { @type = "ToolUnlock", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolUnlock(password);

            message.header = header;
            message.body = body;

            return message;
        }
        public IMessage RemoveProtection(string password)
        {
            // The password goes into the body as given, and Executed and WrongPassword start
            // false.
            var message = new Message { @type = "ToolRemoveProtection", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolRemoveProtection(password);

            message.header = header;
            message.body = body;

            return message;
        }
        public IMessage SetProtection(string password)
        {
            // The password goes into the body as given.
            var message = new Message { @type = "ToolSetProtection", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolSetProtection(password);

            message.header = header;
            message.body = body;

            return message;
        }

        // Firmaware upgrade
        public IMessage PrepareFirmwareUpgrade()
        {
            var message = new Message { @type = "ToolPrepareFirmwareUpgrade", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolPrepareFirmwareUpgrade();

            message.header = header;
            message.body = body;

            return message;
        }
        public IMessage StartFirmwareUpgrade(string firmwareFileName)
        {
            // Only the file name is set. The body's Executed, ErrCode and ErrMsg stay at their
            // defaults of false, 0 and null.
            var message = new Message { @type = "ToolStartFirmwareUpgrade", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolStartFirmwareUpgrade(firmwareFileName);

            message.header = header;
            message.body = body;

            return message;
        }
        public IMessage FirmwareUpgradeFeedback()
        {
            // The body starts with Executed false and ErrorCode as an empty string.
            var message = new Message { @type = "ToolFirmwareUpgradeFeedback", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolFirmwareUpgradeFeedback();

            message.header = header;
            message.body = body;

            return message;
        }

        // ACL
        public IMessage GetToolSetAclSettings(IList<string> aclListRules)
        {
            // The rule list is stored by reference, not copied, and a null list passes through as
            // null.
            var message = new Message { @type = "ToolSetAclSettings", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolSetAclSettings(aclListRules);

            message.header = header;
            message.body = body;

            return message;
        }
        public IMessage GetToolGetAclSettings(IList<string> aclListRules)
        {
            // The body built here starts with an empty rule list.
            var message = new Message { @type = "ToolGetAclSettings", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolGetAclSettings();

            message.header = header;
            message.body = body;

            return message;
        }

        // HTTPS
        public IMessage GetToolSetHttpsSettings(int httpsPort, int httpPort, bool enableHttp)
        {
            // Both ports are taken as plain ints with no range check.
            var message = new Message { @type = "ToolSetHttpsSettings", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolSetHttpsSettings(httpsPort, httpPort, enableHttp);

            message.header = header;
            message.body = body;

            return message;
        }
        public IMessage GetToolGetHttpsSettings(int httpsPort, int httpPort, bool enableHttp)
        {
            // The body carries its constructor defaults: HttpsPort 443, HttpPort 80 and EnableHttp
            // false.
            var message = new Message { @type = "ToolGetHttpsSettings", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolGetHttpsSettings();

            message.header = header;
            message.body = body;

            return message;
        }

        /// <summary>
        /// Retorna o header padrão
        /// </summary>
        /// <returns>O header</returns>
        private IHeaderV1 GetDefaultHeader()
        {
            // Every message gets the same kind, REQ, and the same destination. Only the id changes
            // between calls: Random.Next() gives a non-negative int below int.MaxValue, and it is
            // not checked against ids already issued.
            IHeaderV1 header = new Header();

            header.kind = Header.KindTypes.REQ;
            header.destination = "CmtDispatcherClient";
            header.id = _random.Next();

            return header;
        }

        // Configuration File
        public IMessage PrepareConfigurationFile(string configurationFileName, FileActionEnum fileAction)
        {
            // The body constructor turns fileAction into its underlying integer before storing it.
            var message = new Message { @type = "ToolPrepareConfigurationFile", version = 1 };

            var header = GetDefaultHeader();

            var body = new MsgBodyToolPrepareConfigurationFile(configurationFileName, fileAction);

            message.header = header;
            message.body = body;

            return message;
        }

        /// <summary>
        /// Takes the type from MsgBodyToolEncryptData.MsgType instead of a literal.
        /// JDecoderToolBodies reads the same field, so the type name is written in one place. The
        /// data list is held by reference.
        /// </summary>
        public IMessage EncryptData(List<String> data)
        {
            var message = new Message { @type = MsgBodyToolEncryptData.MsgType, version = 1 };
            var header = GetDefaultHeader();
            var body = new MsgBodyToolEncryptData(data);

            message.header = header;
            message.body = body;

            return message;
        }

        public IMessage DecryptData(List<string> data)
        {
            // Same pattern as EncryptData, using MsgBodyToolDecryptData.MsgType for the type
            // shared with the decoder.
            var message = new Message { @type = MsgBodyToolDecryptData.MsgType, version = 1 };
            var header = GetDefaultHeader();
            var body = new MsgBodyToolDecryptData(data);

            message.header = header;
            message.body = body;

            return message;
        }
    }
}
