/*
 * Declares a tree of nested static classes whose readonly fields are key objects, each created
 * once when its class is statically initialized and never changed afterwards. Most fields are set
 * from a string, often a nameof result, through an implicit conversion that calls the local Key
 * constructor with no second argument. The Title fields under ContextMenu.AddFunction and
 * Tooltips.ResetSearchText instead call the constructor directly and pass an existing key as the
 * second argument. Many classes also declare their own Key, StringKey and AllKey types and a
 * static AllKeys instance. C# name lookup binds each unqualified Key or AllKey to the nearest
 * enclosing declaration, so moving a field between classes can change its type.
 */
using System;

namespace FENTATIA.Localization.Keys {
    public static partial class Windows {
        public static partial class Views {
            /// <summary>
            /// LiveDataView declares no key fields of its own. A Key field added directly to
            /// Common, Function or Light would bind to the Key declared here, because none of those
            /// classes declares one.
            /// </summary>
            public static class LiveDataView {
                /// <summary>
                /// Nested classes have their own static initialization, so building this AllKey
                /// does not assign the fields of ToolTip, Smart or SmartAction.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Every nested class that declares its own Key gives its fields a distinct type.
                /// Fields that share a key string, such as the several named Title below, are
                /// therefore still instances of different Key classes.
                /// </summary>
                public class Key : BaseKey {
                    /// <summary>
                    /// oldResxKey defaults to null, so a key made through the string conversion
                    /// carries no older key. Neither argument is checked here; both go straight to
                    /// BaseKey.
                    /// </summary>
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                    /// <summary>
                    /// Lets a field be written with a plain string. For example, nameof(EditButton)
                    /// yields "EditButton", which becomes new Key("EditButton") with a null
                    /// oldResxKey.
                    /// </summary>
                    public static implicit operator Key(string key) => new Key(key);
                }

                /// <summary>
                /// Every AllKey in this document passes the same false argument to AllKeysBase; its
                /// effect is decided in that base class.
                /// </summary>
                public class AllKey : AllKeysBase {
                    public AllKey() : base(false) { }
                }

                /// <summary>
                /// Common only groups ToolTip and declares no keys or key types itself.
                /// </summary>
                public static class Common {
                    public static class ToolTip {
                        /// <summary>
                        /// The key string is just the member name, with no dotted path of enclosing
                        /// classes. Only the enclosing class and its Key type distinguish it from
                        /// equally named keys elsewhere.
                        /// </summary>
                        public static readonly Key EditButton = nameof(EditButton);
                        public static readonly Key EscButton = nameof(EscButton);
                        public static readonly Key ConfirmButton = nameof(ConfirmButton);
                        public static readonly Key ResetButton = nameof(ResetButton);

                        /// <summary>
                        /// Static field initializers run in textual order, so the four ToolTip keys
                        /// above are already assigned when this AllKey is constructed. Moving this
                        /// line above them would reverse that order.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        /// <summary>
                        /// Redeclared so that the ToolTip fields bind to ToolTip.Key rather than to
                        /// LiveDataView.Key.
                        /// </summary>
                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class AllKey : AllKeysBase {
                            public AllKey() : base(false) { }
                        }
                    }
                }

                /// <summary>
                /// Function and Light add only nesting; the keys and helper types begin at Smart.
                /// </summary>
                public static class Function {
                    public static class Light {
                        public static class Smart {
                            /// <summary>
                            /// Smart has no key fields of its own. SmartAction below redeclares Key
                            /// and AllKey, so its captions do not use Smart's types.
                            /// </summary>
                            public static readonly AllKey AllKeys = new AllKey();

                            /// <summary>
                            /// The four captions bind to SmartAction.Key, not Smart.Key, because
                            /// name lookup finds the innermost declaration first.
                            /// </summary>
                            public static class SmartAction {
                                /// <summary>
                                /// For example, LevelCaption becomes new
                                /// SmartAction.Key("LevelCaption") with oldResxKey left null.
                                /// </summary>
                                public static readonly Key LevelCaption = nameof(LevelCaption);
                                public static readonly Key ColourCaption = nameof(ColourCaption);
                                public static readonly Key OptionCaption = nameof(OptionCaption);
                                public static readonly Key EnableCaption = nameof(EnableCaption);

