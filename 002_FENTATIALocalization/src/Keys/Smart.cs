/*
 * Defines typed localization keys as nested static classes under Module.Dupline.Smart, and each
 * class declares its own Key, StringKey and AllKey types. Keys are made from strings through each
 * class's implicit string conversion, so a field such as Description is built by calling that
 * class's nested Key constructor with the given text and a null old resource key. Except for
 * B5XPIR90U, every class directly under Smart holds one Description key and an AllKeys instance of
 * its AllKey. SB2DALIT8230 also holds DiagMaster and DiagModule, which have ten diagnostic keys
 * each. Static initializers run in the order written, so in each class the keys exist before its
 * AllKeys object is built.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Module
    {
        public static partial class Dupline
        {
            public static partial class Smart
            {
                public static partial class B5XPIR90U
                {
                    /// <summary>
                    /// Unlike each of its sibling classes below, B5XPIR90U has no Description or
                    /// AllKeys field here, only its three types. Key is the BaseKey subtype whose
                    /// only additions are a forwarding constructor and a string conversion.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        /// <summary>
                        /// Both arguments go to BaseKey unchanged. oldResxKey defaults to null, and
                        /// null is the only value the string conversion below ever supplies.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        /// <summary>
                        /// Lets a plain string stand wherever this Key is expected: "Foo" becomes
                        /// new Key("Foo") with oldResxKey null. The global:: path pins the target
                        /// to this exact nested class, because many classes in this file declare a
                        /// type named Key. A null string is handed to the constructor as it is.
                        /// </summary>
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.B5XPIR90U.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.B5XPIR90U.Key(key);
                    }

                    /// <summary>
                    /// StringKey mirrors Key, but it derives from BaseStringKey and takes an
                    /// optional str where Key takes an earlier key.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        /// <summary>
                        /// key and str are passed to BaseStringKey unchanged, and str defaults to
                        /// null.
                        /// </summary>
                        public StringKey(string key, string str = null) : base(key, str) { }
                        /// <summary>
                        /// Converting a string gives new StringKey(key) with str left null, so a
                        /// StringKey carrying str text has to be built with the constructor. No
                        /// field in this file is typed StringKey.
                        /// </summary>
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.B5XPIR90U.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.B5XPIR90U.StringKey(key);
                    }

                    /// <summary>
                    /// This AllKey, like every AllKey in this file, adds nothing to AllKeysBase
                    /// except a parameterless constructor.
                    /// </summary>
                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        /// <summary>
                        /// The false passed to AllKeysBase is fixed, and callers cannot choose it.
                        /// Every AllKey in this file passes the same constant.
                        /// </summary>
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BACCKEYPADDCU sets the layout that every class after it repeats: one Description
                /// key, one AllKeys instance, and its own Key, StringKey and AllKey types. Because
                /// each class nests its own Key, the Description fields of different classes have
                /// different types even though they share the same text.
                /// </summary>
                public static class BACCKEYPADDCU
                {
                    /// <summary>
                    /// The explicit cast runs this class's implicit string operator, so the field
                    /// holds new Key("Description") with no old resource key. The text is the same
                    /// "Description" in every sibling class, and nothing in this file prefixes it
                    /// with the class name.
                    /// </summary>
                    public static readonly Key Description = (Key) "Description";

                    /// <summary>
                    /// Initialized after Description because static field initializers run from top
                    /// to bottom. Putting this field above Description would build AllKey while
                    /// Description is still null. The fully qualified name resolves to this class's
                    /// own AllKey.
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BACCKEYPADDCU.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BACCKEYPADDCU.AllKey();

                    /// <summary>
                    /// Inside BACCKEYPADDCU, the unqualified Key finds this nested type first,
                    /// before any type of that name in an outer scope.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        /// <summary>
                        /// The cast on Description can use this operator because its target is this
                        /// nested Key. A user-defined conversion is only considered when the source
                        /// or target type declares it.
                        /// </summary>
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BACCKEYPADDCU.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BACCKEYPADDCU.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        /// <summary>
                        /// key and str go to BaseStringKey unchanged, exactly as in the other
                        /// StringKey types.
                        /// </summary>
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BACCKEYPADDCU.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BACCKEYPADDCU.StringKey(key);
                    }

                    /// <summary>
                    /// This class's AllKeys field is typed by this AllKey, which is a distinct type
                    /// from every other class's AllKey.
                    /// </summary>
                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BDAINVOLU repeats the BACCKEYPADDCU layout. Its Key type differs from every
                /// other class's Key, so BDAINVOLU.Description cannot be assigned to a field typed
                /// for another class's Key without a cast to BaseKey.
                /// </summary>
                public static class BDAINVOLU
                {
                    /// <summary>
                    /// The class is static and cannot be instantiated, so this key is read as
                    /// BDAINVOLU.Description.
                    /// </summary>
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BDAINVOLU.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BDAINVOLU.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDAINVOLU.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDAINVOLU.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDAINVOLU.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDAINVOLU.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BDARE13AU has the same members as its siblings: Description, AllKeys and its
                /// three nested types.
                /// </summary>
                public static class BDARE13AU
                {
                    /// <summary>
                    /// Each string conversion builds a new Key object. This field is the single
                    /// shared instance for the class, and converting "Description" again elsewhere
                    /// gives a separate object.
                    /// </summary>
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BDARE13AU.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BDARE13AU.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDARE13AU.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDARE13AU.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDARE13AU.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDARE13AU.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BDBINCON4U and BDBINCON8U, which comes next, are separate classes. Their
                /// Description keys have the same text but different types.
                /// </summary>
                public static class BDBINCON4U
                {
                    public static readonly Key Description = (Key) "Description";

                    /// <summary>
                    /// Because there is no static constructor, the runtime may run these
                    /// initializers at any point before a static field is first accessed. It still
                    /// runs them in the written order.
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBINCON4U.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBINCON4U.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBINCON4U.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBINCON4U.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBINCON4U.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBINCON4U.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BDBINCON8U repeats the shared layout with its own Key, StringKey and AllKey
                /// types.
                /// </summary>
                public static class BDBINCON8U
                {
                    /// <summary>
                    /// The cast could be left out, since the operator is implicit. Either way the
                    /// same constructor call results.
                    /// </summary>
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBINCON8U.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBINCON8U.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBINCON8U.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBINCON8U.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBINCON8U.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBINCON8U.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BDBIOCP8AU and BDBIOCP8U, which follows, are distinct classes whose nested types
                /// never convert into one another.
                /// </summary>
                public static class BDBIOCP8AU
                {
                    public static readonly Key Description = (Key) "Description";

                    /// <summary>
                    /// static readonly means this reference cannot be reassigned once the type's
                    /// initializers have run.
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBIOCP8AU.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBIOCP8AU.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBIOCP8AU.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBIOCP8AU.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBIOCP8AU.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBIOCP8AU.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BDBIOCP8U follows the same pattern as its siblings, with a Description key and
                /// an AllKeys object.
                /// </summary>
                public static class BDBIOCP8U
                {
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBIOCP8U.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBIOCP8U.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBIOCP8U.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBIOCP8U.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBIOCP8U.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDBIOCP8U.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BDDINCON4U declares the same five members as its siblings: two fields and three
                /// nested types.
                /// </summary>
                public static class BDDINCON4U
                {
                    /// <summary>
                    /// The field is read-only, so it keeps the object built here, a Key with text
                    /// "Description" and a null old resource key.
                    /// </summary>
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BDDINCON4U.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BDDINCON4U.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDDINCON4U.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDDINCON4U.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDDINCON4U.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BDDINCON4U.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BEWLS1U through BEWLS4U are four separate classes that are identical except for
                /// their names. Each has its own Key type.
                /// </summary>
                public static class BEWLS1U
                {
                    /// <summary>
                    /// As in every sibling, the key text is the literal "Description", whatever the
                    /// class name.
                    /// </summary>
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS1U.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS1U.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS1U.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS1U.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS1U.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS1U.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BEWLS2U has the same layout, so its Description is a BEWLS2U.Key.
                /// </summary>
                public static class BEWLS2U
                {
                    public static readonly Key Description = (Key) "Description";

                    /// <summary>
                    /// The AllKey built here passes false to AllKeysBase, like every other AllKey.
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS2U.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS2U.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS2U.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS2U.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS2U.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS2U.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BEWLS3U mirrors BEWLS1U and BEWLS2U member for member.
                /// </summary>
                public static class BEWLS3U
                {
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS3U.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS3U.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS3U.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS3U.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS3U.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS3U.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BEWLS4U is the last of the four BEWLS classes and has the same two fields and
                /// three nested types.
                /// </summary>
                public static class BEWLS4U
                {
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS4U.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS4U.AllKey();

                    /// <summary>
                    /// The nested Key is public, so code outside the class can build more BEWLS4U
                    /// keys by calling the constructor or converting a string.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS4U.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS4U.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS4U.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BEWLS4U.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BSBPIR90U shares the layout. Its Key type is unrelated to B5XPIR90U.Key apart
                /// from their common BaseKey base.
                /// </summary>
                public static class BSBPIR90U
                {
                    /// <summary>
                    /// The string conversion leaves no way to set oldResxKey, so this key always
                    /// has none.
                    /// </summary>
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BSBPIR90U.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BSBPIR90U.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSBPIR90U.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSBPIR90U.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSBPIR90U.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSBPIR90U.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BSDPIR90U is another single-key class with a Description key and an AllKeys
                /// object.
                /// </summary>
                public static class BSDPIR90U
                {
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BSDPIR90U.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BSDPIR90U.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSDPIR90U.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSDPIR90U.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSDPIR90U.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSDPIR90U.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BSFWATU has the same five members as its siblings.
                /// </summary>
                public static class BSFWATU
                {
                    public static readonly Key Description = (Key) "Description";

                    /// <summary>
                    /// The fully qualified AllKey name pins this field to BSFWATU's own AllKey.
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BSFWATU.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BSFWATU.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSFWATU.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSFWATU.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSFWATU.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSFWATU.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BSGSMOAU and BSGSMOU, which follows, are separate classes whose Description keys
                /// differ in type but not in text.
                /// </summary>
                public static class BSGSMOAU
                {
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BSGSMOAU.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BSGSMOAU.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSGSMOAU.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSGSMOAU.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSGSMOAU.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSGSMOAU.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BSGSMOU has the shared layout: Description first, then AllKeys.
                /// </summary>
                public static class BSGSMOU
                {
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BSGSMOU.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BSGSMOU.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSGSMOU.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSGSMOU.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSGSMOU.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSGSMOU.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BSHLUXU repeats the layout with its own nested types.
                /// </summary>
                public static class BSHLUXU
                {
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BSHLUXU.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BSHLUXU.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSHLUXU.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSHLUXU.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSHLUXU.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSHLUXU.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BSITEMANAU and BSITEMANBU, which follows, are separate classes, each with its
                /// own Description key and AllKeys object.
                /// </summary>
                public static class BSITEMANAU
                {
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BSITEMANAU.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BSITEMANAU.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSITEMANAU.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSITEMANAU.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSITEMANAU.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSITEMANAU.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BSITEMANBU matches BSITEMANAU member for member, but none of its types is shared
                /// with it.
                /// </summary>
                public static class BSITEMANBU
                {
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BSITEMANBU.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BSITEMANBU.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSITEMANBU.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSITEMANBU.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSITEMANBU.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSITEMANBU.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BSNANEU follows the same pattern: one Description key, then AllKeys.
                /// </summary>
                public static class BSNANEU
                {
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BSNANEU.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BSNANEU.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSNANEU.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSNANEU.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSNANEU.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSNANEU.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// BSPPIR90xU includes a lowercase x in its name, and its fully qualified type
                /// names are written with that same spelling.
                /// </summary>
                public static class BSPPIR90xU
                {
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.BSPPIR90xU.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.BSPPIR90xU.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        /// <summary>
                        /// The global:: path here spells BSPPIR90xU exactly, which is needed for
                        /// the operator to target this class's Key.
                        /// </summary>
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSPPIR90xU.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSPPIR90xU.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSPPIR90xU.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.BSPPIR90xU.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// SB2DALI230 is the last class with only the plain layout. SB2DALIT8230, which
                /// follows, adds two nested groups of keys.
                /// </summary>
                public static class SB2DALI230
                {
                    /// <summary>
                    /// Like its siblings, SB2DALI230 has the single Description key with the text
                    /// "Description".
                    /// </summary>
                    public static readonly Key Description = (Key) "Description";

                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.SB2DALI230.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.SB2DALI230.AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.SB2DALI230.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.SB2DALI230.Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.SB2DALI230.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.SB2DALI230.StringKey(key);
                    }

                    public class AllKey : FENTATIA.Localization.AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                public static partial class SB2DALIT8230
                {
                    /// <summary>
                    /// DiagMaster's nested Key is out of scope in its enclosing class, so the Key
                    /// used here is not DiagMaster.Key. It names a type found by looking outward
                    /// from SB2DALIT8230.
                    /// </summary>
                    public static readonly Key Description = (Key) "Description";

                    /// <summary>
                    /// This field is fully qualified as SB2DALIT8230.AllKey, a type distinct from
                    /// DiagMaster.AllKey. It is built after Description.
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.AllKey AllKeys =
                        new FENTATIA.Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.AllKey();

                    /// <summary>
                    /// DiagMaster holds ten diagnostic keys under its own Key type. All ten are
                    /// declared before AllKeys, so they all exist when AllKeys is built.
                    /// </summary>
                    public static class DiagMaster
                    {
                        /// <summary>
                        /// In DiagMaster each field's text equals its name; this one becomes new
                        /// Key("AtLeastOneModuleFailure") through the nested string operator.
                        /// </summary>
                        public static readonly Key AtLeastOneModuleFailure = (Key) "AtLeastOneModuleFailure";

                        public static readonly Key AtLeastOneLampFailure = (Key) "AtLeastOneLampFailure";

                        public static readonly Key AtLeastOneConflict = (Key) "AtLeastOneConflict";

                        public static readonly Key AtLeastOneModuleDoesntReplay = (Key) "AtLeastOneModuleDoesntReplay";

                        /// <summary>
                        /// DiagModule has a field with the same name and text. The two are separate
                        /// objects of different Key types.
                        /// </summary>
                        public static readonly Key NoAnswersFromAllDevices = (Key) "NoAnswersFromAllDevices";

                        public static readonly Key DaliBusShortCircuited = (Key) "DaliBusShortCircuited";

                        /// <summary>
                        /// The text is "VdaliBusLow" with a lowercase d, while DiagModule's
                        /// matching field uses "VDaliBusLow", so the two strings differ under
                        /// ordinal comparison.
                        /// </summary>
                        public static readonly Key VdaliBusLow = (Key) "VdaliBusLow";

                        public static readonly Key MasterInternalPowerSupplyLow = (Key) "MasterInternalPowerSupplyLow";

                        /// <summary>
                        /// NotAvailable and NoError, which follows, also appear in DiagModule with
                        /// the same text.
                        /// </summary>
                        public static readonly Key NotAvailable = (Key) "NotAvailable";

                        public static readonly Key NoError = (Key) "NoError";

                        /// <summary>
                        /// The unqualified AllKey resolves to DiagMaster's nested AllKey, because a
                        /// class's own nested types are searched first. It is initialized after all
                        /// ten keys.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// This Key is the type of DiagMaster's ten fields. Code in the enclosing
                        /// SB2DALIT8230 must write DiagMaster.Key to reach it.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            /// <summary>
                            /// The operator targets DiagMaster.Key, the one-level-deeper path, so
                            /// the casts on the ten fields above use it and not any outer Key's
                            /// conversion.
                            /// </summary>
                            public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.Key(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.Key(key);
                        }

                        /// <summary>
                        /// DiagMaster's StringKey, like every StringKey in this file, takes an
                        /// optional str that the string conversion leaves null.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator global::FENTATIA.Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.StringKey(string key) => new global::FENTATIA.Localization.Keys.Module.Dupline.Smart.SB2DALIT8230.DiagMaster.StringKey(key);
                        }

                        /// <summary>
                        /// DiagMaster's AllKey passes the same fixed false to AllKeysBase as every
                        /// other AllKey.
                        /// </summary>
                        public class AllKey : FENTATIA.Localization.AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }
                    }

                    public static partial class DiagModule
                    {
                        /// <summary>
                        /// DiagMaster's nested types are not in scope in this sibling class, so
                        /// ModuleFailure is not a DiagMaster.Key even where the texts of the two
                        /// classes overlap. As in DiagMaster, each field's text equals its name.
                        /// </summary>
                        public static readonly Key ModuleFailure = (Key) "ModuleFailure";

                        public static readonly Key ModuleLampFailure = (Key) "ModuleLampFailure";

                        public static readonly Key ModuleReplaysWithIncorrectFrame = (Key) "ModuleReplaysWithIncorrectFrame";

                        public static readonly Key ModuleDoesntReplay = (Key) "ModuleDoesntReplay";

                        /// <summary>
                        /// This has the same text as DiagMaster.NoAnswersFromAllDevices but is a
                        /// separate object. DaliBusShortCircuited, MasterInternalPowerSupplyLow,
                        /// NotAvailable and NoError match DiagMaster the same way.
                        /// </summary>
                        public static readonly Key NoAnswersFromAllDevices = (Key) "NoAnswersFromAllDevices";

                        public static readonly Key DaliBusShortCircuited = (Key) "DaliBusShortCircuited";

                        /// <summary>
                        /// "VDaliBusLow" has an uppercase D, unlike DiagMaster's "VdaliBusLow", so
                        /// the two texts are different strings.
                        /// </summary>
                        public static readonly Key VDaliBusLow = (Key) "VDaliBusLow";

                        public static readonly Key MasterInternalPowerSupplyLow = (Key) "MasterInternalPowerSupplyLow";

                        public static readonly Key NotAvailable = (Key) "NotAvailable";

                        public static readonly Key NoError = (Key) "NoError";

                        /// <summary>
                        /// Built after all ten DiagModule keys because initializers run in order.
                        /// The AllKey named here is not DiagMaster.AllKey, which is out of scope.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                    }
                }
            }
        }
    }
}
