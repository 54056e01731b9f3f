/*
 * Declares the localization key tree for the Driver area. It uses the same pattern: each static
 * class level repeats its own Key, StringKey and AllKey types and one AllKeys instance. Leaf keys
 * are static readonly fields initialized from string literals through the implicit conversion of
 * their own level's Key. Import, ImportDct and Export reuse literals such as "Title", so the two
 * keys are told apart only by the nesting class and Key type each is declared in.
 */
using System.Diagnostics;

namespace FENTATIA.Localization.Keys
{
	public static class Driver
	{
		/// <summary>
		/// Root AllKeys instance for Driver; the nested levels hold separate ones.
		/// </summary>
		public static readonly AllKey AllKeys = new AllKey();

		[DebuggerDisplay("{InnerKey}")]
		public class Key : BaseKey
		{		
			public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
			{
			}
		
			public static implicit operator Key(string key)
			{
				return new Key(key);
			}
		}
		
		[DebuggerDisplay("{InnerKey}")]
		public class StringKey : BaseStringKey
		{
			public StringKey(string key, string str = null) : base(key, str)
			{
			}
		
			public static implicit operator StringKey(string key)
			{
				return new StringKey(key);
			}
		}

		public class AllKey : AllKeysBase
		{
			public AllKey() : base(false)
			{
			}
		}
		/// <summary>
		/// Groups the import and export action levels; it declares no direct key fields.
		/// </summary>
		public static class Actions
		{
			public static readonly AllKey AllKeys = new AllKey();
			/// <summary>
			/// Keys for the import action; the literal for each field matches its field name.
			/// </summary>
			public static class Import
			{
				/// <summary>
				/// The same literal "Title" appears in ImportDct and Export; each is a different
				/// Key type, converted by its own class.
				/// </summary>
				public static readonly Import.Key Title = "Title";
				public static readonly Import.Key FromNetwork = "FromNetwork";
				public static readonly Import.Key FromFileSystem = "FromFileSystem";
				/// <summary>
				/// Runs after the three Import keys, in line with textual static initialization
				/// order.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();

				[DebuggerDisplay("{InnerKey}")]
				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
					{
					}
				
					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}
				
				[DebuggerDisplay("{InnerKey}")]
				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base(key, str)
					{
					}
				
					public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}
				}

				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false)
					{
					}
				}
			}
			/// <summary>
			/// A separate import level alongside Import, with its own Title and FromFileSystem
			/// keys.
			/// </summary>
			public static class ImportDct
			{
				public static readonly ImportDct.Key Title = "Title";
				/// <summary>
				/// Shares the literal and field name with Import.FromFileSystem, but this field is
				/// of type ImportDct.Key.
				/// </summary>
				public static readonly ImportDct.Key FromFileSystem = "FromFileSystem";
				public static readonly AllKey AllKeys = new AllKey();

				[DebuggerDisplay("{InnerKey}")]
				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
					{
					}
				
					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}
				
				[DebuggerDisplay("{InnerKey}")]
				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base(key, str)
					{
					}
				
					public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}
				}

				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false)
					{
					}
				}
			}
			/// <summary>
			/// Export action keys: one title and one target.
			/// </summary>
			public static class Export
			{
				public static readonly Export.Key Title = "Title";
				public static readonly Export.Key ToXmlFile = "ToXmlFile";
				public static readonly AllKey AllKeys = new AllKey();

				[DebuggerDisplay("{InnerKey}")]
				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
					{
					}
				
					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}
				
				[DebuggerDisplay("{InnerKey}")]
				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base(key, str)
					{
					}
				
					public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}
				}

				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false)
					{
					}
				}
			}
			/// <summary>
			/// Actions-level Key, declared after the nested classes and distinct from their Key
			/// types.
			/// </summary>
			[DebuggerDisplay("{InnerKey}")]
			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
				{
				}
			
				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}
			
			[DebuggerDisplay("{InnerKey}")]
			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str)
				{
				}
			
				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false)
				{
				}
			}
		}
		/// <summary>
		/// Holds the ActionResults level and the usual type set, with no keys of its own.
		/// </summary>
		public static class UserMessages
		{
			public static readonly AllKey AllKeys = new AllKey();

			[DebuggerDisplay("{InnerKey}")]
			public class Key : BaseKey
			{
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
				{
				}
			
				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}
			
			[DebuggerDisplay("{InnerKey}")]
			public class StringKey : BaseStringKey
			{
				public StringKey(string key, string str = null) : base(key, str)
				{
				}
			
				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			public class AllKey : AllKeysBase
			{
				public AllKey() : base(false)
				{
				}
			}
			/// <summary>
			/// Contains a nested ImportDct level whose name matches Actions.ImportDct; the two are
			/// separate classes with separate Key types.
			/// </summary>
			public static class ActionResults
			{
				public static readonly AllKey AllKeys = new AllKey();
				public static class ImportDct
				{
					/// <summary>
					/// The result-message key for this ImportDct level, typed as
					/// UserMessages.ActionResults.ImportDct.Key.
					/// </summary>
					public static readonly ImportDct.Key DriverCorrectlyImported = "DriverCorrectlyImported";
					public static readonly AllKey AllKeys = new AllKey();

					[DebuggerDisplay("{InnerKey}")]
					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}
					
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
					}
					
					[DebuggerDisplay("{InnerKey}")]
					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}
					
						public static implicit operator StringKey(string key)
						{
							return new StringKey(key);
						}
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				/// <summary>
				/// Key type for the ActionResults level itself; no fields use it here.
				/// </summary>
				[DebuggerDisplay("{InnerKey}")]
				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
					{
					}
				
					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}
				
				[DebuggerDisplay("{InnerKey}")]
				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base(key, str)
					{
					}
				
					public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}
				}

				/// <summary>
				/// Last AllKey in the tree; like every other one, it passes false to AllKeysBase.
				/// </summary>
				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false)
					{
					}
				}
			}
		}
	}
}