                                public static readonly AllKey AllKeys = new AllKey();

                                public class Key : BaseKey {
                                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                    public static implicit operator Key(string key) => new Key(key);
                                }

                                public class AllKey : AllKeysBase {
                                    public AllKey() : base(false) { }
                                }
                            }

                            public class Key : BaseKey {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                public static implicit operator Key(string key) => new Key(key);
                            }

                            /// <summary>
                            /// StringKey takes a key and an optional str. The implicit conversion
                            /// passes only the key, so str is null for any value made from a plain
                            /// string.
                            /// </summary>
                            public class StringKey : BaseStringKey {
                                public StringKey(string key, string str = null) : base(key, str) { }
                                public static implicit operator StringKey(string key) => new StringKey(key);
                            }

                            public class AllKey : AllKeysBase {
                                public AllKey() : base(false) { }
                            }
                        }
                    }
                }
            }

            public static partial class LocationsView {
                /// <summary>
                /// WindowTitle binds to LocationsView.Key and is built as new Key("WindowTitle").
                /// </summary>
                public static readonly Key WindowTitle = nameof(WindowTitle);

                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator Key(string key) => new Key(key);
                }

                public class StringKey : BaseStringKey {
                    public StringKey(string key, string str = null) : base(key, str) { }
                    public static implicit operator StringKey(string key) => new StringKey(key);
                }

                public class AllKey : AllKeysBase {
                    public AllKey() : base(false) { }
                }

                public static partial class MainPanel {
                    /// <summary>
                    /// MainPanel declares no Key or AllKey in this declaration, so PanelTitle and
                    /// AllKeys take their types from the nearest enclosing declarations found by
                    /// name lookup.
                    /// </summary>
                    public static readonly Key PanelTitle = nameof(PanelTitle);

                    public static readonly AllKey AllKeys = new AllKey();

                    public static partial class FilterOptions {
                        /// <summary>
                        /// Title uses the same key string as FunctionsPanel.FilterOptions.Title and
                        /// several AddFunction Title keys. Only the enclosing class tells them
                        /// apart.
                        /// </summary>
                        public static readonly Key Title = nameof(Title);

                        public static readonly AllKey AllKeys = new AllKey();

                        public static class SearchText {
                            /// <summary>
                            /// SearchText redeclares Key, so Hint is a SearchText.Key created as
                            /// new Key("Hint").
                            /// </summary>
                            public static readonly Key Hint = nameof(Hint);

                            public static readonly AllKey AllKeys = new AllKey();

                            public class Key : BaseKey {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                public static implicit operator Key(string key) => new Key(key);
                            }

                            public class StringKey : BaseStringKey {
                                public StringKey(string key, string str = null) : base(key, str) { }
                                public static implicit operator StringKey(string key) => new StringKey(key);
                            }

                            public class AllKey : AllKeysBase {
                                public AllKey() : base(false) { }
                            }
                        }

                        /// <summary>
                        /// Every key here is built from nameof, so renaming a field also changes
                        /// its key string. For example, renaming ShowAll to ShowEverything would
                        /// turn the key "ShowAll" into "ShowEverything".
                        /// </summary>
                        public static class Show {
                            public static readonly Key Modules = nameof(Modules);
                            public static readonly Key Locations = nameof(Locations);
                            public static readonly Key HighlightedLocationsOnly = nameof(HighlightedLocationsOnly);
                            public static readonly Key ShowAll = nameof(ShowAll);
                            public static readonly Key HideAll = nameof(HideAll);
                            public static readonly Key ShowAllSubLocations = nameof(ShowAllSubLocations);
                            public static readonly Key HideAllSubLocations = nameof(HideAllSubLocations);

                            public static readonly AllKey AllKeys = new AllKey();

