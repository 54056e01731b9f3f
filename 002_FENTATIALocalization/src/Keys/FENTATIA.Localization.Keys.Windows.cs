/*
 * Declares the localization keys for several windows and the main window's menus as a tree of
 * nested static classes. Each class holds readonly fields built from string literals through its
 * own nested Key or StringKey type. The implicit conversion on those types wraps the literal in a
 * new instance and passes no second argument. Each class also declares an AllKey type derived from
 * AllKeysBase and a static AllKeys instance of it. C# name lookup picks the innermost Key or
 * StringKey in scope. So a field's type depends on the class that encloses it, even though every
 * level reuses the same type names.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        /// <summary>
        /// Every field in this class is a RelationshipEditor.Key made from a literal that repeats
        /// the field's own name. No field here uses StringKey or passes text.
        /// </summary>
        public static class RelationshipEditor
        {
            /// <summary>
            /// Assigning a literal to a Key field calls the implicit operator declared below. So
            /// this field is new Key("RelationshipDetails") with oldResxKey null.
            /// </summary>
            public static readonly Key RelationshipDetails = "RelationshipDetails";
            public static readonly Key Relationship = "Relationship";
            /// <summary>
            /// ScalingNote1 and ScalingNote2 are separate keys with separate literals. Nothing in
            /// this class ties numbered variants together beyond their names.
            /// </summary>
            public static readonly Key ScalingNote1 = "ScalingNote1";
            public static readonly Key ScalingNote2 = "ScalingNote2";
            public static readonly Key ScalingOffset = "ScalingOffset";
            public static readonly Key ScalingM1 = "ScalingM1";
            public static readonly Key ScalingM2 = "ScalingM2";
            public static readonly Key ScalingD1 = "ScalingD1";
            public static readonly Key ScalingD2 = "ScalingD2";
            public static readonly Key ScalingExp = "ScalingExp";
            public static readonly Key ScalingOffset2 = "ScalingOffset2";
            /// <summary>
            /// InputValue and ScaledValue are plain Key fields like the rest. Only their literal
            /// strings tell them apart from keys in other classes.
            /// </summary>
            public static readonly Key InputValue = "InputValue";
            public static readonly Key ScaledValue = "ScaledValue";
            public static readonly Key Decimals = "Decimals";
            public static readonly Key MeasureUnit = "MeasureUnit";
            public static readonly Key Copy = "Copy";
            public static readonly Key Edit = "Edit";
            public static readonly Key TestParameters = "TestParameters";
            public static readonly Key Save = "Save";
            public static readonly Key Custom = "Custom";
            public static readonly Key Used = "Used";
            public static readonly Key Delete = "Delete";
            /// <summary>
            /// ConfirmDelete, DeleteSystem and DeleteUsed are independent fields. Nothing here
            /// links them to Delete except the shared prefix in their literals.
            /// </summary>
            public static readonly Key ConfirmDelete = "ConfirmDelete";
            public static readonly Key DeleteSystem = "DeleteSystem";
            public static readonly Key DeleteUsed = "DeleteUsed";
            public static readonly Key AsRawData = "AsRawData";

            /// <summary>
            /// Thin wrapper over BaseKey scoped to this class. Because each class nests its own
            /// Key, fields here cannot be confused at compile time with same-named fields of other
            /// classes.
            /// </summary>
            public class Key : BaseKey
            {
                /// <summary>
                /// Passes both arguments to BaseKey unchanged. oldResxKey defaults to null when a
                /// caller omits it.
                /// </summary>
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                /// <summary>
                /// Lets fields be written as bare literals. It never supplies oldResxKey, so a key
                /// needing one must call the constructor explicitly.
                /// </summary>
                public static implicit operator Key(string key) => new Key(key);
            }

            /// <summary>
            /// Counterpart of Key built on BaseStringKey, accepting an optional str beside the key
            /// string.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null) : base(key, str) { }

                /// <summary>
                /// A literal converted this way leaves str null. DebugWindow below shows the
                /// explicit two-argument form that does pass text.
                /// </summary>
                public static implicit operator StringKey(string key) => new StringKey(key);
            }

            /// <summary>
            /// Static field initializers run in textual order, so AllKeys is constructed only after
            /// every key field above it has been assigned.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            public class AllKey : AllKeysBase
            {
                /// <summary>
                /// Every AllKey declared in this file passes false to AllKeysBase. None passes
                /// true.
                /// </summary>
                public AllKey() : base(false) { }
            }
        }

        /// <summary>
        /// Holds a single key directly. Its nested Actions class declares the helper types and an
        /// AllKeys instance but no key fields.
        /// </summary>
        public static class DctDriverVersioning
        {
            /// <summary>
            /// This WindowTitle is a DctDriverVersioning.Key. AboutWindow and MainWindow each use
            /// the same literal for separate fields of their own Key types.
            /// </summary>
            public static readonly Key WindowTitle = "WindowTitle";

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

            public static readonly AllKey AllKeys = new AllKey();

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }

            public static class Actions
            {
                /// <summary>
                /// Because Actions nests its own Key, a literal field added inside Actions would
                /// become an Actions.Key rather than a DctDriverVersioning.Key.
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

                /// <summary>
                /// AllKeys is still created here, although this Actions class declares no key
                /// fields of its own.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }
        }

        /// <summary>
        /// Three keys sit directly in AboutWindow; its Actions class adds one more.
        /// </summary>
        public static class AboutWindow
        {
            public static readonly Key WindowTitle = "WindowTitle";
            public static readonly Key IPModem = "IPModem";
            public static readonly Key CheckUpdate = "CheckUpdate";

            /// <summary>
            /// AboutWindow.Key is the type of WindowTitle, IPModem and CheckUpdate above. Class
            /// members are in scope across the whole class body, so their declaration before this
            /// class is not a problem.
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

            public static readonly AllKey AllKeys = new AllKey();

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }

            public static class Actions
            {
                /// <summary>
                /// Open is typed AboutWindow.Actions.Key, because inside Actions the nested Key
                /// hides AboutWindow.Key.
                /// </summary>
                public static readonly Key Open = "Open";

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

                public static readonly AllKey AllKeys = new AllKey();

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }
        }

        /// <summary>
        /// Unlike the windows above, its fields are StringKey values built with the two-argument
        /// constructor. This pairs each key string with a literal text instead of leaving str null.
        /// </summary>
        public static class DebugWindow
        {
            /// <summary>
            /// Resolves to DebugWindow.StringKey, declared further down, because class members are
            /// in scope throughout the body. Actions.StringKey is only visible inside Actions.
            /// </summary>
            public static readonly StringKey WindowTitle = new StringKey("WindowTitle", "Debug Window");

            public static class Actions
            {
                /// <summary>
                /// Inside Actions the nearer Actions.StringKey is chosen. The second argument fills
                /// str, which the implicit conversion would have left null.
                /// </summary>
                public static readonly StringKey Open = new StringKey("Open", "Open Debug Window");

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key);
                }

                /// <summary>
                /// Same shape as the outer DebugWindow.StringKey, but a different type. Open above
                /// is an instance of this class, not of the outer one.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public static readonly AllKey AllKeys = new AllKey();

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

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

            public static readonly AllKey AllKeys = new AllKey();

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
        }

        /// <summary>
        /// Declares no key fields at this level. Its keys live in Actions and in the nested Open
        /// class.
        /// </summary>
        public static class HelpWindow
        {
            public static class Actions
            {
                /// <summary>
                /// Because WindowTitle sits in Actions, it is an Actions.Key. The Key nested in
                /// Open below is only in scope inside Open and does not affect this field.
                /// </summary>
                public static readonly Key WindowTitle = "WindowTitle";

                /// <summary>
                /// Open is a class here, not a key as in AboutWindow and DebugWindow. Its members
                /// are typed Open.Key.
                /// </summary>
                public static class Open
                {
                    /// <summary>
                    /// Default, Compatibility and CarPark are Open.Key fields created by implicit
                    /// conversion, each with oldResxKey null.
                    /// </summary>
                    public static readonly Key Default = "Default";
                    public static readonly Key Compatibility = "Compatibility";
                    public static readonly Key CarPark = "CarPark";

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

                    public static readonly AllKey AllKeys = new AllKey();

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Actions.Key is the type of WindowTitle above. Open.Key is a separate class with
                /// the same shape.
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

                public static readonly AllKey AllKeys = new AllKey();

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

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

            /// <summary>
            /// HelpWindow's own AllKeys, separate from those of Actions and Open. Each is created
            /// when its own class is initialized.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
        }

        public static partial class MainWindow
        {
            /// <summary>
            /// A single-key class; TakesLongTime is an ImportModbusDevice.Key.
            /// </summary>
            public static class ImportModbusDevice
            {
                public static readonly Key TakesLongTime = "TakesLongTime";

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

                public static readonly AllKey AllKeys = new AllKey();

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            public static class ImportModuleSignal
            {
                /// <summary>
                /// ImportModule, GetExcelTemplate and ImportExcel share this class's Key type and
                /// differ only by their literals.
                /// </summary>
                public static readonly Key ImportModule = "ImportModule";
                public static readonly Key GetExcelTemplate = "GetExcelTemplate";
                public static readonly Key ImportExcel = "ImportExcel";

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

                public static readonly AllKey AllKeys = new AllKey();

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            public static class LiveData
            {
                /// <summary>
                /// Three LiveData.Key fields, each made by implicit conversion from its own name.
                /// </summary>
                public static readonly Key ActiveOutput = "ActiveOutput";
                public static readonly Key CountdownTimer = "CountdownTimer";
                public static readonly Key OngoingNetworkSynchronization = "OngoingNetworkSynchronization";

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

                public static readonly AllKey AllKeys = new AllKey();

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Declared after the nested classes, yet still a MainWindow.Key. Textual position does
            /// not change which Key is chosen, only which enclosing class the field sits in.
            /// </summary>
            public static readonly Key WindowTitle = "WindowTitle";

            /// <summary>
            /// Fields declared directly in MainWindow take this type. Every nested class above and
            /// below hides it with its own Key.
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

            public static readonly AllKey AllKeys = new AllKey();

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }

            public static partial class Menu
            {
                /// <summary>
                /// Declared before Menu's nested classes. Each nested class runs its own static
                /// initializers, so creating this instance does not assign their fields.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Add.Title and a Title in each of its five groups coexist as six static fields
                /// with the literal "Title". Each has a different Key type.
                /// </summary>
                public static class Add
                {
                    public static readonly Key Title = "Title";

                    public static class BusExtensionGroup
                    {
                        /// <summary>
                        /// BusExtensionGroup.Title is a BusExtensionGroup.Key, distinct from
                        /// Add.Title even though both were built from "Title".
                        /// </summary>
                        public static readonly Key Title = "Title";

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

                        public static readonly AllKey AllKeys = new AllKey();

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }
                    }

                    public static class FunctionGroup
                    {
                        /// <summary>
                        /// FunctionGroup holds the title plus seven list keys, all
                        /// FunctionGroup.Key values with oldResxKey null.
                        /// </summary>
                        public static readonly Key Title = "Title";
                        public static readonly Key AlarmFunctionsList = "AlarmFunctionsList";
                        public static readonly Key OtherFunctionsList = "OtherFunctionsList";
                        public static readonly Key CarparkFunctionsList = "CarparkFunctionsList";
                        public static readonly Key LightFunctionsList = "LightFunctionsList";
                        public static readonly Key TemperatureFunctionsList = "TemperatureFunctionsList";
                        public static readonly Key TimerFunctionsList = "TimerFunctionsList";
                        public static readonly Key RollerblindFunctionsList = "RollerblindFunctionsList";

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

                        public static readonly AllKey AllKeys = new AllKey();

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }
                    }

                    public static class SignalGroup
                    {
                        public static readonly Key Title = "Title";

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

                        public static readonly AllKey AllKeys = new AllKey();

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }
                    }

                    public static class LocationGroup
                    {
                        public static readonly Key Title = "Title";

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

                        public static readonly AllKey AllKeys = new AllKey();

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }
                    }

                    public static class ModuleGroup
                    {
                        public static readonly Key Title = "Title";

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

                        public static readonly AllKey AllKeys = new AllKey();

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }
                    }

                    /// <summary>
                    /// Add.Title uses this type. Inside each group the group's own Key hides this
                    /// one, so group fields never take Add.Key.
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

                    public static readonly AllKey AllKeys = new AllKey();

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                public static class Database
                {
                    /// <summary>
                    /// Database.Title and DatabaseGroup.Title below are built from the same literal
                    /// but are different fields of different Key types.
                    /// </summary>
                    public static readonly Key Title = "Title";

                    public static class DatabaseGroup
                    {
                        public static readonly Key Title = "Title";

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

                        public static readonly AllKey AllKeys = new AllKey();

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false) { }
                        }
                    }

                    /// <summary>
                    /// Type of Database.Title only. DatabaseGroup's field uses DatabaseGroup.Key.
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

                    public static readonly AllKey AllKeys = new AllKey();

                    public class AllKey : AllKeysBase
                    {
                        public AllKey() : base(false) { }
                    }
                }

                public static partial class Language
                {
                    /// <summary>
                    /// Uses the explicit constructor so the key carries the text "Language". The
                    /// implicit conversion could not supply that text.
                    /// </summary>
                    public static readonly StringKey Title = new StringKey("Title", "Language");
                    public static readonly AllKey AllKeys = new AllKey();

                    public static partial class SelectGroup
                    {
                        /// <summary>
                        /// Reuses the literal "Title" as the key string but pairs it with different
                        /// text, "Select". The key string alone does not separate the two titles.
                        /// </summary>
                        public static readonly StringKey Title = new StringKey("Title", "Select");
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// Its four fields are StringKey values made by implicit conversion. So
                        /// each has str null, unlike the explicitly built titles above.
                        /// </summary>
                        public static class ViewModes
                        {
                            /// <summary>
                            /// Default resolves to ViewModes.StringKey, the innermost in scope, not
                            /// to any StringKey of SelectGroup or Language.
                            /// </summary>
                            public static readonly StringKey Default = "Default";
                            public static readonly StringKey FullKeys = "FullKeys";
                            public static readonly StringKey InnerKeys = "InnerKeys";
                            public static readonly StringKey OldKeys = "OldKeys";

                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                                public static implicit operator Key(string key) => new Key(key);
                            }

                            /// <summary>
                            /// ViewModes.StringKey is the type of the four fields above. Its
                            /// constructor passes both arguments to BaseStringKey unchanged.
                            /// </summary>
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null) : base(key, str) { }

                                public static implicit operator StringKey(string key) => new StringKey(key);
                            }

                            /// <summary>
                            /// Created after the four mode fields above, following the textual
                            /// order of static initializers.
                            /// </summary>
                            public static readonly AllKey AllKeys = new AllKey();

                            public class AllKey : AllKeysBase
                            {
                                public AllKey() : base(false) { }
                            }
                        }

                        public static partial class NotFoundModes
                        {
                            /// <summary>
                            /// Typed NotFoundModes.StringKey, the innermost in scope. Like the
                            /// fields above, the literal repeats the field's name.
                            /// </summary>
                            public static readonly StringKey FallbackToEnglish = "FallbackToEnglish";
                            /// <summary>
                            /// The literal matches the field name exactly, including its spelling,
                            /// so both must change together if either is renamed.
                            /// </summary>
                            public static readonly StringKey ShowNotAvaliableMsg = "ShowNotAvaliableMsg";

                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                                public static implicit operator Key(string key) => new Key(key);
                            }

                            public partial class StringKey : BaseStringKey
                            {
                                /// <summary>
                                /// Same pass-through constructor as the other StringKey types; str
                                /// stays null unless a caller passes it.
                                /// </summary>
                                public StringKey(string key, string str = null) : base(key, str) { }
                            }

                            /// <summary>
                            /// Created after both mode fields above, since static initializers run
                            /// in declaration order.
                            /// </summary>
                            public static readonly AllKey AllKeys = new AllKey();
                        }
                    }
                }
            }
        }
    }
}
