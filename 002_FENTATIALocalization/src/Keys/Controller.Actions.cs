#pragma warning disable 109

namespace FENTATIA.Localization.Keys {
	public static partial class Controller
	{
		public static partial class Actions
		{
			/// <summary>
			/// Inside a nested group such as Actions.Database, a bare Key means that group's type
			/// rather than this one, because the inner declaration hides it.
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

			public static readonly Key UpdateFirmware = "UpdateFirmware";

			public static readonly Key ControllerReboot = "ControllerReboot";

			public static readonly Key ControllerResetConfiguration = "ControllerResetConfiguration";

			public static readonly Key ControllerFactoryReset = "ControllerFactoryReset";

			public static readonly AllKey AllKeys = new AllKey();
		}
	}
}
#pragma warning restore 109