                            public class Key : BaseKey {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                public static implicit operator Key(string key) => new Key(key);
                            }

                            public class StringKey : BaseStringKey {
                                public StringKey(string key, string str = null) : base(key, str) { }
                                public static implicit operator StringKey(string key) => new StringKey(key);
                            }

                            public class AllKey : AllKeysBase {
                                public AllKey() : base(false) { }
                            }
                        }
                    }
                }
            }

            public static partial class FunctionsView {
                public static partial class MainPanel {
                    public static partial class FilterOptions {
                        public partial class Key : BaseKey {
                            /// <summary>
                            /// Converts a string into FilterOptions.Key by calling its constructor
                            /// with that string alone.
                            /// </summary>
                            public static implicit operator Key(string key) => new Key(key);
                        }
                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }
                        public class AllKey : AllKeysBase {
                            public AllKey() : base(false) { }
                        }
                    }

                    /// <summary>
                    /// ContextMenu's AllKeys binds to ContextMenu.AllKey, which is declared near
                    /// the end of this class. C# type lookup does not depend on textual order.
                    /// </summary>
                    public static class ContextMenu {
                        public static readonly AllKey AllKeys = new AllKey();

                        public static class AddFunction {
                            /// <summary>
                            /// Calls the constructor directly to attach an older key: "Title" is
                            /// the new key string, and Common.Actions.ContextMenu.AddFunction.Title
                            /// becomes oldResxKey. Common is resolved from this scope, and
                            /// LiveDataView.Common is not visible here because it is nested inside
                            /// LiveDataView.
                            /// </summary>
                            public static readonly Key Title = new Key("Title", Common.Actions.ContextMenu.AddFunction.Title);

                            /// <summary>
                            /// The literal "BasicFunction" equals the field name but, unlike
                            /// nameof, will not follow a rename of the field.
                            /// </summary>
                            public static readonly Key BasicFunction = new Key("BasicFunction", Common.Actions.ContextMenu.AddFunction.BasicFunction);

                            public static readonly AllKey AllKeys = new AllKey();

                            public static class Alarm {
                                /// <summary>
                                /// Alarm.Title is an Alarm.Key, a different type from
                                /// AddFunction.Title even though both key strings are "Title". Its
                                /// older key is the Alarm Title under Common.Actions.
                                /// </summary>
                                public static readonly Key Title = new Key("Title", Common.Actions.ContextMenu.AddFunction.Alarm.Title);

                                public static readonly AllKey AllKeys = new AllKey();

                                public class Key : BaseKey {
                                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                    public static implicit operator Key(string key) => new Key(key);
                                }

                                public class StringKey : BaseStringKey {
                                    public StringKey(string key, string str = null) : base(key, str) { }
                                    public static implicit operator StringKey(string key) => new StringKey(key);
                                }

                                public class AllKey : AllKeysBase {
                                    public AllKey() : base(false) { }
                                }
                            }

                            /// <summary>
                            /// CarPark, Rollerblind, Temperature and Timer follow the Alarm
                            /// pattern. Each has one Title key linked to its counterpart under
                            /// Common.Actions, plus its own Key, StringKey and AllKey.
                            /// </summary>
                            public static class CarPark {
                                public static readonly Key Title = new Key("Title", Common.Actions.ContextMenu.AddFunction.CarPark.Title);

                                public static readonly AllKey AllKeys = new AllKey();

                                public class Key : BaseKey {
                                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                    public static implicit operator Key(string key) => new Key(key);
                                }

                                public class StringKey : BaseStringKey {
                                    public StringKey(string key, string str = null) : base(key, str) { }
                                    public static implicit operator StringKey(string key) => new StringKey(key);
                                }

                                public class AllKey : AllKeysBase {
                                    public AllKey() : base(false) { }
                                }
                            }

                            public static class Rollerblind {
                                public static readonly Key Title = new Key("Title", Common.Actions.ContextMenu.AddFunction.Rollerblind.Title);

                                public static readonly AllKey AllKeys = new AllKey();

