/*
 * Declares nested static scopes of typed localization keys for several Dupline Smart devices. Each
 * key is a readonly field written as a string literal, and the scope's own implicit operator turns
 * it into a Key object when that class is first initialized. Most scopes repeat the same three
 * nested types, Key, StringKey and AllKey, derived from BaseKey, BaseStringKey and AllKeysBase, so
 * every key field is typed to the scope that declares it. Each scope ends with an AllKeys instance
 * declared after its key fields. The device scopes reuse the same Settings, LedWorkMode and
 * LedBrightness layouts with identical key strings.
 */
using System.Xml.Serialization;

namespace FENTATIA.Localization.Keys {
    public static partial class Module {
        public static partial class Dupline {
            public static partial class Smart {
                public static partial class SHQP360L7MF {
                    /// <summary>
                    /// Brightness option keys directly under SHQP360L7MF. Each literal below
                    /// becomes a separate object of this class's nested Key type, built once during
                    /// this class's static initialization.
                    /// </summary>
                    public static class LedBrightness {
                        public static readonly Key Low = "Low";//1		
                        public static readonly Key High = "High";//2		
                        public static readonly Key Auto = "Auto";//3		

                        /// <summary>
                        /// C# runs static field initializers in textual order, so Low, High and
                        /// Auto are already assigned when this AllKey constructor runs. Moving this
                        /// line above them would make the constructor run while those fields are
                        /// still null.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// Wraps one key string for this scope. oldResxKey defaults to null and
                        /// stays null for every field in this class, because the implicit
                        /// conversion passes only the string.
                        /// </summary>
                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            /// <summary>
                            /// Lets a field be written as a literal. For example, Low = "Low" calls
                            /// this operator, which returns new Key("Low") with oldResxKey null.
                            /// </summary>
                            public static implicit operator Key(string key) => new Key(key);
                        }

                        /// <summary>
                        /// Scope-local string key carrying an optional str beside the key. A bare
                        /// string converted through the operator below leaves str null.
                        /// </summary>
                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        /// <summary>
                        /// Passes false to AllKeysBase. Every AllKey class in this file passes the
                        /// same false flag.
                        /// </summary>
                        public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
                    }
                }

                /// <summary>
                /// Device scope holding its own Description key and three sub-scopes. Nested types
                /// are distinct per class, so SHQP360L7M.Key and SHQP360L7M.Settings.Key are
                /// unrelated types and meet only as BaseKey.
                /// </summary>
                public static class SHQP360L7M {
                    /// <summary>
                    /// Same string as the Description fields of the other device scopes, but typed
                    /// to this scope's Key, so it cannot be assigned to another scope's Key
                    /// variable without going through BaseKey.
                    /// </summary>
                    public static readonly Key Description = "Description";

                    /// <summary>
                    /// Declared after Description, so by textual initialization order Description
                    /// already holds its Key when this AllKey is constructed.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// The key type for fields declared directly in SHQP360L7M. The nested
                    /// Settings, LedWorkMode and LedBrightness classes each declare their own Key
                    /// type.
                    /// </summary>
                    public class Key : BaseKey {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    /// <summary>
                    /// Same false flag as every other AllKey here. It is constructed only through
                    /// the AllKeys field above.
                    /// </summary>
                    public class AllKey : AllKeysBase { public AllKey() : base(false) { } }

                    /// <summary>
                    /// Settings keys for this device, eighteen fields from PyroTitle to
                    /// FlashModeToolTip. The SBQP360L24MFO and SBQP360L24MF Settings scopes use the
                    /// same names and strings, so a new setting has to be added to each of them to
                    /// keep them aligned.
                    /// </summary>
                    public static class Settings {
                        public static readonly Key PyroTitle = "PyroTitle";
                        public static readonly Key PresenceTitle = "PresenceTitle";
                        public static readonly Key MovementTitle = "MovementTitle";
                        public static readonly Key AlarmTitle = "AlarmTitle";
                        public static readonly Key LedWorkModeTitle = "LedWorkModeTitle";
                        /// <summary>
                        /// PulseNumber, TimeWindow and Sensitivity are plain keys like the titles
                        /// above. Each is converted from its literal by the Settings-level implicit
                        /// operator.
                        /// </summary>
                        public static readonly Key PulseNumber = "PulseNumber";
                        public static readonly Key TimeWindow = "TimeWindow";
                        public static readonly Key Sensitivity = "Sensitivity";
                        /// <summary>
                        /// TooltipFilterA and TooltipFilterB follow the same pattern. Their
                        /// literals are converted into Settings.Key objects like the others.
                        /// </summary>
                        public static readonly Key TooltipFilterA = "TooltipFilterA";
                        public static readonly Key TooltipFilterB = "TooltipFilterB";
                        public static readonly Key Pyro1 = "Pyro1";
                        public static readonly Key Pyro2 = "Pyro2";
                        public static readonly Key Pyro3 = "Pyro3";
                        public static readonly Key BlueLed = "BlueLed";
                        public static readonly Key WhiteLed = "WhiteLed";
                        public static readonly Key Brightness = "Brightness";
                        public static readonly Key FlashMode = "FlashMode";
                        public static readonly Key FlashModeToolTip = "FlashModeToolTip";

