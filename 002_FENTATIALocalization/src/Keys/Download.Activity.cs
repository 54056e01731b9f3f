/*
 * Adds Activity to the partial Download class. Its nested classes hold Key values grouped by
 * phase: File, Configuring, Programming and Starting, plus Error. Each of the four phase classes
 * begins with Title, Start and End before its step keys. Error reuses several step names, such as
 * XmlInfo and Restore. The compiler merges this part with the Download part that holds Flags and
 * ToolTipFeedback, so all of them are reached as Download.Activity.File.Copy and the like. Each
 * field is created once, when its nested class is first initialized.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

public static partial class Download
{
	public static class Activity
	{
        /// <summary>
        /// Inside Download.Activity, an unqualified File names this class rather than
        /// System.IO.File, so code placed here that needs file I/O must qualify the latter.
        /// </summary>
        public static class File
        {
			public static readonly Key Title = "Title";
			public static readonly Key Start = "Start";
			public static readonly Key End = "End";
			public static readonly Key Psw = "Psw";
            public static readonly Key Check = "Check";
			public static readonly Key Copy = "Copy";
			public static readonly Key Unzip = "Unzip";
			public static readonly Key Info = "Info";
			public static readonly Key DataBase = "DataBase";
			public static readonly Key Functions = "Functions";
			public static readonly Key Modbus = "Modbus";
			public static readonly Key MailSms = "MailSms";
			public static readonly Key Dct = "Dct";
			public static readonly Key Cp3 = "Cp3";
			public static readonly Key Bacnet = "Bacnet";
			public static readonly Key EwPlant = "EwPlant";
			public static readonly Key DisasterRecovery = "DisasterRecovery";
			public static readonly Key Acl = "Acl";
        }

        /// <summary>
        /// The step keys after End mostly start with Xml or Start. Their strings match the field
        /// names, so Configuring.XmlInfo and Error.XmlInfo both hold the text XmlInfo.
        /// </summary>
        public static class Configuring
        {
			public static readonly Key Title = "Title";
			public static readonly Key Start = "Start";
			public static readonly Key End = "End";
			public static readonly Key Close = "Close";
			public static readonly Key Create = "Create";
			public static readonly Key XmlInfo = "XmlInfo";
			public static readonly Key XmlAcl = "XmlAcl";
			public static readonly Key XmlDatabase = "XmlDatabase";
			public static readonly Key XmlFunctions = "XmlFunctions";
			public static readonly Key XmlMailSms = "XmlMailSms";
			public static readonly Key XmlModbusSlave = "XmlModbusSlave";
			public static readonly Key BuildLinks = "BuildLinks";
			public static readonly Key Restore = "Restore";
			public static readonly Key StartCp3 = "StartCp3";
			public static readonly Key StartDct = "StartDct";
			public static readonly Key StartStorage = "StartStorage";
			public static readonly Key StartWebServer = "StartWebServer";
			public static readonly Key StartWebSocket = "StartWebSocket";
			public static readonly Key StartModbus = "StartModbus";
			public static readonly Key StartBacnet = "StartBacnet";
			public static readonly Key StartDisasterRecovery = "StartDisasterRecovery";
			public static readonly Key StartStateUpdate = "StartStateUpdate";
        }

        /// <summary>
        /// Numbered keys run from Submaster1 to Submaster3 and from Subnet1 to Subnet7. Adding a
        /// number means adding both a field and a matching literal.
        /// </summary>
        public static class Programming
        {
			public static readonly Key Title = "Title";
			public static readonly Key Start = "Start";
			public static readonly Key End = "End";
			public static readonly Key Submaster1 = "Submaster1";
			public static readonly Key Submaster2 = "Submaster2";
			public static readonly Key Submaster3 = "Submaster3";
			public static readonly Key Subnet1 = "Subnet1";
			public static readonly Key Subnet2 = "Subnet2";
			public static readonly Key Subnet3 = "Subnet3";
			public static readonly Key Subnet4 = "Subnet4";
			public static readonly Key Subnet5 = "Subnet5";
			public static readonly Key Subnet6 = "Subnet6";
			public static readonly Key Subnet7 = "Subnet7";
			public static readonly Key Dct = "Dct";
			public static readonly Key Lora = "Lora";
        }

        /// <summary>
        /// This is the smallest phase class: besides Title, Start and End it holds only three keys.
        /// </summary>
        public static class Starting
        {
			public static readonly Key Title = "Title";
			public static readonly Key Start = "Start";
			public static readonly Key End = "End";
			public static readonly Key FirstUpdate = "FirstUpdate";
			public static readonly Key StartServices = "StartServices";
			public static readonly Key Reporting = "Reporting";
		}

        /// <summary>
        /// Unlike the four phase classes, this one has no Title, Start or End. Keys starting with
        /// File or Xml mirror names used in File and Configuring, for example FileCopy beside
        /// File.Copy.
        /// </summary>
        public static class Error
        {
			public static readonly Key FilePsw = "FilePsw";
			public static readonly Key FileMissed = "FileMissed";
			public static readonly Key FileCopy = "FileCopy";
			public static readonly Key FileUnzip = "FileUnzip";
			public static readonly Key FileMapMissed = "FileMapMissed";
			public static readonly Key FileOrdinal = "FileOrdinal";
			public static readonly Key FileSize = "FileSize";
			public static readonly Key FileXmlMissed = "FileXmlMissed";
			public static readonly Key XmlInfo = "XmlInfo";
			public static readonly Key XmlAcl = "XmlAcl";
			public static readonly Key XmlDatabase = "XmlDatabase";
			public static readonly Key XmlFunctions = "XmlFunctions";
			public static readonly Key XmlMailSms = "XmlMailSms";
			public static readonly Key XmlModbus = "XmlModbus";
			public static readonly Key Restore = "Restore";
			public static readonly Key WebSocket = "WebSocket";
			public static readonly Key Bacnet = "Bacnet";
        }
    }
}
