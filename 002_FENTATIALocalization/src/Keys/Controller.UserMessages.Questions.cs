#pragma warning disable 109

namespace FENTATIA.Localization.Keys {
	public static partial class Controller
	{
		public static partial class UserMessages
		{
			public static partial class Questions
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
				public static partial class Delete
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
					/// Within Delete, the simple name Database refers to this field, so any class
					/// named Database elsewhere under Controller must be written with its
					/// qualifying path here.
					/// </summary>
					public static readonly Key Database = "Database";

					public static readonly AllKey AllKeys = new AllKey();
				}
				public static partial class Reset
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
					/// Reset groups its configuration and database questions as Reset.Key values,
					/// kept apart from the top-level ResetConfiguration key declared below.
					/// </summary>
					public static readonly Key CpyConfiguration = "CpyConfiguration";

					public static readonly Key Database = "Database";

					public static readonly AllKey AllKeys = new AllKey();
				}
				public static partial class DownloadWillReset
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

					public static readonly Key DatabaseAndWebserver = "DatabaseAndWebserver";

					public static readonly Key DatabaseAndWebserverAndCarpark = "DatabaseAndWebserverAndCarpark";

					public static readonly AllKey AllKeys = new AllKey();
				}

				/// <summary>
				/// These top-level questions come after the nested classes. That order does not
				/// matter for them, since nested classes initialize separately, but AllKeys must
				/// still follow these fields.
				/// </summary>
				public static readonly Key StopAllControllerActivities = "StopAllControllerActivities";

				public static readonly Key Reboot = "Reboot";

				public static readonly Key ResetConfiguration = "ResetConfiguration";

				public static readonly Key FactoryReset = "FactoryReset";

				public static readonly AllKey AllKeys = new AllKey();
			}
		}
	}
}
#pragma warning restore 109
