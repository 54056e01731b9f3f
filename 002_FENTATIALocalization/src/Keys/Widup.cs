/*
 * Declares the Widup key tree: one static class per module code, each with a Description key built
 * from the string "Description" and its own AllKeys collection, plus a Widup-level AllKeys. Every
 * class repeats its own Key, StringKey and AllKey types, so a key created inside a module class is
 * an instance of that class's own nested type. Static field initializers run in the order they are
 * written.
 */
namespace FENTATIA.Localization.Keys {
    public static partial class Module {
		public static partial class Dupline {
			public static class Widup {
				/// <summary>
				/// This Widup-level collection is of type Widup.AllKey, the class declared at the
				/// end of Widup, not any module class's AllKey.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();
				/// <summary>
				/// Inside this class the name Key resolves to the nested SHA4XWLS4.Key rather than
				/// Widup.Key or Module.Key, because nested type names are searched first.
				/// </summary>
				public static class SHA4XWLS4 {
					/// <summary>
					/// The string goes through the implicit operator below, so this is new
					/// SHA4XWLS4.Key("Description") with oldResxKey left null.
					/// </summary>
					public static readonly Key Description = "Description";
					/// <summary>
					/// This field is initialized after Description, since static fields initialize
					/// in textual order.
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					public class Key : BaseKey {
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
						/// <summary>
						/// Lets a bare string be assigned where this Key is expected. Each
						/// conversion makes a new instance, so equal strings give distinct objects.
						/// </summary>
						public static implicit operator Key(string key) => new Key(key);
					}
					public class StringKey : BaseStringKey {
						/// <summary>
						/// str stays null when a StringKey is built by converting a plain string.
						/// </summary>
						public StringKey(string key, string str = null) : base(key, str) { }
						public static implicit operator StringKey(string key) => new StringKey(key);
					}
					public class AllKey : AllKeysBase {
						/// <summary>
						/// Passes false to AllKeysBase, the same flag as Module.AllKey uses and
						/// unlike the true passed by AllPartNumber.
						/// </summary>
						public AllKey() : base(false) { }
					}
				}
				public static class SHDWEM16A230 {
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
				public static class SHDWRE16AE230 {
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
				public static class SHDWWISEN {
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
				public static class SHDWWISENIN1 {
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
				/// Same layout as SHA4XWLS4 with only the class name changed; the key text is
				/// "Description" in every module class in Widup.
				/// </summary>
				public static class SHE5XWLS4 {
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
				/// These are the Widup-level key types. Code in Widup itself, such as AllKeys
				/// above, binds to them rather than to Module's types.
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
		}
	}
}
