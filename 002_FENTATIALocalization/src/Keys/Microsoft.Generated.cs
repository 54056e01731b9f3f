namespace FENTATIA.Localization.Keys {
    public static partial class Windows {
        /// <summary>
        /// Root of the tree starting with: Windows/MainWindow
        /// </summary>
        public static partial class MainWindow {
            /// <summary>
            /// Root of the tree starting with: Windows/MainWindow/Menu
            /// </summary>
            public static partial class Menu {
                /// <summary>
                /// Root of the tree starting with: Windows/MainWindow/Menu/Language
                /// </summary>
                public static partial class Language {
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/Language/SelectGroup
                    /// </summary>
                    public static partial class SelectGroup {
                        /// <summary>
                        /// Root of the tree starting with: Windows/MainWindow/Menu/Language/SelectGroup/NotFoundModes
                        /// </summary>
                        public static partial class NotFoundModes {
                            // Path: Windows/MainWindow/Menu/Language/SelectGroup/NotFoundModes/Strings
                            public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                                /// <summary>
                                /// The conversion passes only the key name on. Which group the key
                                /// belongs to comes from this nested type, not from the string.
                                /// </summary>
                                public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Language.SelectGroup.NotFoundModes.StringKey(string key) {
                                    // Each conversion builds a new instance. Two keys converted
                                    // from the same text are never the same reference, so compare
                                    // them by value.
                                    return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Language.SelectGroup.NotFoundModes.StringKey(key);
                                }
                            }
                            // Path: Windows/MainWindow/Menu/Language/SelectGroup/NotFoundModes/*
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public partial class AllKey : AllKeysBase {
                                /// <summary>
                                /// All keys in path "*" will be returned
                                /// See the class <see cref="TreeKeys"/> for more details
                                /// </summary>
                                public AllKey() : base(false) { }
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Language/SelectGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            /// <summary>
                            /// The optional second argument links this key to an older key object.
                            /// Leaving it out passes null, which is what every implicit conversion
                            /// here does.
                            /// </summary>
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            /// <summary>
                            /// This conversion lets a bare name such as "Title" be assigned where a
                            /// SelectGroup key is expected. The type, not the text, tells the two
                            /// groups apart.
                            /// </summary>
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Language.SelectGroup.Key(string key) {
                                // A new object is made on every conversion. Callers holding a key
                                // should keep the instance rather than convert the same name again
                                // and expect identity.
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Language.SelectGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Language/SelectGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            /// <summary>
                            /// The optional text argument defaults to null. The implicit conversion
                            /// below never supplies it, so only explicit construction can attach a
                            /// string.
                            /// </summary>
                            public StringKey(string key, string str = null) : base(key, str) { }
                            /// <summary>
                            /// A plain string becomes a Language/SelectGroup string key. The same
                            /// text under a different group gives a key of a different type, so the
                            /// two cannot be mixed up at compile time.
                            /// </summary>
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Language.SelectGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Language.SelectGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Language/SelectGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Language/*
                    public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                        /// <summary>
                        /// Same shape as every Key class in this tree. The name goes to the base
                        /// together with an optional older key, which is null unless given.
                        /// </summary>
                        public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        /// <summary>
                        /// Lets the Language group's keys be written as plain names. The group path
                        /// is fixed by this class.
                        /// </summary>
                        public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Language.Key(string key) {
                            return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Language.Key(key);
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Language/Strings
                    public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                        /// <summary>
                        /// The text argument stays null unless a caller passes it explicitly.
                        /// </summary>
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Language.StringKey(string key) {
                            return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Language.StringKey(key);
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Language/*
                    /// <summary>
                    /// All keys in path "*" will be returned
                    /// See the class <see cref="TreeKeys"/> for more details
                    /// </summary>
                    public partial class AllKey : AllKeysBase {
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public AllKey() : base(false) { }
                    }
                }
                /// <summary>
                /// Root of the tree starting with: Windows/MainWindow/Menu/Settings
                /// </summary>
                public static class Settings {
                    /// <summary>
                    /// This field is initialized through the implicit string conversion, so it
                    /// holds a Settings.Key whose name is "Title". It is created once, when the
                    /// class is first initialized, and then shared.
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.Key Title = "Title";
                    /// <summary>
                    /// All keys in path "*" will be returned
                    /// See the class <see cref="TreeKeys"/> for more details
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.AllKey();
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/Settings/BacnetGroup
                    /// </summary>
                    public static class BacnetGroup {
                        /// <summary>
                        /// Many groups declare a field named Title with the same text "Title". They
                        /// stay distinct keys only because each one has its own nested Key type.
                        /// Moving a field to another class silently changes which group it points
                        /// to.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.BacnetGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.BacnetGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.BacnetGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/Settings/BacnetGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            /// <summary>
                            /// Same constructor pattern as the parent groups. The optional older
                            /// key is null unless passed.
                            /// </summary>
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            /// <summary>
                            /// Converts a bare name into a Settings/BacnetGroup key. This is
                            /// distinct from Reports/BacnetGroup, even though both classes share a
                            /// name.
                            /// </summary>
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.BacnetGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.BacnetGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Settings/BacnetGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.BacnetGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.BacnetGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Settings/BacnetGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/Settings/ControllerGroup
                    /// </summary>
                    public static class ControllerGroup {
                        /// <summary>
                        /// The text matches the other Title fields. The ControllerGroup key type is
                        /// what places it under Settings/ControllerGroup.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ControllerGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ControllerGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ControllerGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/Settings/ControllerGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ControllerGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ControllerGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Settings/ControllerGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ControllerGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ControllerGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Settings/ControllerGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/Settings/GeneralGroup
                    /// </summary>
                    public static class GeneralGroup {
                        /// <summary>
                        /// The key is named "Title" under Settings/GeneralGroup, and its group
                        /// comes from the field's type.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.GeneralGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.GeneralGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.GeneralGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/Settings/GeneralGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.GeneralGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.GeneralGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Settings/GeneralGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.GeneralGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.GeneralGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Settings/GeneralGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/Settings/ImportExportGroup
                    /// </summary>
                    public static class ImportExportGroup {
                        /// <summary>
                        /// Settings/ImportExportGroup and Modbus/ImportExportGroup both declare
                        /// this field. They differ only by the enclosing class, so a wrong using or
                        /// alias would point at the other menu.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ImportExportGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ImportExportGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ImportExportGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/Settings/ImportExportGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ImportExportGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ImportExportGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Settings/ImportExportGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ImportExportGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.ImportExportGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Settings/ImportExportGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/Settings/NetworkGroup
                    /// </summary>
                    public static class NetworkGroup {
                        /// <summary>
                        /// Under Settings/NetworkGroup, this field is created once and shared.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.NetworkGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.NetworkGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.NetworkGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/Settings/NetworkGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.NetworkGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.NetworkGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Settings/NetworkGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.NetworkGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.NetworkGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Settings/NetworkGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Settings/*
                    public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                        /// <summary>
                        /// The Key class for the Settings level itself. It is used by the Title
                        /// field declared above in the same class.
                        /// </summary>
                        public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.Key(string key) {
                            return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.Key(key);
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Settings/Strings
                    public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.StringKey(string key) {
                            return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Settings.StringKey(key);
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Settings/*
                    /// <summary>
                    /// All keys in path "*" will be returned
                    /// See the class <see cref="TreeKeys"/> for more details
                    /// </summary>
                    public partial class AllKey : AllKeysBase {
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public AllKey() : base(false) { }
                    }
                }
                /// <summary>
                /// Root of the tree starting with: Windows/MainWindow/Menu/Modbus
                /// </summary>
                public static class Modbus {
                    /// <summary>
                    /// The top-level "Title" for the Modbus menu. It is not the same key as
                    /// ModbusGroup.Title, which has its own nested type.
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.Key Title = "Title";
                    /// <summary>
                    /// All keys in path "*" will be returned
                    /// See the class <see cref="TreeKeys"/> for more details
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.AllKey();
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/Modbus/ModbusGroup
                    /// </summary>
                    public static class ModbusGroup {
                        /// <summary>
                        /// Both the Modbus menu and its ModbusGroup have a field called Title. The
                        /// nesting, not the text, decides which label is fetched.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ModbusGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ModbusGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ModbusGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/Modbus/ModbusGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ModbusGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ModbusGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Modbus/ModbusGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ModbusGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ModbusGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Modbus/ModbusGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/Modbus/ImportExportGroup
                    /// </summary>
                    public static class ImportExportGroup {
                        /// <summary>
                        /// This ImportExportGroup is the one under Modbus. Its twin under Settings
                        /// uses the same name and text.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ImportExportGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ImportExportGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ImportExportGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/Modbus/ImportExportGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ImportExportGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ImportExportGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Modbus/ImportExportGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ImportExportGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.ImportExportGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Modbus/ImportExportGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Modbus/*
                    public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                        public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.Key(string key) {
                            return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.Key(key);
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Modbus/Strings
                    public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.StringKey(string key) {
                            return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Modbus.StringKey(key);
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Modbus/*
                    /// <summary>
                    /// All keys in path "*" will be returned
                    /// See the class <see cref="TreeKeys"/> for more details
                    /// </summary>
                    public partial class AllKey : AllKeysBase {
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public AllKey() : base(false) { }
                    }
                }
                /// <summary>
                /// Root of the tree starting with: Windows/MainWindow/Menu/Help
                /// </summary>
                public static class Help {
                    /// <summary>
                    /// The Help menu's own title key. AboutGroup and HelpGroup below each have
                    /// separate Title fields.
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.Key Title = "Title";
                    /// <summary>
                    /// All keys in path "*" will be returned
                    /// See the class <see cref="TreeKeys"/> for more details
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.AllKey();
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/Help/AboutGroup
                    /// </summary>
                    public static class AboutGroup {
                        /// <summary>
                        /// The key is named "Title" under Help/AboutGroup.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.AboutGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.AboutGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.AboutGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/Help/AboutGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.AboutGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.AboutGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Help/AboutGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.AboutGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.AboutGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Help/AboutGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/Help/HelpGroup
                    /// </summary>
                    public static class HelpGroup {
                        /// <summary>
                        /// HelpGroup sits inside Help. Its Title is typed as Help.HelpGroup.Key, so
                        /// it cannot be confused with Help.Title.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.HelpGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.HelpGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.HelpGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/Help/HelpGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.HelpGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.HelpGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Help/HelpGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.HelpGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.HelpGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Help/HelpGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Help/*
                    public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                        public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.Key(string key) {
                            return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.Key(key);
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Help/Strings
                    public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.StringKey(string key) {
                            return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Help.StringKey(key);
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Help/*
                    /// <summary>
                    /// All keys in path "*" will be returned
                    /// See the class <see cref="TreeKeys"/> for more details
                    /// </summary>
                    public partial class AllKey : AllKeysBase {
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public AllKey() : base(false) { }
                    }
                }
                /// <summary>
                /// Root of the tree starting with: Windows/MainWindow/Menu/Reports
                /// </summary>
                public static class Reports {
                    /// <summary>
                    /// The Reports menu title. The Reports/BacnetGroup title below is a different
                    /// key from Settings/BacnetGroup.Title.
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.Key Title = "Title";
                    /// <summary>
                    /// All keys in path "*" will be returned
                    /// See the class <see cref="TreeKeys"/> for more details
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.AllKey();
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/Reports/ReportsGroup
                    /// </summary>
                    public static class ReportsGroup {
                        /// <summary>
                        /// The key is named "Title" under Reports/ReportsGroup.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.ReportsGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.ReportsGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.ReportsGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/Reports/ReportsGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.ReportsGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.ReportsGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Reports/ReportsGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.ReportsGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.ReportsGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Reports/ReportsGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/Reports/BacnetGroup
                    /// </summary>
                    public static class BacnetGroup {
                        /// <summary>
                        /// Same class name and text as Settings.BacnetGroup.Title. Only the
                        /// enclosing Reports class makes it a different key.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.BacnetGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.BacnetGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.BacnetGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/Reports/BacnetGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.BacnetGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.BacnetGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Reports/BacnetGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.BacnetGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.BacnetGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/Reports/BacnetGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Reports/*
                    public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                        public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.Key(string key) {
                            return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.Key(key);
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Reports/Strings
                    public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.StringKey(string key) {
                            return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Reports.StringKey(key);
                        }
                    }
                    // Path: Windows/MainWindow/Menu/Reports/*
                    /// <summary>
                    /// All keys in path "*" will be returned
                    /// See the class <see cref="TreeKeys"/> for more details
                    /// </summary>
                    public partial class AllKey : AllKeysBase {
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public AllKey() : base(false) { }
                    }
                }
                /// <summary>
                /// Root of the tree starting with: Windows/MainWindow/Menu/File
                /// </summary>
                public static class File {
                    /// <summary>
                    /// File is the only menu here with two static keys. Both use the same File.Key
                    /// type, so they differ by name alone.
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.Key Title = "Title";
                    /// <summary>
                    /// The field name and the key text must stay identical. Renaming one without
                    /// the other makes the field point to a different entry.
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.Key RecentDocuments = "RecentDocuments";
                    /// <summary>
                    /// All keys in path "*" will be returned
                    /// See the class <see cref="TreeKeys"/> for more details
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.AllKey();
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/File/ConfigurationGroup
                    /// </summary>
                    public static class ConfigurationGroup {
                        /// <summary>
                        /// The key is named "Title" under File/ConfigurationGroup.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.AllKey();
                        /// <summary>
                        /// Root of the tree starting with: Windows/MainWindow/Menu/File/ConfigurationGroup/ConfigurationsList
                        /// </summary>
                        public static class ConfigurationsList {
                            /// <summary>
                            /// The deepest static group under File. Its Title is typed by the
                            /// three-level nested class, so it is separate from
                            /// ConfigurationGroup.Title.
                            /// </summary>
                            public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.ConfigurationsList.Key Title = "Title";
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.ConfigurationsList.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.ConfigurationsList.AllKey();
                            // Path: Windows/MainWindow/Menu/File/ConfigurationGroup/ConfigurationsList/*
                            public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                                /// <summary>
                                /// Same constructor pattern. The older key argument defaults to
                                /// null.
                                /// </summary>
                                public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                                public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.ConfigurationsList.Key(string key) {
                                    return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.ConfigurationsList.Key(key);
                                }
                            }
                            // Path: Windows/MainWindow/Menu/File/ConfigurationGroup/ConfigurationsList/Strings
                            public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                                public StringKey(string key, string str = null) : base(key, str) { }
                                public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.ConfigurationsList.StringKey(string key) {
                                    return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.ConfigurationsList.StringKey(key);
                                }
                            }
                            // Path: Windows/MainWindow/Menu/File/ConfigurationGroup/ConfigurationsList/*
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public partial class AllKey : AllKeysBase {
                                /// <summary>
                                /// All keys in path "*" will be returned
                                /// See the class <see cref="TreeKeys"/> for more details
                                /// </summary>
                                public AllKey() : base(false) { }
                            }
                        }
                        // Path: Windows/MainWindow/Menu/File/ConfigurationGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/File/ConfigurationGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ConfigurationGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/File/ConfigurationGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/File/DiscoveryGroup
                    /// </summary>
                    public static class DiscoveryGroup {
                        /// <summary>
                        /// The key is named "Title" under File/DiscoveryGroup.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.DiscoveryGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.DiscoveryGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.DiscoveryGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/File/DiscoveryGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.DiscoveryGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.DiscoveryGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/File/DiscoveryGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.DiscoveryGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.DiscoveryGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/File/DiscoveryGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/File/LiveSignalsGroup
                    /// </summary>
                    public static class LiveSignalsGroup {
                        /// <summary>
                        /// The key is named "Title" under File/LiveSignalsGroup.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.LiveSignalsGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.LiveSignalsGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.LiveSignalsGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/File/LiveSignalsGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.LiveSignalsGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.LiveSignalsGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/File/LiveSignalsGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.LiveSignalsGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.LiveSignalsGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/File/LiveSignalsGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/File/ProjectGroup
                    /// </summary>
                    public static class ProjectGroup {
                        /// <summary>
                        /// The key is named "Title" under File/ProjectGroup.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ProjectGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ProjectGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ProjectGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/File/ProjectGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ProjectGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ProjectGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/File/ProjectGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ProjectGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.ProjectGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/File/ProjectGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    // Path: Windows/MainWindow/Menu/File/*
                    public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                        public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                        public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.Key(string key) {
                            return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.Key(key);
                        }
                    }
                    // Path: Windows/MainWindow/Menu/File/Strings
                    public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                        public StringKey(string key, string str = null) : base(key, str) { }
                        public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.StringKey(string key) {
                            return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.File.StringKey(key);
                        }
                    }
                    // Path: Windows/MainWindow/Menu/File/*
                    /// <summary>
                    /// All keys in path "*" will be returned
                    /// See the class <see cref="TreeKeys"/> for more details
                    /// </summary>
                    public partial class AllKey : AllKeysBase {
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public AllKey() : base(false) { }
                    }
                }
                // Path: Windows/MainWindow/Menu/*
                public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                    /// <summary>
                    /// The Key class for the Menu level. No static key of this type is declared in
                    /// this class, only in its child groups.
                    /// </summary>
                    public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                    public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Key(string key) {
                        return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.Key(key);
                    }
                }
                // Path: Windows/MainWindow/Menu/Strings
                public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                    /// <summary>
                    /// The Menu-level string key. Its text argument stays null unless it is given
                    /// explicitly.
                    /// </summary>
                    public StringKey(string key, string str = null) : base(key, str) { }
                    public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.StringKey(string key) {
                        return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.StringKey(key);
                    }
                }
                // Path: Windows/MainWindow/Menu/*
                /// <summary>
                /// All keys in path "*" will be returned
                /// See the class <see cref="TreeKeys"/> for more details
                /// </summary>
                public partial class AllKey : AllKeysBase {
                    /// <summary>
                    /// All keys in path "*" will be returned
                    /// See the class <see cref="TreeKeys"/> for more details
                    /// </summary>
                    public AllKey() : base(false) { }
                }
                /// <summary>
                /// Root of the tree starting with: Windows/MainWindow/Menu/WindowsLayout
                /// </summary>
                public static partial class WindowsLayout {
                    /// <summary>
                    /// WindowsLayout is partial, so more keys for this group may be declared in
                    /// another part of the class.
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.Key Title = "Title";
                    /// <summary>
                    /// All keys in path "*" will be returned
                    /// See the class <see cref="TreeKeys"/> for more details
                    /// </summary>
                    public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.AllKey();
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/WindowsLayout/HideGroup
                    /// </summary>
                    public static class HideGroup {
                        /// <summary>
                        /// The key is named "Title" under WindowsLayout/HideGroup.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.HideGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.HideGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.HideGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/WindowsLayout/HideGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.HideGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.HideGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/WindowsLayout/HideGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.HideGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.HideGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/WindowsLayout/HideGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/WindowsLayout/ShowGroup
                    /// </summary>
                    public static class ShowGroup {
                        /// <summary>
                        /// The key is named "Title" under WindowsLayout/ShowGroup.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.ShowGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.ShowGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.ShowGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/WindowsLayout/ShowGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.ShowGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.ShowGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/WindowsLayout/ShowGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.ShowGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.ShowGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/WindowsLayout/ShowGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/WindowsLayout/RestoreGroup
                    /// </summary>
                    public static class RestoreGroup {
                        /// <summary>
                        /// The key is named "Title" under WindowsLayout/RestoreGroup.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.RestoreGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.RestoreGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.RestoreGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/WindowsLayout/RestoreGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.RestoreGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.RestoreGroup.Key(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/WindowsLayout/RestoreGroup/Strings
                        public partial class StringKey : FENTATIA.Localization.Keys.BaseStringKey {
                            public StringKey(string key, string str = null) : base(key, str) { }
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.RestoreGroup.StringKey(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.RestoreGroup.StringKey(key);
                            }
                        }
                        // Path: Windows/MainWindow/Menu/WindowsLayout/RestoreGroup/*
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public partial class AllKey : AllKeysBase {
                            /// <summary>
                            /// All keys in path "*" will be returned
                            /// See the class <see cref="TreeKeys"/> for more details
                            /// </summary>
                            public AllKey() : base(false) { }
                        }
                    }
                    /// <summary>
                    /// Root of the tree starting with: Windows/MainWindow/Menu/WindowsLayout/SaveGroup
                    /// </summary>
                    public static partial class SaveGroup {
                        /// <summary>
                        /// SaveGroup is partial. Its StringKey and AllKey types, which its AllKeys
                        /// field refers to, must come from another part of the class.
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.SaveGroup.Key Title = "Title";
                        /// <summary>
                        /// All keys in path "*" will be returned
                        /// See the class <see cref="TreeKeys"/> for more details
                        /// </summary>
                        public static readonly FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.SaveGroup.AllKey AllKeys = new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.SaveGroup.AllKey();
                        // Path: Windows/MainWindow/Menu/WindowsLayout/SaveGroup/*
                        public partial class Key : FENTATIA.Localization.Keys.BaseKey {
                            /// <summary>
                            /// Same constructor pattern as the other groups. The older key argument
                            /// defaults to null.
                            /// </summary>
                            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }
                            /// <summary>
                            /// Converts a bare name into a WindowsLayout/SaveGroup key. This
                            /// conversion is what makes the Title field above compile.
                            /// </summary>
                            public static implicit operator FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.SaveGroup.Key(string key) {
                                return new FENTATIA.Localization.Keys.Windows.MainWindow.Menu.WindowsLayout.SaveGroup.Key(key);
                            }
                        }
                    }
                }
            }
        }
    }
}
