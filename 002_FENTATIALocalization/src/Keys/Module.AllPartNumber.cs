/*
 * Finds the description key for a part number by normalizing it and trying three looser and looser
 * matches over _keysList, falling back to BaseKey.Empty. Key, StringKey and AllKey add key types
 * that convert from a string.
 */
using System;
using System.Linq;
using System.Reflection.Emit;

namespace FENTATIA.Localization.Keys {
    public static partial class Module {
        public class AllPartNumber : AllKeysBase {
			public AllPartNumber() : base(true) { }
			public BaseKey SearchDescription(string partNumber) {
				// A null partNumber throws here. Example: "SH-DW_1&2" becomes "SHDW1E2", because
				// '_' and '-' are dropped and '&' turns into 'E'.
				partNumber = partNumber.Replace("_", string.Empty).Replace("-", string.Empty).Replace('&','E');
				if (_keysList == null) {
					UpdateList();
				}
				var key = _keysList.FirstOrDefault(x => x.FullKey.EndsWith(partNumber + ".Description")) ?? BaseKey.Empty;
				if (object.ReferenceEquals(key, BaseKey.Empty)) {
					// The second try removes underscores from FullKey and needs an exact
					// "ModuleDescriptions" plus part match. The loop below also removes dots,
					// accepts any ending match and returns the first hit.
					key = _keysList.FirstOrDefault(x => x.FullKey.Replace("_", string.Empty) == "ModuleDescriptions" + partNumber) ?? BaseKey.Empty;
				}
				if (object.ReferenceEquals(key, BaseKey.Empty)) {
					foreach(var keyLoop in _keysList) {
						if (keyLoop.FullKey.Replace("_", string.Empty).Replace(".", string.Empty).EndsWith(partNumber + "Description")) {
							return keyLoop;
						}
					}
				}
				return key;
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
}
