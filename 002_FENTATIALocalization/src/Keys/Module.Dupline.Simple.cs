/*
 * Declares a nested hierarchy of static classes under Module.Dupline, split into Simple and Smart.
 * Each leaf class holds a Description key and an AllKeys object. Each leaf also declares its own
 * Key, StringKey and AllKey types, which derive from BaseKey, BaseStringKey and AllKeysBase and
 * add only constructors and implicit conversions from string, so fields can be written as plain
 * string literals. Every field is static readonly and is created by the runtime's type initializer
 * for its own class, at or before the first access to one of that class's static fields. The
 * classes are partial, so other declarations can add members to them.
 */
namespace FENTATIA.Localization.Keys;

public static partial class Module
{
    public static partial class Dupline
    {
        public static partial class Simple
        {
            /// <summary>
            /// Leaf group under Simple. Like each sibling below, it declares its own Key, StringKey
            /// and AllKey, so its fields are typed to these nested classes and not to the
            /// Simple-level types near the end of Simple.
            /// </summary>
            public static class BPCINCON2
            {
                /// <summary>
                /// Name lookup finds BPCINCON2.Key before any outer Key, so this literal goes
                /// through that class's implicit operator and becomes new Key("Description", null).
                /// Every sibling uses the same literal, so the string alone does not tell the
                /// groups apart; only the declaring class and its Key type differ.
                /// </summary>
                public static readonly Key Description = "Description";
                /// <summary>
                /// Static field initializers run in textual order, so Description already holds its
                /// Key when this AllKey constructor runs. Moving this line above Description would
                /// reverse that order.
                /// </summary>
                public static readonly AllKey AllKeys = new();

                /// <summary>
                /// Subclass of BaseKey that adds only a constructor and a string conversion; any
                /// behaviour of a key comes from BaseKey.
                /// </summary>
                public class Key : BaseKey
                {
                    /// <summary>
                    /// Both arguments reach BaseKey unchanged. oldResxKey defaults to null, which
                    /// is also what every key created through the implicit operator gets.
                    /// </summary>
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    /// <summary>
                    /// Target-typed new turns a string into a Key with no old resx key, which is
                    /// what allows the field initializer above to be a bare literal. A null string
                    /// is handed to BaseKey as it is.
                    /// </summary>
                    public static implicit operator Key(string key) => new(key);
                }

                /// <summary>
                /// Counterpart of Key built on BaseStringKey, with an optional second string
                /// instead of an old key.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    /// <summary>
                    /// Forwards key and str to BaseStringKey. In the one-argument form, str is
                    /// null.
                    /// </summary>
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    /// <summary>
                    /// Converts a literal such as "Name" into new StringKey("Name", null); to pass
                    /// a second string, call the constructor directly.
                    /// </summary>
                    public static implicit operator StringKey(string key) => new(key);
                }

