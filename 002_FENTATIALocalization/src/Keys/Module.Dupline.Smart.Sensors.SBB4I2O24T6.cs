/*
 * Declares the SBB4I2O24T6 localization keys, a Description key and an AllKeys collector, each of
 * a type nested in this class.
 */
namespace FENTATIA.Localization.Keys
{
	public static partial class Module
	{
		public static partial class Dupline
		{
			public static partial class Smart
			{
				public static class SBB4I2O24T6
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

						public static implicit operator Key(string key) => new Key(key);
					}

					/// <summary>
					/// Takes a key name and an optional string; the implicit conversion below
					/// leaves the string null.
					/// </summary>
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
