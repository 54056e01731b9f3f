/*
 * Declares part of the partial ModuleSettingsPanel class: PanelTitle, SinAddress, Subnet and
 * ModuleName keys, plus an Actions class with one save key. The direct fields use the Key class
 * declared at the end, while Actions fields use Actions.Key.
 */
namespace FENTATIA.Localization.Keys {
    public static partial class Windows {
    public static partial class Dali {
        public static partial class Type8SetupWindow {
            public static partial class Panels {
				public static partial class ModuleSettingsPanel {
					public static readonly Key PanelTitle = "PanelTitle";
					public static readonly Key SinAddress = "SinAddress";
					public static readonly Key Subnet = "Subnet";
					public static readonly Key ModuleName = "ModuleName";
					public static readonly AllKey AllKeys = new AllKey();
					public static class Actions {
						/// <summary>
						/// SaveSettings resolves to Actions.Key, and Actions.AllKeys is created
						/// after it.
						/// </summary>
						public static readonly Key SaveSettings = "SaveSettings";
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
						/// <summary>
						/// Turns the PanelTitle through ModuleName literals into Key objects with
						/// oldResxKey null.
						/// </summary>
						public static implicit operator Key(string key) {
							return new Key(key);
						}
					}
				}
			}
        }
    }
    }
}
