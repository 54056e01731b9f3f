/*
 * Declares the application's localization keys as a tree of nested static classes whose readonly
 * fields hold key objects. Each class in the tree declares its own Key, StringKey and AllKey
 * types, built on BaseKey, BaseStringKey and AllKeysBase. C# name lookup picks the innermost
 * declaration, so a field's type records the group it was declared in. Most keys are created by
 * implicit conversion from a string equal to the field name. Four keys instead call a constructor
 * to attach a second value: UILabels text, or the LogsPanel title as an older key. Most groups
 * also keep a static AllKeys instance of their own AllKey type.
 */
using FENTATIA.Localization.OldKeys;
using static FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels;

namespace FENTATIA.Localization.Keys
{
    /// <summary>
    /// Root of the application key tree. It holds no key field directly; every key lives in a
    /// nested group that declares its own Key type, which hides Application.Key for the code inside
    /// that group.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Application has no key field of its own, so this is the only static value its
        /// initializer creates. Each nested group is a separate type with its own static
        /// initialization.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        /// <summary>
        /// Entries shared by several views. Inside this class, Key names CommonEntries.Key, not
        /// Application.Key, because the nearest enclosing declaration wins. So Location below has
        /// type CommonEntries.Key.
        /// </summary>
        public static class CommonEntries
        {
            /// <summary>
            /// Assigning a string literal goes through the implicit operator of CommonEntries.Key.
            /// "Location" becomes new Key("Location") with oldResxKey left null, the same as
            /// calling the constructor with one argument.
            /// </summary>
            public static readonly Key Location = "Location";
            public static readonly Key Name = "Name";
            public static readonly Key Subnet = "Subnet";
            public static readonly Key PartNumber = "PartNumber";
            public static readonly Key Loading = "Loading";
            public static readonly Key FilterOptions = "FilterOptions";
            public static readonly Key SelectedFile = "SelectedFile";

            /// <summary>
            /// Static field initializers run in textual order, so the seven CommonEntries keys
            /// above are already assigned when this AllKey is constructed. Moving it above them
            /// would construct it first. The nested groups below are separate types and are not
            /// part of this ordering.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// The Button fields resolve Key to Button.Key, so Button.Ok is typed Button.Key rather
            /// than CommonEntries.Key, even though the two sit in the same file and use the same
            /// base class.
            /// </summary>
            public static class Button
            {
                /// <summary>
                /// Ok, Cancel and Close, like the keys that follow, use strings identical to their
                /// field names, so the string can be read straight off the declaration.
                /// </summary>
                public static readonly Key Ok = "Ok";
                public static readonly Key Cancel = "Cancel";
                public static readonly Key Close = "Close";

                public static readonly Key CollapseAll = "CollapseAll";
                public static readonly Key ExpandAll = "ExpandAll";

                public static readonly Key SelectAll = "SelectAll";
                public static readonly Key Add = "Add";
                public static readonly Key Delete = "Delete";

                /// <summary>
                /// Declared after the eight Button keys, so by textual initialization order those
                /// fields are set before this instance is built.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Per-group key type. Every group in the file repeats this exact shape, so
                /// changing the constructor signature here affects only the fields typed
                /// Button.Key.
                /// </summary>
                public class Key : BaseKey
                {
                    /// <summary>
                    /// Forwards both arguments unchanged to BaseKey. oldResxKey defaults to null,
                    /// which is what every key created from a bare string literal gets.
                    /// </summary>
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    /// <summary>
                    /// Lets a field be written as Key X = "X". The conversion always builds a new
                    /// Key with no old key, so a key that needs one must call the constructor
                    /// directly, as Hide.Logs does.
                    /// </summary>
                    public static implicit operator Key(string key) => new Key(key);
                }

                /// <summary>
                /// Counterpart built on BaseStringKey. Its second parameter is a string named str
                /// rather than an older key, and it also defaults to null.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    /// <summary>
                    /// Converting a bare string yields new StringKey(key) with str null. Only an
                    /// explicit constructor call, as in Interval, supplies the text.
                    /// </summary>
                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                /// <summary>
                /// Every AllKey in this file passes false to AllKeysBase; a group that needs
                /// another value must change its own nested AllKey.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false) { }
                }
            }

