/*
 * Builds the CarPark key tree from six subsections (FastAdd, FastDisplay, QuickIndicator,
 * Indicator, Mzc and Dpo). Each has an Actions.Add scope holding FromButton and FromContextMenu,
 * and four of them also carry a FunctionType key. Every level, CarPark included, declares its own
 * Key, StringKey and AllKey classes, so the same field name at different levels has a different
 * static type, chosen by innermost-scope lookup. All keys are static readonly fields filled from
 * literals, except FastAdd's FromContextMenu, which is constructed with FromButton as its
 * oldResxKey and so depends on FromButton being declared first.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        /// <summary>
        /// Not partial, so all CarPark members live in this declaration; this level has no key
        /// fields of its own, only AllKeys and the subsections.
        /// </summary>
        public static class CarPark
        {
            /// <summary>
            /// CarPark.AllKey instance; the subsections' AllKeys fields share the name but are of
            /// different nested types.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// FastAdd has no FunctionType key, unlike FastDisplay, Indicator, Mzc and Dpo.
            /// </summary>
            public static class FastAdd
            {
                /// <summary>
                /// FastAdd.AllKey, separate from CarPark.AllKey above.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Actions itself holds only AllKeys; the keys sit one level down in Add.
                /// </summary>
                public static class Actions
                {
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// The one Add scope in this document whose keys are linked to each other.
                    /// </summary>
                    public static class Add
                    {
                        /// <summary>
                        /// Must stay above FromContextMenu: static initializers run in textual
                        /// order, and FromContextMenu reads this field while it is being built; if
                        /// this field were moved below, that read would see null.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Built with the explicit constructor rather than the string conversion,
                        /// because the conversion would set oldResxKey to null; here it receives
                        /// the FromButton key object.
                        /// </summary>
                        public static readonly Key FromContextMenu = new Key("FromContextMenu", FromButton);

                        /// <summary>
                        /// Initialized after the two keys, following the same textual order as the
                        /// key fields above.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// Add.Key is the type of both fields above and the target of the literal
                        /// conversion used by FromButton.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// oldResxKey defaults to null; FromContextMenu is the only key in this
                            /// document that supplies it.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Calls the constructor with oldResxKey null, so a key created from a
                            /// literal never points to an earlier key.
                            /// </summary>
                            public static implicit operator Key(string key) => new Key(key, null);
                        }

                        public class StringKey : BaseStringKey
                        {
                            /// <summary>
                            /// key and str are forwarded unchanged; explicit construction is the
                            /// only way to set str, as the Chiller FromButton key does.
                            /// </summary>
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key) => new StringKey(key, null);
                        }


                        /// <summary>
                        /// Empty; it exists so this level's AllKeys has its own type.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                        }
                    }

                    /// <summary>
                    /// Actions.Key; unqualified Key means this type only in code directly in
                    /// Actions, since Add declares a nearer Key.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }


                    /// <summary>
                    /// Actions.AllKey, the type of the Actions.AllKeys field.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                    }
                }

                /// <summary>
                /// FastAdd.Key; code inside FastAdd.Actions finds Actions.Key first, so unqualified
                /// Key means this type only in code directly in FastAdd.
                /// </summary>
                public class Key : BaseKey
                {
                    /// <summary>
                    /// Same forwarding constructor as every Key here; changing one level's copy
                    /// affects only keys typed at that level.
                    /// </summary>
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }


                public class AllKey : AllKeysBase
                {
                }
            }

            /// <summary>
            /// FastDisplay has the same shape as Indicator, Mzc and Dpo: a FunctionType key plus
            /// Actions.Add with FromButton and FromContextMenu, all from plain literals.
            /// </summary>
            public static class FastDisplay
            {
                /// <summary>
                /// Typed FastDisplay.Key; the literal matches FunctionType in Indicator, Mzc, Dpo
                /// and other function classes, so in code only the declaring class distinguishes
                /// them.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";

                /// <summary>
                /// FastDisplay.AllKey instance, distinct from the FastAdd and CarPark AllKey types.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                public static class Actions
                {
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Unlike FastAdd's Add, both keys here are independent: FromContextMenu is
                    /// converted from a literal and gets a null oldResxKey.
                    /// </summary>
                    public static class Add
                    {
                        public static readonly Key FromButton = "FromButton";
                        public static readonly Key FromContextMenu = "FromContextMenu";

                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// FastDisplay.Actions.Add.Key, the static type of FromButton and
                        /// FromContextMenu in this scope.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key) => new Key(key, null);
                        }

                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }

                            /// <summary>
                            /// Produces a FastDisplay.Actions.Add.StringKey with str null.
                            /// </summary>
                            public static implicit operator StringKey(string key) => new StringKey(key, null);
                        }


                        public class AllKey : AllKeysBase
                        {
                        }
                    }

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }


                    public class AllKey : AllKeysBase
                    {
                    }
                }

                /// <summary>
                /// FastDisplay.Key, the type of FastDisplay.FunctionType; the conversion gives that
                /// field a null oldResxKey.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }


                public class AllKey : AllKeysBase
                {
                }
            }

            /// <summary>
            /// QuickIndicator, like FastAdd, has no FunctionType; its Add keys are both plain
            /// literals, unlike FastAdd's linked pair.
            /// </summary>
            public static class QuickIndicator
            {
                public static readonly AllKey AllKeys = new AllKey();

                public static class Actions
                {
                    public static readonly AllKey AllKeys = new AllKey();

                    public static class Add
                    {
                        /// <summary>
                        /// Each conversion creates a new QuickIndicator.Actions.Add.Key instance,
                        /// so equal literals elsewhere still yield separate objects.
                        /// </summary>
                        public static readonly Key FromButton = "FromButton";
                        public static readonly Key FromContextMenu = "FromContextMenu";

                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// oldResxKey is optional, and neither QuickIndicator Add key passes
                            /// it.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key) => new Key(key, null);
                        }

                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key) => new StringKey(key, null);
                        }


                        /// <summary>
                        /// Empty AllKeysBase subclass giving QuickIndicator.Actions.Add.AllKeys its
                        /// own type.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                        }
                    }

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }


                    public class AllKey : AllKeysBase
                    {
                    }
                }

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                /// <summary>
                /// Forwards key and str to BaseStringKey unchanged; the implicit operator supplies
                /// null for str.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }


                public class AllKey : AllKeysBase
                {
                }
            }

            /// <summary>
            /// Indicator repeats the FastDisplay layout with its own nested types: FunctionType at
            /// the top and the two Add keys below.
            /// </summary>
            public static class Indicator
            {
                /// <summary>
                /// Indicator.Key instance; its type differs from FastDisplay.FunctionType even
                /// though both come from the same literal.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";

                public static readonly AllKey AllKeys = new AllKey();

                public static class Actions
                {
                    public static readonly AllKey AllKeys = new AllKey();

                    public static class Add
                    {
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Converted the same way as FromButton, so its oldResxKey is null.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";

                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Indicator's Add.Key constructor; both Indicator Add keys reach it
                            /// through the operator below with a null second argument.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key) => new Key(key, null);
                        }

                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key) => new StringKey(key, null);
                        }


                        public class AllKey : AllKeysBase
                        {
                        }
                    }

                    /// <summary>
                    /// Actions.Key for Indicator; inside Add, the nearer Add.Key hides it.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }


                    public class AllKey : AllKeysBase
                    {
                    }
                }

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }


                public class AllKey : AllKeysBase
                {
                }
            }

            /// <summary>
            /// Mzc follows the same layout as Indicator and FastDisplay: FunctionType plus
            /// Actions.Add.
            /// </summary>
            public static class Mzc
            {
                /// <summary>
                /// Resolves to Mzc.Key, since Mzc declares its own Key further down; moving that
                /// class out would silently retarget this field to CarPark.Key.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";

                public static readonly AllKey AllKeys = new AllKey();

                public static class Actions
                {
                    public static readonly AllKey AllKeys = new AllKey();

                    public static class Add
                    {
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Both Mzc Add keys are independent literals; neither links to the other.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";

                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Called by the implicit operator for FromButton and FromContextMenu
                            /// in Mzc.Actions.Add.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key) => new Key(key, null);
                        }

                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key) => new StringKey(key, null);
                        }


                        public class AllKey : AllKeysBase
                        {
                        }
                    }

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }


                    public class AllKey : AllKeysBase
                    {
                    }
                }

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }


                public class AllKey : AllKeysBase
                {
                }
            }

            /// <summary>
            /// Dpo is the last subsection and matches Mzc in structure: FunctionType and the two
            /// Add keys, each converted from a literal.
            /// </summary>
            public static class Dpo
            {
                /// <summary>
                /// Dpo.Key with a null oldResxKey, from the implicit conversion.
                /// </summary>
                public static readonly Key FunctionType = "FunctionType";

                public static readonly AllKey AllKeys = new AllKey();

                public static class Actions
                {
                    public static readonly AllKey AllKeys = new AllKey();

                    public static class Add
                    {
                        public static readonly Key FromButton = "FromButton";
                        /// <summary>
                        /// Same literal as the FastAdd FromContextMenu, but built by conversion, so
                        /// no link to FromButton is made here.
                        /// </summary>
                        public static readonly Key FromContextMenu = "FromContextMenu";

                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// Dpo Add keys are created through this constructor via the
                            /// conversion, never with an explicit oldResxKey.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key) => new Key(key, null);
                        }

                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key) => new StringKey(key, null);
                        }


                        public class AllKey : AllKeysBase
                        {
                        }
                    }

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key) => new Key(key, null);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key) => new StringKey(key, null);
                    }


                    public class AllKey : AllKeysBase
                    {
                    }
                }

                /// <summary>
                /// Dpo.Key, the type of Dpo.FunctionType; it forwards both arguments to BaseKey.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    /// <summary>
                    /// Conversion used by Dpo.FunctionType; it runs once, when that static field is
                    /// initialized.
                    /// </summary>
                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }


                public class AllKey : AllKeysBase
                {
                }
            }

            /// <summary>
            /// CarPark.Key; unqualified Key resolves to it only in code directly in CarPark, since
            /// every subsection declares a nearer Key.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                {
                }

                public static implicit operator Key(string key) => new Key(key, null);
            }

            /// <summary>
            /// CarPark.StringKey; like the other StringKey classes, it forwards key and str
            /// unchanged to BaseStringKey.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str)
                {
                }

                public static implicit operator StringKey(string key) => new StringKey(key, null);
            }


            /// <summary>
            /// CarPark.AllKey, the type of CarPark.AllKeys; it is empty, so all its behaviour comes
            /// from AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
            }
        }
    }
}
