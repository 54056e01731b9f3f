/*
 * Declares the request messages a tool client can build: network, date and time, dynamic DNS,
 * firmware upgrade, password protection, ACL, HTTPS, reset, encryption and database reset
 * requests. Each member only returns an IMessage, and nothing here sends it.
 */
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using System.Collections.Generic;
using FENTATIA.Remote.CmtClient.MessageBodies;
using FENTATIA.Remote.Interfaces;

namespace FENTATIA.Remote.CmtClient
{
    public interface ICmtClientMessageFactory
    {
        public IMessage GetToolHardwareResetMsg();
        public IMessage GetToolSetNetworkSettings(
            string hostname, bool isDhcp, string ipAddress, string subnetMask, 
			string defaultGateway, bool isDnsAuto, string dnsPreferred, string dnsAlternative);
        public IMessage GetToolGetNetworkSettings();
        /// <summary>
        /// refresh is optional and is false when omitted, so the plain notification needs no
        /// argument.
        /// </summary>
        public IMessage GetToolNotifyMassStorage(bool refresh = false);

        public IMessage SetDateTime(int epochTime, string timeZone, bool ntpEnable, IList<string> ntpServers);
        public IMessage GetDateTime();

        public IMessage SetDynDns(bool enabled, string provider, string user, string password, string domain);
        public IMessage GetDynDns();

        public IMessage PrepareFirmwareUpgrade();
        public IMessage StartFirmwareUpgrade(string firmwareFileName);
        public IMessage FirmwareUpgradeFeedback();

        public IMessage ChangeProtection(string password, string newPassword);
        public IMessage NotifyLock();
        public IMessage Unlock(string password);
        public IMessage RemoveProtection(string password);
        public IMessage SetProtection(string password);

        public IMessage GetToolResetConfigurationMsg();

        /// <summary>
        /// The get request also takes a rule list, the same shape as the set request.
        /// </summary>
        public IMessage GetToolGetAclSettings(IList<string> aclListRules);
        public IMessage GetToolSetAclSettings(IList<string> aclListRules);

        public IMessage GetToolSetHttpsSettings(int httpsPort, int httpPort, bool enableHttp);
        public IMessage GetToolGetHttpsSettings(int httpsPort, int httpPort, bool enableHttp);

        public IMessage GetToolFactoryResetMsg();

        /// <summary>
        /// Both take List&lt;string&gt; rather than IList&lt;string&gt;, so callers must pass a
        /// concrete List.
        /// </summary>
        public IMessage EncryptData(List<string> data);
        public IMessage DecryptData(List<string> data);

        public IMessage ToolResetDbMsg(bool history, bool events, bool alarms, long from, long to);


    }
}
