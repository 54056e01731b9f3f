// Auto-generated file - don't modify it. Your changes will be lost.
using System;
using FENTATIA.Localization;

// ReSharper disable RedundantNameQualifier
// ReSharper disable InconsistentNaming
namespace FENTATIA.Localization.Keys
{
	public static partial class Windows
	{
		/// <summary>
		/// Builds the top-level AllKey when the Windows type initializes. The nested classes below
		/// are separate types with their own static initializers, so reading this field does not by
		/// itself create any of their keys.
		/// </summary>
		public static readonly Windows.AllKey AllKeys = new Windows.AllKey();


		/// <summary>
		/// Key group for the captcha verification window. It holds 6 keys plus its own Key,
		/// StringKey and AllKey types. Every group below repeats this same layout, so a new group
		/// should copy it whole.
		/// </summary>
		public static class CaptchaVerification
		{
			/// <summary>
			/// The initializer assigns a plain string. The implicit conversion declared in the
			/// nested Key class turns it into a CaptchaVerification.Key whose oldResxKey is null,
			/// so the field's type, not the string, decides which group the key belongs to.
			/// </summary>
			public static readonly CaptchaVerification.Key GeneratedCode = "GeneratedCode";
			public static readonly CaptchaVerification.Key EnterCode = "EnterCode";
			public static readonly CaptchaVerification.Key ConfirmReset = "ConfirmReset";
			/// <summary>
			/// "Cancel" is also used in CheckUpdate. The two fields still have different static
			/// types, CaptchaVerification.Key and CheckUpdate.Key, so the compiler will not let one
			/// stand in for the other.
			/// </summary>
			public static readonly CaptchaVerification.Key Cancel = "Cancel";
			/// <summary>
			/// The same "WindowTitle" string appears in five groups in this file. It is kept apart
			/// here by the group-specific Key type, not by the text.
			/// </summary>
			public static readonly CaptchaVerification.Key WindowTitle = "WindowTitle";
			public static readonly CaptchaVerification.Key WrongCode = "WrongCode";

			/// <summary>
			/// Static field initializers run in textual order, so this AllKey is constructed only
			/// after the six key fields above already hold their values. If it were moved above
			/// them, its constructor would run while those fields are still null.
			/// </summary>
			public static readonly CaptchaVerification.AllKey AllKeys = new CaptchaVerification.AllKey();

			/// <summary>
			/// Group-specific key type. Derives from BaseKey and adds nothing but a constructor and
			/// a string conversion, so its only job is to give this group's keys a distinct static
			/// type.
			/// </summary>
			public class Key : BaseKey
			{
				/// <summary>
				/// Forwards both arguments unchanged to BaseKey. Because oldResxKey defaults to
				/// null and the conversion below passes only the key, every field in this file is
				/// built with a null oldResxKey.
				/// </summary>
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
				/// <summary>
				/// Runs once per assignment and returns a fresh instance each time. For example,
				/// GeneratedCode and EnterCode each hold their own CaptchaVerification.Key object,
				/// built from "GeneratedCode" and "EnterCode" respectively.
				/// </summary>
				public static implicit operator CaptchaVerification.Key(string key) { return new CaptchaVerification.Key(key); }
			}

			/// <summary>
			/// Companion type over BaseStringKey that carries a key plus an optional string value.
			/// It is shaped like Key, with its own constructor and string conversion.
			/// </summary>
			public class StringKey : BaseStringKey
			{
				/// <summary>
				/// The str argument defaults to null. The implicit conversion on the next line
				/// supplies only the key, so a StringKey made from a bare string always starts with
				/// a null str.
				/// </summary>
				public StringKey(string key, string str = null) : base(key, str) { }
				public static implicit operator CaptchaVerification.StringKey(string key) { return new CaptchaVerification.StringKey(key); }
			}

