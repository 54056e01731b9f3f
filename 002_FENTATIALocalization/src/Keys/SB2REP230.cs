/*
 * Defines the SB2REP230 localization keys: a Description key converted from its name and an
 * AllKeys instance whose base receives false.
 */
namespace FENTATIA.Localization.Keys
{
	public static partial class Module
	{
		public static partial class Dupline
		{
			public static partial class Smart
			{
				public static class SB2REP230
				{
					/// <summary>
					/// Description is assigned first, so it is set by the time AllKeys is
					/// constructed below.
					/// </summary>
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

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
