/*
 * Declares keys for the functions view: window and section titles, and a main panel whose filter
 * options cover grouping, a search box with a hint and a reset, and a show-highlighted-only
 * option. Groups that declare their own Key or AllKey type their fields by those classes.
 * MainPanel and FilterOptions declare no AllKey, so their AllKeys fields are FunctionsView.AllKey
 * instances. MainPanel's title passes FunctionsView.WindowTitle as its older key. In every class,
 * the AllKeys field comes after that class's own keys.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        /// <summary>
        /// All keys
        /// </summary>
        public static partial class Views
        {
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// All keys in functions view
            /// </summary>
            public static partial class FunctionsView
            {
                /// <summary>
                /// Five plain keys typed FunctionsView.Key; WindowTitle is also passed as the older
                /// key of MainPanel.PanelTitle.
                /// </summary>
                public readonly static Key WindowTitle = "WindowTitle";
                public readonly static Key AdditionalStates = "AdditionalStates";
                public readonly static Key Parameters = "Parameters";
                public readonly static Key ConsumedSignals = "ConsumedSignals";
                public readonly static Key FunctionStates = "FunctionStates";

                /// <summary>
                /// Built after the five keys above. MainPanel and FilterOptions also create
                /// instances of this same type for their own AllKeys.
                /// </summary>
                public readonly new static AllKey AllKeys = new AllKey();

                #region Base Classes
                /// <summary>
                /// The Key that MainPanel resolves to, because MainPanel declares none.
                /// FilterOptions and its nested groups use their own Key classes instead.
                /// </summary>
                public new class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    /// <summary>
                    /// Turns a string into a FunctionsView.Key with oldResxKey null: "Parameters"
                    /// gives new Key("Parameters").
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// Hides any outer StringKey inside FunctionsView, MainPanel and FilterOptions.
                /// </summary>
                public new class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Also used by MainPanel.AllKeys and FilterOptions.AllKeys, since neither class
                /// declares an AllKey.
                /// </summary>
                public new class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }

                #endregion

                /// <summary>
                /// Main panel keys
                /// </summary>
                public static partial class MainPanel
                {
                    /// <summary>
                    /// Passes FunctionsView.WindowTitle as oldResxKey. That field belongs to
                    /// another class, so reading it runs FunctionsView's static initializer first,
                    /// and the value passed is the assigned key, not null.
                    /// </summary>
                    public readonly static new Key PanelTitle = new Key("PanelTitle", FunctionsView.WindowTitle);

                    /// <summary>
                    /// MainPanel declares no AllKey, so this is a FunctionsView.AllKey, built after
                    /// PanelTitle.
                    /// </summary>
                    public readonly new static AllKey AllKeys = new AllKey();

                    public static partial class FilterOptions
                    {
                        /// <summary>
                        /// filtero option group title
                        /// </summary>
                        public readonly static Key Title = "Title";

                        /// <summary>
                        /// Also a FunctionsView.AllKey, since FilterOptions declares only a Key
                        /// class.
                        /// </summary>
                        public readonly new static AllKey AllKeys = new AllKey();


                        public static partial class GroupBy
                        {
                            /// <summary>
                            /// Group by location
                            /// </summary>
                            public readonly static Key Location = "Location";

                            /// <summary>
                            /// GroupBy's own AllKey, built after Location.
                            /// </summary>
                            public readonly new static AllKey AllKeys = new AllKey();

                            #region Base Classes

                            /// <summary>
                            /// Hides FilterOptions.Key, so Location is a GroupBy.Key.
                            /// </summary>
                            public new class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }

                            public new class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            public new class AllKey : AllKeysBase
                            {
                                public AllKey()
                                    : base(false)
                                {
                                }
                            }
                            #endregion

                        }

                        public static partial class SearchText
                        {
                            /// <summary>
                            /// Hint and Reset are SearchText.Key instances made by the string
                            /// conversion below.
                            /// </summary>
                            public readonly static Key Hint = "Hint";
                            public readonly static Key Reset = "Reset";

                            public readonly new static AllKey AllKeys = new AllKey();

                            #region Base Classes
                            /// <summary>
                            /// Hides FilterOptions.Key within SearchText.
                            /// </summary>
                            public new class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }

                            public new class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            public new class AllKey : AllKeysBase
                            {
                                public AllKey()
                                    : base(false)
                                {
                                }
                            }
                            #endregion
                        }

                        public static partial class Show
                        {
                            /// <summary>
                            /// The only key in Show, typed Show.Key.
                            /// </summary>
                            public readonly static Key HighlightedFunctionsOnly = "HighlightedFunctionsOnly";

                            public readonly new static AllKey AllKeys = new AllKey();

                            #region Base Classes
                            /// <summary>
                            /// Hides FilterOptions.Key within Show.
                            /// </summary>
                            public new class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }

                            public new class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            public new class AllKey : AllKeysBase
                            {
                                public AllKey()
                                    : base(false)
                                {
                                }
                            }
                            #endregion
                        }

                        public partial class Key : BaseKey
                        {
                            /// <summary>
                            /// Forwards to BaseKey like every other Key here. FilterOptions.Title
                            /// is typed by this class, not by FunctionsView.Key.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }
                        }
                    }
                }
            }
        }
    }
}
