#pragma warning disable 109

namespace FENTATIA.Localization.Keys {
	public static partial class Controller
	{
		public static partial class UserMessages
		{
			public static partial class Errors
			{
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

				/// <summary>
				/// All of them share Errors.Key, so passing one where a Warnings.Key or Infos.Key is
				/// expected fails to compile.
				/// </summary>
				public static readonly Key ConnectionError = "ConnectionError";

				public static readonly Key InvalidIpAddress = "InvalidIpAddress";

				public static readonly Key WrongPassword = "WrongPassword";

				public static readonly Key ModuleDiscoveryNeeded = "ModuleDiscoveryNeeded";

				public static readonly Key DbResetCmdError = "DbResetCmdError";

				/// <summary>
				/// Last, so the keys above are assigned before it is built.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();
			}
		}
	}
}
#pragma warning restore 109
