#pragma warning disable 109

namespace FENTATIA.Localization.Keys {
	public static partial class Controller
	{
		public static partial class PenDrive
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

			public static readonly Key IsPresent = "IsPresent";

			/// <summary>
			/// Uses the constructor instead of the implicit conversion. Both paths pass a null old
			/// resx key, so IsNotPresent and IsPresent end up built the same way.
			/// </summary>
			public static readonly Key IsNotPresent = new Key("IsNotPresent");

			public static readonly AllKey AllKeys = new AllKey();
		}
	}
}
#pragma warning restore 109
