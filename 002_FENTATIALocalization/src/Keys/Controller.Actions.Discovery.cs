#pragma warning disable 109

namespace FENTATIA.Localization.Keys {
	public static partial class Controller
	{
		public static partial class Actions
		{
			public static partial class Discovery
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

				public static class Network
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

					public static readonly Key Controllers = "Controllers";

					public static readonly Key CarparkServers = "CarparkServers";

					public static readonly AllKey AllKeys = new AllKey();
				}
				/// <summary>
				/// Inside Discovery this name hides the outer Controller class. A bare Controller
				/// written here means Discovery.Controller, so reach the outer class through its
				/// namespace-qualified name.
				/// </summary>
				public static class Controller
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

					public static readonly Key Modules = "Modules";

					public static readonly Key OrphanModules = "OrphanModules";

					public static readonly AllKey AllKeys = new AllKey();
				}

				/// <summary>
				/// Built when Discovery's own static fields initialize. The nested groups
				/// initialize separately and build their own AllKeys.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();
			}
		}
	}
}
#pragma warning restore 109
