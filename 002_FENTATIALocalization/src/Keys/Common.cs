/*
 * Declares localization key identifiers as a tree of nested static classes: Common, then Actions,
 * ContextMenu, AddFunction and six function kinds beneath AddFunction. Each level declares its own
 * Key, StringKey and AllKey subclasses of the shared bases, although ContextMenu has no StringKey.
 * Key fields are written as plain string literals and become objects through the implicit
 * conversion operators, so adding a key takes one line. C# resolves a type name to the nearest
 * enclosing class first, so a field typed Key inside Alarm is an Alarm.Key. Equal strings such as
 * Title at different levels therefore still produce objects of different classes.
 */
namespace FENTATIA.Localization.Keys {
    public static class Common {
        /// <summary>
        /// Typed as Common.Key, so the literal goes through Common.Key's implicit operator, which
        /// calls the constructor with no previous resx key.
        /// </summary>
        public static readonly Key AssetContent = "AssetContent";
        public static readonly Key FunctionState = "FunctionState";

        /// <summary>
        /// One AllKey per level, created when Common's static fields are initialised in textual
        /// order; the false argument is handed to AllKeysBase unchanged.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        /// <summary>
        /// Level-specific key type; the constructor forwards the key text and the optional previous
        /// resx key to BaseKey without altering them.
        /// </summary>
        public class Key : BaseKey {
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
            }

            /// <summary>
            /// Lets a field be assigned a string literal; the conversion always leaves oldResxKey
            /// null, so a key that must carry a previous resx key has to call the constructor
            /// explicitly, for example new Key("X", someOldKey).
            /// </summary>
            public static implicit operator Key(string key) {
                return new Key(key);
            }
        }

        /// <summary>
        /// Variant that carries an optional text in str besides the key; the implicit conversion
        /// below supplies only the key, so str stays null unless the constructor is called
        /// directly.
        /// </summary>
        public class StringKey : BaseStringKey {
            public StringKey(string key, string str = null) : base(key, str) {
            }

            public static implicit operator StringKey(string key) {
                return new StringKey(key);
            }
        }

        /// <summary>
        /// Parameterless so each level can write new AllKey() for its AllKeys field; it always
        /// passes false to AllKeysBase.
        /// </summary>
        public class AllKey : AllKeysBase {
            public AllKey() : base(false) {
            }
        }

        /// <summary>
        /// Actions declares no key fields of its own, only its per-level types and an AllKeys
        /// instance, and it encloses ContextMenu.
        /// </summary>
        public static class Actions {
            public static readonly AllKey AllKeys = new AllKey();

            public class Key : BaseKey {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
                }

                public static implicit operator Key(string key) {
                    return new Key(key);
                }
            }

            public class StringKey : BaseStringKey {
                public StringKey(string key, string str = null) : base(key, str) {
                }

                public static implicit operator StringKey(string key) {
                    return new StringKey(key);
                }
            }

            public class AllKey : AllKeysBase {
                public AllKey() : base(false) {
                }
            }

            /// <summary>
            /// ContextMenu declares Key and AllKey but no StringKey, so the name StringKey written
            /// directly inside ContextMenu binds to Actions.StringKey; the nested levels that
            /// declare their own StringKey are unaffected.
            /// </summary>
            public static class ContextMenu {
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Title and BasicFunction here are AddFunction.Key objects, because the Key
                /// declared lower down in AddFunction is nearer than the Key types of the outer
                /// classes.
                /// </summary>
                public static class AddFunction {
                    /// <summary>
                    /// Same text as the Title fields in the nested function classes; only the
                    /// declaring class's Key type tells them apart.
                    /// </summary>
                    public static readonly Key Title = "Title";
                    public static readonly Key BasicFunction = "BasicFunction";

                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Each function class repeats the same three type declarations so that its
                    /// fields get a distinct Key type; adding a new function kind needs the whole
                    /// block, not just a Title field.
                    /// </summary>
                    public static class Alarm {
                        /// <summary>
                        /// Resolves to Alarm.Key, declared just below in the same class, and is
                        /// built through that class's implicit operator.
                        /// </summary>
                        public static readonly Key Title = "Title";

                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
                            }

