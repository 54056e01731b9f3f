/*
 * Declares the localization keys for the ballast signals panel as static readonly fields grouped
 * into nested static classes, each field built from a string literal through its class's implicit
 * conversion. The enclosing Windows, Dali, Type8SetupWindow and Panels classes are partial, so
 * other files add sibling panels under the same nesting. Every nesting level declares its own Key,
 * StringKey and AllKey types, and C# name lookup picks the innermost one, so a field's type
 * follows the class it sits in. Each level holds an AllKeys instance declared after its keys.
 */
namespace FENTATIA.Localization.Keys {
    public static partial class Windows {
    public static partial class Dali {
        public static partial class Type8SetupWindow {
            public static partial class Panels {
				public static class BallastSignalsPanel {
					/// <summary>
					/// Each string literal here goes through BallastSignalsPanel.Key's implicit
					/// operator, so PanelTitle becomes new Key("PanelTitle") with oldResxKey left
					/// null.
					/// </summary>
					public static readonly Key PanelTitle = "PanelTitle";
					public static readonly Key SelectUnselectAllGroups = "SelectUnselectAllGroups";
					public static readonly Key CheckAllGroups = "CheckAllGroups";
					public static readonly Key UnCheckAllGroups = "UnCheckAllGroups";
					/// <summary>
					/// Static field initializers run in textual order, so AllKeys is created after
					/// the four Key fields above have been assigned; moving it up would reverse
					/// that order.
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					/// <summary>
					/// Actions holds no Key fields directly; its Columns and Rows classes do, yet
					/// it still carries its own AllKeys and key types.
					/// </summary>
					public static class Actions {
						public static readonly AllKey AllKeys = new AllKey();
						public static class Columns {
							/// <summary>
							/// Within Columns, Key names Columns.Key rather than Actions.Key or
							/// BallastSignalsPanel.Key, so these two fields have that innermost
							/// type.
							/// </summary>
							public static readonly Key Collapse = "Collapse";
							public static readonly Key Expand = "Expand";
							public static readonly AllKey AllKeys = new AllKey();
							/// <summary>
							/// This declaration shadows the outer Key types for everything inside
							/// Columns; removing it would switch Collapse and Expand to
							/// Actions.Key.
							/// </summary>
							public class Key : BaseKey {
								public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
								}
								/// <summary>
								/// Lets a bare string initialize a field; the conversion never
								/// supplies oldResxKey, so keys made this way pass null to BaseKey.
								/// </summary>
								public static implicit operator Key(string key) {
									return new Key(key);
								}
							}
							public class StringKey : BaseStringKey {
								public StringKey(string key, string str = null) : base(key, str) {
								}
								/// <summary>
								/// Passes null as str explicitly, the same value the constructor
								/// defaults to.
								/// </summary>
								public static implicit operator StringKey(string key) {
									return new StringKey(key, null);
								}
							}
							public class AllKey : AllKeysBase {
								/// <summary>
								/// Passes false to AllKeysBase, as every AllKey in these files
								/// does.
								/// </summary>
								public AllKey() : base(false) {
								}
							}
						}
						public static class Rows {
							/// <summary>
							/// SelectAll and UnselectAll are typed Rows.Key, a different type from
							/// the Columns fields beside them.
							/// </summary>
							public static readonly Key SelectAll = "SelectAll";
							public static readonly Key UnselectAll = "UnselectAll";
							public static readonly AllKey AllKeys = new AllKey();
							public class Key : BaseKey {
								public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
								}
								public static implicit operator Key(string key) {
									return new Key(key);
								}
							}
							public class StringKey : BaseStringKey {
								public StringKey(string key, string str = null) : base(key, str) {
								}
								public static implicit operator StringKey(string key) {
									return new StringKey(key, null);
								}
							}
							public class AllKey : AllKeysBase {
								public AllKey() : base(false) {
								}
							}
						}
						public class Key : BaseKey {
							public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
							}
							public static implicit operator Key(string key) {
								return new Key(key);
							}
						}
						public class StringKey : BaseStringKey {
							public StringKey(string key, string str = null) : base(key, str) {
							}
							public static implicit operator StringKey(string key) {
								return new StringKey(key, null);
							}
						}
						public class AllKey : AllKeysBase {
							public AllKey() : base(false) {
							}
						}
					}
					public static class SignalProperties {
						/// <summary>
						/// Every SignalProperties field holds its own field name as the key string,
						/// for example Rdn0 holds "Rdn0".
						/// </summary>
						public static readonly Key DiscoveryStatus = "DiscoveryStatus";
						public static readonly Key MatchSa = "MatchSa";
						public static readonly Key Rdn = "Rdn";
						public static readonly Key Rdn0 = "Rdn0";
						public static readonly Key Rdn1 = "Rdn1";
						public static readonly Key Rdn2 = "Rdn2";
						public static readonly Key NewSa = "NewSa";
						public static readonly Key OldSa = "OldSa";
						public static readonly Key ErrorCounter = "ErrorCounter";
						/// <summary>
						/// G1 through G16 are sixteen separate fields with no array behind them, so
						/// each new one needs its own line.
						/// </summary>
						public static readonly Key G1 = "G1";
						public static readonly Key G2 = "G2";
						public static readonly Key G3 = "G3";
						public static readonly Key G4 = "G4";
						public static readonly Key G5 = "G5";
						public static readonly Key G6 = "G6";
						public static readonly Key G7 = "G7";
						public static readonly Key G8 = "G8";
						public static readonly Key G9 = "G9";
						public static readonly Key G10 = "G10";
						public static readonly Key G11 = "G11";
						public static readonly Key G12 = "G12";
						public static readonly Key G13 = "G13";
						public static readonly Key G14 = "G14";
						public static readonly Key G15 = "G15";
						public static readonly Key G16 = "G16";
						public static readonly Key Type = "Type";
						public static readonly Key AlignedToTheField = "AlignedToTheField";
						public static readonly Key SendNewSettings = "SendNewSettings";
						public static readonly AllKey AllKeys = new AllKey();
						public class Key : BaseKey {
							public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
							}
							public static implicit operator Key(string key) {
								return new Key(key);
							}
						}
						public class StringKey : BaseStringKey {
							public StringKey(string key, string str = null) : base(key, str) {
							}
							public static implicit operator StringKey(string key) {
								return new StringKey(key, null);
							}
						}
						public class AllKey : AllKeysBase {
							public AllKey() : base(false) {
							}
						}
					}
					public static class SignalTypes {
						/// <summary>
						/// Type0 to Type3 are the four SignalTypes keys, all typed SignalTypes.Key.
						/// </summary>
						public static readonly Key Type0 = "Type0";
						public static readonly Key Type1 = "Type1";
						public static readonly Key Type2 = "Type2";
						public static readonly Key Type3 = "Type3";
						public static readonly AllKey AllKeys = new AllKey();
						public class Key : BaseKey {
							public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
							}
							public static implicit operator Key(string key) {
								return new Key(key);
							}
						}
						public class StringKey : BaseStringKey {
							public StringKey(string key, string str = null) : base(key, str) {
							}
							public static implicit operator StringKey(string key) {
								return new StringKey(key, null);
							}
						}
						public class AllKey : AllKeysBase {
							public AllKey() : base(false) {
							}
						}
					}
					/// <summary>
					/// This outermost Key types PanelTitle and the other direct fields of
					/// BallastSignalsPanel; the nested classes use their own.
					/// </summary>
					public class Key : BaseKey {
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
						}
						public static implicit operator Key(string key) {
							return new Key(key);
						}
					}
					public class StringKey : BaseStringKey {
						public StringKey(string key, string str = null) : base(key, str) {
						}
						public static implicit operator StringKey(string key) {
							return new StringKey(key, null);
						}
					}
					public class AllKey : AllKeysBase {
						public AllKey() : base(false) {
						}
					}
				}
			}
        }
    }
    }
}