            /// <summary>
            /// Holds a single key, Text, typed Find.Key through the same innermost-lookup rule.
            /// </summary>
            public static class Find
            {
                public static readonly Key Text = "Text";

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
            /// Declares WorkMode as a StringKey, not a Key, so the literal goes through
            /// Signal.StringKey's conversion and yields new StringKey("WorkMode") with str null.
            /// </summary>
            public static class Signal
            {
                public static readonly StringKey WorkMode = "WorkMode";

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
            /// The only group here whose keys pass a second constructor argument of type string.
            /// </summary>
            public static class Interval
            {
                /// <summary>
                /// Unlike the implicit form, this calls the constructor with the value of
                /// UILabels.From cast to string as str. For example, From becomes new
                /// StringKey("From", that text). To follows the same pattern with UILabels.To.
                /// </summary>
                public static readonly StringKey From = new StringKey("From", (string)UILabels.From);
                public static readonly StringKey To = new StringKey("To", (string)UILabels.To);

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
            /// The keys here are typed TabItem.Key and created without an old key. This Logs key
            /// therefore differs in type and construction from the two Logs keys under
            /// Actions.WindowsLayout, which pass LogsPanel.PanelTitle.
            /// </summary>
            public static class TabItem
            {
                public static readonly Key Activity = "Activity";
                public static readonly Key Logs = "Logs";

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
            /// The Key type used by the seven fields declared directly in CommonEntries, from
            /// Location through SelectedFile. Nested groups such as Button never see it, because
            /// their own Key hides it.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                public static implicit operator Key(string key) => new Key(key);
            }

            /// <summary>
            /// Hidden in the same way as the Key above: nested groups that use StringKey, such as
            /// Signal and Interval, get their own StringKey instead.
            /// </summary>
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
        /// User-facing messages, arranged as action results, errors, warnings and generic titles.
        /// Each subgroup again declares its own key types.
        /// </summary>
        public static class UserMessages
        {
            /// <summary>
            /// Uses the same string as Message.Error.MissingTranslation, but this field is typed
            /// UserMessages.Key. The two are separate objects of separate types.
            /// </summary>
            public static readonly Key MissingTranslation = "MissingTranslation";

            /// <summary>
            /// Built after MissingTranslation by textual order. The nested groups below initialize
            /// on their own.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Holds no keys typed ActionResults.Key. Its only content is its AllKeys and the
            /// WindowsLayout branch, which itself holds only AllKeys and Restore.
            /// </summary>
            public static class ActionResults
            {
                public static readonly AllKey AllKeys = new AllKey();

