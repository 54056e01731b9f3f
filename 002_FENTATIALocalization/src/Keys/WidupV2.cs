/*
 * Declares the WidupV2 key tree in the same shape as Widup: a static class per module code with a
 * Description key made from the string "Description", an AllKeys collection, and its own Key,
 * StringKey and AllKey types, then WidupV2-level types. Names used inside a module class bind to
 * that class's nested types first. SHJWD200WE230 is declared partial and in this declaration
 * carries only StringKey and AllKey.
 */
namespace FENTATIA.Localization.Keys {
    public static partial class Module {
		public static partial class Dupline {
			public static partial class WidupV2 {
				public static partial class SHJWD200WE230 {
					/// <summary>
					/// Forwards key and str to BaseStringKey. The implicit operator leaves str
					/// null.
					/// </summary>
					public class StringKey : BaseStringKey {
						public StringKey(string key, string str = null) : base(key, str) { }
						public static implicit operator StringKey(string key) => new StringKey(key);
					}
					/// <summary>
					/// Passes false to AllKeysBase, like every AllKey type under Dupline.
					/// </summary>
					public class AllKey : AllKeysBase {
						public AllKey() : base(false) { }
					}
				}
				/// <summary>
				/// Inside this class, Key, StringKey and AllKey resolve to its own nested types
				/// before WidupV2's.
				/// </summary>
				public static class SHJWD200WEBLS230 {
					/// <summary>
					/// Example: the string "Description" converts through SHJWD200WEBLS230.Key's
					/// implicit operator into new SHJWD200WEBLS230.Key("Description", null).
					/// </summary>
					public static readonly Key Description = "Description";
					/// <summary>
					/// Built during the type's static initialization, right after Description.
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					/// <summary>
					/// oldResxKey is optional and passed unchanged to BaseKey. String conversion
					/// never sets it.
					/// </summary>
					public class Key : BaseKey {
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
						public static implicit operator Key(string key) => new Key(key);
					}
					public class StringKey : BaseStringKey {
						public StringKey(string key, string str = null) : base(key, str) { }
						public static implicit operator StringKey(string key) => new StringKey(key);
					}
					public class AllKey : AllKeysBase {
						public AllKey() : base(false) { }
					}
				}
				public static class SHJWD200WEWLS230 {
					public static readonly Key Description = "Description";
					public static readonly AllKey AllKeys = new AllKey();
					public class Key : BaseKey {
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
						public static implicit operator Key(string key) => new Key(key);
					}
					public class StringKey : BaseStringKey {
						public StringKey(string key, string str = null) : base(key, str) { }
						public static implicit operator StringKey(string key) => new StringKey(key);
					}
					public class AllKey : AllKeysBase {
						public AllKey() : base(false) { }
					}
				}
				/// <summary>
				/// SHJWEM16A115 and SHJWEM16A230 are separate classes with separate keys and
				/// collections, even though their members are identical.
				/// </summary>
				public static class SHJWEM16A115 {
					public static readonly Key Description = "Description";
					public static readonly AllKey AllKeys = new AllKey();
					public class Key : BaseKey {
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
						public static implicit operator Key(string key) => new Key(key);
					}
					public class StringKey : BaseStringKey {
						public StringKey(string key, string str = null) : base(key, str) { }
						public static implicit operator StringKey(string key) => new StringKey(key);
					}
					public class AllKey : AllKeysBase {
						public AllKey() : base(false) { }
					}
				}
				public static class SHJWEM16A230 {
					public static readonly Key Description = "Description";
					public static readonly AllKey AllKeys = new AllKey();
					public class Key : BaseKey {
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
						public static implicit operator Key(string key) => new Key(key);
					}
					public class StringKey : BaseStringKey {
						public StringKey(string key, string str = null) : base(key, str) { }
						public static implicit operator StringKey(string key) => new StringKey(key);
					}
					public class AllKey : AllKeysBase {
						public AllKey() : base(false) { }
					}
				}
				/// <summary>
				/// The static fields of this class are initialized by this class's own type
				/// initializer, separately from its sibling classes.
				/// </summary>
				public static class SHJWRE10AE115 {
					public static readonly Key Description = "Description";
					public static readonly AllKey AllKeys = new AllKey();
					public class Key : BaseKey {
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
						public static implicit operator Key(string key) => new Key(key);
					}
					public class StringKey : BaseStringKey {
						public StringKey(string key, string str = null) : base(key, str) { }
						public static implicit operator StringKey(string key) => new StringKey(key);
					}
					public class AllKey : AllKeysBase {
						public AllKey() : base(false) { }
					}
				}
				public static class SHJWRE10AE230 {
					public static readonly Key Description = "Description";
					public static readonly AllKey AllKeys = new AllKey();
					public class Key : BaseKey {
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
						public static implicit operator Key(string key) => new Key(key);
					}
					public class StringKey : BaseStringKey {
						public StringKey(string key, string str = null) : base(key, str) { }
						public static implicit operator StringKey(string key) => new StringKey(key);
					}
					public class AllKey : AllKeysBase {
						public AllKey() : base(false) { }
					}
				}
				public static class SHJWRE10AEBLS230 {
					public static readonly Key Description = "Description";
					public static readonly AllKey AllKeys = new AllKey();
					public class Key : BaseKey {
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
						public static implicit operator Key(string key) => new Key(key);
					}
					public class StringKey : BaseStringKey {
						public StringKey(string key, string str = null) : base(key, str) { }
						public static implicit operator StringKey(string key) => new StringKey(key);
					}
					public class AllKey : AllKeysBase {
						public AllKey() : base(false) { }
					}
				}
				/// <summary>
				/// Last module class. Its members match SHJWRE10AEBLS230 above apart from the
				/// enclosing name.
				/// </summary>
				public static class SHJWRE10AEWLS230 {
					public static readonly Key Description = "Description";
					public static readonly AllKey AllKeys = new AllKey();
					public class Key : BaseKey {
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
						public static implicit operator Key(string key) => new Key(key);
					}
					public class StringKey : BaseStringKey {
						public StringKey(string key, string str = null) : base(key, str) { }
						public static implicit operator StringKey(string key) => new StringKey(key);
					}
					public class AllKey : AllKeysBase {
						public AllKey() : base(false) { }
					}
				}
				/// <summary>
				/// WidupV2-level key types. Each module class hides them with its own same-named
				/// nested types.
				/// </summary>
				public class Key : BaseKey {
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
					public static implicit operator Key(string key) => new Key(key);
				}
				/// <summary>
				/// Same conversion as the module-level StringKey: a plain string gives a key with a
				/// null str.
				/// </summary>
				public class StringKey : BaseStringKey {
					public StringKey(string key, string str = null) : base(key, str) { }
					public static implicit operator StringKey(string key) => new StringKey(key);
				}
				/// <summary>
				/// WidupV2's AllKey also passes false to AllKeysBase.
				/// </summary>
				public class AllKey : AllKeysBase {
					public AllKey() : base(false) { }
				}
			}
		}
	}
}
