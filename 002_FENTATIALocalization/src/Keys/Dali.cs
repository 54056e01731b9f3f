/*
 * Declares a tree of localization key constants for the Dali area. Each level is a static class
 * that repeats the same three nested types: Key, StringKey and AllKey. A leaf key is a static
 * readonly field of its own level's Key type, initialized from a string literal through that
 * type's implicit conversion. Each level also holds an AllKeys instance. EmptyKey, at the end, is
 * a BaseKey whose localize methods all return an empty string for any culture or postfix.
 */
using System.Diagnostics;

namespace FENTATIA.Localization.Keys
{
	public static class Dali
	{
		/// <summary>
		/// Root-level AllKeys instance; each nested level below declares its own separate one.
		/// </summary>
		public static readonly AllKey AllKeys = new AllKey();

		/// <summary>
		/// Key for entries at the Dali root; nested levels shadow this name with their own Key
		/// types, so a field's type records the level it was declared in.
		/// </summary>
		[DebuggerDisplay("{InnerKey}")]
		public class Key : BaseKey
		{		
			/// <summary>
			/// oldResxKey is optional and is only forwarded to BaseKey, together with the key text.
			/// </summary>
			public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
			{
			}
		
			/// <summary>
			/// Lets a field be written as `Key x = "Name";`; a key built this way always passes a
			/// null oldResxKey.
			/// </summary>
			public static implicit operator Key(string key)
			{
				return new Key(key);
			}
		}
		
		/// <summary>
		/// String-backed variant whose optional str argument is forwarded unchanged to
		/// BaseStringKey.
		/// </summary>
		[DebuggerDisplay("{InnerKey}")]
		public class StringKey : BaseStringKey
		{
			public StringKey(string key, string str = null) : base(key, str)
			{
			}
		
			/// <summary>
			/// As with Key, the implicit conversion leaves str null, so a string value has to be
			/// passed through the constructor.
			/// </summary>
			public static implicit operator StringKey(string key)
			{
				return new StringKey(key);
			}
		}

		/// <summary>
		/// Every AllKey in this tree passes false to AllKeysBase; this one is no different from the
		/// rest.
		/// </summary>
		public class AllKey : AllKeysBase
		{
			public AllKey() : base(false)
			{
			}
		}
		/// <summary>
		/// Holds no key fields of its own, only the repeated Key, StringKey and AllKey types.
		/// </summary>
		public static class Actions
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
		}
		/// <summary>
		/// Groups the message categories below, each of which is its own static class with its own
		/// key types.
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
			/// Declares no keys yet, only the repeated type set.
			/// </summary>
			public static class ActionResults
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
			}
			/// <summary>
			/// Error message keys for this area.
			/// </summary>
			public static class Errors
			{
				/// <summary>
				/// The field type is Errors.Key, not Dali.Key, so the literal is converted by this
				/// level's implicit operator.
				/// </summary>
				public static readonly Errors.Key MoreThanADeviceMappedToTheSameSignal = "MoreThanADeviceMappedToTheSameSignal";
				/// <summary>
				/// Static fields initialize in textual order, so the key above already exists when
				/// this AllKey is constructed.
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
			/// Informational message keys; the literal text of each field matches its field name.
			/// </summary>
			public static class Infos
			{
				public static readonly Infos.Key DaliV1ApplyModuleChangesToSignals = "DaliV1ApplyModuleChangesToSignals";
				public static readonly Infos.Key DaliV1ProcessSignalsInfoHeader = "DaliV1ProcessSignalsInfoHeader";
				/// <summary>
				/// Built through the same Infos.Key conversion as the two fields above it.
				/// </summary>
				public static readonly Infos.Key DaliAddressChangedDownloadRequired = "DaliAddressChangedDownloadRequired";
				/// <summary>
				/// Declared after the three Infos keys, so all three are assigned before this runs.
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
			/// Questions keeps its own AllKeys and also contains the nested Discovery level, whose
			/// fields initialize separately as part of that nested class.
			/// </summary>
			public static class Questions
			{
				public static readonly AllKey AllKeys = new AllKey();
				public static class Discovery
				{
					/// <summary>
					/// Its type is Discovery.Key, which is distinct from the Questions.Key declared
					/// further down.
					/// </summary>
					public static readonly Discovery.Key TryToRecoverExistingLinks = "TryToRecoverExistingLinks";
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
				/// Declared after Discovery, yet a separate type; Discovery uses its own Key, not
				/// this one.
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
			/// Holds no warning keys, only the type set and its AllKeys.
			/// </summary>
			public static class Warnings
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
			}
		}
	}
	
	/// <summary>
	/// Null-object key that can stand wherever a BaseKey is needed but produces no text.
	/// </summary>
	public class EmptyKey : BaseKey
	{
		public EmptyKey() : base(string.Empty, null)
		{
			// Overwrites whatever InnerKey the base constructor set, so this instance reports a
			// fixed name.
			InnerKey = "BaseKey.Empty";
		}

		/// <summary>
		/// Returns InnerKey directly rather than any composed path, so the full key is
		/// "BaseKey.Empty".
		/// </summary>
		public override string FullKey =>  InnerKey;

		/// <summary>
		/// Returns an empty string for any culture, including null.
		/// </summary>
		public override string Localize(System.Globalization.CultureInfo culture = null) => string.Empty;

		public override string LocalizeTooltip(System.Globalization.CultureInfo culture = null) => string.Empty;

		public override string LocalizeSymbol(System.Globalization.CultureInfo culture = null) => string.Empty;

		/// <summary>
		/// The postfix is ignored as well, so the result does not depend on either argument.
		/// </summary>
		public override string LocalizeWithPostfix(string postfix, System.Globalization.CultureInfo culture = null) => string.Empty;

		/// <summary>
		/// Shows the same fixed name as FullKey in the debugger.
		/// </summary>
		protected override string DebuggerDisplay => FullKey;
	}
}
