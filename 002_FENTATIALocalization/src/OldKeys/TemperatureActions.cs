/*
 * Declares four keys, None, ForceOff, ForceOn and Recycle, each text equal to its field name, with
 * the same AllKeys and nested Key and AllKey layout as the other OldKeys classes.
 */
using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys {
    public static class TemperatureActions {
        public static readonly Key None = new Key("None");
        public static readonly Key ForceOff = new Key("ForceOff");
        public static readonly Key ForceOn = new Key("ForceOn");
        public static readonly Key Recycle = new Key("Recycle");
        
        public static readonly AllKey AllKeys = new AllKey();
        public class Key : BaseKey {
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
            
            /// <summary>
            /// The qualified TemperatureActions.Key names the nested Key type that this operator is
            /// declared in.
            /// </summary>
            public static implicit operator TemperatureActions.Key(string key) => new TemperatureActions.Key(key);
        }
        public class AllKey : AllKeysBase {
            public AllKey() : base(false) { }
        }
    }
}
