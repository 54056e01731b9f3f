/*
 * Localization key constants for location actions: adding a location, location clipboard actions,
 * and a custom-location key at the Actions level. Each nested class repeats the Key, StringKey and
 * AllKey pattern, so keys of different levels have different types.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Location
    {
        public static partial class Actions
        {
            public static partial class Add
            {
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                        => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str) { }

                    public static implicit operator StringKey(string key)
                        => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
                /// <summary>
                /// ImageCache.ToImageUri drops ".FromButton" and ".FromContextMenu" from a full key
                /// before naming the file. So, if FullKey ends with these names, both entries can
                /// map to one image of their parent name.
                /// </summary>
                public static readonly Key FromButton = "FromButton";
                public static readonly Key FromContextMenu = "FromContextMenu";
                /// <summary>
                /// Declared after FromButton and FromContextMenu, so both are set before AllKey's
                /// constructor runs.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
            }
            public static partial class Clipboard
            {
                /// <summary>
                /// Inside Location.Actions, the name Clipboard means this nested class, not the
                /// top-level Clipboard key class. Refer to that one as
                /// FENTATIA.Localization.Keys.Clipboard.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey) { }

                    public static implicit operator Key(string key)
                        => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str) { }

                    public static implicit operator StringKey(string key)
                        => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
                /// <summary>
                /// Both literals convert implicitly into this class's own Clipboard.Key type, not
                /// into Actions.Key.
                /// </summary>
                public static readonly Key PasteLocationsOnly = "PasteLocationsOnly";
                public static readonly Key DeleteLocationsButKeepObjects = "DeleteLocationsButKeepObjects";
                public static readonly AllKey AllKeys = new AllKey();
            }
            /// <summary>
            /// Actions-level Key, used only by AddCustomLocation in this file.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey) { }

                public static implicit operator Key(string key)
                    => new Key(key, null);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str) { }

                public static implicit operator StringKey(string key)
                    => new StringKey(key, null);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
            /// <summary>
            /// Built with a null oldResxKey. AllKeys follows, so this key is assigned first.
            /// </summary>
            public static readonly Key AddCustomLocation = "AddCustomLocation";
            public static readonly AllKey AllKeys = new AllKey();
        }
    }
}
