/*
 * Declares groups of localization keys nested under Module.Dupline.Simple, with one static class
 * per group name and each group built on the same pattern. Each non-partial group creates a
 * Description key from the string "Description" through its own implicit conversion, and an
 * AllKeys instance of its own AllKey type, which passes false to AllKeysBase. Key and StringKey
 * wrap a key string and pass it, with optional extra arguments, to BaseKey and BaseStringKey.
 * Their implicit operators let plain string literals stand in for those types. BELPIR90 declares
 * only a string conversion on its partial StringKey and an AllKey type.
 */
namespace FENTATIA.Localization.Keys
{
	public static partial class Module
	{
		public static partial class Dupline 
		{
			public static partial class Simple
			{
				public static partial class BELPIR90
				{
					public partial class StringKey : BaseStringKey
					{
						/// <summary>
						/// Each conversion builds a new StringKey, so converting the same string
						/// twice gives two separate objects rather than a shared one.
						/// </summary>
						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					/// <summary>
					/// This AllKey is a separate type from every other group's AllKey, even though
					/// the bodies are the same. Its base call fixes the AllKeysBase argument at
					/// false, so callers cannot choose another value.
					/// </summary>
					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				/// <summary>
				/// With no static constructor, the runtime sets this group's static fields before
				/// the first access to one of them, and may do so earlier. Once set, readonly
				/// fields cannot be reassigned.
				/// </summary>
				public static class BELTEMANA
				{
					/// <summary>
					/// The literal goes through Key's implicit operator below, so this is new
					/// Key("Description") with no older resx key. Static initializers run in text
					/// order, so Description is already set when AllKeys is created on the next
					/// line. Moving AllKeys above it would leave Description null while AllKey is
					/// being built.
					/// </summary>
					public static readonly Key Description = "Description";

					/// <summary>
					/// Holds the one instance this group creates. Because AllKey has a public
					/// constructor, other code can still create more, and those are distinct
					/// objects.
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();

