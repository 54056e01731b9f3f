/*
 * Groups localization keys for report actions, report sections and their columns into a tree of
 * nested static classes, each holding static readonly key fields built from their own member names
 * through nameof. Every section declares its own Key, StringKey and AllKey types, including the
 * Columns groups that hold no keys. A key's C# type therefore shows which section declared it,
 * even when its string repeats elsewhere, as "Title" does. BaseStringKey carries fixed text that
 * every Localize variant returns unchanged, whatever culture is passed.
 */
using System.Globalization;
using System.Resources;

namespace FENTATIA.Localization.Keys {
    /// <summary>
    /// Root of the report keys; a nested class's static initializer is separate from its parent's,
    /// so initializing Report does not by itself create the keys of Actions, BillOfMaterials or the
    /// other sections.
    /// </summary>
    public static class Report {
        /// <summary>
        /// Report declares no key fields of its own, so nothing of Report's is initialized before
        /// this AllKey instance; the keys live in the nested sections.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();
        /// <summary>
        /// Keys for report commands; the Create group below holds one key per report that can be
        /// produced.
        /// </summary>
        public static class Actions
        {
            /// <summary>
            /// nameof yields the literal "OpenWebReportPage", and the cast runs Actions.Key's
            /// implicit operator, so the key is built with that string and a null oldResxKey.
            /// </summary>
            public static readonly Key OpenWebReportPage = (Key) nameof(OpenWebReportPage);
            /// <summary>
            /// Static field initializers run in textual order, so OpenWebReportPage already holds
            /// its Key when this AllKey is constructed.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Six create-report keys, each named after the report it starts; inside this class the
            /// simple name Key resolves to Create.Key, hiding Actions.Key and Report.Key.
            /// </summary>
            public static class Create
            {
                /// <summary>
                /// Each of the six fields is built the same way: for example,
                /// nameof(ModulesListReport) gives "ModulesListReport", passed as key with
                /// oldResxKey left null.
                /// </summary>
                public static readonly Key ModulesListReport = (Key) nameof(ModulesListReport);
                public static readonly Key BillOfMaterialsReport = (Key) nameof(BillOfMaterialsReport);
                public static readonly Key FunctionsDetailsReport = (Key) nameof(FunctionsDetailsReport);
                public static readonly Key SubnetsEnergyUsageReport = (Key) nameof(SubnetsEnergyUsageReport);
                public static readonly Key ModbusTcpIpMapsReport = (Key) nameof(ModbusTcpIpMapsReport);
                public static readonly Key DuplineModulesReport = (Key) nameof(DuplineModulesReport);
                /// <summary>
                /// Declared after all six Create keys, so it is initialized only after every one of
                /// them exists.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// The same three-type pattern repeats in every section: Key forwards both
                /// constructor arguments to BaseKey, and its conversion from string supplies only
                /// the key text.
                /// </summary>
                public class Key : BaseKey
                {
                    /// <summary>
                    /// oldResxKey defaults to null; none of the fields in this document pass a
                    /// value for it, because they all go through the implicit operator.
                    /// </summary>
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                    /// <summary>
                    /// Lets a plain string stand wherever a Create.Key is expected, so "X" and new
                    /// Key("X") build the same kind of object.
                    /// </summary>
                    public static implicit operator Key(string key) => new Key(key);
                }

                /// <summary>
                /// A StringKey derives from BaseStringKey, not from this section's Key, so it
                /// cannot be assigned to a Create.Key field or parameter.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    /// <summary>
                    /// With str left null, OutputString falls back to the InnerKey that BaseKey
                    /// exposes, so new StringKey("A") and new StringKey("A", "B") return different
                    /// fixed text.
                    /// </summary>
                    public StringKey(string key, string str = null) : base(key, str) {}
                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                /// <summary>
                /// Every AllKey in this document passes false to AllKeysBase; the constructor adds
                /// nothing else.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) {}
                }
            }

