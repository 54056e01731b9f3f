#pragma warning disable 109

namespace FENTATIA.Localization.Keys {
	public static partial class Controller
	{
		public static partial class UserMessages
		{
			public static partial class ActionResults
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
				public static partial class Database
				{
					/// <summary>
					/// Inside this Database class, Key means this type. As a result,
					/// ActionResults.Database.HasBeenReset cannot be passed as an
					/// Actions.Database.Key, even though both groups are named Database.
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

					/// <summary>
					/// The keys pair up by operation: HasBeenReset goes with ResetError, and
					/// HasBeenDeleted goes with DeleteError.
					/// </summary>
					public static readonly Key HasBeenReset = "HasBeenReset";

					public static readonly Key HasBeenDeleted = "HasBeenDeleted";

					public static readonly Key ResetError = "ResetError";

					public static readonly Key DeleteError = "DeleteError";

					public static readonly AllKey AllKeys = new AllKey();
				}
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

					public static partial class Network
					{
						/// <summary>
						/// Network sits inside Discovery here, one level deeper than the other
						/// result groups, so its keys are reached as
						/// ActionResults.Discovery.Network.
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

						public static readonly Key DiscoveryFailed = "DiscoveryFailed";

						public static readonly Key DiscoveryFailedPleaseRefresh = "DiscoveryFailedPleaseRefresh";

						public static readonly AllKey AllKeys = new AllKey();
					}

					public static readonly AllKey AllKeys = new AllKey();
				}
				public static partial class IpSettingsFile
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

					/// <summary>
					/// CreationFailed and CreatedOk are the failure and success outcomes for the IP
					/// settings file, both as IpSettingsFile.Key values.
					/// </summary>
					public static readonly Key CreationFailed = "CreationFailed";

					public static readonly Key CreatedOk = "CreatedOk";

					public static readonly AllKey AllKeys = new AllKey();
				}

				/// <summary>
				/// Built during ActionResults' own static initialization. The nested groups'
				/// AllKeys are separate instances, built when each of those classes initializes.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();
			}
		}
	}
}
#pragma warning restore 109
