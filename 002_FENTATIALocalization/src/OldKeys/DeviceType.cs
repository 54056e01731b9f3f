/*
 * Declares seven read-only Key constants, each built from a string equal to its field name, and an
 * AllKeys object based on AllKeysBase.
 */
namespace FENTATIA.Localization.OldKeys
{
    public static class DeviceType
    {
        public static readonly Key FluorescentLamp = "FluorescentLamp";
        public static readonly Key EmergencyLighting = "EmergencyLighting";
        public static readonly Key HidLamps = "HidLamps";
        public static readonly Key LowVoltageHalogenLamps = "LowVoltageHalogenLamps";
        public static readonly Key DimmingOfIncandescentLamps = "DimmingOfIncandescentLamps";
        public static readonly Key E4inToE2 = "E4inToE2";
        public static readonly Key LightEmittingDiodes = "LightEmittingDiodes";

        public static readonly AllKey AllKeys = new AllKey();

        public class Key : Keys.BaseKey
        {
            public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}

            /// <summary>
            /// Every field above uses this conversion, so none of the seven carries an oldResxKey.
            /// A key that needs one must call the constructor with its second argument.
            /// </summary>
            public static implicit operator Key(string key)
            {
                return new Key(key, null);
            }
        }

        public class AllKey : AllKeysBase
        {
            public AllKey() : base(false)
            {
            }
        }
    }
}