                                public class Key : BaseKey {
                                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                    public static implicit operator Key(string key) => new Key(key);
                                }

                                public class StringKey : BaseStringKey {
                                    public StringKey(string key, string str = null) : base(key, str) { }
                                    public static implicit operator StringKey(string key) => new StringKey(key);
                                }

                                public class AllKey : AllKeysBase {
                                    public AllKey() : base(false) { }
                                }
                            }

                            public static class Temperature {
                                public static readonly Key Title = new Key("Title", Common.Actions.ContextMenu.AddFunction.Temperature.Title);

                                public static readonly AllKey AllKeys = new AllKey();

                                public class Key : BaseKey {
                                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                    public static implicit operator Key(string key) => new Key(key);
                                }

                                public class StringKey : BaseStringKey {
                                    public StringKey(string key, string str = null) : base(key, str) { }
                                    public static implicit operator StringKey(string key) => new StringKey(key);
                                }

                                public class AllKey : AllKeysBase {
                                    public AllKey() : base(false) { }
                                }
                            }

                            public static class Timer {
                                public static readonly Key Title = new Key("Title", Common.Actions.ContextMenu.AddFunction.Timer.Title);

                                public static readonly AllKey AllKeys = new AllKey();

                                public class Key : BaseKey {
                                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                    public static implicit operator Key(string key) => new Key(key);
                                }

                                public class StringKey : BaseStringKey {
                                    public StringKey(string key, string str = null) : base(key, str) { }
                                    public static implicit operator StringKey(string key) => new StringKey(key);
                                }

                                public class AllKey : AllKeysBase {
                                    public AllKey() : base(false) { }
                                }
                            }

                            /// <summary>
                            /// AddFunction's own Key, which Title and BasicFunction above bind to
                            /// even though they appear earlier in the text.
                            /// </summary>
                            public class Key : BaseKey {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                public static implicit operator Key(string key) => new Key(key);
                            }

                            public class StringKey : BaseStringKey {
                                public StringKey(string key, string str = null) : base(key, str) { }
                                public static implicit operator StringKey(string key) => new StringKey(key);
                            }

                            public class AllKey : AllKeysBase {
                                public AllKey() : base(false) { }
                            }
                        }

                        /// <summary>
                        /// Three keys built from nameof, each with a null oldResxKey.
                        /// </summary>
                        public static class ShowWhoUses {
                            public static readonly Key ThisFunctionOnly = nameof(ThisFunctionOnly);
                            public static readonly Key ThisFunctionToo = nameof(ThisFunctionToo);
                            public static readonly Key ResetAll = nameof(ResetAll);

                            public static readonly AllKey AllKeys = new AllKey();

                            public class Key : BaseKey {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                public static implicit operator Key(string key) => new Key(key);
                            }

                            public class StringKey : BaseStringKey {
                                public StringKey(string key, string str = null) : base(key, str) { }
                                public static implicit operator StringKey(string key) => new StringKey(key);
                            }

                            public class AllKey : AllKeysBase {
                                public AllKey() : base(false) { }
                            }
                        }

                        /// <summary>
                        /// Inside ContextMenu and its nested classes, the simple name Action refers
                        /// to this class and hides System.Action from the using directive. Code
                        /// placed there that needs the delegate must qualify it.
                        /// </summary>
                        public static class Action {
                            public static readonly Key CopyFunction = nameof(CopyFunction);
                            public static readonly Key PasteFunction = nameof(PasteFunction);
                            public static readonly Key DeleteFunction = nameof(DeleteFunction);
                            public static readonly Key ChangeLocation = nameof(ChangeLocation);

                            public static readonly AllKey AllKeys = new AllKey();

                            public class Key : BaseKey {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                public static implicit operator Key(string key) => new Key(key);
                            }

                            public class StringKey : BaseStringKey {
                                public StringKey(string key, string str = null) : base(key, str) { }
                                public static implicit operator StringKey(string key) => new StringKey(key);
                            }

                            public class AllKey : AllKeysBase {
                                public AllKey() : base(false) { }
                            }
                        }

