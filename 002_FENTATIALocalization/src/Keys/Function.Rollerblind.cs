/*
 * Declares a tree of nested static classes that gives each function area its own strongly typed
 * localization keys. The areas are rollerblind window control, scheduler, the sequence variants,
 * SMS, system, and the temperature zones, plus the Actions and Actions.Add sub-scopes inside each.
 * Nearly every scope repeats the same trio: a Key deriving from BaseKey, a StringKey deriving from
 * BaseStringKey, and an AllKey deriving from AllKeysBase, alongside static readonly fields holding
 * key instances. String literals become keys through each class's implicit conversion, so
 * FunctionType = "FunctionType" runs new Key("FunctionType") with no oldResxKey. C# resolves a
 * simple name such as Key to the innermost enclosing class that declares it, so the same literal
 * yields a different type in each scope. Static initializers run in textual order within a class,
 * which matters where one key is built from another.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Rollerblind
        {
            public static partial class Compatibility
            {
                public static partial class SimpleCurtain
                {
                    public static partial class Actions
                    {
                        public partial class StringKey : BaseStringKey
                        {
                            
                            /// <summary>
                            /// Lets a string be used wherever this StringKey is expected. The
                            /// operator does no null check of its own and hands the string straight
                            /// to the one-argument constructor. Each conversion builds a new
                            /// object, so converting the same literal twice gives two distinct
                            /// references.
                            /// </summary>
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Every AllKey constructor in this file passes false to AllKeysBase, so
                        /// the flag never varies between scopes here; this one is the
                        /// SimpleCurtain.Actions variant.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Key type for the SimpleCurtain scope. Inside SimpleCurtain and its Actions
                    /// class, a bare Key resolves here because Actions declares no Key of its own.
                    /// </summary>
                    public class Key : BaseKey
                    {

                        /// <summary>
                        /// Forwards both arguments to BaseKey unchanged and keeps no state of its
                        /// own; oldResxKey may be omitted, in which case null is passed.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        
                        /// <summary>
                        /// Makes field initializers like Name = "Name" compile. Because only the
                        /// key string is supplied, the resulting key always has a null oldResxKey;
                        /// to set one, call the constructor explicitly.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// StringKey for the SimpleCurtain scope, distinct from the partial
                    /// SimpleCurtain.Actions.StringKey above even though both share a name and base
                    /// class.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {

                        /// <summary>
                        /// The optional str is forwarded with the key to BaseStringKey; omitting it
                        /// passes null.
                        /// </summary>
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        
                        /// <summary>
                        /// Conversion from a string supplies only the key, so str is null for every
                        /// StringKey created by assignment from a literal.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// AllKey for SimpleCurtain itself; the AllKey nested in SimpleCurtain.Actions
                    /// is a separate type despite the identical constructor.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Window control scope under Rollerblind.Compatibility. Within it, Key, StringKey
                /// and AllKey resolve to the classes declared at the bottom of this class, not to
                /// SimpleCurtain's versions.
                /// </summary>
                public static class WindowControl
                {
                    /// <summary>
                    /// Converted through WindowControl.Key's operator, so this is new
                    /// WindowControl.Key("FunctionType", null). The same literal appears in many
                    /// other scopes, but each produces a sibling type. Since the only conversions
                    /// declared here start from string, one scope's FunctionType cannot be assigned
                    /// to another scope's Key field.
                    /// </summary>
                    public static readonly Key FunctionType = "FunctionType";

                    /// <summary>
                    /// One AllKey object per scope, created when this class's static fields are
                    /// initialized. WindowControl.AllKeys, WindowControl.Actions.AllKeys and
                    /// WindowControl.Actions.Add.AllKeys are three separate objects of three
                    /// different types.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Sub-scope for action keys. Its own Key, StringKey and AllKey shadow
                    /// WindowControl's inside it, and the actual key fields live one level deeper
                    /// in Add.
                    /// </summary>
                    public static class Actions
                    {
                        #region Add

                        /// <summary>
                        /// Innermost scope; its nested classes shadow both Actions' and
                        /// WindowControl's classes of the same names for every field declared in
                        /// Add.
                        /// </summary>
                        public static class Add
                        {
                            /// <summary>
                            /// Here Key means Add.Key, so the literal becomes new
                            /// Add.Key("FromButton") even though two enclosing classes also declare
                            /// a Key.
                            /// </summary>
                            public static readonly Key FromButton = "FromButton";
                            /// <summary>
                            /// Neither FromButton nor FromContextMenu is passed to the other as
                            /// oldResxKey, unlike Temperature.System.Actions.Add, so swapping these
                            /// two lines changes nothing.
                            /// </summary>
                            public static readonly Key FromContextMenu = "FromContextMenu";

                            /// <summary>
                            /// Resolves to Add.AllKey, the innermost AllKey, giving the Add scope
                            /// its own instance separate from Actions.AllKeys.
                            /// </summary>
                            public static readonly AllKey AllKeys = new AllKey();


                            /// <summary>
                            /// Key type that both Add fields above are converted to; moving a field
                            /// out of Add would silently change its type to the enclosing scope's
                            /// Key.
                            /// </summary>
                            public class Key : BaseKey
                            {

                                /// <summary>
                                /// Pass-through constructor: the key name and optional oldResxKey
                                /// go unchanged to BaseKey.
                                /// </summary>
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                                {
                                }
                                
                                
                                /// <summary>
                                /// Drives the string initializers of FromButton and
                                /// FromContextMenu; each call allocates a fresh Add.Key with a null
                                /// oldResxKey.
                                /// </summary>
                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }                

                            /// <summary>
                            /// StringKey for the Add scope, taking an optional str alongside the
                            /// key.
                            /// </summary>
                            public class StringKey : BaseStringKey
                            {

                                public StringKey(string key, string str = null) : base(key, str)
                                {
                                }
                                
                                
                                /// <summary>
                                /// Conversion from a string fills only the key; str stays null.
                                /// </summary>
                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            /// <summary>
                            /// The false passed to AllKeysBase matches every other AllKey in this
                            /// file.
                            /// </summary>
                            public class AllKey : AllKeysBase
                            {
                                public AllKey() : base(false)
                                {
                                }
                            }
                        }

                        #endregion


                        /// <summary>
                        /// Declared after the Add class but resolves AllKey to Actions.AllKey,
                        /// because lookup starts at Actions itself; Add.AllKey is reachable from
                        /// here only by qualifying it.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// A field written directly in Actions with a string initializer would
                        /// become this type, not Add.Key or WindowControl.Key.
                        /// </summary>
                        public class Key : BaseKey
                        {

                            /// <summary>
                            /// Forwards to BaseKey; with the default, oldResxKey is null.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                                
                                
                            /// <summary>
                            /// Conversion for the Actions scope. Like the others, it creates a new
                            /// object on every use.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }
                        
                        
                        /// <summary>
                        /// Actions-level StringKey; shadows WindowControl.StringKey for code inside
                        /// Actions but not inside Add, which has its own.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {

                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                                
                            /// <summary>
                            /// Supplies only the key, so str is null on objects created this way.
                            /// </summary>
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Instantiated once by Actions.AllKeys above.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// WindowControl's own Key, the type of FunctionType. Outside WindowControl it
                    /// must be written as WindowControl.Key to avoid clashing with the other
                    /// scopes' Key classes.
                    /// </summary>
                    public class Key : BaseKey
                    {

                        /// <summary>
                        /// The optional oldResxKey is forwarded to BaseKey; none of the
                        /// WindowControl fields set it.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        
                        /// <summary>
                        /// Turns "FunctionType" above into a WindowControl.Key at static
                        /// initialization.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// StringKey for WindowControl; the constructor's str argument is optional and
                    /// forwarded as given.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {

                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        
                        /// <summary>
                        /// Builds a StringKey from just the key, leaving str null.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Created once by WindowControl.AllKeys.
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

        /// <summary>
        /// Scheduler scope sits directly under Function as a sibling of Rollerblind. It follows the
        /// WindowControl layout: FunctionType, AllKeys, Actions with Add, and its own Key,
        /// StringKey and AllKey.
        /// </summary>
        public static class Scheduler
        {
            /// <summary>
            /// Becomes new Scheduler.Key("FunctionType"), a different type from
            /// WindowControl.FunctionType although the string is identical.
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";

            /// <summary>
            /// Scheduler-level instance; separate from the AllKeys objects in Scheduler.Actions and
            /// Scheduler.Actions.Add.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Shadows Scheduler's Key, StringKey and AllKey for everything declared inside it.
            /// </summary>
            public static class Actions
            {
                #region Add

                /// <summary>
                /// Fields here resolve Key to Scheduler.Actions.Add.Key.
                /// </summary>
                public static class Add
                {
                    /// <summary>
                    /// Converted through Add.Key's operator with no oldResxKey.
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";
                    /// <summary>
                    /// Independent of FromButton; neither references the other, so their order
                    /// carries no meaning.
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";

                    /// <summary>
                    /// Resolves to Add.AllKey, giving this scope its own instance.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    
                    
                    /// <summary>
                    /// Type of both Add fields above.
                    /// </summary>
                    public class Key : BaseKey
                    {

                        /// <summary>
                        /// Pass-through to BaseKey with an optional oldResxKey.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        
                        
                        /// <summary>
                        /// Every string assigned to an Add.Key field passes through here and yields
                        /// a new object.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }


                    /// <summary>
                    /// StringKey for Scheduler.Actions.Add; str is optional.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {

                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        
                        
                        /// <summary>
                        /// Supplies only the key; str is null.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    
                    /// <summary>
                    /// Same false flag as every other AllKey here.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }

                #endregion
                

                /// <summary>
                /// Refers to Scheduler.Actions.AllKey, since lookup from Actions finds its own
                /// nested AllKey before Add's or Scheduler's.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
                
                /// <summary>
                /// Type a string-initialized field placed directly in Scheduler.Actions would take.
                /// </summary>
                public class Key : BaseKey
                {

                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                        
                        
                    /// <summary>
                    /// Creates a new Actions.Key with a null oldResxKey on each conversion.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }


                /// <summary>
                /// StringKey scoped to Scheduler.Actions.
                /// </summary>
                public class StringKey : BaseStringKey
                {

                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                        
                        
                    /// <summary>
                    /// Passes only the key; str stays null.
                    /// </summary>
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }



                /// <summary>
                /// Instantiated once by Scheduler.Actions.AllKeys.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Scheduler's own Key, the type of Scheduler.FunctionType.
            /// </summary>
            public class Key : BaseKey
            {

                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                {
                }
                
                /// <summary>
                /// Converts "FunctionType" above into a Scheduler.Key at static initialization.
                /// </summary>
                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// StringKey for the Scheduler scope; forwards key and optional str to BaseStringKey.
            /// </summary>
            public class StringKey : BaseStringKey
            {

                public StringKey(string key, string str = null) : base(key, str)
                {
                }
                
                /// <summary>
                /// Conversion leaves str null.
                /// </summary>
                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// AllKey for Scheduler; created by Scheduler.AllKeys.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        public static partial class Sequence
        {
            /// <summary>
            /// Sequence has no FunctionType of its own. Its AllKeys uses Sequence.AllKey, while the
            /// Simple and Dimmer sub-scopes below each declare their own AllKey and instance.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Sequence-level Key. Simple and Dimmer declare their own Key, so this one is not used
            /// for their fields.
            /// </summary>
            public class Key : BaseKey
            {

                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                {
                }
                
                /// <summary>
                /// Makes a string assignable to Sequence.Key; each use allocates a new key with a
                /// null oldResxKey.
                /// </summary>
                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// Sequence-level StringKey with an optional str.
            /// </summary>
            public class StringKey : BaseStringKey
            {

                public StringKey(string key, string str = null) : base(key, str)
                {
                }
                
                /// <summary>
                /// Only the key is supplied, so str is null.
                /// </summary>
                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Declared after Sequence.AllKeys uses it; type declaration order does not matter in
            /// C#, only the order of field initializers does.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }

            /// <summary>
            /// Simple sequence scope nested in Sequence; its fields resolve Key to Simple.Key, not
            /// to Sequence.Key.
            /// </summary>
            public static class Simple
            {
                /// <summary>
                /// Becomes new Sequence.Simple.Key("FunctionType"), distinct in type from
                /// Sequence.Dimmer.FunctionType.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";

                /// <summary>
                /// Resolves to Simple.AllKey; one instance for the Simple scope.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Actions scope for Simple, shadowing Simple's classes inside it.
                /// </summary>
                public static class Actions
                {
                    #region Add

                    /// <summary>
                    /// Innermost scope for Simple's action keys.
                    /// </summary>
                    public static class Add
                    {
                        /// <summary>
                        /// Add.Key conversion with no oldResxKey.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Not linked to FromButton, so the two can be reordered freely.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";

                        /// <summary>
                        /// Own instance of Simple.Actions.Add.AllKey.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        
                        
                        /// <summary>
                        /// Type of the two Add fields above.
                        /// </summary>
                        public class Key : BaseKey
                        {

                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            
                            
                            /// <summary>
                            /// Allocates a new Add.Key from the given string.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }


                        /// <summary>
                        /// StringKey for Simple.Actions.Add.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {

                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            
                            
                            /// <summary>
                            /// Leaves str null.
                            /// </summary>
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        
                        /// <summary>
                        /// Same constructor flag as every AllKey in this file.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion
                    

                    /// <summary>
                    /// Resolves to Simple.Actions.AllKey, not the Add or Simple version.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    
                    /// <summary>
                    /// Key type for fields written directly in Simple.Actions.
                    /// </summary>
                    public class Key : BaseKey
                    {

                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                            
                            
                        /// <summary>
                        /// Conversion with a null oldResxKey.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }


                    /// <summary>
                    /// StringKey for Simple.Actions.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {

                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                            
                            
                        /// <summary>
                        /// Supplies only the key.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }


                    
                    /// <summary>
                    /// Created once by Simple.Actions.AllKeys.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Simple's own Key, the type of Simple.FunctionType.
                /// </summary>
                public class Key : BaseKey
                {

                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    
                    /// <summary>
                    /// Converts "FunctionType" into a Simple.Key during static initialization.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// StringKey for the Simple scope.
                /// </summary>
                public class StringKey : BaseStringKey
                {

                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    
                    /// <summary>
                    /// str defaults to null through this conversion.
                    /// </summary>
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// AllKey for Simple; one instance via Simple.AllKeys.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Dimmer sequence scope; mirrors Simple's layout with its own types, so Dimmer and
            /// Simple keys never share a type.
            /// </summary>
            public static class Dimmer
            {
                /// <summary>
                /// Becomes new Sequence.Dimmer.Key("FunctionType").
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";

                /// <summary>
                /// Resolves to Dimmer.AllKey.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Actions scope for Dimmer; its nested classes shadow Dimmer's.
                /// </summary>
                public static class Actions
                {
                    #region Add

                    /// <summary>
                    /// Innermost scope for Dimmer's action keys.
                    /// </summary>
                    public static class Add
                    {
                        /// <summary>
                        /// Converted through Dimmer.Actions.Add.Key with no oldResxKey.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Independent of FromButton; no initializer here reads another field.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        
                        /// <summary>
                        /// Own Add.AllKey instance for Dimmer.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();


                        
                        /// <summary>
                        /// Type of the Add fields above.
                        /// </summary>
                        public class Key : BaseKey
                        {

                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            
                            
                            /// <summary>
                            /// Each string conversion yields a new Add.Key.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }


                        /// <summary>
                        /// StringKey for Dimmer.Actions.Add.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {

                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            
                            
                            /// <summary>
                            /// Only the key is passed; str is null.
                            /// </summary>
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        
                        /// <summary>
                        /// Same false flag as the other AllKey classes.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion
                    

                    /// <summary>
                    /// Lookup from Dimmer.Actions finds Actions.AllKey first.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    
                    /// <summary>
                    /// Type a string field declared directly in Dimmer.Actions would get.
                    /// </summary>
                    public class Key : BaseKey
                    {

                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                            
                            
                        /// <summary>
                        /// Creates a new Actions.Key with a null oldResxKey.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }


                    /// <summary>
                    /// StringKey for Dimmer.Actions.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {

                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                            
                            
                        /// <summary>
                        /// Supplies only the key.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }


                    
                    /// <summary>
                    /// Instantiated by Dimmer.Actions.AllKeys.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Dimmer's own Key, the type of Dimmer.FunctionType.
                /// </summary>
                public class Key : BaseKey
                {

                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    
                    /// <summary>
                    /// Converts the FunctionType literal into a Dimmer.Key.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// StringKey for the Dimmer scope.
                /// </summary>
                public class StringKey : BaseStringKey
                {

                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    
                    /// <summary>
                    /// Leaves str null.
                    /// </summary>
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Created once by Dimmer.AllKeys.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// SMS scope directly under Function, with the same FunctionType, AllKeys, Actions and Add
        /// arrangement as Scheduler.
        /// </summary>
        public static class Sms
        {
            /// <summary>
            /// Becomes new Sms.Key("FunctionType").
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";

            /// <summary>
            /// Resolves to Sms.AllKey.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Shadows Sms's Key, StringKey and AllKey inside it.
            /// </summary>
            public static class Actions
            {
                #region Add

                /// <summary>
                /// Holds the SMS action keys.
                /// </summary>
                public static class Add
                {
                    /// <summary>
                    /// Converted through Sms.Actions.Add.Key.
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";
                    /// <summary>
                    /// Not chained to FromButton; order is irrelevant here.
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";

                    /// <summary>
                    /// Own Sms.Actions.Add.AllKey instance.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();


                    /// <summary>
                    /// Type of both fields above.
                    /// </summary>
                    public class Key : BaseKey
                    {

                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        
                        
                        /// <summary>
                        /// Allocates a new Add.Key with a null oldResxKey.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// StringKey for Sms.Actions.Add.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {

                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        
                        
                        /// <summary>
                        /// Supplies only the key.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// False flag, as everywhere in this file.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false)
                        {
                        }
                    }
                }

                #endregion


                /// <summary>
                /// Resolves to Sms.Actions.AllKey.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Type for string fields declared directly in Sms.Actions.
                /// </summary>
                public class Key : BaseKey
                {

                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                        
                        
                    /// <summary>
                    /// New Actions.Key on each conversion.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }
                
                
                /// <summary>
                /// StringKey for Sms.Actions.
                /// </summary>
                public class StringKey : BaseStringKey
                {

                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                        
                        
                    /// <summary>
                    /// str stays null.
                    /// </summary>
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                public class AllKey : AllKeysBase
                {
                    /// <summary>
                    /// Called once through Sms.Actions.AllKeys.
                    /// </summary>
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Sms's own Key, the type of Sms.FunctionType.
            /// </summary>
            public class Key : BaseKey
            {

                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                {
                }

                /// <summary>
                /// Turns the FunctionType literal into an Sms.Key.
                /// </summary>
                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// StringKey for the SMS scope.
            /// </summary>
            public class StringKey : BaseStringKey
            {

                public StringKey(string key, string str = null) : base(key, str)
                {
                }
                
                /// <summary>
                /// Passes only the key.
                /// </summary>
                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Created by Sms.AllKeys.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        public static partial class System
        {
            /// <summary>
            /// This class is named System and nests directly in Function, so inside Function a bare
            /// System resolves to this class before the System namespace; code here needing
            /// framework types must write global::System. The field itself becomes new
            /// Function.System.Key("FunctionType").
            /// </summary>
            public static readonly Key FunctionType = "FunctionType";

            /// <summary>
            /// Resolves to Function.System.AllKey.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Actions scope of Function.System, shadowing its classes.
            /// </summary>
            public static class Actions
            {
                #region Add

                /// <summary>
                /// Holds the system action keys.
                /// </summary>
                public static class Add
                {
                    /// <summary>
                    /// Converted through this Add.Key with no oldResxKey.
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";
                    /// <summary>
                    /// Unlike Temperature.System's Add, FromButton here does not reference this
                    /// field, so order does not matter.
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";

                    /// <summary>
                    /// Own Add.AllKey instance.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();


                    
                    /// <summary>
                    /// Type of the Add fields above.
                    /// </summary>
                    public class Key : BaseKey
                    {

                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                        
                        
                        /// <summary>
                        /// Allocates a fresh Add.Key from a string.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// StringKey for Function.System.Actions.Add.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {

                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                        
                        
                        /// <summary>
                        /// Supplies only the key.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    public class AllKey : AllKeysBase
                    {
                        /// <summary>
                        /// Same false flag as the rest.
                        /// </summary>
                        public AllKey() : base(false)
                        {
                        }
                    }
                }

                #endregion


                /// <summary>
                /// Resolves to Function.System.Actions.AllKey.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();


                /// <summary>
                /// Type for string fields placed directly in Function.System.Actions.
                /// </summary>
                public class Key : BaseKey
                {

                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                        
                        
                    /// <summary>
                    /// New Actions.Key with a null oldResxKey.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }


                /// <summary>
                /// StringKey for Function.System.Actions.
                /// </summary>
                public class StringKey : BaseStringKey
                {

                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                        
                        
                    /// <summary>
                    /// str stays null.
                    /// </summary>
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }


                public class AllKey : AllKeysBase
                {
                    /// <summary>
                    /// Created once via Actions.AllKeys.
                    /// </summary>
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Function.System's own Key, the type of its FunctionType.
            /// </summary>
            public class Key : BaseKey
            {

                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                {
                }
                
                /// <summary>
                /// Converts "FunctionType" into a Function.System.Key.
                /// </summary>
                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// StringKey for the Function.System scope.
            /// </summary>
            public class StringKey : BaseStringKey
            {

                public StringKey(string key, string str = null) : base(key, str)
                {
                }
                
                /// <summary>
                /// Only the key is supplied.
                /// </summary>
                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// AllKey for Function.System.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        public static partial class Temperature
        {

            /// <summary>
            /// Temperature has no FunctionType. Its AllKeys is a Temperature.AllKey, separate from
            /// the instances in the Zone, Heat, Cool and System sub-scopes.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Temperature zone scope; fields inside resolve Key to Zone.Key.
            /// </summary>
            public static class Zone
            {
                /// <summary>
                /// Becomes new Temperature.Zone.Key("FunctionType").
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";

                /// <summary>
                /// Resolves to Zone.AllKey.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Shadows Zone's classes inside it.
                /// </summary>
                public static class Actions
                {
                    #region Add

                    /// <summary>
                    /// Holds the zone action keys.
                    /// </summary>
                    public static class Add
                    {
                        /// <summary>
                        /// Converted through Zone.Actions.Add.Key.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Not chained to FromButton.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";

                        /// <summary>
                        /// Own Add.AllKey instance.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();


                        
                        /// <summary>
                        /// Type of the Add fields above.
                        /// </summary>
                        public class Key : BaseKey
                        {

                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            
                            
                            /// <summary>
                            /// New Add.Key with a null oldResxKey.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }


                        /// <summary>
                        /// StringKey for Zone.Actions.Add.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {

                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            
                            
                            /// <summary>
                            /// Supplies only the key.
                            /// </summary>
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// False flag, matching every AllKey here.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    
                    /// <summary>
                    /// Resolves to Zone.Actions.AllKey.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    
                    

                    /// <summary>
                    /// Type for string fields declared directly in Zone.Actions.
                    /// </summary>
                    public class Key : BaseKey
                    {

                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                            
                            
                        /// <summary>
                        /// New Actions.Key per conversion.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }


                    /// <summary>
                    /// StringKey for Zone.Actions.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {

                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                            
                            
                        /// <summary>
                        /// str stays null.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }


                    
                    public class AllKey : AllKeysBase
                    {
                        /// <summary>
                        /// Created by Zone.Actions.AllKeys.
                        /// </summary>
                        public AllKey() : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Zone's own Key, the type of Zone.FunctionType.
                /// </summary>
                public class Key : BaseKey
                {

                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    
                    /// <summary>
                    /// Turns the FunctionType literal into a Zone.Key.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// StringKey for the Zone scope.
                /// </summary>
                public class StringKey : BaseStringKey
                {

                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    
                    /// <summary>
                    /// Only the key is passed.
                    /// </summary>
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// AllKey for Zone.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Heat scope under Temperature, laid out like Zone with its own types.
            /// </summary>
            public static class Heat
            {
                /// <summary>
                /// Becomes new Temperature.Heat.Key("FunctionType").
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";

                /// <summary>
                /// Resolves to Heat.AllKey.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Shadows Heat's classes inside it.
                /// </summary>
                public static class Actions
                {
                    #region Add

                    /// <summary>
                    /// Holds the heat action keys.
                    /// </summary>
                    public static class Add
                    {
                        /// <summary>
                        /// Converted through Heat.Actions.Add.Key.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Independent of FromButton.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";

                        /// <summary>
                        /// Own Add.AllKey instance.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();


                        
                        /// <summary>
                        /// Type of the Add fields above.
                        /// </summary>
                        public class Key : BaseKey
                        {

                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            
                            
                            /// <summary>
                            /// Allocates a new Add.Key.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }


                        /// <summary>
                        /// StringKey for Heat.Actions.Add.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {

                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            
                            
                            /// <summary>
                            /// Leaves str null.
                            /// </summary>
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }


                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Same false flag.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    
                    /// <summary>
                    /// Resolves to Heat.Actions.AllKey.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    
                    
                    /// <summary>
                    /// Type for string fields placed directly in Heat.Actions.
                    /// </summary>
                    public class Key : BaseKey
                    {

                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                            
                            
                        /// <summary>
                        /// New Actions.Key with a null oldResxKey.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }


                    /// <summary>
                    /// StringKey for Heat.Actions.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {

                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                            
                            
                        /// <summary>
                        /// Supplies only the key.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }


                    
                    public class AllKey : AllKeysBase
                    {
                        /// <summary>
                        /// Created by Heat.Actions.AllKeys.
                        /// </summary>
                        public AllKey() : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Heat's own Key, the type of Heat.FunctionType.
                /// </summary>
                public class Key : BaseKey
                {

                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    
                    /// <summary>
                    /// Converts the FunctionType literal into a Heat.Key.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// StringKey for the Heat scope.
                /// </summary>
                public class StringKey : BaseStringKey
                {

                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    
                    /// <summary>
                    /// str stays null.
                    /// </summary>
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// AllKey for Heat.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Cool scope under Temperature, mirroring Heat with separate types.
            /// </summary>
            public static class Cool
            {
                /// <summary>
                /// Becomes new Temperature.Cool.Key("FunctionType").
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";

                /// <summary>
                /// Resolves to Cool.AllKey.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Shadows Cool's classes inside it.
                /// </summary>
                public static class Actions
                {
                    #region Add

                    /// <summary>
                    /// Holds the cool action keys.
                    /// </summary>
                    public static class Add
                    {
                        /// <summary>
                        /// Converted through Cool.Actions.Add.Key.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Not chained to FromButton.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        
                        /// <summary>
                        /// Own Add.AllKey instance.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();


                        
                        /// <summary>
                        /// Type of the Add fields above.
                        /// </summary>
                        public class Key : BaseKey
                        {

                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            
                            
                            /// <summary>
                            /// New Add.Key per conversion.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }


                        /// <summary>
                        /// StringKey for Cool.Actions.Add.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {

                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            
                            
                            /// <summary>
                            /// Supplies only the key.
                            /// </summary>
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// False flag, as for every AllKey.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion

                    
                    /// <summary>
                    /// Resolves to Cool.Actions.AllKey.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    

                    /// <summary>
                    /// Type for string fields declared directly in Cool.Actions.
                    /// </summary>
                    public class Key : BaseKey
                    {

                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                            
                            
                        /// <summary>
                        /// New Actions.Key with a null oldResxKey.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }


                    /// <summary>
                    /// StringKey for Cool.Actions.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {

                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                            
                            
                        /// <summary>
                        /// str stays null.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }


                    
                    public class AllKey : AllKeysBase
                    {
                        /// <summary>
                        /// Created by Cool.Actions.AllKeys.
                        /// </summary>
                        public AllKey() : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Cool's own Key, the type of Cool.FunctionType.
                /// </summary>
                public class Key : BaseKey
                {

                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    
                    /// <summary>
                    /// Turns the FunctionType literal into a Cool.Key.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// StringKey for the Cool scope.
                /// </summary>
                public class StringKey : BaseStringKey
                {

                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    
                    /// <summary>
                    /// Only the key is supplied.
                    /// </summary>
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// AllKey for Cool.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// A second class named System, nested in Temperature. Inside Temperature a bare System
            /// means this class; elsewhere in Function it means Function.System. Unlike its
            /// siblings, it declares no FunctionType.
            /// </summary>
            public static class System
            {
                /// <summary>
                /// Resolves to Temperature.System.AllKey.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Shadows Temperature.System's classes inside it.
                /// </summary>
                public static class Actions
                {
                    #region Add

                    /// <summary>
                    /// The one Add scope in this file where a key is built from another key.
                    /// </summary>
                    public static class Add
                    {
                        /// <summary>
                        /// Must stay above FromButton. Static initializers run in textual order, so
                        /// this field has to be assigned before FromButton's initializer reads it.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";
                        /// <summary>
                        /// Calls the constructor explicitly to pass the FromContextMenu object as
                        /// oldResxKey, giving new Key("FromButton", FromContextMenu). If the two
                        /// lines were swapped, this would still compile but would read
                        /// FromContextMenu while it is still null, silently passing null.
                        /// </summary>
                        public static readonly Key FromButton = new Key("FromButton", FromContextMenu);

                        /// <summary>
                        /// Own Add.AllKey instance, initialized after both key fields.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();


                        
                        
                        /// <summary>
                        /// Type of both Add fields above, including the one built through the
                        /// explicit constructor.
                        /// </summary>
                        public class Key : BaseKey
                        {

                            /// <summary>
                            /// The only place in this file that receives a non-null oldResxKey, via
                            /// FromButton above; the value is forwarded to BaseKey unchanged.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }
                            
                            
                            /// <summary>
                            /// Used by FromContextMenu; FromButton bypasses it to supply an
                            /// oldResxKey.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }


                        /// <summary>
                        /// StringKey for Temperature.System.Actions.Add.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {

                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }
                            
                            
                            /// <summary>
                            /// Supplies only the key.
                            /// </summary>
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        
                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Same false flag.
                            /// </summary>
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    #endregion
                    

                    /// <summary>
                    /// Resolves to Temperature.System.Actions.AllKey.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                 
                    

                    /// <summary>
                    /// Type for string fields declared directly in Temperature.System.Actions.
                    /// </summary>
                    public class Key : BaseKey
                    {

                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }
                            
                            
                        /// <summary>
                        /// New Actions.Key with a null oldResxKey.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }


                    /// <summary>
                    /// StringKey for Temperature.System.Actions.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {

                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }
                            
                            
                        /// <summary>
                        /// str stays null.
                        /// </summary>
                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }


                    
                    public class AllKey : AllKeysBase
                    {
                        /// <summary>
                        /// Created by Temperature.System.Actions.AllKeys.
                        /// </summary>
                        public AllKey() : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Temperature.System's own Key; with no FunctionType here, only nested scopes or
                /// new fields would use it.
                /// </summary>
                public class Key : BaseKey
                {

                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }
                    
                    /// <summary>
                    /// Converts a string into a Temperature.System.Key.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// StringKey for the Temperature.System scope.
                /// </summary>
                public class StringKey : BaseStringKey
                {

                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }
                    
                    /// <summary>
                    /// Only the key is passed.
                    /// </summary>
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// AllKey for Temperature.System.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Temperature-level Key. Zone, Heat, Cool and System each shadow it with their own
            /// Key, so it applies only to fields written directly in Temperature.
            /// </summary>
            public class Key : BaseKey
            {

                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                {
                }
                
                /// <summary>
                /// New Temperature.Key with a null oldResxKey on each conversion.
                /// </summary>
                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// StringKey for the Temperature scope.
            /// </summary>
            public class StringKey : BaseStringKey
            {

                public StringKey(string key, string str = null) : base(key, str)
                {
                }
                
                /// <summary>
                /// Leaves str null.
                /// </summary>
                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Type of Temperature.AllKeys, which is declared near the top of Temperature before
            /// this class appears; only field order, not type order, affects initialization.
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
