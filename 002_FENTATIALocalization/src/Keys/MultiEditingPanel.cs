/*
 * Declares the multi-editing panel's eight localization keys as Key fields, each holding its own
 * field name as the string, together with the panel's Key, StringKey and AllKey types.
 */
namespace FENTATIA.Localization.Keys {
    public static partial class Windows {
    public static partial class Dali {
        public static partial class Type8SetupWindow {
            public static partial class Panels {
				public static class MultiEditingPanel {
					public static readonly Key PanelTitle = "PanelTitle";
					public static readonly Key GroupBoxBallastHeader = "GroupBoxBallastHeader";
					public static readonly Key DaliNetworkLog = "DaliNetworkLog";
					/// <summary>
					/// Title and PanelTitle are two distinct keys with different strings in the
					/// same class.
					/// </summary>
					public static readonly Key Title = "Title";
					public static readonly Key GroupBoxHeader = "GroupBoxHeader";
					public static readonly Key AppendAddress = "AppendAddress";
					public static readonly Key ChangeSignalName = "ChangeSignalName";
					/// <summary>
					/// The implicit conversion passes this long field-name string unchanged to the
					/// Key constructor.
					/// </summary>
					public static readonly Key EditDiagnosticSignalNameOnBallastNameChange = "EditDiagnosticSignalNameOnBallastNameChange";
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
