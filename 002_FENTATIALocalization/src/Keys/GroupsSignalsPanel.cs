/*
 * Declares the groups signals panel's localization keys: one PanelTitle field plus the panel's own
 * Key, StringKey and AllKey types, added into the shared partial Panels nesting.
 */
namespace FENTATIA.Localization.Keys {
    public static partial class Windows {
    public static partial class Dali {
        public static partial class Type8SetupWindow {
            public static partial class Panels {
				public static class GroupsSignalsPanel {
					public static readonly Key PanelTitle = "PanelTitle";
					/// <summary>
					/// Created after PanelTitle, since static initializers follow textual order.
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					public class Key : BaseKey {
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) {
						}
						/// <summary>
						/// Used by the PanelTitle initializer above to turn the literal into a Key.
						/// </summary>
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
