/*
 * Groups read-only Key fields into static classes nested in the partial Ctrl class, each field set
 * once from a string literal before first use. Callers reach a key by its path, such as
 * Ctrl.Ip.Mask, and nothing here loads or looks up any text. Many classes reuse the same literals,
 * "Title" and "CmdSend" above all, so a literal alone does not pick out one field. The fields are
 * static readonly rather than const, so they cannot be used as constant case labels or attribute
 * arguments. A change to a literal changes only the field that holds it.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;
public static partial class Ctrl
{
    /// <summary>
    /// Keys named for an access list: a title, command captions, the Priority, Ip and Rule fields,
    /// the Allow and Deny choices, and the message keys.
    /// </summary>
    public static class Acl
    {
        public static readonly Key Title = "Title";
        public static readonly Key CmdSend = "CmdSend";
        public static readonly Key CmdAdd = "CmdAdd";
        /// <summary>
        /// CmdDeleteSelected and CmdDelete are separate fields with separate literals, so the two
        /// delete commands can carry different text.
        /// </summary>
        public static readonly Key CmdDeleteSelected = "CmdDeleteSelected";
        public static readonly Key CmdClear = "CmdClear";
        public static readonly Key CmdDelete = "CmdDelete";
        public static readonly Key Priority = "Priority";
        public static readonly Key Ip = "Ip";
        public static readonly Key Rule = "Rule";
        /// <summary>
        /// Allow and Deny are two keys, so code that shows a rule's action must choose one of the
        /// two fields.
        /// </summary>
        public static readonly Key Allow = "Allow";
        public static readonly Key Deny = "Deny";
        /// <summary>
        /// Each message field below has its own literal. Editing the text behind it changes only
        /// the message that reads that field.
        /// </summary>
        public static readonly Key MsgDelete = "MsgDelete";
        public static readonly Key MsgAllDisable = "MsgAllDisable";
        public static readonly Key MsgUsb = "MsgUsb";
        public static readonly Key MsgEth = "MsgEth";
        /// <summary>
        /// Like the message keys above, this key's field name and literal are both unique within
        /// the class.
        /// </summary>
        public static readonly Key MsgRuleAny = "MsgRuleAny";
    }
    /// <summary>
    /// Ip's Title and CmdSend hold the same literals as the fields of those names in Acl, Http,
    /// DynDns and other classes below.
    /// </summary>
    public static class Ip
    {
        public static readonly Key Title = "Title";
        public static readonly Key CmdSend = "CmdSend";
        public static readonly Key HostName = "HostName";
        public static readonly Key Dhcp = "Dhcp";
        public static readonly Key Address = "Address";
        public static readonly Key Mask = "Mask";
        public static readonly Key Gateway = "Gateway";
        /// <summary>
        /// DnsAuto is a key of its own beside DnsPreferred and DnsAlternative, giving the automatic
        /// choice its own text apart from the two server entries.
        /// </summary>
        public static readonly Key DnsAuto = "DnsAuto";
        public static readonly Key DnsPreferred = "DnsPreferred";
        public static readonly Key DnsAlternative = "DnsAlternative";
        /// <summary>
        /// ModemIp belongs to this class, not to Modem, so code reaches it as Ctrl.Ip.ModemIp,
        /// while Modem holds its own IpV4 key.
        /// </summary>
        public static readonly Key ModemIp = "ModemIp";
    }
    /// <summary>
    /// Http has three port keys, Port, PortS and DefaultPort, each with its own literal.
    /// </summary>
    public static class Http
    {
        public static readonly Key Title = "Title";
        public static readonly Key CmdSend = "CmdSend";
        public static readonly Key Enable = "Enable";
        public static readonly Key Port = "Port";
        public static readonly Key PortS = "PortS";
        public static readonly Key DefaultPort = "DefaultPort";
    }
    /// <summary>
    /// Keys for dynamic DNS settings: an enable switch, the domain and provider, and the user and
    /// password credentials.
    /// </summary>
    public static class DynDns
    {
        public static readonly Key Title = "Title";
        public static readonly Key CmdSend = "CmdSend";
        public static readonly Key Enable = "Enable";
        public static readonly Key Domain = "Domain";
        /// <summary>
        /// This Password is one of several fields holding the literal "Password"; TestMail,
        /// TestModem and the Backup classes each declare their own.
        /// </summary>
        public static readonly Key Password = "Password";
        public static readonly Key Provider = "Provider";
        public static readonly Key User = "User";
    }
    /// <summary>
    /// Clock is the largest settings group, with keys for zone, UTC and local choices, NTP service
    /// state, the source of a time change, and two confirmation messages.
    /// </summary>
    public static class Clock
    {
        public static readonly Key Title = "Title";
        public static readonly Key CmdSend = "CmdSend";
        public static readonly Key Uwp = "Uwp";
        public static readonly Key Zone = "Zone";
        public static readonly Key Utc = "Utc";
        public static readonly Key Local = "Local";
        /// <summary>
        /// NtpService names the setting, while NtpServiceOn and NtpServiceOff give one key for each
        /// state, so showing the state means choosing between those two fields.
        /// </summary>
        public static readonly Key NtpService = "NtpService";
        public static readonly Key NtpServiceOn = "NtpServiceOn";
        public static readonly Key NtpServiceOff = "NtpServiceOff";
        public static readonly Key Change = "Change";
        public static readonly Key Adjust = "Adjust";
        public static readonly Key Manual = "Manual";
        /// <summary>
        /// Manual, Pc and Ntp are parallel keys, while Ntp1 and Ntp2 are two further fields, each
        /// with its own literal.
        /// </summary>
        public static readonly Key Pc = "Pc";
        public static readonly Key Ntp = "Ntp";
        public static readonly Key Ntp1 = "Ntp1";
        public static readonly Key Ntp2 = "Ntp2";
        /// <summary>
        /// TimeNew and ZoneNew are the two "new value" keys, and ZoneNullTxt is a third zone key
        /// apart from Zone and ZoneNew.
        /// </summary>
        public static readonly Key TimeNew = "TimeNew";
        public static readonly Key ZoneNew = "ZoneNew";
        public static readonly Key ZoneNullTxt = "ZoneNullTxt";
        /// <summary>
        /// MsgSetUtc and MsgSetZone are the only message keys in Clock.
        /// </summary>
        public static readonly Key MsgSetUtc = "MsgSetUtc";
        public static readonly Key MsgSetZone = "MsgSetZone";
    }
    /// <summary>
    /// Keys for password settings, the CmdSend and CmdEnter commands, the old and two new entries,
    /// and a set of messages.
    /// </summary>
    public static class Psw
    {
        public static readonly Key Title = "Title";
        public static readonly Key CmdSend = "CmdSend";
        public static readonly Key CmdEnter = "CmdEnter";
        public static readonly Key Enable = "Enable";
        public static readonly Key Old = "Old";
        /// <summary>
        /// New1 and New2 are two fields with different literals, so the two new-password entries
        /// carry separate text.
        /// </summary>
        public static readonly Key New1 = "New1";
        public static readonly Key New2 = "New2";
        public static readonly Key MsgChangeSafe = "MsgChangeSafe";
        public static readonly Key MsgDefault = "MsgDefault";
        public static readonly Key MsgChange = "MsgChange";
        public static readonly Key MsgChangeDefault = "MsgChangeDefault";
        public static readonly Key MsgEnter = "MsgEnter";
        /// <summary>
        /// MsgLevel0 through MsgLevel4 are five separate fields; code that picks one by a number
        /// must map each value to its field, since nothing here indexes them.
        /// </summary>
        public static readonly Key MsgLevel0 = "MsgLevel0";
        public static readonly Key MsgLevel1 = "MsgLevel1";
        public static readonly Key MsgLevel2 = "MsgLevel2";
        public static readonly Key MsgLevel3 = "MsgLevel3";
        public static readonly Key MsgLevel4 = "MsgLevel4";
    }
    /// <summary>
    /// For CPU, memory, disk, USB and SD, this class gives a Total, Used, Available and Title key
    /// each, then generic Available, Total and Used keys and the Present and PresentNot pair.
    /// </summary>
    public static class Resource
    {
        public static readonly Key Title = "Title";
        /// <summary>
        /// The CPU fields are declared in the order Available, Used, Total, Title, while memory and
        /// the later groups use Total, Used, Available, Title.
        /// </summary>
        public static readonly Key CpuAvailable = "CpuAvailable";
        public static readonly Key CpuUsed = "CpuUsed";
        public static readonly Key CpuTotal = "CpuTotal";
        public static readonly Key CpuTitle = "CpuTitle";
        public static readonly Key MemoryTotal = "MemoryTotal";
        public static readonly Key MemoryUsed = "MemoryUsed";
        public static readonly Key MemoryAvailable = "MemoryAvailable";
        public static readonly Key MemoryTitle = "MemoryTitle";
        public static readonly Key DiskTotal = "DiskTotal";
        public static readonly Key DiskUsed = "DiskUsed";
        public static readonly Key DiskAvailable = "DiskAvailable";
        public static readonly Key DiskTitle = "DiskTitle";
        public static readonly Key UsbTotal = "UsbTotal";
        public static readonly Key UsbUsed = "UsbUsed";
        public static readonly Key UsbAvailable = "UsbAvailable";
        public static readonly Key UsbTitle = "UsbTitle";
        public static readonly Key SdTotal = "SdTotal";
        public static readonly Key SdUsed = "SdUsed";
        public static readonly Key SdAvailable = "SdAvailable";
        public static readonly Key SdTitle = "SdTitle";
        /// <summary>
        /// Available, Total and Used have literals apart from the prefixed forms such as
        /// CpuAvailable, so each is a separate entry.
        /// </summary>
        public static readonly Key Available = "Available";
        public static readonly Key Total = "Total";
        public static readonly Key Used = "Used";
        /// <summary>
        /// Present and PresentNot form a pair, so a presence flag is shown by choosing one of the
        /// two fields.
        /// </summary>
        public static readonly Key Present = "Present";
        public static readonly Key PresentNot = "PresentNot";
    }
    /// <summary>
    /// Keys named for master readings: firmware, a UTC on and off pair, a bus error, three Volt
    /// keys, two RS-485 keys, two auxiliary pin keys, bus termination and temperature.
    /// </summary>
    public static class Master
    {
        public static readonly Key Title = "Title";
        public static readonly Key Fw = "Fw";
        /// <summary>
        /// UtcOn and UtcOff give one key for each state, in the same way as the NTP pair in Clock.
        /// </summary>
        public static readonly Key UtcOn = "UtcOn";
        public static readonly Key UtcOff = "UtcOff";
        public static readonly Key ErrBus = "ErrBus";
        public static readonly Key Volt24 = "Volt24";
        public static readonly Key Volt5 = "Volt5";
        public static readonly Key Volt3 = "Volt3";
        public static readonly Key VoltRs485A = "VoltRs485A";
        public static readonly Key VoltRs485B = "VoltRs485B";
        public static readonly Key AuxPin8 = "AuxPin8";
        public static readonly Key AuxPin9 = "AuxPin9";
        public static readonly Key HsBusTermination = "HsBusTermination";
        public static readonly Key Temperature = "Temperature";
    }
    /// <summary>
    /// CtrlFw and MasterFw here are separate from Master.Fw, which holds the shorter literal "Fw".
    /// </summary>
    public static class About
    {
        public static readonly Key Title = "Title";
        public static readonly Key CtrlName = "CtrlName";
        public static readonly Key CtrlPn = "CtrlPn";
        public static readonly Key CtrlMac = "CtrlMac";
        public static readonly Key CtrlSn = "CtrlSn";
        public static readonly Key CtrlFw = "CtrlFw";
        public static readonly Key MasterFw = "MasterFw";
        public static readonly Key Upgrade = "Upgrade";
        public static readonly Key ProjectName = "ProjectName";
    }
    /// <summary>
    /// Keys for the group title and four commands, with a separate key for each kind of reset.
    /// </summary>
    public static class Commands
    {
        public static readonly Key Title = "Title";
        public static readonly Key ConfigurationReset = "ConfigurationReset";
        public static readonly Key MasterReset = "MasterReset";
        public static readonly Key FactoryReset = "FactoryReset";
        public static readonly Key Reboot = "Reboot";
    }

    /// <summary>
    /// Keys for service names, plus one Active and ActiveNot pair shared by all the services listed
    /// in this class.
    /// </summary>
    public static class Service
    {
        public static readonly Key Title = "Title";
        public static readonly Key Azure = "Azure";
        public static readonly Key Report = "Report";
        public static readonly Key SecureBridge = "SecureBridge";
        public static readonly Key Vpn = "Vpn";
        public static readonly Key WebApi = "WebApi";
        public static readonly Key Aws = "Aws";
        public static readonly Key Edp = "Edp";
        public static readonly Key Mqtt = "Mqtt";
        public static readonly Key EnelX = "EnelX";
        public static readonly Key Em2 = "Em2";
        public static readonly Key Active = "Active";
        public static readonly Key ActiveNot = "ActiveNot";
    }
    /// <summary>
    /// Keys for the mobile connection, its IPv4 address, SignalStrength, Ber and Status.
    /// </summary>
    public static class Modem
    {
        public static readonly Key Title = "Title";
        public static readonly Key MobileConnection = "MobileConnection";
        public static readonly Key IpV4 = "IpV4";
        public static readonly Key SignalStrength = "SignalStrength";
        public static readonly Key Ber = "Ber";
        public static readonly Key Status = "Status";
    }
    /// <summary>
    /// Lan holds a title and three status keys, for LAN, Wi-Fi and internet.
    /// </summary>
    public static class Lan
    {
        public static readonly Key Title = "Title";
        public static readonly Key LanStatus = "LanStatus";
        public static readonly Key WifiStatus = "WifiStatus";
        public static readonly Key InternetStatus = "InternetStatus";
    }

    /// <summary>
    /// CopyFromSettings and CopyToSettings here repeat the literals of the Panel fields of those
    /// names, and TestModem and RemoteServer repeat them again.
    /// </summary>
    public static class TestMail
    {
        public static readonly Key Title = "Title";
        public static readonly Key Server = "Server";
        public static readonly Key Port = "Port";
        public static readonly Key Timeout = "Timeout";
        public static readonly Key UserName = "UserName";
        public static readonly Key Password = "Password";
        /// <summary>
        /// EnableCert is a key of its own, apart from the server, port, timeout and credential keys
        /// above it.
        /// </summary>
        public static readonly Key EnableCert = "EnableCert";
        /// <summary>
        /// Sender and SenderMail are two keys with different literals, so the sender's name and
        /// mail address carry separate text.
        /// </summary>
        public static readonly Key Sender = "Sender";
        public static readonly Key SenderMail = "SenderMail";
        public static readonly Key Subject = "Subject";
        public static readonly Key Recipient = "Recipient";
        public static readonly Key CopyFromSettings = "CopyFromSettings";
        public static readonly Key CopyToSettings = "CopyToSettings";
        public static readonly Key CmdSend = "CmdSend";
    }

    public static class TestModem
    {
        public static readonly Key Title = "Title";
        public static readonly Key Apn = "Apn";
        public static readonly Key UserName = "UserName";
        public static readonly Key Password = "Password";
        /// <summary>
        /// Enable4G is the only enable key in TestModem, next to the Apn, UserName and Password
        /// keys.
        /// </summary>
        public static readonly Key Enable4G = "Enable4G";
        public static readonly Key CopyFromSettings = "CopyFromSettings";
        public static readonly Key CopyToSettings = "CopyToSettings";
        public static readonly Key CmdSend = "CmdSend";
        /// <summary>
        /// TestEnableOnlyByUsb is the only key in TestModem that has no counterpart in TestMail.
        /// </summary>
        public static readonly Key TestEnableOnlyByUsb = "TestEnableOnlyByUsb";
    }
    /// <summary>
    /// TestSms needs only a title, the phone number and a send command.
    /// </summary>
    public static class TestSms
    {
        public static readonly Key Title = "Title";
        public static readonly Key PhoneNumber = "PhoneNumber";
        public static readonly Key CmdSend = "CmdSend";
    }

    /// <summary>
    /// Backup nests Periodic, Planned, Restore, Logs and Grid, and declares Password itself, so
    /// "Password" appears in four Backup classes as four separate fields.
    /// </summary>
    public static class Backup
    {
        public static readonly Key Title = "Title";
        public static readonly Key CmdSend = "CmdSend";
        public static readonly Key Password = "Password";

        public static class Periodic
        {
            public static readonly Key Title = "Title";
            public static readonly Key Next = "Next";
            public static readonly Key Password = "Password";
            /// <summary>
            /// SavePassword is a key apart from Password in the same class, with its own literal.
            /// </summary>
            public static readonly Key SavePassword = "SavePassword";
        }
        public static class Planned
        {
            public static readonly Key Title = "Title";
            public static readonly Key CurrentStatus = "CurrentStatus";
            /// <summary>
            /// CurrentStatus labels the status, while StatusIdle and the three in-progress keys
            /// below give one field for each state.
            /// </summary>
            public static readonly Key StatusIdle = "StatusIdle";
            /// <summary>
            /// Stato del backup: In corso
            /// </summary>
            public static readonly Key StatusBackupInProgress = "StatusBackupInProgress";
            /// <summary>
            /// StatusBackupFastInProgress is the state key that goes with StartFast, just as
            /// StatusBackupInProgress goes with the other start keys.
            /// </summary>
            public static readonly Key StatusBackupFastInProgress = "StatusBackupFastInProgress";
            /// <summary>
            /// Stato del Restore: In corso
            /// </summary>
            public static readonly Key StatusRestoreInProgress = "StatusRestoreInProgress";
            /// <summary>
            /// Pulsante Abort
            /// </summary>
            public static readonly Key Abort = "Abort";
            /// <summary>
            /// Prossimo backup
            /// </summary>
            public static readonly Key NextPlanned = "NextPlanned";
            public static readonly Key SelectDevice = "SelectDevice";
            public static readonly Key Password = "Password";
            /// <summary>
            /// StartBackground, StartFast and StartPlanned are three separate start keys, each with
            /// its own literal.
            /// </summary>
            public static readonly Key StartBackground = "StartBackground";
            public static readonly Key StartFast = "StartFast";
            public static readonly Key StartPlanned = "StartPlanned";
            /// <summary>
            /// NoPlannedBackup is the counterpart of NextPlanned, for when no backup is scheduled.
            /// </summary>
            public static readonly Key NoPlannedBackup = "NoPlannedBackup";
            public static readonly Key Rebooting = "Rebooting";
        }
        /// <summary>
        /// Restore has two start keys, StartRestore and StartRestorePc, plus the source, backup
        /// name and password keys.
        /// </summary>
        public static class Restore
        {
            public static readonly Key Title = "Title";
            public static readonly Key Source = "Source";
            public static readonly Key BackupName = "BackupName";
            public static readonly Key Password = "Password";
            public static readonly Key StartRestore = "StartRestore";
            public static readonly Key StartRestorePc = "StartRestorePc";
            /// <summary>
            /// AskConfirm is the only confirmation key among the Backup classes.
            /// </summary>
            public static readonly Key AskConfirm = "AskConfirm";
            /// <summary>
            /// RestoreFailed and RestoreServerFailed are two separate failure keys, each with its
            /// own literal.
            /// </summary>
            public static readonly Key RestoreFailed = "RestoreFailed";
            public static readonly Key RestoreServerFailed = "RestoreServerFailed";
        }
        /// <summary>
        /// Logs holds a title and two captions, one for the current operation and one for the
        /// history.
        /// </summary>
        public static class Logs
        {
            public static readonly Key Title = "Title";
            public static readonly Key CurrentOperation = "CurrentOperation";
            public static readonly Key OperationsHistory = "OperationsHistory";
        }
        /// <summary>
        /// Grid holds twelve keys, all with the Column prefix, one for each column caption.
        /// </summary>
        public static class Grid
        {
            public static readonly Key ColumnFilename = "ColumnFilename";
            public static readonly Key ColumnUwpId = "ColumnUwpId";
            public static readonly Key ColumnDate = "ColumnDate";
            public static readonly Key ColumnStartDateTime = "ColumnStartDateTime";
            public static readonly Key ColumnFinishDateTime = "ColumnFinishDateTime";
            public static readonly Key ColumnDuration = "ColumnDuration";
            public static readonly Key ColumnOperation = "ColumnOperation";
            public static readonly Key ColumnSize = "ColumnSize";
            public static readonly Key ColumnProgress = "ColumnProgress";
            public static readonly Key ColumnStorage = "ColumnStorage";
            public static readonly Key ColumnStatus = "ColumnStatus";
            public static readonly Key ColumnInfo = "ColumnInfo";
        }
    }

    /// <summary>
    /// Storage holds only the shared Title and CmdSend literals.
    /// </summary>
    public static class Storage
    {
        public static readonly Key Title = "Title";
        public static readonly Key CmdSend = "CmdSend";
    }

    /// <summary>
    /// RemoteServer repeats the copy and send literals also used by TestMail and TestModem.
    /// </summary>
    public static class RemoteServer
    {
        public static readonly Key Title = "Title";
        public static readonly Key CopyFromSettings = "CopyFromSettings";
        public static readonly Key CopyToSettings = "CopyToSettings";
        public static readonly Key CmdSend = "CmdSend";
    }
    /// <summary>
    /// Toolbar holds a single key.
    /// </summary>
    public static class Toolbar
    {
        public static readonly Key Refresh = "Refresh";
    }

    /// <summary>
    /// StatusBar is the largest class here, with keys for connection, bus, LAN, modem, internet,
    /// signal, USB and SD media, transfers, scans and tasks.
    /// </summary>
    public static class StatusBar
    {
        public static readonly Key EditConnection = "EditConnection";
        /// <summary>
        /// P1 through P10 are ten fields, each holding a literal spelled the same as its name.
        /// </summary>
        public static readonly Key P1 = "P1";
        public static readonly Key P2 = "P2";
        public static readonly Key P3 = "P3";
        public static readonly Key P4 = "P4";
        public static readonly Key P5 = "P5";
        public static readonly Key P6 = "P6";
        public static readonly Key P7 = "P7";
        public static readonly Key P8 = "P8";
        public static readonly Key P9 = "P9";
        public static readonly Key P10 = "P10";
        /// <summary>
        /// IsConnected and IsNotConnected form a pair, so the connection state is shown by choosing
        /// one of the two.
        /// </summary>
        public static readonly Key IsConnected = "IsConnected";
        public static readonly Key IsNotConnected = "IsNotConnected";
        public static readonly Key SelectController = "SelectController";
        public static readonly Key BusConnected = "BusConnected";
        public static readonly Key BusMissing = "BusMissing";
        public static readonly Key LanActive = "LanActive";
        public static readonly Key LanNotActive = "LanNotActive";
        public static readonly Key ModemActive = "ModemActive";
        public static readonly Key ModemNotActive = "ModemNotActive";
        /// <summary>
        /// InternetMobile and InternetLan name the two ways of being online, and InternetNotActive
        /// is the third choice.
        /// </summary>
        public static readonly Key InternetMobile = "InternetMobile";
        public static readonly Key InternetLan = "InternetLan";
        public static readonly Key InternetNotActive = "InternetNotActive";
        /// <summary>
        /// The four signal keys run NoSignal, PoorSignal, GoodSignal and ExcellentSignal, and
        /// ModemNotRegistered is a key apart from that scale.
        /// </summary>
        public static readonly Key NoSignal = "NoSignal";
        public static readonly Key PoorSignal = "PoorSignal";
        public static readonly Key GoodSignal = "GoodSignal";
        public static readonly Key ExcellentSignal = "ExcellentSignal";
        public static readonly Key ModemNotRegistered = "ModemNotRegistered";
        /// <summary>
        /// USB and SD keep upper-case names and literals, and each has a matching No form.
        /// </summary>
        public static readonly Key USB = "USB";
        public static readonly Key NoUSB = "NoUSB";
        public static readonly Key SD = "SD";
        public static readonly Key NoSD = "NoSD";
        /// <summary>
        /// Live, Downloading, Uploading, Upgrading and Discovering are separate activity keys, one
        /// for each kind of work.
        /// </summary>
        public static readonly Key Live = "Live";
        public static readonly Key Downloading = "Downloading";
        public static readonly Key Uploading = "Uploading";
        public static readonly Key Upgrading = "Upgrading";
        public static readonly Key Discovering = "Discovering";

        /// <summary>
        /// Four Dali keys follow, each holding a literal spelled the same as its name.
        /// </summary>
        public static readonly Key Dali2ScanGws = "Dali2ScanGws";
        public static readonly Key Dali2Scan = "Dali2Scan";
        public static readonly Key Dali2Cmds = "Dali2Cmds";
        public static readonly Key DaliT8 = "DaliT8";

        public static readonly Key Disaster = "Disaster";
        public static readonly Key TestMail = "TestMail";
        public static readonly Key TestModem = "TestModem";
        public static readonly Key TestSMS = "TestSMS";
        /// <summary>
        /// Unlike the other fields in this class, IDETask holds a literal, "IDETtask", not spelled
        /// the same as its name, so renaming the field leaves the literal unchanged.
        /// </summary>
        public static readonly Key IDETask = "IDETtask";
        public static readonly Key StopTask = "StopTask";

    }

    /// <summary>
    /// Database holds only the shared Title and CmdSend literals.
    /// </summary>
    public static class Database
    {
        public static readonly Key Title = "Title";
        public static readonly Key CmdSend = "CmdSend";
    }
}
