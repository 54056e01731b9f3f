/*
 * Declares keys for the virtual car park window. The top level holds titles and labels for areas
 * and streets. Button holds a cleanup key and a set of dcp-prefixed keys. UserMessage holds delete
 * messages for areas and streets (confirm, in use, only one) and messages for names already
 * present. Each of these three classes declares its own Key, StringKey and AllKey, so each field
 * takes its group's type. Every key here is made by the implicit string conversion and carries no
 * older key.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        /// <summary>
        /// Define keys
        /// </summary>
        public static partial class VirtualCarPark
        {
            /// <summary>
            /// Typed VirtualCarPark.Key; within this class the simple name Key binds to the nested
            /// class declared near the end.
            /// </summary>
            public readonly static Key WindowTitle = "WindowTitle";
            public readonly static Key Area = "Area";
            public readonly static Key Street = "Street";

            /// <summary>
            /// Virtual car park group title
            /// </summary>
            public readonly static Key GroupTitle = "GroupTitle";

            /// <summary>
            /// Area description
            /// </summary>
            public readonly static Key AreaDesc = "AreaDesc";

            /// <summary>
            /// Street description
            /// </summary>
            public readonly static Key StreetDesc = "StreetDesc";

            /// <summary>
            /// all keys
            /// </summary>
            public readonly new static AllKey AllKeys = new AllKey();

            public static partial class Button
            {
                /// <summary>
                /// Clean unused location button
                /// </summary>
                public readonly static Key CleanUnusedLocation = "CleanUnusedLocation";

                #region Data Collection Panel

                /// <summary>
                /// data collection panel title
                /// </summary>
                public readonly static Key dcpTitle = "dcpTitle";

                /// <summary>
                /// data collection panel - editor title
                /// </summary>
                public readonly static Key dcpEditorTitle= "dcpEditorTitle";

                /// <summary>
                /// data collection panel - area list
                /// </summary>
                public readonly static Key dcpAreaList = "dcpAreaList";

                /// <summary>
                /// data collection panel - street list
                /// </summary>
                public readonly static Key dcpStreetList = "dcpStreetList";

                /// <summary>
                /// data collection panel - selected area
                /// </summary>
                public readonly static Key dcpSelectedArea = "dcpSelectedArea";

                /// <summary>
                /// data collection panel - selected street
                /// </summary>
                public readonly static Key dcpSelectedStreet = "dcpSelectedStreet";

                /// <summary>
                /// data collection panel - update
                /// </summary>
                public readonly static Key dcpUpdate = "dcpUpdate";

                /// <summary>
                /// data collection panel - add
                /// </summary>
                public readonly static Key dcpAdd = "dcpAdd";

                /// <summary>
                /// data collection panel - delete
                /// </summary>
                public readonly static Key dcpDelete = "dcpDelete";

                #endregion

                /// <summary>
                /// all buttons key
                /// </summary>
                public readonly static AllKey AllKeys = new AllKey();

                #region Base classes
                /// <summary>
                /// Hides VirtualCarPark.Key inside Button, so CleanUnusedLocation and the dcp keys
                /// are Button.Key instances.
                /// </summary>
                public new class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    /// <summary>
                    /// Turns a string such as "dcpAdd" into new Key("dcpAdd") with no older key.
                    /// </summary>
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

                /// <summary>
                /// Backs Button.AllKeys, which is declared after the cleanup key and all dcp keys.
                /// </summary>
                public new class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
                #endregion
            }

            /// <summary>
            /// messages to user
            /// </summary>
            public static partial class UserMessage
            {
                /// <summary>
                /// Shares its string with Button.CleanUnusedLocation, but the two fields are
                /// separate objects of different types.
                /// </summary>
                public readonly static Key CleanUnusedLocation = "CleanUnusedLocation";

                /// <summary>
                /// Areas and streets get parallel messages: delete confirm, delete in use, delete
                /// only one, and name already present.
                /// </summary>
                public readonly static Key AreaDeleteConfirm = "AreaDeleteConfirm";
                public readonly static Key AreaDeleteInUse = "AreaDeleteInUse";
                public readonly static Key AreaDeleteOnlyOne = "AreaDeleteOnlyOne";
                public readonly static Key StreetDeleteConfirm = "StreetDeleteConfirm";
                public readonly static Key StreetDeleteInUse = "StreetDeleteInUse";
                public readonly static Key StreetDeleteOnlyOne = "StreetDeleteOnlyOne";
                public readonly static Key AreaNameAlreadyPresent = "AreaNameAlreadyPresent";
                public readonly static Key StreetNameAlreadyPresent = "StreetNameAlreadyPresent";

                /// <summary>
                /// Built after all nine message keys.
                /// </summary>
                public readonly static AllKey AllKeys = new AllKey();

                #region Base classes

                /// <summary>
                /// Hides VirtualCarPark.Key inside UserMessage.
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

            /// <summary>
            /// The top-level Key for WindowTitle through StreetDesc; Button and UserMessage hide it
            /// with their own.
            /// </summary>
            public new class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey)
                {
                }

                /// <summary>
                /// Converts, for example, "Area" into new Key("Area") with oldResxKey null.
                /// </summary>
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

            /// <summary>
            /// The type of VirtualCarPark.AllKeys, built after the six top-level keys; like every
            /// AllKey here, it passes false to AllKeysBase.
            /// </summary>
            public new class AllKey : AllKeysBase
            {
                public AllKey()
                    : base(false)
                {
                }
            }
        }
    }
}