                /// <summary>
                /// Companion type derived from AllKeysBase. Because it is nested per class, each
                /// group's AllKeys field has a distinct type.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    /// <summary>
                    /// Always passes false to AllKeysBase. The parameterless signature is what lets
                    /// the AllKeys field initializer use new().
                    /// </summary>
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same shape as BPCINCON2, but BPCINCON2A.Key and BPCINCON2.Key are unrelated classes
            /// that share only BaseKey, so a value of one cannot be assigned to a field typed as
            /// the other.
            /// </summary>
            public static class BPCINCON2A
            {
                /// <summary>
                /// Built by this class's own type initializer. Initializing BPCINCON2A does not
                /// initialize BPCINCON2 or any other sibling, since each nested class is a separate
                /// type.
                /// </summary>
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// To add a key to this group, add another static readonly Key field initialized from a
            /// string literal.
            /// </summary>
            public static class BSAIND
            {
                /// <summary>
                /// A field written as Key Title = "Title" would call BaseKey with ("Title", null),
                /// just as this line does with "Description".
                /// </summary>
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Shares no types or fields with BSAIND despite the similar name; each class owns a
            /// separate Description instance.
            /// </summary>
            public static class BSAINDA
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                /// <summary>
                /// The implicit operator always passes null, so a key that must carry an old resx
                /// key has to call this constructor explicitly, for example new Key("Description",
                /// previousKey).
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Its AllKeys is a BSBPIR90.AllKey, a type distinct from every other group's AllKey,
            /// even though all of them pass the same false to AllKeysBase.
            /// </summary>
            public static class BSBPIR90
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                /// <summary>
                /// new StringKey("Name", "Text") forwards ("Name", "Text") to BaseStringKey, while
                /// converting the string "Name" forwards ("Name", null).
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Because each field's type is nested in its class, a BSDPIR90.Key can only come from
            /// this class's fields, its constructor or its implicit operator.
            /// </summary>
            public static class BSDPIR90
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Kept as a separate class from BSDPIR90, with its own Description and AllKeys
            /// objects.
            /// </summary>
            public static class BSDPIR90A
            {
                /// <summary>
                /// Each initializer calls new, so this field and BSDPIR90.Description refer to two
                /// different objects; any value equality between them depends on BaseKey.
                /// </summary>
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Leaf group with the standard layout: one Description key, one AllKeys object and the
            /// three nested wrapper types.
            /// </summary>
            public static class BSEMAG
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Its members are independent of BSEMAG's; changing one class's key strings does not
            /// affect the other.
            /// </summary>
            public static class BSEMAGA
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout; the Description literal is converted by BSFWAT.Key, not by the
            /// Simple-level Key.
            /// </summary>
            public static class BSFWAT
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout as the groups above; its AllKeys is created right after Description when
            /// the type initializer runs.
            /// </summary>
            public static class BSGSMO
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Independent group next to BSGSMO, with its own nested types and separately
            /// constructed fields.
            /// </summary>
            public static class BSGSMOA
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout. The field types are BSHLUXA.Key and BSHLUXA.AllKey, found first by name
            /// lookup inside this class.
            /// </summary>
            public static class BSHLUXA
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Holds its own Description and AllKeys; nothing is shared with BSHLUXA beyond the
            /// common base classes.
            /// </summary>
            public static class BSHLUXB
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout as the other Simple leaves.
            /// </summary>
            public static class BSITEMANA
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout; reading BSKMAG.Description returns the Key built from "Description" the
            /// first time the class was initialized, and the same object on every later read, since
            /// the field is readonly.
            /// </summary>
            public static class BSKMAG
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout; a readonly field cannot be reassigned after initialization, so callers
            /// always see the one Key created here.
            /// </summary>
            public static class BSMCAPSTD1
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout as its siblings.
            /// </summary>
            public static class BSNANE
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout; its StringKey type can hold keys that also carry a second string for
            /// BaseStringKey.
            /// </summary>
            public static class BSPPIR90
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Separate from BSPPIR90 in the same way as the other paired names, with distinct
            /// nested types.
            /// </summary>
            public static class BSPPIR90A
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout as the other leaves in Simple.
            /// </summary>
            public static class BSQPIR360
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Leaf group whose name is used as it stands; its members follow the same pattern as
            /// the lettered groups.
            /// </summary>
            public static class G34396470230
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout, with its own Key, StringKey and AllKey.
            /// </summary>
            public static class G42484134
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout; its Description is a G43111120.Key.
            /// </summary>
            public static class G43111120
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Last leaf group under Simple, with the same three nested types and two fields.
            /// </summary>
            public static class SH2D500W230
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Simple's own Key type. Inside a leaf it is shadowed by that leaf's Key, so it
            /// applies only where no nearer Key is declared.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                public static implicit operator Key(string key) => new(key);
            }

            /// <summary>
            /// Simple-level StringKey, with the same forwarding to BaseStringKey as the leaf
            /// versions.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string? str = null) : base(key, str) { }
                public static implicit operator StringKey(string key) => new(key);
            }

            /// <summary>
            /// Simple-level AllKey, which also passes false to AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
        }

        public static partial class Smart
        {
            /// <summary>
            /// Smart's own AllKeys. The AllKey type named here is whichever one name lookup finds
            /// first from Smart outward. Initializing Smart does not initialize nested classes such
            /// as SBB4I.
            /// </summary>
            public static readonly AllKey AllKeys = new();

            /// <summary>
            /// First group under Smart. It has the same layout as the Simple groups, and its nested
            /// types are independent of theirs.
            /// </summary>
            public static class SBB4I
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout as SBB4I.
            /// </summary>
            public static class B4XLS4U
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout; its fields are typed to B4XPIR90U.Key and B4XPIR90U.AllKey.
            /// </summary>
            public static class B4XPIR90U
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Same layout as B4XLS4U but with separate types and instances.
            /// </summary>
            public static class B5XLS4U
            {
                public static readonly Key Description = "Description";
                public static readonly AllKey AllKeys = new();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey? oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string? str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            public static partial class B5XPIR90U
            {
                /// <summary>
                /// Unlike its siblings, this partial class declares no Key or AllKey in this body,
                /// so these names resolve by ordinary lookup: first among the members of all of
                /// this class's partial parts, then outward through Smart, Dupline and Module.
                /// </summary>
                public static readonly Key Description = "Description";
                /// <summary>
                /// Initialized after Description, as in the other groups, with new() creating an
                /// instance of whichever AllKey that lookup selects.
                /// </summary>
                public static readonly AllKey AllKeys = new();
            }
        }
    }
}