                        /// <summary>
                        /// Declared after all eighteen keys, so each one is set before this
                        /// constructor runs. A key added below this line would still be null at
                        /// that moment.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// Settings.Key shadows the outer SHQP360L7M.Key inside this class. Every
                        /// field above therefore has the Settings-specific type.
                        /// </summary>
                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
                    }

                    /// <summary>
                    /// Six LED work mode keys, Off through GuideLed. The trailing numbers keep the
                    /// order of the declarations, and the same six strings appear in the other
                    /// LedWorkMode scopes.
                    /// </summary>
                    public static class LedWorkMode {
                        public static readonly Key Off = "Off";//1		
                        public static readonly Key Fastoutput = "Fastoutput";//2		
                        public static readonly Key Presence = "Presence";//3		
                        public static readonly Key Movement = "Movement";//4		
                        public static readonly Key Alarm = "Alarm";//5		
                        public static readonly Key GuideLed = "GuideLed";//6		

                        /// <summary>
                        /// Declared after the six mode keys, so textual initialization order gives
                        /// this constructor fully assigned fields.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// LedWorkMode's own key type. Off here and Off in another device's
                        /// LedWorkMode are different types, so one cannot be passed where the other
                        /// is required.
                        /// </summary>
                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
                    }

                    /// <summary>
                    /// Same three strings as SHQP360L7MF.LedBrightness at the top of the file, but
                    /// declared in SHQP360L7M. Its Key type is a separate class from that one, even
                    /// though the literals match.
                    /// </summary>
                    public static class LedBrightness {
                        public static readonly Key Low = "Low";//1		
                        public static readonly Key High = "High";//2		
                        public static readonly Key Auto = "Auto";//3		

                        /// <summary>
                        /// Follows the three brightness keys, so they are set before AllKey's
                        /// constructor runs.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
                    }
                }

                /// <summary>
                /// Second device scope, with the same layout as SHQP360L7M: a Description key, its
                /// own Key, StringKey and AllKey types, and the Settings, LedWorkMode and
                /// LedBrightness sub-scopes.
                /// </summary>
                public static class SBQP360L24MFO {

                    /// <summary>
                    /// Converted by SBQP360L24MFO's implicit operator. It is a separate Key object
                    /// from every other Description field in the file.
                    /// </summary>
                    public static readonly Key Description = "Description";

                    /// <summary>
                    /// Placed after Description, keeping the key-then-collection order used in
                    /// every scope.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Distinct from SHQP360L7M.Key even though the code is identical. Keys from
                    /// the two devices cannot be mixed except as BaseKey.
                    /// </summary>
                    public class Key : BaseKey {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase { public AllKey() : base(false) { } }

                    /// <summary>
                    /// Same eighteen Settings keys as in SHQP360L7M. A mismatch between the copies,
                    /// such as a renamed string, would not be caught at compile time, because each
                    /// literal is just converted to its own scope's Key.
                    /// </summary>
                    public static class Settings {
                        public static readonly Key PyroTitle = "PyroTitle";
                        public static readonly Key PresenceTitle = "PresenceTitle";
                        public static readonly Key MovementTitle = "MovementTitle";
                        public static readonly Key AlarmTitle = "AlarmTitle";
                        public static readonly Key LedWorkModeTitle = "LedWorkModeTitle";
                        public static readonly Key PulseNumber = "PulseNumber";
                        public static readonly Key TimeWindow = "TimeWindow";
                        public static readonly Key Sensitivity = "Sensitivity";
                        public static readonly Key TooltipFilterA = "TooltipFilterA";
                        public static readonly Key TooltipFilterB = "TooltipFilterB";
                        public static readonly Key Pyro1 = "Pyro1";
                        public static readonly Key Pyro2 = "Pyro2";
                        public static readonly Key Pyro3 = "Pyro3";
                        public static readonly Key BlueLed = "BlueLed";
                        public static readonly Key WhiteLed = "WhiteLed";
                        public static readonly Key Brightness = "Brightness";
                        public static readonly Key FlashMode = "FlashMode";
                        public static readonly Key FlashModeToolTip = "FlashModeToolTip";

                        /// <summary>
                        /// After all eighteen keys, for the same initialization-order reason as in
                        /// the other Settings scopes.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
                    }

                    /// <summary>
                    /// Same six work mode keys as the other LedWorkMode scopes, typed to
                    /// SBQP360L24MFO.LedWorkMode.Key.
                    /// </summary>
                    public static class LedWorkMode {
                        public static readonly Key Off = "Off";//1		
                        public static readonly Key Fastoutput = "Fastoutput";//2		
                        public static readonly Key Presence = "Presence";//3		
                        public static readonly Key Movement = "Movement";//4		
                        public static readonly Key Alarm = "Alarm";//5		
                        public static readonly Key GuideLed = "GuideLed";//6		

