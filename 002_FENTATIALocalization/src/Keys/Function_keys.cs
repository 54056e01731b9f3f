/*
 * Builds a tree of nested static classes whose static readonly fields are localization key
 * objects, grouped by area (Mail, Modbus, Multigate, Database, Playback, Rollerblind) and then by
 * Actions and Add. Nearly every scope declares its own Key, StringKey and AllKey types deriving
 * from BaseKey, BaseStringKey and AllKeysBase, and an implicit string conversion lets a field be
 * written as a plain literal such as "FromButton". C# resolves a simple type name to the innermost
 * enclosing declaration, so each field takes its own scope's type, and equal strings at different
 * levels become objects of different types. Each static class keeps an AllKeys instance that is
 * built when that class's statics initialize. The two FromContextMenu fields that take a second
 * key argument depend on FromButton being declared above them.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        #region Mail
        public static partial class Mail
        {
            #region Actions
            public static partial class Actions
            {
                public partial class StringKey : BaseStringKey
                {
                    /// <summary>
                    /// Turns a bare string into the Actions-level StringKey nested in Mail, so a
                    /// StringKey field inside Mail.Actions can be initialized with a literal. It
                    /// calls new StringKey(key) with the key alone, so the optional second string
                    /// that the sibling StringKey types accept is never supplied through this path.
                    /// </summary>
                    public static implicit operator StringKey(string key)
                    {
                        // Each conversion allocates a new object, so two fields given the same
                        // literal hold separate instances even when the strings match.
                        return new StringKey(key);
                    }
                }
                /// <summary>
                /// Inside Mail.Actions this AllKey hides Mail.AllKey, because name lookup takes the
                /// innermost declaration first. Code written here that says AllKey gets this type,
                /// not the Mail-level one.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    /// <summary>
                    /// Passes false to AllKeysBase. Every AllKey in this file passes the same
                    /// value, so any difference in behaviour between scopes cannot come from this
                    /// argument.
                    /// </summary>
                    public AllKey() : base(false) { }
                }

            }
            #endregion
            /// <summary>
            /// This is the type the simple name Key denotes inside Mail wherever no nested class
            /// declares a nearer Key.
            /// </summary>
            public class Key : BaseKey
            {
                /// <summary>
                /// Forwards both arguments unchanged to BaseKey. oldResxKey defaults to null, and
                /// that is what every literal-initialized field in this file ends up passing,
                /// because the implicit conversion below calls this constructor with the key alone.
                /// </summary>
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                {
                }
                /// <summary>
                /// Because the conversion is implicit, a statement like Key k = "X" compiles
                /// without a cast and produces new Key("X") with no old key attached. This is what
                /// allows the one-line field declarations used throughout the tree.
                /// </summary>
                public static implicit operator Key(string key)
                {
                    // A null string also converts. The operator does no check and hands null
                    // straight to the constructor, so any handling of it rests with BaseKey.
                    return new Key(key);
                }
            }
            /// <summary>
            /// Carries an optional second string, str, beside the key and hands both to
            /// BaseStringKey. Only a direct constructor call can supply str, because the implicit
            /// conversion passes the key alone.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                /// <summary>
                /// When str is omitted, BaseStringKey receives null for it. For example, new
                /// StringKey("A") forwards ("A", null), and that is the same as what the literal
                /// conversion produces.
                /// </summary>
                public StringKey(string key, string str = null) : base(key, str) { }
                /// <summary>
                /// Mirrors the Key conversion. A string assigned where a Mail.StringKey is expected
                /// becomes new StringKey(thatString), so new StringKey("A") and a field set to "A"
                /// reach the base constructor with identical arguments.
                /// </summary>
                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }
            /// <summary>
            /// Mail's own AllKey type. As everywhere in this file, it adds nothing beyond the fixed
            /// constructor argument.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
        }
        #endregion
        #region Modbus
        /// <summary>
        /// Groups three sub-areas, TcpBridge, RemoteVariable and Bridge. Each of them has a
        /// FunctionType key, an AllKeys instance at every level and an Actions.Add class. At its
        /// own level Modbus adds only AllKeys and its three key types.
        /// </summary>
        public static class Modbus
        {
            /// <summary>
            /// Typed as Modbus.AllKey, which is declared further down; a type name is visible
            /// throughout its class regardless of position. This initializer runs when Modbus's own
            /// statics initialize, and nested classes initialize separately, so reading
            /// Modbus.AllKeys does not by itself build the TcpBridge, RemoteVariable or Bridge
            /// fields.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();
            #region TcpBridge
            /// <summary>
            /// TcpBridge, RemoteVariable and Bridge share the same member names. Only the enclosing
            /// path tells their keys apart; for example, Modbus.TcpBridge.FunctionType and
            /// Modbus.Bridge.FunctionType are separate fields.
            /// </summary>
            public static class TcpBridge
            {
                /// <summary>
                /// The literal converts through TcpBridge.Key's implicit operator, so this field is
                /// a TcpBridge.Key with no old key. RemoteVariable.FunctionType and
                /// Bridge.FunctionType carry the same string but are different types and different
                /// objects.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";
                /// <summary>
                /// Static field initializers run in declaration order, so FunctionType is already
                /// assigned by the time this AllKey is constructed.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
                #region Actions
                /// <summary>
                /// Apart from its own AllKeys, Actions holds no key fields directly. The keys at
                /// this level sit one step deeper, in Add.
                /// </summary>
                public static class Actions
                {
                    /// <summary>
                    /// Typed as TcpBridge.Actions.AllKey rather than TcpBridge.AllKey, because the
                    /// nearer nested declaration wins lookup.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    #region Add
                    /// <summary>
                    /// Add holds the two keys FromButton and FromContextMenu. Both are built from
                    /// literals, so neither is linked to the other.
                    /// </summary>
                    public static class Add
                    {
                        /// <summary>
                        /// Typed as TcpBridge.Actions.Add.Key, the innermost Key in scope. The same
                        /// literal appears in the other Add classes, so at compile time only the
                        /// enclosing type path tells these keys apart.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Built from a plain literal, so its oldResxKey is null. This differs from
                        /// RemoteVariable.Actions.Add.FromContextMenu, which passes FromButton as a
                        /// second argument.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        /// <summary>
                        /// Declared after the two Key fields, so both are assigned before this
                        /// AllKey is created.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        /// <summary>
                        /// Each scope declares its own copy of this Key class. A change to one
                        /// copy's constructor therefore reaches only the fields typed with that
                        /// scope's Key; for example, editing this one touches FromButton and
                        /// FromContextMenu here but not TcpBridge.FunctionType.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// The second parameter is typed BaseKey, so any key from any scope in
                            /// this file can be passed as the old key, not just one of this class's
                            /// own type.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            /// <summary>
                            /// Lets both Add fields above be declared with string literals. Each
                            /// becomes new Key(literal) with a null old key.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }
                        /// <summary>
                        /// The StringKey variant for this Add scope. Its optional str argument
                        /// reaches BaseStringKey only when the constructor is called directly.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }
                        /// <summary>
                        /// AllKey for TcpBridge.Actions.Add; only the AllKeys field in this Add
                        /// uses it.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }

                    }
                    #endregion
                    /// <summary>
                    /// This would be the type of a Key field declared directly in
                    /// TcpBridge.Actions. Inside Add, Add's own Key hides it.
                    /// </summary>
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
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }
                    /// <summary>
                    /// The type of TcpBridge.Actions.AllKeys, which is declared above this class;
                    /// being declared later in the class does not matter for name lookup.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }
                #endregion
                /// <summary>
                /// FunctionType at the top of TcpBridge resolves to this type. It forwards to
                /// BaseKey like every other Key in this file.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    /// <summary>
                    /// Converts "FunctionType" into new Key("FunctionType") when TcpBridge's
                    /// statics initialize.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }
                /// <summary>
                /// AllKey at the TcpBridge level, used only by TcpBridge.AllKeys in this file.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }
            #endregion
            #region RemoteVariable
            /// <summary>
            /// Has the same layout as TcpBridge and Bridge except in Actions.Add, where
            /// FromContextMenu is chained to FromButton.
            /// </summary>
            public static class RemoteVariable
            {
                /// <summary>
                /// Same string as TcpBridge.FunctionType, but typed RemoteVariable.Key and held in
                /// a separate static field.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";
                public static readonly AllKey AllKeys = new AllKey();
                #region Actions
                public static class Actions
                {
                    public static readonly AllKey AllKeys = new AllKey();
                    #region Add
                    /// <summary>
                    /// The keys in this Add are linked. The order of its first two field
                    /// declarations matters, and changing that order changes what BaseKey receives.
                    /// </summary>
                    public static class Add
                    {
                        /// <summary>
                        /// Must stay above FromContextMenu. Static field initializers run in
                        /// textual order, so this line has to assign FromButton before the next
                        /// line reads it.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Calls the Key constructor directly so that FromButton can be passed as
                        /// oldResxKey. BaseKey then receives the key string "FromContextMenu"
                        /// together with the FromButton instance. If the two lines were swapped,
                        /// FromButton would still be null here and the call would reduce to the
                        /// plain-literal form used in TcpBridge and Bridge.
                        /// </summary>
                        public static readonly Key FromContextMenu = new Key("FromContextMenu", FromButton);
                        /// <summary>
                        /// Built after both Key fields, so the chained pair is complete by the time
                        /// this AllKey exists.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        /// <summary>
                        /// Both FromButton and FromContextMenu have this type. This Key derives
                        /// from BaseKey, so FromButton fits the oldResxKey parameter without any
                        /// conversion.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Any BaseKey can be passed as the old key. In this Add class it is
                            /// FromButton, an object of this same type.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            /// <summary>
                            /// Used only for FromButton here. FromContextMenu bypasses this
                            /// operator because it needs the two-argument constructor.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }

                    }
                    #endregion
                    /// <summary>
                    /// The Key type for RemoteVariable.Actions. Within Add it is hidden by Add.Key,
                    /// so neither Add field uses it.
                    /// </summary>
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
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }
                    /// <summary>
                    /// AllKey for RemoteVariable.Actions, used by the AllKeys field at the top of
                    /// that class.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }
                #endregion
                /// <summary>
                /// RemoteVariable.FunctionType is typed with this Key.
                /// </summary>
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
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }
                /// <summary>
                /// Used by RemoteVariable.AllKeys, and constructed after FunctionType because of
                /// declaration order.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }
            #endregion
            /// <summary>
            /// Modbus.Key sits between RemoteVariable and Bridge. Its position has no effect on
            /// lookup, so code at the Modbus level sees this Key whether it appears before or after
            /// the nested classes.
            /// </summary>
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
            /// <summary>
            /// Hands the key and the optional str to BaseStringKey exactly as given. No default
            /// text is substituted here when str is null.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }
                /// <summary>
                /// The string-to-StringKey conversion for the Modbus level; like the others, it
                /// passes only the key.
                /// </summary>
                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }
            /// <summary>
            /// Modbus.AllKeys, declared at the top of Modbus, is of this type.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
            #region Bridge
            /// <summary>
            /// Matches TcpBridge member for member: a FunctionType key, AllKeys at each level, and
            /// an Add class with two literal keys.
            /// </summary>
            public static class Bridge
            {
                /// <summary>
                /// A Bridge.Key built from the literal, so its old key is null.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";
                public static readonly AllKey AllKeys = new AllKey();
                #region Actions
                public static class Actions
                {
                    public static readonly AllKey AllKeys = new AllKey();
                    #region Add
                    public static class Add
                    {
                        /// <summary>
                        /// Bridge.Actions.Add.Key, created through the implicit operator declared a
                        /// few lines below.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Built from a plain literal like TcpBridge's. In this file only
                        /// RemoteVariable and Multigate chain FromContextMenu to FromButton.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        /// <summary>
                        /// Built after the two keys above it, because of declaration order.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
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
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }

                    }
                    #endregion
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
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }
                #endregion
                /// <summary>
                /// The type of Bridge.FunctionType.
                /// </summary>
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
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }
            #endregion
        }
        #endregion
        #region MultiGate Server
        public static partial class Multigate
        {
            /// <summary>
            /// Typed with Multigate's own AllKey, declared lower in this class. It initializes with
            /// Multigate's statics, separately from Multigate.Actions and Multigate.Actions.Add.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();
            #region Actions
            public static class Actions
            {
                /// <summary>
                /// Uses Multigate.Actions.AllKey, the nearest declaration of that name.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
                #region Add
                public static class Add
                {
                    /// <summary>
                    /// Must stay above FromContextMenu. The next line passes it as the old key and
                    /// would receive null if the order were reversed.
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";
                    /// <summary>
                    /// Links the two keys the same way as Modbus.RemoteVariable.Actions.Add.
                    /// BaseKey receives "FromContextMenu" along with the already-built FromButton
                    /// object.
                    /// </summary>
                    public static readonly Key FromContextMenu = new Key("FromContextMenu", FromButton);
                    /// <summary>
                    /// Built after FromButton and FromContextMenu, so both exist when this AllKey
                    /// is created.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    /// <summary>
                    /// Both fields above have this type. The constructor's BaseKey parameter
                    /// accepts FromButton directly.
                    /// </summary>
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
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }
                #endregion
                /// <summary>
                /// Within Add this type is hidden by Add.Key, so the two Add fields are not of this
                /// type.
                /// </summary>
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
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }

            }
            #endregion
            /// <summary>
            /// Multigate-level Key; no Multigate-level Key field appears in this declaration.
            /// </summary>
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
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }
                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }
            /// <summary>
            /// The type of Multigate.AllKeys.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
        }
        #endregion
        #region Database
        /// <summary>
        /// Unlike the other areas, Database.Actions.Add declares no key fields, only AllKeys and
        /// the three key types.
        /// </summary>
        public static class Database
        {
            /// <summary>
            /// Converted through Database.Key. Apart from the AllKeys instances, it is the only
            /// field in the whole Database branch.
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";
            /// <summary>
            /// Initialized after FunctionType, because static initializers follow declaration
            /// order.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();
            #region Actions
            public static class Actions
            {
                public static readonly AllKey AllKeys = new AllKey();
                #region Add
                public static class Add
                {
                    /// <summary>
                    /// The only field in this Add. No Key field comes before it, so nothing else in
                    /// this class is initialized first.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    /// <summary>
                    /// No field in Database.Actions.Add uses this Key type in this file.
                    /// </summary>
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
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }
                #endregion
                /// <summary>
                /// Database.Actions.Key; no field at the Actions level is typed with it.
                /// </summary>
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
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }

            }
            #endregion
            /// <summary>
            /// Database.Key, the target of the FunctionType literal conversion.
            /// </summary>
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
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }
                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }
            /// <summary>
            /// The type of Database.AllKeys.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
        }
        #endregion
        #region Playback / Link Triggering
        /// <summary>
        /// Has the TcpBridge shape: FunctionType, AllKeys at each level, and an Add with two keys,
        /// both built from literals.
        /// </summary>
        public static class Playback
        {
            /// <summary>
            /// Playback.Key, built from "FunctionType" with no old key.
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";
            public static readonly AllKey AllKeys = new AllKey();
            #region Actions
            public static class Actions
            {
                public static readonly AllKey AllKeys = new AllKey();
                #region Add
                public static class Add
                {
                    /// <summary>
                    /// Playback.Actions.Add.Key, created through that class's implicit operator.
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";
                    /// <summary>
                    /// A plain literal, so it is not linked to FromButton.
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";
                    public static readonly AllKey AllKeys = new AllKey();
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
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }
                #endregion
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
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }

            }
            #endregion
            /// <summary>
            /// Playback-level Key used by FunctionType.
            /// </summary>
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
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }
                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }
            /// <summary>
            /// The type of Playback.AllKeys.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
        }
        #endregion
        #region Rollerblind
        public static partial class Rollerblind
        {
            /// <summary>
            /// Rollerblind.AllKeys is typed with the AllKey declared near the end of Rollerblind,
            /// just before the Compatibility region.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();
            #region SimpleCurtain
            /// <summary>
            /// Rollerblind.SimpleCurtain and Rollerblind.Compatibility.SimpleCurtain are separate
            /// types despite the shared name, so callers must use the full path to pick one.
            /// </summary>
            public static class SimpleCurtain
            {
                /// <summary>
                /// The SimpleCurtain.Key instance for this area, built from the literal.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";
                public static readonly AllKey AllKeys = new AllKey();
                #region Actions
                public static class Actions
                {
                    public static readonly AllKey AllKeys = new AllKey();
                    #region Add
                    public static class Add
                    {
                        /// <summary>
                        /// The same literal as in the other Add classes; it is typed by this Add's
                        /// own Key.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        public static readonly AllKey AllKeys = new AllKey();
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
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }

                    }
                    #endregion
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
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }
                #endregion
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
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }
            #endregion
            #region WindowControl
            /// <summary>
            /// Same shape as SimpleCurtain, with its own FunctionType, AllKeys and Actions.Add.
            /// </summary>
            public static class WindowControl
            {
                /// <summary>
                /// A WindowControl.Key, separate from the FunctionType fields of the two curtain
                /// classes.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";
                public static readonly AllKey AllKeys = new AllKey();
                #region Actions
                public static class Actions
                {
                    public static readonly AllKey AllKeys = new AllKey();
                    #region Add
                    public static class Add
                    {
                        /// <summary>
                        /// Both Add keys in WindowControl are plain literals.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        public static readonly AllKey AllKeys = new AllKey();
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
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }

                    }
                    #endregion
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
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }
                #endregion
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
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }
            #endregion
            #region TiltingCurtain
            /// <summary>
            /// Same shape again; its keys are typed with TiltingCurtain's own nested Key types.
            /// </summary>
            public static class TiltingCurtain
            {
                /// <summary>
                /// A TiltingCurtain.Key built through the implicit operator.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";
                public static readonly AllKey AllKeys = new AllKey();
                #region Actions
                public static class Actions
                {
                    public static readonly AllKey AllKeys = new AllKey();
                    #region Add
                    public static class Add
                    {
                        /// <summary>
                        /// Built from a literal, so its old key is null.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        public static readonly AllKey AllKeys = new AllKey();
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
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }

                    }
                    #endregion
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
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }

                }
                #endregion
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
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }
            #endregion
            /// <summary>
            /// Rollerblind.Key is what an unqualified Key means inside Rollerblind wherever no
            /// nearer nested Key is declared.
            /// </summary>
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
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }
                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }
            /// <summary>
            /// The type of Rollerblind.AllKeys, declared at the top of the class.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
            #region Compatibility V1
            public static partial class Compatibility
            {
                #region SimpleCurtain
                public static partial class SimpleCurtain
                {
                    /// <summary>
                    /// Same string as Rollerblind.SimpleCurtain.FunctionType but on a separate
                    /// path, so reaching it through Compatibility and through the plain
                    /// SimpleCurtain class gives different objects.
                    /// </summary>
                    public static readonly Key FunctionType = "FunctionType";
                    /// <summary>
                    /// Initialized after FunctionType within Compatibility.SimpleCurtain, following
                    /// declaration order.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    #region Actions
                    public static partial class Actions
                    {
                        /// <summary>
                        /// Built when Compatibility.SimpleCurtain.Actions initializes its statics,
                        /// separately from the Add class nested inside it.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        #region Add
                        public static class Add
                        {
                            /// <summary>
                            /// Typed as this Add's Key, the innermost one in scope.
                            /// </summary>
                            public static readonly Key FromButton = "FromButton";
                            /// <summary>
                            /// A plain literal like the non-Compatibility SimpleCurtain's, so no
                            /// old key is attached.
                            /// </summary>
                            public static readonly Key FromContextMenu = "FromContextMenu";
                            /// <summary>
                            /// Created after both Add keys.
                            /// </summary>
                            public static readonly AllKey AllKeys = new AllKey();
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
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null) : base(key, str) { }
                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }
                            public class AllKey : AllKeysBase
                            {
                                public AllKey() : base(false) { }
                            }

                        }
                        #endregion
                        /// <summary>
                        /// Inside Add, this Key is hidden by Add.Key, so FromButton and
                        /// FromContextMenu above are Add.Key values, not this type.
                        /// </summary>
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
                        public partial class StringKey : BaseStringKey
                        {
                            /// <summary>
                            /// Forwards key and the optional str to BaseStringKey. With str
                            /// omitted, BaseStringKey receives null for it; for example, new
                            /// StringKey("A") forwards ("A", null).
                            /// </summary>
                            public StringKey(string key, string str = null) : base(key, str) { }
                        }

                    }
                    #endregion
                }
                #endregion
            }
            #endregion
        }
        #endregion
    }
}
