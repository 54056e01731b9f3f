/*
 * Defines the localization keys for the settings screens as a tree of static classes, where each
 * field is a Key converted implicitly from a string literal. Every literal in the file matches its
 * field name exactly, including casing and underscores, and new entries should follow the same
 * pattern. The same literal often appears in several nested classes (Title, Enable, Off, Password,
 * Undo), so the field's full nested path, not the string alone, tells them apart in code. The
 * fields are static readonly rather than const because const allows only built-in types, enums and
 * string, and Key is none of these.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

/// <summary>
/// Callers reach a key through its nesting, such as Settings.Backup.Remote.Port. Each nested class
/// holds its own static fields, which are set by that class's own static initialization.
/// </summary>
public static class Settings
{
    /// <summary>
    /// Projects and EnabledProjects are separate keys with separate literals, so giving one a new
    /// text leaves the other unchanged.
    /// </summary>
    public static readonly Key Projects = "Projects";
    public static readonly Key EnabledProjects = "EnabledProjects";
    /// <summary>
    /// The same literal is also used by Common.Page.Template, but the two are distinct fields that
    /// code chooses by path.
    /// </summary>
    public static readonly Key Template = "Template";
    public static readonly Key WorkSpace = "WorkSpace";
    public static readonly Key Open = "Open";
    public static readonly Key Home = "Home";
    public static readonly Key SaveAndHome = "SaveAndHome";
    public static readonly Key TemplateExport = "TemplateExport";
    public static readonly Key TemplateImport = "TemplateImport";
    /// <summary>
    /// ImportConfirm comes right after TemplateExport and TemplateImport but has its own literal,
    /// so removing the import keys does not remove it.
    /// </summary>
    public static readonly Key ImportConfirm = "ImportConfirm";

    // TCP
    public static readonly Key TcpPortDefault = "TcpPortDefault";
    /// <summary>
    /// TcpPortDefault and TcpPortWarning sit under the TCP marker directly in Settings, apart from
    /// the Modbus TCPPort key.
    /// </summary>
    public static readonly Key TcpPortWarning = "TcpPortWarning";
    public static readonly Key SaveSettings = "SaveSettings";

    // SetupIde
    public static class Ide
    {
        /// <summary>
        /// Title is the first of many fields named Title. Ide, Backup, Backup.Remote,
        /// Backup.Scheduler, App and others each declare their own, all with the literal "Title".
        /// </summary>
        public static readonly Key Title = "Title";
        public static readonly Key Language = "Language";
        public static readonly Key AppEnergy = "AppEnergy";   // energy manager 
        public static readonly Key AppBulding = "AppBulding"; // bulding autonomation
        public static readonly Key PanelFilter = "PanelFilter";
        public static readonly Key Backup = "Backup";
        /// <summary>
        /// ShowFilterMode and ShowFilterOnStartup are two separate keys next to PanelFilter. The
        /// literal is the whole field name, so "Show" is not a shared prefix that code combines.
        /// </summary>
        public static readonly Key ShowFilterMode = "ShowFilterMode";
        public static readonly Key LiveAnimation = "LiveAnimation";
        public static readonly Key ShowFilterOnStartup = "ShowFilterOnStartup";
    }

    // Backup
    public static class Backup
    {
        /// <summary>
        /// Backup.Title is a different field from Backup.Remote.Title and Backup.Scheduler.Title,
        /// even though all three hold "Title".
        /// </summary>
        public static readonly Key Title = "Title";

        public static class Remote
        {
            /// <summary>
            /// Remote and Scheduler both begin with Enable, Title and Off, but these are separate
            /// fields in each class.
            /// </summary>
            public static readonly Key Enable = "Enable";
            public static readonly Key Title = "Title";
            public static readonly Key Off = "Off";
            /// <summary>
            /// Ftp, SftpPassword and SftpPreSharedKey sit between Off and the connection fields
            /// (Ip, Port, Dir, User, Password), grouped only by their order in the source.
            /// </summary>
            public static readonly Key Ftp = "Ftp";
            public static readonly Key SftpPassword = "SftpPassword";
            public static readonly Key SftpPreSharedKey = "SftpPreSharedKey";
            public static readonly Key Ip = "Ip";
            public static readonly Key Port = "Port";
            public static readonly Key Dir = "Dir";
            public static readonly Key User = "User";
            public static readonly Key Password = "Password";
            /// <summary>
            /// MsgTest and MsgKey are the last two Remote keys. Like every other field, their
            /// literals are the field names unchanged.
            /// </summary>
            public static readonly Key MsgTest = "MsgTest";
            public static readonly Key MsgKey = "MsgKey";
        }

        public static class Scheduler
        {
            public static readonly Key Enable = "Enable";
            public static readonly Key Title = "Title";
            public static readonly Key Off = "Off";
            public static readonly Key Daily = "Daily";
            public static readonly Key Weekly = "Weekly";
            public static readonly Key Monthly = "Monthly";
            public static readonly Key DayTime = "DayTime";
            public static readonly Key DayOfWeek = "DayOfWeek";
            public static readonly Key DayOfMonth = "DayOfMonth";
            /// <summary>
            /// LastDayOfTheMonth is separate from DayOfMonth, so a day-of-month choice and last-day
            /// text come from two distinct keys.
            /// </summary>
            public static readonly Key LastDayOfTheMonth = "LastDayOfTheMonth";
            public static readonly Key Storage = "Storage";
            /// <summary>
            /// The five Storage-prefixed keys after Storage (Sd, Usb, Server, Pc, Msg) are plain
            /// fields. The shared prefix is only part of each name.
            /// </summary>
            public static readonly Key StorageSd = "StorageSd";
            public static readonly Key StorageUsb = "StorageUsb";
            public static readonly Key StorageServer = "StorageServer";
            public static readonly Key StoragePc = "StoragePc";
            public static readonly Key StorageMsg = "StorageMsg";
        }
    }

    // App
    public static class App
    {
        public static readonly Key Title = "Title";
        public static readonly Key TemperatureUnit = "TemperatureUnit";
        public static readonly Key RestoreInterval = "RestoreInterval";
        public static readonly Key MasterFilter = "MasterFilter";
        public static readonly Key RefreshAnalogueOutput = "RefreshAnalogueOutput";
        /// <summary>
        /// The name DelayTimeForSH2RE16A4Sec is used as it stands, and its literal repeats it
        /// character for character.
        /// </summary>
        public static readonly Key DelayTimeForSH2RE16A4Sec = "DelayTimeForSH2RE16A4Sec";
        public static readonly Key DefaultDmdTime = "DefaultDmdTime";

        /// <summary>
        /// The five Co2 keys form a block inside App with Co2Title first. Nothing but the naming
        /// links them.
        /// </summary>
        public static readonly Key Co2Title = "Co2Title";
        public static readonly Key Co2EnableAbc = "Co2EnableAbc";
        public static readonly Key Co2Days = "Co2Days";
        public static readonly Key Co2Reference = "Co2Reference";
        public static readonly Key Co2Samples = "Co2Samples";

        /// <summary>
        /// WeekStartDay is followed by two keys, WeekStartSunday and WeekStartMonday, and App
        /// declares no other week-start key.
        /// </summary>
        public static readonly Key WeekStartDay = "WeekStartDay";
        public static readonly Key WeekStartSunday = "WeekStartSunday";
        public static readonly Key WeekStartMonday = "WeekStartMonday";
    }

    // Info
    public static class ProjectInfo 
    {
        public static readonly Key Title = "Title";
        public static readonly Key Message = "Message";
        public static readonly Key Description = "Description";
        /// <summary>
        /// In ProjectInfo, each of Description, Name, Address, Zip, City, Country, Phone, Mail,
        /// WebPage, Contact and Order has a partner key formed by adding Nulltext. For example, Zip
        /// goes with ZipNulltext.
        /// </summary>
        public static readonly Key DescriptionNulltext = "DescriptionNulltext";
        public static readonly Key Name = "Name";
        public static readonly Key NameNulltext = "NameNulltext";
        public static readonly Key Address = "Address";
        public static readonly Key AddressNulltext = "AddressNulltext";
        public static readonly Key Zip = "Zip";
        public static readonly Key ZipNulltext = "ZipNulltext";
        public static readonly Key City = "City";
        public static readonly Key CityNulltext = "CityNulltext";
        public static readonly Key Country = "Country";
        public static readonly Key CountryNulltext = "CountryNulltext";
        public static readonly Key Phone = "Phone";
        public static readonly Key PhoneNulltext = "PhoneNulltext";
        public static readonly Key Mail = "Mail";
        public static readonly Key MailNulltext = "MailNulltext";
        public static readonly Key WebPage = "WebPage";
        public static readonly Key WebPageNulltext = "WebPageNulltext";
        public static readonly Key Contact = "Contact";
        public static readonly Key ContactNulltext = "ContactNulltext";
        public static readonly Key Order = "Order";
        public static readonly Key OrderNulltext = "OrderNulltext";
        /// <summary>
        /// Notes has no Nulltext partner, and neither do Title or Message, so code that builds the
        /// partner's name from a field's name would find no such field for these three.
        /// </summary>
        public static readonly Key Notes = "Notes";
    }

    // Mobile
    public static class Modem
    {
        public static readonly Key Title = "Title";
        public static readonly Key Type = "Type";
        /// <summary>
        /// TypeList and ModeList are nested classes declared between the Modem fields. Type and
        /// Mode stay plain keys on Modem, and their option keys live in the nested classes.
        /// </summary>
        public static class TypeList
        {
            public static readonly Key Disable = "Disable";
            public static readonly Key UsbModem = "UsbModem";
            public static readonly Key UsbRouter = "UsbRouter";
        }
        public static readonly Key Mode = "Mode";
        public static class ModeList
        {
            /// <summary>
            /// Disable is declared in both TypeList and ModeList with the same literal. Which one
            /// is meant depends on the class used to reach it.
            /// </summary>
            public static readonly Key Disable = "Disable";
            public static readonly Key Enable = "Enable";
            public static readonly Key Backup = "Backup";
        }
        public static readonly Key Reset = "Reset";
        /// <summary>
        /// Enable_4G and the PPP_ keys keep their underscores in the literal, as every field here
        /// copies its name exactly.
        /// </summary>
        public static readonly Key Enable_4G = "Enable_4G";
        public static readonly Key Ping = "Ping";
        public static readonly Key PingUrl = "PingUrl";
        public static readonly Key PPP_APN = "PPP_APN";
        public static readonly Key PPP_Password = "PPP_Password";
        public static readonly Key PPP_Username = "PPP_Username";
        public static readonly Key SmsPassword = "SmsPassword";
        public static readonly Key AdvSettings = "AdvSettings";
        public static readonly Key EnableRoaming = "EnableRoaming";
        public static readonly Key AuthMode = "AuthMode";
        public static readonly Key PdpContext = "PdpContext";
        public static class PhoneList
        {
            /// <summary>
            /// PhoneList and Mail.MailList share Id, Name, CmdAdd and CmdDel. PhoneList adds Phone
            /// and Psw, and MailList adds MailAdd.
            /// </summary>
            public static readonly Key Id = "Id";
            public static readonly Key Name = "Name";
            public static readonly Key Phone = "Phone";
            public static readonly Key Psw = "Psw";
            public static readonly Key CmdAdd = "CmdAdd";
            public static readonly Key CmdDel = "CmdDel";
        }
        public static class Send
        {
            /// <summary>
            /// Modem.Send has the same Retry, QueueTime and QueueMax as Mail.Send, plus Multi,
            /// which only Modem.Send declares.
            /// </summary>
            public static readonly Key Retry = "Retry";
            public static readonly Key QueueTime = "QueueTime";
            public static readonly Key QueueMax = "QueueMax";
            public static readonly Key Multi = "Multi";
        }
    }

    // BACnet   
    public static class Bacnet
    {
        public static readonly Key Title = "Title";
        public static readonly Key Identifier = "Identifier";
        public static readonly Key Password = "Password";

        // BACnet Instance
        public static readonly Key InstanceTitle = "InstanceTitle";
        /// <summary>
        /// The eight Instance-prefixed keys after InstanceTitle each have their own literal.
        /// InstanceAnalogue is separate from InstanceAnalogInput and InstanceAnalogOutput.
        /// </summary>
        public static readonly Key InstanceBinaryInput = "InstanceBinaryInput";
        public static readonly Key InstanceBinaryOutput = "InstanceBinaryOutput";
        public static readonly Key InstanceAnalogInput = "InstanceAnalogInput";
        public static readonly Key InstanceAnalogOutput = "InstanceAnalogOutput";
        public static readonly Key InstanceMultistateOutput = "InstanceMultistateOutput";
        public static readonly Key InstanceMultistateInput = "InstanceMultistateInput";
        public static readonly Key InstanceBitStringInput = "InstanceBitStringInput";
        public static readonly Key InstanceAnalogue = "InstanceAnalogue";

        /// <summary>
        /// This key's literal is its full field name, the longest in Bacnet, and it is not split or
        /// shortened.
        /// </summary>
        public static readonly Key UseAnalogueValueInsteadAnalogueInput = "UseAnalogueValueInsteadAnalogueInput";


        // BACnet BBMD
        public static readonly Key BBMDTitle = "BBMDTitle";
        public static readonly Key BBMDEnable = "BBMDEnable";
        /// <summary>
        /// BBMD1, BBMD2 and BBMD3 are three numbered fields. Code that needs another one must
        /// declare it here, since they are not built from a counter.
        /// </summary>
        public static readonly Key BBMD1 = "BBMD1";
        public static readonly Key BBMD2 = "BBMD2";
        public static readonly Key BBMD3 = "BBMD3";
        public static readonly Key UdpPort = "UdpPort";
        public static readonly Key DeviceDefaultName = "DeviceDefaultName";
        public static readonly Key DeviceName = "DeviceName";

        /// <summary>
        /// EnableService is the last Bacnet key and follows UdpPort and the device-name keys in
        /// source order only.
        /// </summary>
        public static readonly Key EnableService = "EnableService";
    }

    // Modbus
    public static class Modbus
    {
        public static readonly Key Title = "Title";
        public static readonly Key TcpTitle = "TcpTitle";
        public static readonly Key TcpEnable = "TcpEnable";
        /// <summary>
        /// TCPPort keeps its upper-case letters in the literal, so it differs in case from the
        /// top-level TcpPortDefault.
        /// </summary>
        public static readonly Key TCPPort = "TCPPort";
        public static readonly Key WordOrder = "WordOrder";
        public static readonly Key RtuTitle = "RtuTitle";
        public static readonly Key RtuEnable = "RtuEnable";
        public static readonly Key Baud = "Baud";
        public static readonly Key Parity = "Parity";
        public static readonly Key StopBit = "StopBit";
        public static readonly Key ModbusID = "ModbusID";

        /// <summary>
        /// The two EnableModbusOn…WhenAdded keys differ only in Module versus Function.
        /// </summary>
        public static readonly Key EnableModbusOnModuleWhenAdded = "EnableModbusOnModuleWhenAdded";
        public static readonly Key EnableModbusOnFunctionWhenAdded = "EnableModbusOnFunctionWhenAdded";
    }
    
    // Mail
    public static class Mail
    {
        public static readonly Key Title = "Title";
        public static readonly Key Enable = "Enable";
        public static readonly Key SMTPServer = "SMTPServer";
        public static readonly Key SMTPUsername = "SMTPUsername";
        public static readonly Key SMTPPassword = "SMTPPassword";
        public static readonly Key SMTPPort = "SMTPPort";
        public static readonly Key SMTPTimeout = "SMTPTimeout";
        public static readonly Key SenderMail = "SenderMail";
        public static readonly Key SenderName = "SenderName";
        public static readonly Key Subject = "Subject";
        /// <summary>
        /// EnableCert is the last plain Mail key, before the nested MailList and Send classes.
        /// </summary>
        public static readonly Key EnableCert = "EnableCert";

        public static class MailList
        {
            public static readonly Key Id = "Id";
            public static readonly Key Name = "Name";
            public static readonly Key MailAdd = "MailAdd";
            public static readonly Key CmdAdd = "CmdAdd";
            public static readonly Key CmdDel = "CmdDel";
        }
        public static class Send
        {
            public static readonly Key Retry = "Retry";
            public static readonly Key QueueTime = "QueueTime";
            /// <summary>
            /// Mail.Send has no Multi key, unlike Modem.Send.
            /// </summary>
            public static readonly Key QueueMax = "QueueMax";
        }
    }

    // Sentilo
    public static class Sentilo
    {
        public static readonly Key Title = "Title";
        /// <summary>
        /// Sentilo declares only Title and Enable.
        /// </summary>
        public static readonly Key Enable = "Enable";
    }

    // Language
    public static class Language
    {
        public static readonly Key SystemLanguage = "SystemLanguage";
        public static readonly Key English = "English";
        public static readonly Key Italiano = "Italiano";
        public static readonly Key Francais = "Francais";
        public static readonly Key Espanol = "Espanol";
        public static readonly Key Chinese = "Chinese";
        public static readonly Key Dansk = "Dansk";
        public static readonly Key Deutsch = "Deutsch";
        /// <summary>
        /// Dutch and Nederlands are both declared with different literals, so each is its own key.
        /// </summary>
        public static readonly Key Dutch = "Dutch";
        public static readonly Key Greek = "Greek";
        public static readonly Key Nederlands = "Nederlands";
        public static readonly Key Norsk = "Norsk";
        public static readonly Key Persian = "Persian";
        public static readonly Key Russian = "Russian";
        public static readonly Key Polish = "Polish";
        /// <summary>
        /// Chinese, SimplifiedChinese and TraditionalChinese are three separate fields. Removing
        /// one does not affect the others.
        /// </summary>
        public static readonly Key SimplifiedChinese = "SimplifiedChinese";
        public static readonly Key Suomi = "Suomi";
        public static readonly Key Svensk = "Svensk";
        public static readonly Key TraditionalChinese = "TraditionalChinese";
        public static readonly Key Portuguese = "Portuguese";
    }

    public static class PrivacyAndSecurity
    {
        public static readonly Key Title = "Title";

        public static class BackupPassword
        {
            /// <summary>
            /// BackupPassword is nested in PrivacyAndSecurity, and its Title is separate from
            /// PrivacyAndSecurity.Title and from any Backup title key.
            /// </summary>
            public static readonly Key Title = "Title";
            public static readonly Key Serial = "Serial";
            public static readonly Key InfoMessage = "InfoMessage";
            public static readonly Key Time = "Time";
            public static readonly Key Password = "Password";
            public static readonly Key Delete = "Delete";
        }
    } 

    // Common
    public static class Common
    {
        public static class All
        {
            /// <summary>
            /// Common.All and Common.Page both declare CopyPrjToTemplate, CopyTemplateToPrj and
            /// Undo with the same literals. The class chosen decides which one is used.
            /// </summary>
            public static readonly Key CopyPrjToTemplate = "CopyPrjToTemplate";
            public static readonly Key CopyTemplateToPrj = "CopyTemplateToPrj";
            /// <summary>
            /// All uses Default where Page uses SetDefaults, so the two classes do not mirror each
            /// other exactly. Page also adds Project and Template.
            /// </summary>
            public static readonly Key Default = "Default";
            public static readonly Key Undo = "Undo";
        }

        public static class Page
        {
            public static readonly Key CopyPrjToTemplate = "CopyPrjToTemplate";
            public static readonly Key CopyTemplateToPrj = "CopyTemplateToPrj";
            public static readonly Key SetDefaults = "SetDefaults";
            public static readonly Key Undo = "Undo";
            public static readonly Key Project = "Project";
            public static readonly Key Template = "Template";
        }

        public static class Group
        {
            /// <summary>
            /// Group holds Basic, Modem, Service and Security. Group.Modem is a different field
            /// from the Settings.Modem class.
            /// </summary>
            public static readonly Key Basic = "Basic";
            public static readonly Key Modem = "Modem";
            public static readonly Key Service = "Service";
            public static readonly Key Security = "Security";
        }
    }
}
