/*
 * Builds the localization key tree for the main window. Nested static classes group the keys for
 * the layout context menu, the status bar's configuration and controller info, and the controller
 * tooltips, and each group holds readonly static key objects. Many groups declare their own Key,
 * StringKey and AllKey, subclassing BaseKey, BaseStringKey and AllKeysBase. C# name lookup
 * therefore types each field by its innermost group, so equal strings such as "NotPresent" in
 * different groups become objects of different classes. Most keys come from an implicit string
 * conversion. A few call the constructor directly to pass an older key as a second argument.
 */
using System.Linq;
using System.Windows;

namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        /// <summary>
        /// Define keys
        /// </summary>
        public static partial class MainWindow
        {
            /// <summary>
            /// Context menu for SetWindowsLayout group layout
            /// </summary>
            public static partial class Menu
            {
                /// <summary>
                /// Context menu for SetWindowsLayout group layout
                /// </summary>
                public static partial class WindowsLayout
                {
                    /// <summary>
                    /// Save layout
                    /// </summary>
                    public static partial class SaveGroup
                    {
                        /// <summary>
                        /// SaveGroup declares StringKey and AllKey but no Key. Inside SaveGroup a
                        /// StringKey binds to this class, while a plain Key binds to
                        /// WindowsLayout.Key.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            /// <summary>
                            /// Forwards the key name and optional str to BaseStringKey. str stays
                            /// null when it is omitted or when the implicit conversion below is
                            /// used.
                            /// </summary>
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            /// <summary>
                            /// Lets a string literal stand for a SaveGroup.StringKey: assigning
                            /// "Name" runs new StringKey("Name") with str left null.
                            /// </summary>
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Passes false to AllKeysBase. Every AllKey in this document passes the
                        /// same value, so the argument sets no group apart.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Show who uses groups
                    /// </summary>
                    public static partial class ShowWhoUsesGroup
                    {
                        /// <summary>
                        /// Title key, should be used in MenuItem.Header
                        /// </summary>
                        public readonly static Key Title = "Title";

                        /// <summary>
                        /// All keys from this subgroup
                        /// </summary>
                        public readonly static AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// Within ShowWhoUsesGroup the simple name Key resolves here, not to
                        /// WindowsLayout.Key, so Title above is a ShowWhoUsesGroup.Key even though
                        /// it is written as a plain string.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// oldResxKey is optional and the implicit conversion leaves it null,
                            /// so only a direct call to this constructor can link a key to an
                            /// existing one.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Converts a string into this group's Key: Title = "Title" runs this
                            /// operator and yields new Key("Title") with no older key.
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// Inside ShowWhoUsesGroup this hides WindowsLayout.StringKey, so any
                        /// StringKey field declared in this group takes this type.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            /// <summary>
                            /// Same pattern as the Key conversion, leaving str null.
                            /// </summary>
                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Backs the AllKeys field above. That field is declared after Title, and
                        /// static field initializers run in textual order, so Title is already
                        /// assigned when the AllKeysBase constructor runs.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// WindowsLayout's own Key. SaveGroup declares none, so a Key written inside
                    /// SaveGroup binds here, while ShowWhoUsesGroup uses its own.
                    /// </summary>
                    public new class Key : BaseKey
                    {
                        /// <summary>
                        /// Forwards both arguments to BaseKey unchanged; a null oldResxKey means
                        /// the key has no linked older key.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        /// <summary>
                        /// Lets a WindowsLayout key be written as a string literal; the result
                        /// carries no older key.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// Visible in WindowsLayout itself but hidden inside both SaveGroup and
                    /// ShowWhoUsesGroup, which each declare their own StringKey.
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
                    /// Both nested groups declare their own AllKey, so their AllKeys fields are
                    /// typed by those classes and not by this one.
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

            /// <summary>
            /// StatusBar (on the left)
            /// </summary>
            public static partial class StatusBar
            {
                /// <summary>
                /// Typed explicitly as StatusBar.AllKey. StatusBar has no key fields of its own,
                /// and building this object does not run the static initializers of
                /// ConfigurationInfoGroup or ControllerInfoGroup, which are separate classes.
                /// </summary>
                public static readonly StatusBar.AllKey AllKeys = new AllKey();

                /// <summary>
                /// Configuration info group
                /// </summary>
                public static partial class ConfigurationInfoGroup
                {
                    /// <summary>
                    /// Project label key
                    /// </summary>
                    public readonly static Key ProjectName = "ProjectName";

                    /// <summary>
                    /// Current Configuration key
                    /// </summary>
                    public readonly static Key CurrentConfiguration = "CurrentConfiguration";

                    /// <summary>
                    /// All keys from this subgroup
                    /// </summary>
                    public readonly static AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Types ProjectName and CurrentConfiguration. Both come from the implicit
                    /// conversion, so neither links an older key.
                    /// </summary>
                    public new class Key : BaseKey
                    {
                        /// <summary>
                        /// Same forwarding constructor as the other groups; call it directly only
                        /// when an older key has to be passed.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// Hides StatusBar.StringKey within ConfigurationInfoGroup.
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
                    /// Backs the group's AllKeys field, which is declared after both keys and so is
                    /// built once they are assigned.
                    /// </summary>
                    public new class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Controller info group
                /// </summary>
                public static partial class ControllerInfoGroup
                {
                    /// <summary>
                    /// All keys from this subgroup
                    /// </summary>
                    public readonly static AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Controller keys
                    /// </summary>
                    public static partial class Controller
                    {
                        /// <summary>
                        /// Passes Localization.Keys.Controller.IpAddress as oldResxKey. The
                        /// namespace path is needed because here the simple name Controller means
                        /// this enclosing class, so Controller.IpAddress would read this very field
                        /// while it is still null during its own initializer.
                        /// </summary>
                        public readonly new static Key IpAddress = new Key("IpAddress", Localization.Keys.Controller.IpAddress);

                        /// <summary>
                        /// Controller connected key
                        /// </summary>
                        public readonly new static Key Connected = new Key("Connected", Localization.Keys.Controller.Status.Connected);

                        /// <summary>
                        /// Controller not connected key
                        /// </summary>
                        public readonly new static Key NotConnected = new Key("NotConnected", Localization.Keys.Controller.Status.NotConnected);

                        /// <summary>
                        /// Current time key of connected controller
                        /// </summary>
                        public readonly static Key CurrentTime = "CurrentTime";

                        /// <summary>
                        /// Controller firmware not compatible, please update
                        /// </summary>
                        public readonly static Key FirwmareNotCompatiblePleaseUpdate = "FirwmareNotCompatiblePleaseUpdate";

                        /// <summary>
                        /// All keys from this group
                        /// </summary>
                        public readonly new static AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// Types all five Controller keys. IpAddress, Connected and NotConnected
                        /// call the constructor to pass an older key; CurrentTime and
                        /// FirwmareNotCompatiblePleaseUpdate use the string conversion and have
                        /// none.
                        /// </summary>
                        public new class Key : BaseKey
                        {
                            /// <summary>
                            /// Receives keys from Localization.Keys.Controller and
                            /// Localization.Keys.Controller.Status for the three linked fields, and
                            /// null for the rest.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            /// <summary>
                            /// Used by the two unlinked Controller keys: "CurrentTime" becomes new
                            /// Key("CurrentTime").
                            /// </summary>
                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// Hides ControllerInfoGroup.StringKey inside Controller.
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
                        /// Backs Controller.AllKeys, which is declared after all five keys.
                        /// </summary>
                        public new class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Controller tooltips
                    /// </summary>
                    public static partial class Tooltips
                    {
                        /// <summary>
                        /// All keys from this subgroup
                        /// </summary>
                        public readonly static AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// Tooltips has no key fields of its own. Lan and Modem declare no Key, so
                        /// a Key written directly in them would bind here; their nested Connection
                        /// and SignalStrenght classes declare their own instead.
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

                        /// <summary>
                        /// Hides ControllerInfoGroup.StringKey for Tooltips, Lan and Modem.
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
                        /// Tooltips.AllKeys is built from this type, while the nested Connection
                        /// and SignalStrenght groups each build their own AllKey.
                        /// </summary>
                        public new class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }

                        public static partial class Lan
                        {
                            public static partial class Connection
                            {
                                /// <summary>
                                /// Uses the same three names as Modem.Connection, but these fields
                                /// are Lan.Connection.Key objects, so the two groups hold separate
                                /// instances.
                                /// </summary>
                                public readonly static Key PresentAndOk = "PresentAndOk";
                                public readonly static Key PresentButWrongDns = "PresentButWrongDns";
                                public readonly static Key NotPresent = "NotPresent";

                                /// <summary>
                                /// Built after the three keys above, because initializers run in
                                /// textual order.
                                /// </summary>
                                public readonly static AllKey AllKeys = new AllKey();

                                #region Base Classes
                                /// <summary>
                                /// Types the three Lan connection keys, all made by the string
                                /// conversion with no older key.
                                /// </summary>
                                public new class Key : BaseKey
                                {
                                    public Key(string key, BaseKey oldResxKey = null)
                                        : base(key, oldResxKey)
                                    {
                                    }

                                    /// <summary>
                                    /// Turns "PresentAndOk" into new Key("PresentAndOk") of this
                                    /// Connection's type.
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

                                public new class AllKey : AllKeysBase
                                {
                                    public AllKey()
                                        : base(false)
                                    {
                                    }
                                }
                                #endregion
                            }
                        }

                        public static partial class Modem
                        {
                            public static partial class Connection
                            {
                                /// <summary>
                                /// Modem repeats Lan's three connection names and adds
                                /// LTEConnectivity, giving four keys of type Modem.Connection.Key.
                                /// </summary>
                                public readonly static Key PresentAndOk = "PresentAndOk";
                                public readonly static Key PresentButWrongDns = "PresentButWrongDns";
                                public readonly static Key NotPresent = "NotPresent";
                                public readonly static Key LTEConnectivity = "LTEConnectivity";

                                /// <summary>
                                /// Built after all four keys are assigned.
                                /// </summary>
                                public readonly static AllKey AllKeys = new AllKey();

                                #region Base classes
                                /// <summary>
                                /// Hides Tooltips.Key inside Modem.Connection.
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

                            public static partial class SignalStrenght
                            {
                                /// <summary>
                                /// Five levels from VeryHigh down to VeryLow, plus NotPresent. This
                                /// NotPresent is a different object and type from the NotPresent
                                /// keys in both Connection classes.
                                /// </summary>
                                public readonly static Key VeryHigh = "VeryHigh";
                                public readonly static Key High = "High";
                                public readonly static Key Medium = "Medium";
                                public readonly static Key Low = "Low";
                                public readonly static Key VeryLow = "VeryLow";
                                public readonly static Key NotPresent = "NotPresent";

                                /// <summary>
                                /// Built after the six level keys.
                                /// </summary>
                                public readonly static AllKey AllKeys = new AllKey();

                                #region Base classes
                                /// <summary>
                                /// Hides Tooltips.Key inside SignalStrenght.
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
                        }
                    }

                    /// <summary>
                    /// ControllerInfoGroup's Key. Controller and Tooltips each declare their own,
                    /// so no field in this file is typed by this class.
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
                    /// <summary>
                    /// Hidden by the StringKey classes of Controller and Tooltips.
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
                    /// Backs ControllerInfoGroup.AllKeys, declared at the top of the group. The
                    /// keys of its nested groups are fields of other classes and are not built with
                    /// it.
                    /// </summary>
                    public new class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// StatusBar's Key. ConfigurationInfoGroup and ControllerInfoGroup both hide it
                /// with their own.
                /// </summary>
                public new class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    /// <summary>
                    /// Converts a string to StatusBar.Key with oldResxKey null.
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
                /// The type of StatusBar.AllKeys, which names it as StatusBar.AllKey.
                /// </summary>
                public new class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }


        } // MainWindow
    } // Windows
} // FENTATIA.Localization.Keys
