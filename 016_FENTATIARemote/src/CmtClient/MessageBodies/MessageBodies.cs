/*
 * Defines the body classes carried inside the Tool messages, grouped by feature: reset, network,
 * mass storage, date and time, DynDns, protection lock, firmware upgrade, web server settings,
 * configuration files and data encryption. Most classes are both filled by CmtClientMessageFactory
 * when a request is built and registered in JDecoderToolBodies for decoding the same type name.
 * Request inputs come in through constructors, while result fields such as Executed, WrongPassword
 * or ErrCode are never set by the factory, so requests send them at their defaults.
 */
using System;
using System.Collections.Generic;
using Dispatcher.Library.Json;
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.CmtClient.MessageBodies
{
    #region Reset

    public class MsgBodyToolHardwareReset : IBody
    {
        /// <summary>
        /// The explicit false values equal the bool defaults, so a request carries all three flags
        /// as false.
        /// </summary>
        public MsgBodyToolHardwareReset()
        {
            Executed = false;
            WrongPassword = false;
            ProtectedWithPassword = false;
        }

        public bool Executed { get; set; }
        public bool WrongPassword { get; set; }
        public bool ProtectedWithPassword { get; set; }
    }


    public class MsgBodyToolMasterReset : IBody { }

    public class MsgBodyToolResetConfiguration : IBody
    {
        public bool Executed { get; set; }
    }

    public class MsgBodyToolFactoryReset : IBody
    {
        public bool Executed { get; set; }
    }

    /// <summary>
    /// Has no parameterless constructor. The range values are copied as given, and Executed is not
    /// set by the constructor, so it starts false.
    /// </summary>
    public class MsgBodyToolResetDb : IBody
    {
        public bool History { get; set; }
        public bool Events { get; set; }
        public bool Alarms { get; set; }
        public long From { get; set; }
        public long To { get; set; }

        public bool Executed { get; set; }
        public MsgBodyToolResetDb(bool history, bool events, bool alarms, long from, long to)
        {
            History = history;
            Events = events;
            Alarms = alarms;
            From = from;
            To = to;
        }
    }

    #endregion

    #region Network

    public class MsgBodyToolGetNetworkSettings : IBody
    {
        /// <summary>
        /// Strings start empty rather than null and both flags start false, so a body built this
        /// way has no null fields.
        /// </summary>
        public MsgBodyToolGetNetworkSettings()
        {
            Hostname = string.Empty;
            IsDhcp = false;
            IpAddress = string.Empty;
            SubnetMask = string.Empty;
            DefaultGateway = string.Empty;
            IsDnsAuto = false;
            DnsPreferred = string.Empty;
            DnsAlternative = string.Empty;
        }

        public string Hostname { get; set; }
        public bool IsDhcp { get; set; }
        public string IpAddress { get; set; }
        public string SubnetMask { get; set; }
        public string DefaultGateway { get; set; }
        public bool IsDnsAuto { get; set; }
        public string DnsPreferred { get; set; }
        public string DnsAlternative { get; set; }
    }

    #endregion

    #region MassStorage

    public class MsgBodyToolNotifyMassStorage : IBody
    {
        public MsgBodyToolNotifyMassStorage()
        {
            Executed = false;
            DeviceType = 0;
            Mounted = false;
            DeviceName = string.Empty;
            MountPoint = string.Empty;
            Description = string.Empty;
            Led = 0;
            Refresh = false;
        }
        /// <summary>
        /// Gives the same state as the parameterless constructor except for Refresh; called with
        /// false, the two are identical.
        /// </summary>
        public MsgBodyToolNotifyMassStorage(bool refresh )
        {
            Executed = false;
            DeviceType = 0;
            Mounted = false;
            DeviceName = string.Empty;
            MountPoint = string.Empty;
            Description = string.Empty;
            Led = 0;
            Refresh = refresh;
        }
        public bool Executed { get; set; }
        /// <summary>
        /// DeviceType and Led start at 0, and the three strings start empty.
        /// </summary>
        public int DeviceType { get; set; }
        public bool Mounted { get; set; }
        public string DeviceName { get; set; }
        public string MountPoint { get; set; }
        public string Description { get; set; }
        public int Led { get; set; }
        public bool Refresh { get; set; }
    }

    #endregion

    #region DateTime

    public class MsgBodyToolSetDateTime : IBody
    {
        /// <summary>
        /// epochTime is stored in TimeUtc, and TimeLocal is always set to 0 here. NtpServers keeps
        /// the caller's list reference, so a null argument stays null.
        /// </summary>
        public MsgBodyToolSetDateTime(int epochTime, string timeZone, bool ntpEnable, IList<string> ntpServers)
        {
            TimeZone = timeZone;
            TimeUtc = epochTime;
            TimeLocal = 0;
            NtpEnable = ntpEnable;
            NtpServers = ntpServers;
        }
        public string TimeZone { get; set; }
        public int TimeUtc { get; set; }
        public int TimeLocal { get; set; }
        public bool NtpEnable { get; set; }
        public IList<string> NtpServers { get; set; }
    }

    public class MsgBodyToolGetDateTime : IBody
    {
        public MsgBodyToolGetDateTime()
        {
            TimeZone = string.Empty;
            TimeUtc = 0;
            TimeLocal = 0;
            NtpEnable = false;
            // Starts with an empty list, so code reading a body built this way can enumerate
            // NtpServers without a null check.
            NtpServers = new List<string>();
        }
        public string TimeZone { get; set; }
        public int TimeUtc { get; set; }
        public int TimeLocal { get; set; }
        public bool NtpEnable { get; set; }
        public IList<string> NtpServers { get; set; }
    }

    #endregion

    #region DynDns

    public class MsgBodyToolGetDynDns : IBody
    {
        /// <summary>
        /// No initializers: the four strings start null and Enabled starts false, unlike the Get
        /// bodies above that start with empty strings.
        /// </summary>
        public MsgBodyToolGetDynDns() { }
        public bool Enabled { get; set; }
        public string Provider { get; set; }
        public string User { get; set; }
        public string Domain { get; set; }
        public string Password { get; set; }
    }

    #endregion

    #region Lock

    public class MsgBodyToolChangeProtection : IBody
    {
        /// <summary>
        /// Stores both passwords as given. Executed and WrongPassword are not touched, so they
        /// start false.
        /// </summary>
        public MsgBodyToolChangeProtection(string password, string newPassword) 
        {
            Password = password;
            NewPassword= newPassword;
        }
        public string Password { get; set; }
        public string NewPassword { get; set; }

        public bool Executed { get; set; }
        public bool WrongPassword { get; set; }
    }

    public class MsgBodyToolNotifyLock : IBody
    {
        public MsgBodyToolNotifyLock() { }
        /// <summary>
        /// Starts false, since the constructor does not set it.
        /// </summary>
        public bool Locked { get; set; }
    }

    public class MsgBodyToolRemoveProtection : IBody
    {
        /// <summary>
        /// Stores the password as given. Executed and WrongPassword start false.
        /// </summary>
        public MsgBodyToolRemoveProtection(string password) {
            Password = password;
        }
        public string Password { get; set; }

        public bool Executed { get; set; }
        public bool WrongPassword { get; set; }
    }

    #endregion

    #region FirmareUpgrade
    public class MsgBodyToolStartFirmwareUpgrade : IBody
    {
        /// <summary>
        /// Sets only FirmwareFileName, so Executed starts false, ErrCode 0 and ErrMsg null.
        /// </summary>
        public MsgBodyToolStartFirmwareUpgrade(string firmwareFileName) => FirmwareFileName = firmwareFileName;
        public bool Executed { get; set; }
        public string FirmwareFileName { get; set; }
        public int ErrCode { get; set; }
        public string ErrMsg { get; set; }
    }

    public class MsgBodyToolFirmwareUpgradeFeedback : IBody
    {
        public MsgBodyToolFirmwareUpgradeFeedback() { Executed = false; ErrorCode = string.Empty; }
        public bool Executed { get; set; }
        /// <summary>
        /// ErrorCode is a string here, whereas the start-upgrade and configuration-file bodies use
        /// an int ErrCode next to an ErrMsg string.
        /// </summary>
        public string ErrorCode { get; set; }
    }



    #endregion

    #region WebServer
    // ACL
    public class MsgBodyToolSetAclSettings : IBody
    {
        /// <summary>
        /// Keeps the caller's list reference. The three flags are not set, so they start false.
        /// </summary>
        public MsgBodyToolSetAclSettings(IList<string> aclListRules)
        {
            AclListRules = aclListRules;
        }

        public bool Executed { get; set; }
        public bool WrongPassword { get; set; }
        public bool ProtectedWithPassword { get; set; }
        public IList<string> AclListRules { get; set; }
    }

    public class MsgBodyToolGetAclSettings : IBody
    {
        public MsgBodyToolGetAclSettings() 
        {
            // An empty list rather than null, so the request body always has a rule list to
            // serialize.
            AclListRules = new List<string>();
        }
        public IList<string> AclListRules { get; set; }
    }

    // HTTPS
    public class MsgBodyToolGetHttpsSettings : IBody {
        public MsgBodyToolGetHttpsSettings() 
        { 
            // 443 and 80 are the standard HTTPS and HTTP ports, and these are the values every
            // request built by the factory carries.
            HttpsPort = 443;
            HttpPort = 80;
            EnableHttp= false;
        }
        public int HttpsPort { get; set; }
        public int HttpPort { get; set; }
        public bool EnableHttp {get; set; }
    }
    #endregion

    #region Configuration File

    public class MsgBodyToolPrepareConfigurationFile : IBody
    {
        public MsgBodyToolPrepareConfigurationFile(string configurationFileName, FileActionEnum fileAction)
        {
            ConfigurationFileName = configurationFileName;
            // The cast stores the enum's underlying integer, so the body carries a number.
            // Renumbering or reordering FileActionEnum members changes what is sent for the same
            // member.
            FileAction = (int)fileAction;
        }
        public bool Executed { get; set; }
        public string ConfigurationFileName { get; set; }
        public int FileAction { get; set; }
        public int ErrCode { get; set; }
        public string ErrMsg { get; set; }

    }
    #endregion

    #region Encrypt/Decrpt

    public class MsgBodyToolEncryptData : IBody
    {
        /// <summary>
        /// Read by both CmtClientMessageFactory.EncryptData and JDecoderToolBodies, so the type
        /// name for this body is written only here.
        /// </summary>
        public static string MsgType = "ToolEncryptData";
        public MsgBodyToolEncryptData(List<string> data)
        {
            Data = data;
        }

        /// <summary>
        /// The attribute names the JSON member explicitly, with the same spelling as the property.
        /// </summary>
        [JsonProperty("Executed")]
        public bool Executed { get; set; }

        /// <summary>
        /// Holds the list passed to the constructor by reference; it is not copied.
        /// </summary>
        [JsonProperty("Data")]
        public List<String> Data { get; set; }
    }

    public class MsgBodyToolDecryptData : IBody
    {
        /// <summary>
        /// Shared in the same way with DecryptData in the factory and with the decoder
        /// registration.
        /// </summary>
        public static string MsgType = "ToolDecryptData";
        public MsgBodyToolDecryptData(List<string> data)
        {
            Data = data;
        }
        /// <summary>
        /// Same explicit JSON names as the encrypt body, so both bodies have matching Executed and
        /// Data members.
        /// </summary>
        [JsonProperty("Executed")]
        public bool Executed { get; set; }

        /// <summary>
        /// Holds the caller's list by reference, exactly as passed.
        /// </summary>
        [JsonProperty("Data")]
        public List<String> Data { get; set; }
    }

    #endregion
}