					/// <summary>
					/// Inside BELTEMANA the unqualified name Key binds to this nested class, not to
					/// any other group's Key, because a nested type name is found before outer
					/// ones.
					/// </summary>
					public class Key : BaseKey
					{
						/// <summary>
						/// Forwards both arguments unchanged to BaseKey. oldResxKey defaults to
						/// null, and null is what every implicit conversion supplies.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						/// <summary>
						/// A string conversion always takes the one-argument path. To link an older
						/// resx key, call the constructor directly, e.g. new Key("Description",
						/// someOldKey).
						/// </summary>
						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						/// <summary>
						/// The optional str defaults to null and goes to BaseStringKey along with
						/// the key. The conversion below never sets it.
						/// </summary>
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						/// <summary>
						/// AllKeys above calls this parameterless constructor, which hands the
						/// fixed value false to AllKeysBase.
						/// </summary>
						public AllKey() : base(false)
						{
						}
					}
				}
				/// <summary>
				/// BEWLS1 through BEWLS4 differ only in name. BEWLS1.Key and BEWLS2.Key are
				/// unrelated types, so a key from one group cannot be passed where another group's
				/// Key is expected, although both accept a string.
				/// </summary>
				public static class BEWLS1
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BEWLS2
				{
					/// <summary>
					/// The text matches the Description key of every other group, but each value is
					/// a separate object of a separate Key type. Whether two of them compare equal
					/// depends on BaseKey's equality, not on the shared text.
					/// </summary>
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BEWLS3
				{
					public static readonly Key Description = "Description";

					/// <summary>
					/// readonly prevents reassigning the field, but it does not stop changes inside
					/// the AllKey object the field refers to.
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BEWLS4
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					/// <summary>
					/// This class is not sealed, so another class could derive from it. The
					/// implicit operator still returns this Key type, never a derived one.
					/// </summary>
					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				/// <summary>
				/// Unlike BELPIR90, this group is not partial, so these members are all it
				/// contains. It declares the StringKey type but holds no StringKey field.
				/// </summary>
				public static class BEWTEMDIS
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BFWHUM
				{
					/// <summary>
					/// A null string passes through the conversion to the constructor and on to
					/// BaseKey, with no check of its own along the way.
					/// </summary>
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				/// <summary>
				/// BFWLS4 follows the same pattern as BEWLS4 and BOWLS4. Because they are nested in
				/// different classes, the three Key types are distinct, and code must name the
				/// group, e.g. BFWLS4.Description.
				/// </summary>
				public static class BFWLS4
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BFWPIR90
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						/// <summary>
						/// The base constructor runs first. This Key adds no fields, so an instance
						/// carries only what BaseKey stores.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BFWTEMANA
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						/// <summary>
						/// Every AllKey in this document passes the same constant false, so no
						/// group's AllKeys differs from another's in that argument.
						/// </summary>
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BFWTEMDIS
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						/// <summary>
						/// Returns new StringKey(key, null), so str stays unset whenever a string
						/// literal is used in place of a StringKey.
						/// </summary>
						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BFWTEMTHE
				{
					/// <summary>
					/// This is built once, during the class's static initialization. Any exception
					/// thrown from BaseKey here would surface as a TypeInitializationException on
					/// first access to this group.
					/// </summary>
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				/// <summary>
				/// Names containing digits are ordinary identifiers. This group is reached as
				/// Module.Dupline.Simple.BH2SEP230.
				/// </summary>
				public static class BH2SEP230
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BH4D230W2230
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BH4D500W230
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					/// <summary>
					/// Because this nested class is public, code can write BH4D500W230.Key
					/// directly, including as a parameter type, which then accepts string literals
					/// through the conversion.
					/// </summary>
					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BH4RE16A4230
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					/// <summary>
					/// This class is nested in a static class but is not static itself, so
					/// instances can be created with new or by conversion.
					/// </summary>
					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BH4RE16A8230
				{
					public static readonly Key Description = "Description";

					/// <summary>
					/// This object is not shared with BH4RE16A4230's AllKeys; each group keeps its
					/// own instance.
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BH4RO5A2230
				{
					/// <summary>
					/// The initializers here can use Key and AllKey although those types are
					/// declared further down, because the order of nested type declarations does
					/// not matter.
					/// </summary>
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BH4RO5ADC2230
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						/// <summary>
						/// C# looks for user-defined conversions only on the source type, the
						/// target type and their base classes. So this operator applies when the
						/// target is this Key, not BaseKey, and assigning a string to a BaseKey
						/// variable does not use it.
						/// </summary>
						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BH4SSTRI8230
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						/// <summary>
						/// Passing both arguments, e.g. new StringKey("Description", "text"), is
						/// how str gets a value, since the conversion supplies the key alone.
						/// </summary>
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BH6D500W2230
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						/// <summary>
						/// Must stay public and parameterless, because the AllKeys initializer
						/// above creates the instance with new AllKey().
						/// </summary>
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BH8RE20A4230
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						/// <summary>
						/// Passing null for oldResxKey explicitly has the same effect as leaving it
						/// out.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				/// <summary>
				/// BOWHUM matches BFWHUM member for member; only the enclosing class name differs.
				/// </summary>
				public static class BOWHUM
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BOWLS4
				{
					/// <summary>
					/// As a static readonly field, Description cannot be replaced after
					/// initialization, so the key text is fixed by this literal.
					/// </summary>
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BOWPIR90
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				/// <summary>
				/// BOWPIR90A is a separate class, not nested in BOWPIR90, and the two are linked
				/// only by the shared part of their names.
				/// </summary>
				public static class BOWPIR90A
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BOWTEMANA
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						/// <summary>
						/// Both parameters are stored through BaseStringKey. Instances made by
						/// conversion get the key text only.
						/// </summary>
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BOWTEMDIS
				{
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						/// <summary>
						/// No caching takes place; every use of a string where this Key is expected
						/// allocates a new instance.
						/// </summary>
						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
					}

					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false)
						{
						}
					}
				}
				public static class BOWTEMTHE
				{
					/// <summary>
					/// As in the other groups, this value is set once per process when BOWTEMTHE is
					/// first initialized.
					/// </summary>
					public static readonly Key Description = "Description";

					public static readonly AllKey AllKeys = new AllKey();

					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{
						}

						public static implicit operator Key(string key) => new Key(key);
					}

					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base(key, str)
						{
						}

						public static implicit operator StringKey(string key) => new StringKey(key);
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
	}
}
