/*
 * Declares nested static classes whose static readonly fields each hold a Key built from a string
 * literal, together with an AllKeys object per class. Each literal passes through the class's
 * implicit string-to-Key operator, which calls the Key constructor with no older key, so BaseKey
 * always receives the string and a null oldResxKey. Every AllKey constructor passes false to
 * AllKeysBase, and what that flag does is decided there. No state is shared between classes; each
 * static class sets up its own fields when it is first used, in the order they are written.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Module
    {
        public static partial class Dupline
        {
            public static partial class Smart
            {
                public static partial class SBQP360L24M
                {
                    /// <summary>
                    /// Holds six keys, and each key's string is exactly the field's name. Renaming
                    /// a field does not change its string, and editing a string does not rename the
                    /// field, so the two can drift apart silently.
                    /// </summary>
                    public static class LedWorkMode
                    {
                        /// <summary>
                        /// Trace: the literal "Off" goes through the operator declared below, which
                        /// runs new Key("Off"), and that calls base("Off", null).
                        /// </summary>
                        public static readonly Key Off = "Off";
                        public static readonly Key Fastoutput = "Fastoutput";
                        public static readonly Key Presence = "Presence";
                        public static readonly Key Movement = "Movement";
                        public static readonly Key Alarm = "Alarm";
                        public static readonly Key GuideLed = "GuideLed";

                        /// <summary>
                        /// Static field initializers run in the order they are written. Because
                        /// AllKeys comes after the six keys, those fields are already set when the
                        /// AllKey constructor and AllKeysBase run. Moving this line above them
                        /// would change that.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// Each key class declares its own nested Key type, so LedWorkMode.Key and
                        /// LedBrightness.Key are different types even though both derive from
                        /// BaseKey. A parameter typed as one of them will not accept the other.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            /// <summary>
                            /// oldResxKey is optional and defaults to null, and it is passed to
                            /// BaseKey unchanged. To attach an older key, call this constructor
                            /// directly, for example new Key("Off", someOtherKey), because the
                            /// implicit conversion cannot supply one.
                            /// </summary>
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            /// <summary>
                            /// Each conversion builds a new Key object, so two separate assignments
                            /// of the same text give two distinct instances. Whether they compare
                            /// equal is up to BaseKey.
                            /// </summary>
                            public static implicit operator Key(string key) => new Key(key);
                        }

                        /// <summary>
                        /// The optional str defaults to null. The implicit conversion supplies only
                        /// the key, so a StringKey that needs its own str must be built with this
                        /// constructor.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        /// <summary>
                        /// The only thing this type adds to AllKeysBase is the false argument
                        /// passed by its constructor. It is redeclared in each class, so each
                        /// class's AllKeys has a type of its own.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }
                    }

                    /// <summary>
                    /// Three keys with the same pattern as LedWorkMode. Inside this class an
                    /// unqualified Key means LedBrightness.Key, because the innermost declaration
                    /// of a name hides the outer ones.
                    /// </summary>
                    public static class LedBrightness
                    {
                        public static readonly Key Low = "Low";
                        public static readonly Key High = "High";
                        /// <summary>
                        /// Trace: "Auto" becomes new Key("Auto"), then base("Auto", null). The
                        /// field is readonly, so it cannot be reassigned after the class is
                        /// initialized.
                        /// </summary>
                        public static readonly Key Auto = "Auto";

                        /// <summary>
                        /// Written after Low, High and Auto, so all three are assigned before this
                        /// initializer runs.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// Same shape as LedWorkMode.Key but a separate type. Code that must handle
                        /// keys from both classes has to use BaseKey or overloads.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey
                        {
                            /// <summary>
                            /// As in the other classes, str stays null unless this constructor is
                            /// called with a second argument.
                            /// </summary>
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        public class AllKey : AllKeysBase
                        {
                            /// <summary>
                            /// Passes false to AllKeysBase, the same as every other AllKey here.
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                }

                /// <summary>
                /// Holds a single Description key and sits directly under Smart, beside SBQP360L24M
                /// rather than inside it.
                /// </summary>
                public static class SHSQP360L
                {
                    /// <summary>
                    /// Many classes in this file use the text "Description", so the string alone
                    /// does not tell them apart. Only the owning class, such as SHSQP360L versus
                    /// SHSUCOT, does that.
                    /// </summary>
                    public static readonly Key Description = "Description";
                    /// <summary>
                    /// Initialized after Description for the same reason of textual order. The
                    /// class has no static constructor, so the runtime may run these initializers
                    /// at any point before the first access to a static field.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Same single-key layout as SHSQP360L. Its Key, StringKey and AllKey types are its
                /// own and do not convert to those of its siblings.
                /// </summary>
                public static class SHSUCOT
                {
                    /// <summary>
                    /// Converted like the others: new Key("Description") then base("Description",
                    /// null).
                    /// </summary>
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Another single-key class. Each of these classes gets its own Description
                /// instance, even though the strings are identical.
                /// </summary>
                public static class SHSUCOTD
                {
                    /// <summary>
                    /// This Description belongs to SHSUCOTD and is separate from the SHSUCOT field
                    /// above.
                    /// </summary>
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Same layout again. To add a key, insert a field above AllKeys so that it is set
                /// before AllKeys is initialized.
                /// </summary>
                public static class SHSUCOTH
                {
                    /// <summary>
                    /// The string and the field name match, as in every class in this file.
                    /// </summary>
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Single-key class with its own nested Key, StringKey and AllKey types.
                /// </summary>
                public static class SHSUCOTHD
                {
                    /// <summary>
                    /// Built through SHSUCOTHD's own implicit operator, not through Smart's or a
                    /// sibling's.
                    /// </summary>
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Same layout. Initializing this class does not initialize any sibling class or
                /// Smart.
                /// </summary>
                public static class SHSUCOTHL
                {
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Single-key class following the same pattern.
                /// </summary>
                public static class SHSUCOTL
                {
                    /// <summary>
                    /// Reaches BaseKey with the text "Description" and a null oldResxKey.
                    /// </summary>
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Single-key class. Its Key type hides Smart.Key inside this class.
                /// </summary>
                public static class SHSUT
                {
                    /// <summary>
                    /// Converted through SHSUT.Key's operator, because that is the innermost type
                    /// named Key here.
                    /// </summary>
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Same single-key pattern.
                /// </summary>
                public static class SHSUTD
                {
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Same single-key pattern, with types that are not interchangeable with SHSUT's.
                /// </summary>
                public static class SHSUTH
                {
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Last of the single-key classes under Smart.
                /// </summary>
                public static class SHSUTHD
                {
                    /// <summary>
                    /// Ends up as base("Description", null), like the others.
                    /// </summary>
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Smart's own Key type. Every nested class shown declares its own Key, which hides
                /// this one, so an unqualified Key inside those classes never refers to this type.
                /// Outside them it must be written as Smart.Key.
                /// </summary>
                public class Key : BaseKey
                {
                    /// <summary>
                    /// Forwards key and an optional older key to BaseKey, the same as each nested
                    /// Key.
                    /// </summary>
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                    /// <summary>
                    /// Lets a string become a Smart.Key wherever that type is expected, always with
                    /// a null older key.
                    /// </summary>
                    public static implicit operator Key(string key) => new Key(key);
                }

                /// <summary>
                /// Smart-level StringKey. It is hidden inside the nested classes in the same way as
                /// Smart.Key.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                /// <summary>
                /// Smart-level AllKey, which also passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            public static partial class WidupV2
            {
                /// <summary>
                /// Belongs to WidupV2 itself. Nested classes are initialized separately from their
                /// outer class, so setting this field does not set the AllKeys fields of the
                /// classes below, and those do not set it.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Single-key class under WidupV2, with the same Key, StringKey and AllKey trio as
                /// the Smart classes.
                /// </summary>
                public static class SHJWINS04230
                {
                    /// <summary>
                    /// Its "Description" text is the same as every other class's. Only the WidupV2
                    /// path makes it distinct.
                    /// </summary>
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Same layout as SHJWINS04230, with separate nested types.
                /// </summary>
                public static class SHJWINS04115
                {
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Single-key class following the same pattern.
                /// </summary>
                public static class SBP2DIW48524
                {
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Single-key class. To add a key, insert it above AllKeys.
                /// </summary>
                public static class SBP2WREP230
                {
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// The largest class here, with seventeen keys. Each key's string repeats its field
                /// name character for character, and the keys are written before AllKeys.
                /// </summary>
                public static class SBPSMWBAT
                {
                    public static readonly Key Description = "Description";
                    /// <summary>
                    /// Trace: "ConfigurationTime" becomes new Key("ConfigurationTime"), which calls
                    /// base("ConfigurationTime", null).
                    /// </summary>
                    public static readonly Key ConfigurationTime = "ConfigurationTime";
                    public static readonly Key ListenConfigurationTime = "ListenConfigurationTime";
                    public static readonly Key DiagnosticRefreshTime = "DiagnosticRefreshTime";
                    public static readonly Key OrphanRefreshTime = "OrphanRefreshTime";
                    public static readonly Key TxPower = "TxPower";
                    public static readonly Key MagneticSensorConfig = "MagneticSensorConfig";
                    public static readonly Key Ratio = "Ratio";
                    /// <summary>
                    /// ThresholdX, ThresholdY and ThresholdZ are three separate Key instances with
                    /// their own strings.
                    /// </summary>
                    public static readonly Key ThresholdX = "ThresholdX";
                    public static readonly Key ThresholdY = "ThresholdY";
                    public static readonly Key ThresholdZ = "ThresholdZ";
                    public static readonly Key OversamplingPeriod = "OversamplingPeriod";
                    public static readonly Key CounterTopValue = "CounterTopValue";
                    public static readonly Key WhatchdogTopValue = "WhatchdogTopValue";
                    /// <summary>
                    /// ValReg1, ValReg2 and ValReg4 match their field names exactly. A new entry
                    /// follows the same rule and must go above AllKeys.
                    /// </summary>
                    public static readonly Key ValReg1 = "ValReg1";
                    public static readonly Key ValReg2 = "ValReg2";
                    public static readonly Key ValReg4 = "ValReg4";

                    /// <summary>
                    /// All seventeen fields above are assigned before this runs, because static
                    /// initializers run in textual order.
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Separate from every other Key type in WidupV2 and Smart, so these seventeen
                    /// fields can only be passed where SBPSMWBAT.Key or BaseKey is accepted.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Single-key class with its own types.
                /// </summary>
                public static class SHE5XWLS4BF
                {
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Same pattern as SHE5XWLS4BF but with types that do not convert to that class's
                /// types.
                /// </summary>
                public static class SHE5XWLS4BFT
                {
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Single-key class.
                /// </summary>
                public static class SHE5XWLS4WF
                {
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Single-key class.
                /// </summary>
                public static class SHE5XWLS4WFT
                {
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Single-key class with the full Key, StringKey and AllKey trio.
                /// </summary>
                public static class SHJWD200WE115
                {
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                public static partial class SHJWD200WE230
                {
                    /// <summary>
                    /// Inside this class an unqualified Key means the nested SHJWD200WE230.Key
                    /// declared below, so this literal goes through that type's operator.
                    /// </summary>
                    public static readonly Key Description = "Description";
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Same constructor and conversion as the other Key types. The string is
                    /// forwarded to BaseKey with a null older key.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }
                }
            }
        }
    }
}
