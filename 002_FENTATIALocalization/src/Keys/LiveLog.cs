/*
 * Declares the localization keys for the live log's record string inside a partial LiveLog class,
 * so other files can add members to LiveLog. All twenty-one Key fields in RecordString take their
 * own field name as the key string, converted by RecordString.Key's implicit operator, and AllKeys
 * follows them.
 */
namespace FENTATIA.Localization.Keys {
    public static partial class Windows {
    public static partial class Dali {
        public static partial class Type8SetupWindow {
            public static partial class Panels {
				public static partial class LiveLog {
					public static class RecordString {
						
						public static readonly Key Title = "Title";
						public static readonly Key Status = "Status";
						/// <summary>
						/// Rdn and OldSa here are RecordString.Key instances, a different type from
						/// the same-named SignalProperties keys of the ballast signals panel.
						/// </summary>
						public static readonly Key Rdn = "Rdn";
						public static readonly Key Sa = "Sa";
						public static readonly Key OldSa = "OldSa";
						public static readonly Key CntErr = "CntErr";
						public static readonly Key Groups = "Groups";
						public static readonly Key Types = "Types";
						public static readonly Key PhyMin = "PhyMin";
						public static readonly Key Min = "Min";
						public static readonly Key Max = "Max";
						public static readonly Key PowerOn = "PowerOn";
						public static readonly Key System = "System";
						public static readonly Key FadeTime = "FadeTime";
						public static readonly Key FadeRate = "FadeRate";
						/// <summary>
						/// Each Tc-prefixed key is a separate entry from its unprefixed partner
						/// above, for example TcMin holds "TcMin" while Min holds "Min".
						/// </summary>
						public static readonly Key TcPhyMin = "TcPhyMin";
						public static readonly Key TcPhyMax = "TcPhyMax";
						public static readonly Key TcMin = "TcMin";
						public static readonly Key TcMax = "TcMax";
						public static readonly Key TcPowerOn = "TcPowerOn";
						public static readonly Key TcSystem = "TcSystem";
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
}
