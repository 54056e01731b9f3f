#pragma warning disable 109

namespace FENTATIA.Localization.Keys {
	public static partial class Controller
	{
		public static partial class UserMessages
		{
			public static partial class Warnings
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

				public static readonly Key NotConnected = "NotConnected";

				public static readonly Key NotAvailable = "NotAvailable";

				public static readonly Key NotReady = "NotReady";

				public static readonly Key AlreadyConnectedTo = "AlreadyConnectedTo";

				public static readonly Key IfYouForgetThePassword = "IfYouForgetThePassword";

				public static readonly Key ToolVersionTooOld = "ToolVersionTooOld";

				public static readonly Key UnknownCommandReceived = "UnknownCommandReceived";

				public static readonly Key ConnectionLost = "ConnectionLost";

				public static readonly Key WrongSubnetMask = "WrongSubnetMask";

				/// <summary>
				/// Add new warnings above this line. Static fields initialize top to bottom, so a
				/// key declared after AllKeys would still be null when AllKeys is built.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();
			}
		}
	}
}
#pragma warning restore 109