                public static class WindowsLayout
                {
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Five levels deep. CustomLayoutFileNotFound is typed
                    /// UserMessages.ActionResults.WindowsLayout.Restore.Key, distinct from
                    /// Actions.WindowsLayout.Restore.Key despite the matching class path suffix.
                    /// </summary>
                    public static class Restore
                    {
                        public static readonly Key CustomLayoutFileNotFound = "CustomLayoutFileNotFound";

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
                    /// This Key is used by no field, since WindowsLayout declares only AllKeys and
                    /// the nested Restore. Restore's fields bind to Restore.Key instead.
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
            /// Three error keys (Timeout, CanceledByUser and WritingFile), each created from a
            /// literal equal to its field name.
            /// </summary>
            public static class Error
            {
                public static readonly Key Timeout = "Timeout";
                public static readonly Key CanceledByUser = "CanceledByUser";
                public static readonly Key WritingFile = "WritingFile";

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
            /// Warning keys for long operations and risky exits, typed UserMessages.Warning.Key.
            /// </summary>
            public static class Warning
            {
                public static readonly Key LongTimeOperation = "LongTimeOperation";
                public static readonly Key DangerousExit = "DangerousExit";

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
            /// Inside Generic, the simple names Error and Warning refer to the key fields below.
            /// Outside it, UserMessages.Error and UserMessages.Warning name the sibling classes, so
            /// the same identifier points at different things depending on scope.
            /// </summary>
            public static class Generic
            {
                public static readonly Key Error = "Error";
                public static readonly Key Warning = "Warning";
                public static readonly Key Info = "Info";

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
            /// The Key type of MissingTranslation, the one field declared directly in UserMessages.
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
        /// Command keys. Exit is the only key typed Actions.Key; the rest live under WindowsLayout.
        /// </summary>
        public static class Actions
        {
            public static readonly Key Exit = "Exit";

            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Groups the window layout commands (hide, show, restore, save and highlight reset).
            /// The class itself declares nothing but AllKeys.
            /// </summary>
            public static class WindowsLayout
            {
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Holds seven keys, one more than Show, because All exists only here. The other
                /// six names match Show's, each typed Hide.Key.
                /// </summary>
                public static class Hide
                {
                    public static readonly Key All = "All";
                    public static readonly Key Functions = "Functions";
                    public static readonly Key Locations = "Locations";
                    public static readonly Key Modules = "Modules";
                    public static readonly Key Signals = "Signals";
                    public static readonly Key SubnetAndModules = "SubnetAndModules";
                    /// <summary>
                    /// nameof(Logs) evaluates to "Logs", so the key string follows the field if it
                    /// is renamed. LogsPanel.PanelTitle is passed as oldResxKey, so it must convert
                    /// to BaseKey. The implicit string operator cannot be used here, because it has
                    /// no second parameter.
                    /// </summary>
                    public static readonly Key Logs = new Key(nameof(Logs), LogsPanel.PanelTitle);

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
                /// Mirrors Hide without an All entry. Equal names such as Functions produce
                /// Show.Key objects that are distinct from Hide's.
                /// </summary>
                public static class Show
                {
                    public static readonly Key Functions = "Functions";
                    public static readonly Key Locations = "Locations";
                    public static readonly Key Modules = "Modules";
                    public static readonly Key Signals = "Signals";
                    public static readonly Key SubnetAndModules = "SubnetAndModules";
                    /// <summary>
                    /// Same argument pair as Hide.Logs, yet the result is a separate Show.Key
                    /// instance. Both keys share the LogsPanel.PanelTitle value as their old key.
                    /// </summary>
                    public static readonly Key Logs = new Key(nameof(Logs), LogsPanel.PanelTitle);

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
                /// Restore holds DefaultLayout and CustomLayout, both created by implicit
                /// conversion.
                /// </summary>
                public static class Restore
                {
                    public static readonly Key DefaultLayout = "DefaultLayout";
                    public static readonly Key CustomLayout = "CustomLayout";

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