                            public static implicit operator Key(string key) {
                                return new Key(key);
                            }
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) {
                            }

                            public static implicit operator StringKey(string key) {
                                return new StringKey(key);
                            }
                        }

                        public class AllKey : AllKeysBase {
                            public AllKey() : base(false) {
                            }
                        }
                    }
                    /// <summary>
                    /// Same layout as Alarm: one Title of CarPark.Key, an AllKeys instance and the
                    /// three per-level types.
                    /// </summary>
                    public static class CarPark {

                        public static readonly Key Title = "Title";

                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
                            }

                            public static implicit operator Key(string key) {
                                return new Key(key);
                            }
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) {
                            }

                            public static implicit operator StringKey(string key) {
                                return new StringKey(key);
                            }
                        }

                        public class AllKey : AllKeysBase {
                            public AllKey() : base(false) {
                            }
                        }
                    }
                    /// <summary>
                    /// Same layout as Alarm; Title here is a Light.Key.
                    /// </summary>
                    public static class Light {

                        public static readonly Key Title = "Title";

                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
                            }

                            public static implicit operator Key(string key) {
                                return new Key(key);
                            }
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) {
                            }

                            public static implicit operator StringKey(string key) {
                                return new StringKey(key);
                            }
                        }

                        public class AllKey : AllKeysBase {
                            public AllKey() : base(false) {
                            }
                        }
                    }
                    /// <summary>
                    /// Same layout as Alarm; Title here is a Rollerblind.Key.
                    /// </summary>
                    public static class Rollerblind {

                        public static readonly Key Title = "Title";

                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
                            }

                            public static implicit operator Key(string key) {
                                return new Key(key);
                            }
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) {
                            }

                            public static implicit operator StringKey(string key) {
                                return new StringKey(key);
                            }
                        }

                        public class AllKey : AllKeysBase {
                            public AllKey() : base(false) {
                            }
                        }
                    }
                    /// <summary>
                    /// Same layout as Alarm; Title here is a Temperature.Key.
                    /// </summary>
                    public static class Temperature {
                        public static readonly Key Title = "Title";

                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
                            }

                            public static implicit operator Key(string key) {
                                return new Key(key);
                            }
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) {
                            }

                            public static implicit operator StringKey(string key) {
                                return new StringKey(key);
                            }
                        }

                        public class AllKey : AllKeysBase {
                            public AllKey() : base(false) {
                            }
                        }
                    }
                    /// <summary>
                    /// Same layout as Alarm; Title here is a Timer.Key.
                    /// </summary>
                    public static class Timer {

                        public static readonly Key Title = "Title";

                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
                            }

                            public static implicit operator Key(string key) {
                                return new Key(key);
                            }
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) {
                            }

                            public static implicit operator StringKey(string key) {
                                return new StringKey(key);
                            }
                        }

                        public class AllKey : AllKeysBase {
                            public AllKey() : base(false) {
                            }
                        }
                    }
                    /// <summary>
                    /// AddFunction's own Key type, used by its Title and BasicFunction fields
                    /// above; the nested function classes shadow it with their own Key
                    /// declarations.
                    /// </summary>
                    public class Key : BaseKey {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
                        }

                        public static implicit operator Key(string key) {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// AddFunction.StringKey; no field at this level uses it, and the nested
                    /// function classes declare their own, so it is reached only by naming it from
                    /// elsewhere.
                    /// </summary>
                    public class StringKey : BaseStringKey {
                        public StringKey(string key, string str = null) : base(key, str) {
                        }

                        public static implicit operator StringKey(string key) {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Type of AddFunction.AllKeys; like every AllKey here it passes false to
                    /// AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase {
                        public AllKey() : base(false) {
                        }
                    }
                }

                /// <summary>
                /// ContextMenu.Key; ContextMenu declares no fields of this type, while the
                /// AddFunction class nested inside it shadows this name with its own Key.
                /// </summary>
                public class Key : BaseKey {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
                    }

                    public static implicit operator Key(string key) {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// ContextMenu's AllKeys instance above is of this type and is created when
                /// ContextMenu's static fields are initialised.
                /// </summary>
                public class AllKey : AllKeysBase {
                    public AllKey() : base(false) {
                    }
                }
            }
        }
    }
}