                        /// <summary>
                        /// ContextMenu's own key types. ShowWhoUses and Action declare their own as
                        /// well, so only fields placed directly in ContextMenu would use this Key.
                        /// </summary>
                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        public class AllKey : AllKeysBase {
                            public AllKey() : base(false) { }
                        }
                    }

                    public static class Tooltips {
                        /// <summary>
                        /// Both move keys come from nameof and have no older key.
                        /// </summary>
                        public static readonly Key MoveFunctionUp = nameof(MoveFunctionUp);
                        public static readonly Key MoveFunctionDown = nameof(MoveFunctionDown);

                        /// <summary>
                        /// FilterOptions resolves to FunctionsView.MainPanel.FilterOptions, not to
                        /// LocationsView's, because lookup searches MainPanel's members before
                        /// leaving FunctionsView. Its SearchText.Reset becomes oldResxKey, while
                        /// the new key string is "ResetSearchText".
                        /// </summary>
                        public static readonly Key ResetSearchText = new Key(nameof(ResetSearchText), FilterOptions.SearchText.Reset);

                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        public class AllKey : AllKeysBase {
                            public AllKey() : base(false) { }
                        }
                    }

                    /// <summary>
                    /// MainPanel's Key serves fields declared directly in MainPanel and in nested
                    /// classes without a Key of their own. FilterOptions, ContextMenu and Tooltips
                    /// each declare their own.
                    /// </summary>
                    public class Key : BaseKey {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator StringKey(string key) => new StringKey(key);
                    }

                    public class AllKey : AllKeysBase {
                        public AllKey() : base(false) { }
                    }
                }

                /// <summary>
                /// Panels only groups FunctionsPanel, which holds the keys.
                /// </summary>
                public static class Panels {
                    public static class FunctionsPanel {
                        /// <summary>
                        /// The key string "PanelTitle" repeats the one in LocationsView.MainPanel,
                        /// but this field is a FunctionsPanel.Key.
                        /// </summary>
                        public static readonly Key PanelTitle = nameof(PanelTitle);
                        public static readonly Key PanelLoading = nameof(PanelLoading);

                        /// <summary>
                        /// PanelTitle and PanelLoading are assigned before this AllKey is created,
                        /// because static initializers run in textual order.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        public static class FilterOptions {
                            public static readonly Key Title = nameof(Title);

                            public static readonly AllKey AllKeys = new AllKey();

                            public static class GroupBy {
                                /// <summary>
                                /// Subnet and Location bind to GroupBy.Key, created as new
                                /// Key("Subnet") and new Key("Location").
                                /// </summary>
                                public static readonly Key Subnet = nameof(Subnet);
                                public static readonly Key Location = nameof(Location);

                                public static readonly AllKey AllKeys = new AllKey();

                                public class Key : BaseKey {
                                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                    public static implicit operator Key(string key) => new Key(key);
                                }

                                public class StringKey : BaseStringKey {
                                    public StringKey(string key, string str = null) : base(key, str) { }
                                    public static implicit operator StringKey(string key) => new StringKey(key);
                                }

                                public class AllKey : AllKeysBase {
                                    public AllKey() : base(false) { }
                                }
                            }

                            public class Key : BaseKey {
                                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                public static implicit operator Key(string key) => new Key(key);
                            }

                            public class StringKey : BaseStringKey {
                                public StringKey(string key, string str = null) : base(key, str) { }
                                public static implicit operator StringKey(string key) => new StringKey(key);
                            }

                            public class AllKey : AllKeysBase {
                                public AllKey() : base(false) { }
                            }
                        }

                        public class Key : BaseKey {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        /// <summary>
                        /// FunctionsPanel's AllKey type. The AllKeys field of the nested
                        /// FilterOptions and GroupBy classes uses their own AllKey instead.
                        /// </summary>
                        public class AllKey : AllKeysBase {
                            public AllKey() : base(false) { }
                        }
                    }
                }
            }
        }
    }
}