                public static class Save
                {
                    /// <summary>
                    /// Uses the same string as Restore.CustomLayout but a different group and type,
                    /// so the two remain separate fields.
                    /// </summary>
                    public static readonly Key CustomLayout = "CustomLayout";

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
                /// A single key for clearing highlights, typed ShowWhoUses.Key.
                /// </summary>
                public static class ShowWhoUses
                {
                    public static readonly Key ResetAllHighlights = "ResetAllHighlights";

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
            /// Type of Exit. Since Actions.Key hides Application.Key, "Exit" becomes new
            /// Actions.Key("Exit").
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
        /// The tool's About page: the state of the upgrade check, how often it runs and the copy
        /// button.
        /// </summary>
        public static class About
        {
            /// <summary>
            /// About's one direct key, typed About.Key. The progress and schedule keys sit in the
            /// State and CheckMode subgroups.
            /// </summary>
            public static readonly Key CopyToClipboard = "CopyToClipboard";

            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Eleven status keys, all created by implicit conversion with no old key. They are
            /// assigned in the order written, before State.AllKeys.
            /// </summary>
            public static class State
            {
                public static readonly Key GettingVersion = "GettingVersion";
                public static readonly Key ComparingVersion = "ComparingVersion";
                public static readonly Key GettingReleaseNote = "GettingReleaseNote";
                public static readonly Key UpToDate = "UpToDate";
                public static readonly Key NewVersion = "NewVersion";
                public static readonly Key ErrorFileJson = "ErrorFileJson";
                public static readonly Key ErrorReleaseNote = "ErrorReleaseNote";
                public static readonly Key GettingInstaller = "GettingInstaller";
                public static readonly Key RunningInstaller = "RunningInstaller";
                public static readonly Key ErrorInstaller = "ErrorInstaller";
                public static readonly Key InstallerReady = "InstallerReady";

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
            /// Five schedule entries. Each field name and its string are spelled identically, so a
            /// rename must change both to keep them equal.
            /// </summary>
            public static class CheckMode
            {
                public static readonly Key Manual = "Manual";
                public static readonly Key StartUp = "StartUp";
                public static readonly Key Dayly = "Dayly";
                public static readonly Key Weekly = "Weekly";
                public static readonly Key Monthly = "Monthly";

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
        /// No field in this file is typed Application.Key, since every group hides it with its own
        /// Key. It is reached only through the qualified name Application.Key.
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
        /// Application's AllKey type, also forwarding false to AllKeysBase. The root AllKeys field
        /// is an instance of it.
        /// </summary>
        public class AllKey : AllKeysBase
        {
            public AllKey() : base(false) { }
        }

        /// <summary>
        /// Messages of the main view and the module manager: information, questions, errors and
        /// warnings shown in dialogs.
        /// </summary>
        public static class Message
        {
            /// <summary>
            /// Message declares no keys directly. Its four subgroups (Error, Info, Questions and
            /// Warning) each carry their own AllKeys.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            public static class Error
            {
                /// <summary>
                /// LocationNotEmpty and MissingTranslation are typed Message.Error.Key. The latter
                /// repeats a string used by UserMessages.MissingTranslation.
                /// </summary>
                public static readonly Key LocationNotEmpty = "LocationNotEmpty";
                public static readonly Key MissingTranslation = "MissingTranslation";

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

            public static class Info
            {
                public static readonly Key Save = "Save";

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

            public static class Questions
            {
                /// <summary>
                /// Seven confirmation prompts, each typed Message.Questions.Key and created from
                /// its own name.
                /// </summary>
                public static readonly Key BackupIsRunningAbort = "BackupIsRunningAbort";
                public static readonly Key ChangesWillBeSaved = "ChangesWillBeSaved";
                public static readonly Key ConfigurationReset = "ConfigurationReset";
                public static readonly Key FactoryReset = "FactoryReset";
                public static readonly Key MasterReset = "MasterReset";
                public static readonly Key PasswordChangeDisconnect = "PasswordChangeDisconnect";
                public static readonly Key Reboot = "Reboot";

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

            public static class Warning
            {
                /// <summary>
                /// The only warning in this group, created through Message.Warning.Key's implicit
                /// conversion.
                /// </summary>
                public static readonly Key SignalInitAll = "SignalInitAll";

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
        /// Tooltips of the log monitor's level toggles.
        /// </summary>
        public static class Log
        {
            /// <summary>
            /// Four toggle keys, typed Log.Key and declared before AllKeys, so they are set when it
            /// is built.
            /// </summary>
            public static readonly Key ShowCyclicalInfo = "ShowCyclicalInfo";
            public static readonly Key ShowErrors = "ShowErrors";
            public static readonly Key ShowInfo = "ShowInfo";
            public static readonly Key ShowWarnings = "ShowWarnings";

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
        /// Declares only a Key type and one key. Unlike the other groups, Panel has no StringKey,
        /// AllKey or AllKeys field.
        /// </summary>
        public static class Panel
        {
            /// <summary>
            /// Typed Panel.Key through the nested declaration below, and created with no old key.
            /// </summary>
            public static readonly Key DetailFunction = "DetailFunction";

            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                public static implicit operator Key(string key) => new Key(key);
            }
        }
    }
}