                        /// <summary>
                        /// Comes after GuideLed, the last key, so every mode key is assigned before
                        /// AllKey is built.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
                    }

                    /// <summary>
                    /// Low, High and Auto again, as SBQP360L24MFO.LedBrightness.Key objects. Each
                    /// is a separate instance from the same-named fields elsewhere.
                    /// </summary>
                    public static class LedBrightness {
                        public static readonly Key Low = "Low";//1		
                        public static readonly Key High = "High";//2		
                        public static readonly Key Auto = "Auto";//3		

                        /// <summary>
                        /// Declared last, so the three brightness keys already exist when this
                        /// runs.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
                    }
                }

                /// <summary>
                /// Third device scope in the same layout. Its Settings, LedWorkMode and
                /// LedBrightness scopes repeat the strings of SBQP360L24MFO's scopes but live under
                /// a different class, so their Key types differ.
                /// </summary>
                public static class SBQP360L24MF {

                    /// <summary>
                    /// A new SBQP360L24MF.Key built from "Description" when this class is
                    /// initialized.
                    /// </summary>
                    public static readonly Key Description = "Description";

                    /// <summary>
                    /// Follows Description, matching the order used in every other device scope.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase { public AllKey() : base(false) { } }

                    /// <summary>
                    /// Eighteen Settings keys, identical in names and strings to the two Settings
                    /// scopes above.
                    /// </summary>
                    public static class Settings {
                        public static readonly Key PyroTitle = "PyroTitle";
                        public static readonly Key PresenceTitle = "PresenceTitle";
                        public static readonly Key MovementTitle = "MovementTitle";
                        public static readonly Key AlarmTitle = "AlarmTitle";
                        public static readonly Key LedWorkModeTitle = "LedWorkModeTitle";
                        public static readonly Key PulseNumber = "PulseNumber";
                        public static readonly Key TimeWindow = "TimeWindow";
                        public static readonly Key Sensitivity = "Sensitivity";
                        public static readonly Key TooltipFilterA = "TooltipFilterA";
                        public static readonly Key TooltipFilterB = "TooltipFilterB";
                        public static readonly Key Pyro1 = "Pyro1";
                        public static readonly Key Pyro2 = "Pyro2";
                        public static readonly Key Pyro3 = "Pyro3";
                        public static readonly Key BlueLed = "BlueLed";
                        public static readonly Key WhiteLed = "WhiteLed";
                        public static readonly Key Brightness = "Brightness";
                        public static readonly Key FlashMode = "FlashMode";
                        public static readonly Key FlashModeToolTip = "FlashModeToolTip";

                        /// <summary>
                        /// Still after the last Settings key, FlashModeToolTip, so the whole set is
                        /// initialized first.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
                    }

                    /// <summary>
                    /// Six work mode keys with the same strings as the other two LedWorkMode
                    /// scopes, converted through this class's own implicit operator.
                    /// </summary>
                    public static class LedWorkMode {
                        public static readonly Key Off = "Off";//1		
                        public static readonly Key Fastoutput = "Fastoutput";//2		
                        public static readonly Key Presence = "Presence";//3		
                        public static readonly Key Movement = "Movement";//4		
                        public static readonly Key Alarm = "Alarm";//5		
                        public static readonly Key GuideLed = "GuideLed";//6		

                        /// <summary>
                        /// After GuideLed, keeping AllKey construction behind every mode key.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
                    }

                    /// <summary>
                    /// Three brightness keys, the fourth LedBrightness scope in the file. Each
                    /// scope uses the same strings, Low, High and Auto.
                    /// </summary>
                    public static class LedBrightness {
                        public static readonly Key Low = "Low";//1		
                        public static readonly Key High = "High";//2		
                        public static readonly Key Auto = "Auto";//3		

                        /// <summary>
                        /// Declared after Auto, so all three brightness keys are set before this
                        /// constructor runs.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }

                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
                    }
                }


                /// <summary>
                /// Device scope with only a Description key and no Settings, LedWorkMode or
                /// LedBrightness sub-scopes. Its AllKeys therefore follows a single field.
                /// </summary>
                public static class SH2D10V424 {

                    /// <summary>
                    /// Converted by SH2D10V424's own implicit operator into an SH2D10V424.Key.
                    /// </summary>
                    public static readonly Key Description = "Description";

                    /// <summary>
                    /// Declared after Description, so Description is assigned when this AllKey is
                    /// built.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey {
                        public StringKey(string key, string str = null) : base(key, str) { }

                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    /// <summary>
                    /// Passes the same false flag as every other AllKey in the file.
                    /// </summary>
                    public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
                }

                public static partial class SH2D500W1230 {

                    /// <summary>
                    /// Description again, followed by AllKeys in the same key-then-collection order
                    /// as the other device scopes, so the key is assigned before the collection is
                    /// constructed.
                    /// </summary>
                    public static readonly Key Description = "Description";

                    public static readonly AllKey AllKeys = new AllKey();
                }
            }
        }
    }
}
