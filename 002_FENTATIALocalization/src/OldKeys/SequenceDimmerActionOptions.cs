/*
 * Declares five option keys, None plus four that cross Skip and Hold with IsUnder and IsOver for
 * S1, followed by the usual AllKeys and nested types.
 */
using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys {
    public static class SequenceDimmerActionOptions {
        /// <summary>
        /// The text None also appears in LiveCommands and TemperatureActions, but there it belongs
        /// to a different Key type.
        /// </summary>
        public static readonly Key None = new Key("None");
        public static readonly Key SkipIfS1IsUnder = new Key("SkipIfS1IsUnder");
        public static readonly Key SkipIfS1IsOver = new Key("SkipIfS1IsOver");
        public static readonly Key HoldIfS1IsUnder = new Key("HoldIfS1IsUnder");
        public static readonly Key HoldIfS1IsOver = new Key("HoldIfS1IsOver");

        public static readonly AllKey AllKeys = new AllKey();
        public class Key : BaseKey {
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

            public static implicit operator Key(string key) => new Key(key);
        }
        public class AllKey : AllKeysBase {
            public AllKey() : base(false) { }
        }
    }
}