			/// <summary>
			/// Per-group AllKey type. Its only difference from the AllKey types of the other groups
			/// is its nesting, which gives each group's AllKeys field a distinct type.
			/// </summary>
			public class AllKey : AllKeysBase
			{
				/// <summary>
				/// Takes no arguments and forwards a fixed false to AllKeysBase. Every AllKey
				/// constructor in this file passes that same value.
				/// </summary>
				public AllKey() : base(false) { }
			}
		}

		/// <summary>
		/// Key group for the update-check window, with 7 keys. It shares "WindowTitle" and "Cancel"
		/// with other groups but uses its own Key type for them.
		/// </summary>
		public static class CheckUpdate
		{
			public static readonly CheckUpdate.Key WindowTitle = "WindowTitle";
			public static readonly CheckUpdate.Key Ok = "Ok";
			public static readonly CheckUpdate.Key Cancel = "Cancel";
			public static readonly CheckUpdate.Key NewReleaseAvailable = "NewReleaseAvailable";
			public static readonly CheckUpdate.Key UpdateAvailable = "UpdateAvailable";
			public static readonly CheckUpdate.Key NoUpdatesAvailable = "NoUpdatesAvailable";
			public static readonly CheckUpdate.Key ServerError = "ServerError";

			/// <summary>
			/// Declared after all seven keys, so textual initialization order guarantees they are
			/// set before this AllKey is constructed.
			/// </summary>
			public static readonly CheckUpdate.AllKey AllKeys = new CheckUpdate.AllKey();

			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
				/// <summary>
				/// Lets each initializer above be a bare string. Each conversion creates a new
				/// CheckUpdate.Key with a null oldResxKey.
				/// </summary>
				public static implicit operator CheckUpdate.Key(string key) { return new CheckUpdate.Key(key); }
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }
				public static implicit operator CheckUpdate.StringKey(string key) { return new CheckUpdate.StringKey(key); }
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false) { }
			}
		}

		/// <summary>
		/// Key group for the controller password window. It holds 13 direct keys plus a nested
		/// Actions group with 6 more, and the two sets of keys are typed separately.
		/// </summary>
		public static class ControllerPassword
		{
			public static readonly ControllerPassword.Key WindowTitle = "WindowTitle";
			public static readonly ControllerPassword.Key Password = "Password";
			public static readonly ControllerPassword.Key NewPassword = "ConfirmPassword";
			public static readonly ControllerPassword.Key OldPassword = "OldPassword";
			public static readonly ControllerPassword.Key SendToController = "SendToController";
			public static readonly ControllerPassword.Key PassToolTip = "PassToolTip";
			public static readonly ControllerPassword.Key PassStrength = "PassStrength";
			public static readonly ControllerPassword.Key PassDescription = "PassDescription";
			public static readonly ControllerPassword.Key RemainingAttempts = "RemainingAttempts";
			public static readonly ControllerPassword.Key WaitingController = "WaitingController";
			public static readonly ControllerPassword.Key NewPassword2 = "NewPassword2";
			public static readonly ControllerPassword.Key PasswordRules = "PasswordRules";
			public static readonly ControllerPassword.Key DefaultPassword = "DefaultPassword";

			/// <summary>
			/// Placed after the 13 direct keys but before the nested Actions class. Actions is a
			/// separate type whose fields are initialized on their own, so building this AllKey
			/// does not touch Actions' keys.
			/// </summary>
			public static readonly ControllerPassword.AllKey AllKeys = new ControllerPassword.AllKey();
			/// <summary>
			/// Nested group for the password-related actions. Its keys are typed
			/// ControllerPassword.Actions.Key, which is a different type from
			/// DatabaseWindow.Actions.Key further down even though both classes are named Actions.
			/// </summary>
			public static class Actions
			{
				/// <summary>
				/// Each of the six action keys converts from its string through Actions.Key's
				/// implicit operator. Inside this class the name Actions resolves to
				/// ControllerPassword.Actions.
				/// </summary>
				public static readonly Actions.Key ProtectConfigurationDownload = "ProtectConfigurationDownload";
				public static readonly Actions.Key ProtectConfigurationUpload = "ProtectConfigurationUpload";
				public static readonly Actions.Key ProtectControllerCommands = "ProtectControllerCommands";
				public static readonly Actions.Key ChangePassword = "ChangePassword";
				public static readonly Actions.Key ChangeProtection = "ChangeProtection";
				public static readonly Actions.Key RemovePassword = "RemovePassword";

				/// <summary>
				/// Textual order ensures the six action keys are assigned before this AllKey is
				/// constructed within the Actions type.
				/// </summary>
				public static readonly Actions.AllKey AllKeys = new Actions.AllKey();

				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
					/// <summary>
					/// Builds a ControllerPassword.Actions.Key rather than a
					/// ControllerPassword.Key. That keeps action keys out of places that expect the
					/// parent group's key type.
					/// </summary>
					public static implicit operator Actions.Key(string key) { return new Actions.Key(key); }
				}

				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base(key, str) { }
					public static implicit operator Actions.StringKey(string key) { return new Actions.StringKey(key); }
				}

				/// <summary>
				/// AllKey for the nested Actions group, constructed with the same false argument as
				/// every other group.
				/// </summary>
				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false) { }
				}
			}

			/// <summary>
			/// Declared after the nested Actions class. The qualified names such as
			/// ControllerPassword.Key and Actions.Key matter because, inside Actions, a bare Key
			/// would resolve to Actions.Key.
			/// </summary>
			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
				/// <summary>
				/// Converts the strings assigned to the 13 direct ControllerPassword fields. Each
				/// conversion yields a separate instance with a null oldResxKey.
				/// </summary>
				public static implicit operator ControllerPassword.Key(string key) { return new ControllerPassword.Key(key); }
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }
				public static implicit operator ControllerPassword.StringKey(string key) { return new ControllerPassword.StringKey(key); }
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false) { }
			}
		}

		/// <summary>
		/// Key group for the database window, with 15 direct keys. It also holds two nested
		/// single-key groups, Questions and Actions, each with its own Key, StringKey and AllKey
		/// types.
		/// </summary>
		public static class DatabaseWindow
		{
			public static readonly DatabaseWindow.Key WindowTitle = "WindowTitle";
			public static readonly DatabaseWindow.Key EventsLogs = "EventsLogs";
			public static readonly DatabaseWindow.Key MinMax = "MinMax";
			public static readonly DatabaseWindow.Key Dmd = "Dmd";
			public static readonly DatabaseWindow.Key RealTime = "RealTime";
			public static readonly DatabaseWindow.Key EnableNumberOfSamples = "EnableNumberOfSamples";
			public static readonly DatabaseWindow.Key DataHistory = "DataHistory";
			public static readonly DatabaseWindow.Key IsPublished = "IsPublished";
			public static readonly DatabaseWindow.Key RelationshipName = "RelationshipName";
			public static readonly DatabaseWindow.Key TabTitleSignals = "TabTitleSignals";
			public static readonly DatabaseWindow.Key TabTitleRelationshipEditor = "TabTitleRelationshipEditor";
			public static readonly DatabaseWindow.Key Historicaldata = "Historicaldata";
			public static readonly DatabaseWindow.Key HistoricaldataPunctual = "HistoricaldataPunctual";
			public static readonly DatabaseWindow.Key HistoricaldataDaily = "HistoricaldataDaily";
			public static readonly DatabaseWindow.Key HistoricaldataMonthly = "HistoricaldataMonthly";

			/// <summary>
			/// Set after the 15 direct keys above it. The nested Questions and Actions groups are
			/// initialized by their own types, not by this initializer.
			/// </summary>
			public static readonly DatabaseWindow.AllKey AllKeys = new DatabaseWindow.AllKey();
			/// <summary>
			/// Nested group holding one key. It follows the full per-group layout even with a
			/// single entry, so more questions can be added as extra fields above its AllKeys.
			/// </summary>
			public static class Questions
			{
				public static readonly Questions.Key AnalogueItemInHistory = "AnalogueItemInHistory";

				/// <summary>
				/// Initializes after AnalogueItemInHistory, because static initializers run in the
				/// order they are written.
				/// </summary>
				public static readonly Questions.AllKey AllKeys = new Questions.AllKey();

				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
					/// <summary>
					/// Produces a DatabaseWindow.Questions.Key, a type distinct from both
					/// DatabaseWindow.Key and the Actions key types.
					/// </summary>
					public static implicit operator Questions.Key(string key) { return new Questions.Key(key); }
				}

				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base(key, str) { }
					public static implicit operator Questions.StringKey(string key) { return new Questions.StringKey(key); }
				}

				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false) { }
				}
			}

			/// <summary>
			/// Second class named Actions in this file. Nesting it under DatabaseWindow makes its
			/// full name DatabaseWindow.Actions, so it does not clash with
			/// ControllerPassword.Actions.
			/// </summary>
			public static class Actions
			{
				/// <summary>
				/// The single action key of this group, converted from "Open" by the implicit
				/// operator below.
				/// </summary>
				public static readonly Actions.Key Open = "Open";

				public static readonly Actions.AllKey AllKeys = new Actions.AllKey();

				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
					/// <summary>
					/// Inside DatabaseWindow.Actions, the name Actions.Key binds to this class's
					/// own Key, so the result has the type DatabaseWindow.Actions.Key.
					/// </summary>
					public static implicit operator Actions.Key(string key) { return new Actions.Key(key); }
				}

				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base(key, str) { }
					public static implicit operator Actions.StringKey(string key) { return new Actions.StringKey(key); }
				}

				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false) { }
				}
			}

			/// <summary>
			/// Key type for the 15 direct database-window fields, defined after the nested groups
			/// like in ControllerPassword.
			/// </summary>
			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
				/// <summary>
				/// Each direct DatabaseWindow field gets a new instance from this conversion, with
				/// oldResxKey left null.
				/// </summary>
				public static implicit operator DatabaseWindow.Key(string key) { return new DatabaseWindow.Key(key); }
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }
				public static implicit operator DatabaseWindow.StringKey(string key) { return new DatabaseWindow.StringKey(key); }
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false) { }
			}
		}

		/// <summary>
		/// Key group for the disaster recovery window and by far the largest in this file, with 117
		/// keys in one flat list and no nested groups.
		/// </summary>
		public static class DisasterRecovery
		{
			/// <summary>
			/// All 117 initializers from here down follow the same pattern: a string literal turned
			/// into a DisasterRecovery.Key by the implicit conversion, one new instance per field.
			/// </summary>
			public static readonly DisasterRecovery.Key WindowTitle = "WindowTitle";
			public static readonly DisasterRecovery.Key Confirm = "Confirm";
			public static readonly DisasterRecovery.Key Backup = "Backup";
			public static readonly DisasterRecovery.Key Recover = "Recover";
			public static readonly DisasterRecovery.Key FtpServer = "FtpServer";
			public static readonly DisasterRecovery.Key Logs = "Logs";
			public static readonly DisasterRecovery.Key EnableBackupService = "EnableBackupService";
			public static readonly DisasterRecovery.Key EnableRemoteBackup = "EnableRemoteBackup";
			public static readonly DisasterRecovery.Key Server = "Server";
			public static readonly DisasterRecovery.Key BackupStorage = "BackupStorage";
			public static readonly DisasterRecovery.Key MicroSD = "MicroSD";
			public static readonly DisasterRecovery.Key USB = "USB";
			public static readonly DisasterRecovery.Key Remote = "Remote";
			public static readonly DisasterRecovery.Key LocalPC = "LocalPC";
			public static readonly DisasterRecovery.Key StorageSpace = "StorageSpace";
			public static readonly DisasterRecovery.Key UsedSpace = "UsedSpace";
			public static readonly DisasterRecovery.Key AvailableSpace = "AvailableSpace";
			public static readonly DisasterRecovery.Key BackupScheduler = "BackupScheduler";
			public static readonly DisasterRecovery.Key ScheduleType = "ScheduleType";
			public static readonly DisasterRecovery.Key Time = "Time";
			public static readonly DisasterRecovery.Key DayOfTheWeek = "DayOfTheWeek";
			public static readonly DisasterRecovery.Key DayOfTheMonth = "DayOfTheMonth";
			public static readonly DisasterRecovery.Key DateTime = "DateTime";
			public static readonly DisasterRecovery.Key ImmediateBackup = "ImmediateBackup";
			public static readonly DisasterRecovery.Key StartNewBackupNow = "StartNewBackupNow";
			public static readonly DisasterRecovery.Key StartFastBackupNow = "StartFastBackupNow";
			public static readonly DisasterRecovery.Key QuickBackup = "QuickBackup";
			public static readonly DisasterRecovery.Key FastBackup = "FastBackup";
			/// <summary>
			/// The seven weekday keys, and the Daily, Weekly and Monthly keys that follow, are
			/// separate fields. Code that picks one from a day or schedule value has to map to each
			/// field itself.
			/// </summary>
			public static readonly DisasterRecovery.Key Monday = "Monday";
			public static readonly DisasterRecovery.Key Tuesday = "Tuesday";
			public static readonly DisasterRecovery.Key Wednesday = "Wednesday";
			public static readonly DisasterRecovery.Key Thursday = "Thursday";
			public static readonly DisasterRecovery.Key Friday = "Friday";
			public static readonly DisasterRecovery.Key Saturday = "Saturday";
			public static readonly DisasterRecovery.Key Sunday = "Sunday";
			public static readonly DisasterRecovery.Key Daily = "Daily";
			public static readonly DisasterRecovery.Key Weekly = "Weekly";
			public static readonly DisasterRecovery.Key Monthly = "Monthly";
			public static readonly DisasterRecovery.Key Planned = "Planned";
			public static readonly DisasterRecovery.Key LastDayOfTheMonth = "LastDayOfTheMonth";
			public static readonly DisasterRecovery.Key Protocol = "Protocol";
			public static readonly DisasterRecovery.Key SftpAuth = "SftpAuth";
			public static readonly DisasterRecovery.Key ServerAdd = "ServerAdd";
			public static readonly DisasterRecovery.Key RemoteDir = "RemoteDir";
			public static readonly DisasterRecovery.Key ServerUser = "ServerUser";
			public static readonly DisasterRecovery.Key ServerPass = "ServerPass";
			public static readonly DisasterRecovery.Key GetSharedKey = "GetSharedKey";
			public static readonly DisasterRecovery.Key UserPassword = "UserPassword";
			public static readonly DisasterRecovery.Key UserPreSharedKey = "UserPreSharedKey";
			public static readonly DisasterRecovery.Key RecoverSource = "RecoverSource";
			public static readonly DisasterRecovery.Key SelectRestorePoint = "SelectRestorePoint";
			public static readonly DisasterRecovery.Key BackupSize = "BackupSize";
			public static readonly DisasterRecovery.Key SelectFile = "SelectFile";
			public static readonly DisasterRecovery.Key StartRecover = "StartRecover";
			public static readonly DisasterRecovery.Key Start = "Start";
			public static readonly DisasterRecovery.Key Finish = "Finish";
			public static readonly DisasterRecovery.Key Operation = "Operation";
			public static readonly DisasterRecovery.Key Name = "Name";
			public static readonly DisasterRecovery.Key Size = "Size";
			public static readonly DisasterRecovery.Key Progress = "Progress";
			public static readonly DisasterRecovery.Key Status = "Status";
			public static readonly DisasterRecovery.Key Action = "Action";
			public static readonly DisasterRecovery.Key WarningNoRemoteIP = "WarningNoRemoteIP";
			public static readonly DisasterRecovery.Key PlannedBackup = "PlannedBackup";
			public static readonly DisasterRecovery.Key PlannedSelectDate = "PlannedSelectDate";
			public static readonly DisasterRecovery.Key PlannedSend = "PlannedSend";
			public static readonly DisasterRecovery.Key OpRunning = "OpRunning";
			public static readonly DisasterRecovery.Key OpEnd = "OpEnd";
			public static readonly DisasterRecovery.Key OpAbort = "OpAbort";
			public static readonly DisasterRecovery.Key OpError = "OpError";
			public static readonly DisasterRecovery.Key OpBackup = "OpBackup";
			public static readonly DisasterRecovery.Key GenerateSharedKey = "GenerateSharedKey";
			public static readonly DisasterRecovery.Key ServerTest = "ServerTest";
			public static readonly DisasterRecovery.Key SaveKeyFile = "SaveKeyFile";
			public static readonly DisasterRecovery.Key ServerTestResult = "ServerTestResult";
			public static readonly DisasterRecovery.Key EstimatedFinish = "EstimatedFinish";
			public static readonly DisasterRecovery.Key EstimatedSize = "EstimatedSize";
			public static readonly DisasterRecovery.Key RunningOperation = "RunningOperation";
			public static readonly DisasterRecovery.Key HistoricalLogs = "HistoricalLogs";
			public static readonly DisasterRecovery.Key OpIsRunning = "OpIsRunning";
			public static readonly DisasterRecovery.Key OpRunBackup = "OpRunBackup";
			public static readonly DisasterRecovery.Key OpRunFastBackup = "OpRunFastBackup";
			public static readonly DisasterRecovery.Key OpRunRestore = "OpRunRestore";
			public static readonly DisasterRecovery.Key ServerPort = "ServerPort";
			public static readonly DisasterRecovery.Key Abort = "Abort";
			public static readonly DisasterRecovery.Key Refresh = "Refresh";
			public static readonly DisasterRecovery.Key DlgAbort = "DlgAbort";
			public static readonly DisasterRecovery.Key DlgBackup = "DlgBackup";
			public static readonly DisasterRecovery.Key DlgFastBackup = "DlgFastBackup";
			public static readonly DisasterRecovery.Key DlgRestore = "DlgRestore";
			public static readonly DisasterRecovery.Key DlgConfigDuringBackup = "DlgConfigDuringBackup";
			public static readonly DisasterRecovery.Key OpRestore = "OpRestore";
			public static readonly DisasterRecovery.Key ErrorDesc = "ErrorDesc";
			public static readonly DisasterRecovery.Key NoSpace = "NoSpace";
			public static readonly DisasterRecovery.Key DlgNoSpace = "DlgNoSpace";
			public static readonly DisasterRecovery.Key OpFastBackup = "OpFastBackup";
			public static readonly DisasterRecovery.Key StoragePath = "StoragePath";
			public static readonly DisasterRecovery.Key Executed = "Executed";
			public static readonly DisasterRecovery.Key SendFileToController = "SendFileToController";
			public static readonly DisasterRecovery.Key PcRestoreNoSpace = "PcRestoreNoSpace";
			public static readonly DisasterRecovery.Key NoValidIpAddr = "NoValidIpAddr";
			public static readonly DisasterRecovery.Key EstimatedBackupTime = "EstimatedBackupTime";
			public static readonly DisasterRecovery.Key EstimatedBackupSpace = "EstimatedBackupSpace";
			public static readonly DisasterRecovery.Key LastPlannedBackup = "LastPlannedBackup";
			public static readonly DisasterRecovery.Key Minutes = "Minutes";
			public static readonly DisasterRecovery.Key DescNormal = "DescNormal";
			public static readonly DisasterRecovery.Key DescFast = "DescFast";
			public static readonly DisasterRecovery.Key EnterPassword = "EnterPassword";
			public static readonly DisasterRecovery.Key ControllerNotConnected = "ControllerNotConnected";
			public static readonly DisasterRecovery.Key RecoveryError = "RecoveryError";
			public static readonly DisasterRecovery.Key LastOperation = "LastOperation";
			public static readonly DisasterRecovery.Key LastOperationDone = "LastOperationDone";
			public static readonly DisasterRecovery.Key LastOperationError = "LastOperationError";
			public static readonly DisasterRecovery.Key LastOperationAbort = "LastOperationAbort";
			public static readonly DisasterRecovery.Key CopyingFile = "CopyingFile";
			public static readonly DisasterRecovery.Key OpBackupDeleted = "OpBackupDeleted";
			public static readonly DisasterRecovery.Key OpRemoteBackup = "OpRemoteBackup";

			/// <summary>
			/// Because this comes after the last of the 117 key fields, every one of them is
			/// already assigned when this AllKey is constructed. New keys belong above this line
			/// for the same reason.
			/// </summary>
			public static readonly DisasterRecovery.AllKey AllKeys = new DisasterRecovery.AllKey();

			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
				/// <summary>
				/// Gives each of the 117 fields its own DisasterRecovery.Key with a null
				/// oldResxKey.
				/// </summary>
				public static implicit operator DisasterRecovery.Key(string key) { return new DisasterRecovery.Key(key); }
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }
				public static implicit operator DisasterRecovery.StringKey(string key) { return new DisasterRecovery.StringKey(key); }
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false) { }
			}
		}

		/// <summary>
		/// Key group for the parameter access policies window, with 5 keys. It has no WindowTitle
		/// key, unlike several other groups.
		/// </summary>
		public static class ParameterAccessPolicies
		{
			public static readonly ParameterAccessPolicies.Key DlgResetError = "DlgResetError";
			public static readonly ParameterAccessPolicies.Key DlgResetOk = "DlgResetOk";
			public static readonly ParameterAccessPolicies.Key DlgResetAdmin = "DlgResetAdmin";
			public static readonly ParameterAccessPolicies.Key DlgResetUser = "DlgResetUser";
			public static readonly ParameterAccessPolicies.Key DlgConnectionError = "DlgConnectionError";

			/// <summary>
			/// Runs after the five keys above, in line with textual initialization order.
			/// </summary>
			public static readonly ParameterAccessPolicies.AllKey AllKeys = new ParameterAccessPolicies.AllKey();

			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
				/// <summary>
				/// Converts each of the five strings above into a ParameterAccessPolicies.Key with
				/// no old resx key.
				/// </summary>
				public static implicit operator ParameterAccessPolicies.Key(string key) { return new ParameterAccessPolicies.Key(key); }
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }
				public static implicit operator ParameterAccessPolicies.StringKey(string key) { return new ParameterAccessPolicies.StringKey(key); }
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false) { }
			}
		}

		/// <summary>
		/// Key group for the project settings window, with 6 keys. Like the other groups, its keys
		/// can only be used where a ProjectSettings.Key or one of its base types is expected.
		/// </summary>
		public static class ProjectSettings
		{
			public static readonly ProjectSettings.Key IsHttpEnabled = "IsHttpEnabled";
			public static readonly ProjectSettings.Key IsHttpsEnabled = "IsHttpsEnabled";
			public static readonly ProjectSettings.Key HttpPort = "HttpPort";
			public static readonly ProjectSettings.Key HttpsPort = "HttpsPort";
			public static readonly ProjectSettings.Key IsHttpsForwardEnabled = "IsHttpsForwardEnabled";
			public static readonly ProjectSettings.Key VpnChangeDateAlert = "VpnChangeDateAlert";

			/// <summary>
			/// Constructed after the six keys above it. Any key added to this group should go above
			/// this line to keep that order.
			/// </summary>
			public static readonly ProjectSettings.AllKey AllKeys = new ProjectSettings.AllKey();

			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
				/// <summary>
				/// Each of the six fields above is built through this conversion, yielding a
				/// separate ProjectSettings.Key with a null oldResxKey.
				/// </summary>
				public static implicit operator ProjectSettings.Key(string key) { return new ProjectSettings.Key(key); }
			}

			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str) { }
				public static implicit operator ProjectSettings.StringKey(string key) { return new ProjectSettings.StringKey(key); }
			}

			public class AllKey : AllKeysBase
			{
				/// <summary>
				/// Same fixed false argument to AllKeysBase as in every other group, so the AllKey
				/// types differ only by the group that nests them.
				/// </summary>
				public AllKey() : base(false) { }
			}
		}
	}
}
