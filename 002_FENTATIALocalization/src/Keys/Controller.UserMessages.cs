#pragma warning disable 109

namespace FENTATIA.Localization.Keys {
	public static partial class Controller
	{
		public static partial class UserMessages
		{
			/// <summary>
			/// The message keys live in the nested Errors, Infos, Questions, Warnings and
			/// ActionResults classes, each with its own Key type.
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

			public static readonly AllKey AllKeys = new AllKey();
		}
	}
}
#pragma warning restore 109
