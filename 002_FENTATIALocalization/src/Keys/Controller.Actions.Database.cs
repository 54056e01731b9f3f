/*
 * Declares the localization keys for the controller's database actions. Each key is a Database.Key
 * built from its own name through the implicit string conversion, and AllKeys collects the group.
 */
#pragma warning disable 109

namespace FENTATIA.Localization.Keys {
	public static partial class Controller
	{
		public static partial class Actions
		{
			public static partial class Database
			{
				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey=null) : base(key, oldResxKey) { }
					/// <summary>
					/// This lets a field be written as = "Read". The operator calls the constructor
					/// with no old resx key, so the result matches new Key("Read").
					/// </summary>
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

				public static readonly Key EraseHistory = "EraseHistory";

				public static readonly Key EraseEvents = "EraseEvents";

				public static readonly Key Regenerate = "Regenerate";

				public static readonly Key Read = "Read";

				public static readonly AllKey AllKeys = new AllKey();
			}
		}
	}
}
#pragma warning restore 109