            /// <summary>
            /// Actions.Key has the same body as Create.Key but is a separate, unrelated type; both
            /// only share BaseKey as their base.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) {}
                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) {}
            }
        }

        /// <summary>
        /// Holds the title key for the bill-of-materials report; its column keys belong to the
        /// nested Columns class.
        /// </summary>
        public static class BillOfMaterials
        {
            /// <summary>
            /// The string here is just "Title", identical to the Title strings in the other
            /// sections; in this code only the declaring Key type tells them apart.
            /// </summary>
            public static readonly Key Title = (Key) nameof(Title);
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// No key fields are declared in this Columns group; it holds only its AllKeys instance
            /// and the per-section types.
            /// </summary>
            public static class Columns
            {
                /// <summary>
                /// Sole field of this class, so it is the only thing its static initializer
                /// creates.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) {}
                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) {}
                }
            }

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) {}
                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) {}
            }
        }

        /// <summary>
        /// Twelve shared header keys, from Name to CurrentDate, that sit under no single report
        /// section.
        /// </summary>
        public static class CommonHeaders
        {
            /// <summary>
            /// Each header key's string equals its field name, for example "PhoneNumber" for
            /// PhoneNumber, because the text comes from nameof.
            /// </summary>
            public static readonly Key Name = (Key) nameof(Name);
            public static readonly Key Address = (Key) nameof(Address);
            public static readonly Key PostalCode = (Key) nameof(PostalCode);
            public static readonly Key City = (Key) nameof(City);
            public static readonly Key Country = (Key) nameof(Country);
            public static readonly Key PhoneNumber = (Key) nameof(PhoneNumber);
            public static readonly Key Mail = (Key) nameof(Mail);
            public static readonly Key WebPage = (Key) nameof(WebPage);
            public static readonly Key ContactPerson = (Key) nameof(ContactPerson);
            public static readonly Key OrderInformation = (Key) nameof(OrderInformation);
            public static readonly Key ToolVersion = (Key) nameof(ToolVersion);
            public static readonly Key CurrentDate = (Key) nameof(CurrentDate);
            /// <summary>
            /// Placed after all twelve header keys, so by textual initialization order they are all
            /// assigned before this instance is created.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) {}
                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) {}
            }
        }

        /// <summary>
        /// Same shape as BillOfMaterials: one Title key plus an empty Columns group, each with its
        /// own key types.
        /// </summary>
        public static class DuplineModules
        {
            /// <summary>
            /// Typed as DuplineModules.Key, so it cannot be passed where BillOfMaterials.Key is
            /// expected, although both carry the string "Title".
            /// </summary>
            public static readonly Key Title = (Key) nameof(Title);
            public static readonly AllKey AllKeys = new AllKey();

            public static class Columns
            {
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) {}
                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) {}
                }
            }

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) {}
                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) {}
            }
        }

        /// <summary>
        /// One Title key and an empty Columns group, structured like the other report sections.
        /// </summary>
        public static class FunctionsDetails
        {
            public static readonly Key Title = (Key) nameof(Title);
            public static readonly AllKey AllKeys = new AllKey();

            public static class Columns
            {
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) {}
                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) {}
                }
            }

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) {}
                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) {}
            }
        }

        /// <summary>
        /// Title key and a Columns group without keys, following the same per-section pattern.
        /// </summary>
        public static class ModbusTcpIpMaps
        {
            public static readonly Key Title = (Key) nameof(Title);
            public static readonly AllKey AllKeys = new AllKey();

            public static class Columns
            {
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) {}
                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) {}
                }
            }

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) {}
                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) {}
            }
        }

        /// <summary>
        /// Same layout as the other sections, with a Title key and an empty Columns group.
        /// </summary>
        public static class BacnetObjects
        {
            public static readonly Key Title = (Key) nameof(Title);
            public static readonly AllKey AllKeys = new AllKey();

            public static class Columns
            {
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) {}
                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) {}
                }
            }

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) {}
                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) {}
            }
        }

        /// <summary>
        /// Title key plus an empty Columns group, each declaring its own Key, StringKey and AllKey.
        /// </summary>
        public static class ModulesList
        {
            public static readonly Key Title = (Key) nameof(Title);
            public static readonly AllKey AllKeys = new AllKey();

            public static class Columns
            {
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) {}
                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) {}
                }
            }

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) {}
                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) {}
            }
        }

        /// <summary>
        /// Report's own key type; the nested sections declare their own Key, so their simple name
        /// Key never reaches this one.
        /// </summary>
        public class Key : BaseKey
        {
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
            public static implicit operator Key(string key) => new Key(key);
        }

        /// <summary>
        /// Report-level StringKey; the OutputString logic it relies on is in BaseStringKey.
        /// </summary>
        public class StringKey : BaseStringKey
        {
            public StringKey(string key, string str = null) : base(key, str) {}
            public static implicit operator StringKey(string key) => new StringKey(key);
        }

        /// <summary>
        /// Matches the AllKey pattern used by every section, passing false to the base constructor.
        /// </summary>
        public class AllKey : AllKeysBase
        {
            public AllKey() : base(false) {}
        }

        /// <summary>
        /// Declared after Report's own types, but member order does not affect C# name lookup; its
        /// fields still bind to SubnetsEnergyUsage.Key.
        /// </summary>
        public static class SubnetsEnergyUsage
        {
            /// <summary>
            /// Built from "Title" with a null oldResxKey, like the other section titles.
            /// </summary>
            public static readonly Key Title = (Key) nameof(Title);
            public static readonly AllKey AllKeys = new AllKey();

            public static class Columns
            {
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) {}
                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) {}
                }
            }

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) {}
                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) {}
            }
        }

    }

    /// <summary>
    /// Key whose text is fixed at construction; it passes null as oldResxKey to BaseKey whatever
    /// the caller supplies.
    /// </summary>
    public class BaseStringKey : BaseKey
    {
        /// <summary>
        /// Only this class and its subclasses can reassign the text after construction; every
        /// Localize override reads it as it stands at call time.
        /// </summary>
        public string OutputString { get; protected set; }

        public BaseStringKey(string key, string str = null) : base(key, null)
        {
            // BaseKey's constructor has already run at this point, so InnerKey is available as the
            // fallback when no explicit string is given.
            OutputString = str ?? InnerKey;
        }

        /// <summary>
        /// Converts a bare string into a BaseStringKey whose output is that key's InnerKey, because
        /// str is left null.
        /// </summary>
        public static implicit operator BaseStringKey(string key) => new BaseStringKey(key);

        /// <summary>
        /// Returns the stored text for any culture, including null, so the result does not change
        /// with the culture.
        /// </summary>
        public override string Localize(CultureInfo culture = null)
        {
            return OutputString;
        }

        /// <summary>
        /// Tooltip text is the same stored string, so a StringKey yields one value for its label
        /// and its tooltip.
        /// </summary>
        public override string LocalizeTooltip(CultureInfo culture = null)
        {
            return OutputString;
        }

        /// <summary>
        /// The symbol variant also returns OutputString unchanged.
        /// </summary>
        public override string LocalizeSymbol(CultureInfo culture = null)
        {
            return OutputString;
        }

        /// <summary>
        /// The result is OutputString itself, whatever postfix or culture is passed.
        /// </summary>
        public override string LocalizeWithPostfix(string postfix, CultureInfo culture = null)
        {
            return OutputString;
        }
    }

    /// <summary>
    /// Second root group built like Report: nested classes with their own key types, and an AllKeys
    /// field declared before any of them.
    /// </summary>
    public static class ToBeRemoved {
        /// <summary>
        /// ToBeRemoved has no key fields of its own, so this instance is created before any nested
        /// group's keys.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();
        /// <summary>
        /// Two keys, each built with its field name as the key string and a null oldResxKey.
        /// </summary>
        public static class Program
        {
            public static readonly Key WiredModules = (Key) nameof(WiredModules);
            public static readonly Key WidupModules = (Key) nameof(WidupModules);
            /// <summary>
            /// Declared after both Program keys, so the textual initialization order assigns them
            /// first.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) {}
                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) {}
            }
        }

        /// <summary>
        /// Three keys whose strings equal their field names.
        /// </summary>
        public static class Functions
        {
            public static readonly Key LightLevel = (Key) nameof(LightLevel);
            public static readonly Key HumidityLevel = (Key) nameof(HumidityLevel);
            public static readonly Key WindSpeed = (Key) nameof(WindSpeed);
            /// <summary>
            /// Follows the three Functions keys in initialization order.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) {}
                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) {}
            }
        }

        /// <summary>
        /// A single-key group with the same Key, StringKey and AllKey pattern as the others.
        /// </summary>
        public static class Hints
        {
            /// <summary>
            /// nameof gives "InsertCustomName", converted through Hints.Key's implicit operator.
            /// </summary>
            public static readonly Key InsertCustomName = (Key) nameof(InsertCustomName);
            public static readonly AllKey AllKeys = new AllKey();

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
                public static implicit operator Key(string key) => new Key(key);
            }

            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) {}
                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) {}
            }
        }

        /// <summary>
        /// Distinct from Report.Key even though both bodies match; a value of one type cannot be
        /// used where the other is required.
        /// </summary>
        public class Key : BaseKey
        {
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {}
            public static implicit operator Key(string key) => new Key(key);
        }

        /// <summary>
        /// Behaves like every other StringKey here: the explicit string, or InnerKey when none is
        /// given, becomes OutputString.
        /// </summary>
        public class StringKey : BaseStringKey
        {
            public StringKey(string key, string str = null) : base(key, str) {}
            public static implicit operator StringKey(string key) => new StringKey(key);
        }

        /// <summary>
        /// Last AllKey in the tree; like the rest, it passes false to AllKeysBase.
        /// </summary>
        public class AllKey : AllKeysBase
        {
            public AllKey() : base(false) {}
        }
    }
}
