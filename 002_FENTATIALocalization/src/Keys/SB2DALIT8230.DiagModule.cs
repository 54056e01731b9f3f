/*
 * Declares the Key, StringKey and AllKey types for SB2DALIT8230 and for its nested DiagModule
 * group, without any key fields. A field typed Key inside DiagModule would bind to DiagModule.Key,
 * while one directly under SB2DALIT8230 would bind to the outer Key.
 */
namespace FENTATIA.Localization.Keys
{
	public static partial class Module
	{
		public static partial class Dupline
		{
			public static partial class Smart
			{
				public static partial class SB2DALIT8230
				{
					public static partial class DiagModule
					{
						/// <summary>
						/// Shadows SB2DALIT8230.Key within DiagModule; the two types share only
						/// BaseKey.
						/// </summary>
						public class Key : BaseKey
						{
							public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

							public static implicit operator Key(string key) => new Key(key);
						}

						public class StringKey : BaseStringKey
						{
							public StringKey(string key, string str = null) : base(key, str) { }

							public static implicit operator StringKey(string key) => new StringKey(key);
						}

						public class AllKey : AllKeysBase
						{
							public AllKey() : base(false) { }
						}
					}

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str) { }

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false) { }
					}
				}
			}
		}
	}
}
