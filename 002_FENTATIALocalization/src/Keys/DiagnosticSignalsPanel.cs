/*
 * Declares the single PanelTitle localization key for the diagnostic signals panel, with the same
 * Key, StringKey and AllKey type set as the other panels under Type8SetupWindow.Panels.
 */
namespace FENTATIA.Localization.Keys {
    public static partial class Windows {
    public static partial class Dali {
        public static partial class Type8SetupWindow {
            public static partial class Panels {
				public static class DiagnosticSignalsPanel {
					/// <summary>
					/// Converts through the Key operator below into new Key("PanelTitle"), a
					/// separate object from other panels' PanelTitle keys.
					/// </summary>
					public static readonly Key PanelTitle = "PanelTitle";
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
			}
        }
    }
    }
}
