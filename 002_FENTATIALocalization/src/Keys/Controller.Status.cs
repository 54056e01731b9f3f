#pragma warning disable 109

namespace FENTATIA.Localization.Keys {
	public static partial class Controller
	{
		public static partial class Status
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

			public static readonly Key Connected = "Connected";

			/// <summary>
			/// Uses the same string as UserMessages.Warnings.NotConnected but a different Key type,
			/// so the compiler keeps the status and the warning apart.
			/// </summary>
			public static readonly Key NotConnected = "NotConnected";

			public static readonly Key Connecting = "Connecting";

			public static readonly Key Disconnecting = "Disconnecting";

			public static readonly AllKey AllKeys = new AllKey();
		}
	}
}
#pragma warning restore 109
