/*
 * Declares the info keys of the controller's user messages as static readonly fields. Each field
 * is built from a string through the implicit conversion of the Key class nested right here, and
 * the Discovery group repeats the Key, StringKey and AllKey types inside itself. Each group ends
 * with its own AllKeys instance, and warning 109 stays suppressed from here to the restore after
 * the closing brace.
 */
#pragma warning disable 109

namespace FENTATIA.Localization.Keys {
	public static partial class Controller
	{
		public static partial class UserMessages
		{
			public static partial class Infos
			{
				/// <summary>
				/// Nesting Key in Infos makes the simple name Key in this class and its fields bind
				/// here rather than to any outer Key type. The conversion leaves oldResxKey at its
				/// null default.
				/// </summary>
				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey=null) : base(key, oldResxKey) { }
					public static implicit operator Key(string key) => new Key(key);
				}

				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str=null) : base(key, str) { }
					public static implicit operator StringKey(string key) => new StringKey(key);
				}

				public class AllKey : AllKeysBase
				{
					/// <summary>
					/// Passes false to the base constructor. The AllKey types of Function.Common
					/// declare no constructor, so they run the parameterless one instead.
					/// </summary>
					public AllKey () : base(false) { }
				}
				public static partial class Discovery
				{
					/// <summary>
					/// The Discovery infos get their own Key type, separate from the Infos.Key used
					/// by the keys below.
					/// </summary>
					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey=null) : base(key, oldResxKey) { }
						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str=null) : base(key, str) { }
						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey () : base(false) { }
					}

					public static readonly Key NoModuleOfSameTypeFound = "NoModuleOfSameTypeFound";

					public static readonly Key CantExecuteCmdWhileDiscoveryIsRunning = "CantExecuteCmdWhileDiscoveryIsRunning";

					public static readonly AllKey AllKeys = new AllKey();
				}

				public static readonly Key ProtectedWithPassword = "ProtectedWithPassword";

				public static readonly Key SuperSecurityModeActive = "SuperSecurityModeActive";

				public static readonly Key CommandExecuted = "CommandExecuted";

				public static readonly Key ControllerIsBooting = "ControllerIsBooting";

				public static readonly Key CommandWaiting = "CommandWaiting";

				public static readonly Key CommandEnd = "CommandEnd";

				public static readonly Key DbResetCmdOk = "DbResetCmdOk";

				/// <summary>
				/// Static initializers run in order. The Discovery class's keys are initialized
				/// only when that type is first used, independently of this list.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();
			}
		}
	}
}
#pragma warning restore 109
