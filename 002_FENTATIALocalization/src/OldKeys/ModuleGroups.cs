/*
 * Declares static Key constants, most of them with underscores between words, in the same layout
 * of fields, AllKeys and nested types as the other OldKeys classes; each text equals its field
 * name.
 */
using FENTATIA.Localization.Keys;
namespace FENTATIA.Localization.OldKeys
{
    public static class ModuleGroups
    {
        public static readonly Key Demo = new Key("Demo");
        public static readonly Key Light_Switches = new Key("Light_Switches");
        public static readonly Key Motion_Detectors = new Key("Motion_Detectors");
        public static readonly Key Remote_Controls = new Key("Remote_Controls");
        public static readonly Key Temperature = new Key("Temperature");
        public static readonly Key Sensor_Modules = new Key("Sensor_Modules");
        public static readonly Key Environmental_Sensors = new Key("Environmental_Sensors");
        public static readonly Key Alarm_Products = new Key("Alarm_Products");
        public static readonly Key Decentral_Units = new Key("Decentral_Units");
        public static readonly Key Cabinet_Modules = new Key("Cabinet_Modules");
        public static readonly Key Remotes_Commands = new Key("Remotes_Commands");
        public static readonly Key Wireless = new Key("Wireless");
        public static readonly Key Glass_Switches = new Key("Glass_Switches");
        public static readonly Key Glass_Temperature_Display = new Key("Glass_Temperature_Display");
        /// <summary>
        /// View_All, View_All_Dupline and View_All_No_Dupline are three independent keys; their
        /// shared prefix is only text and creates no relation between them.
        /// </summary>
        public static readonly Key View_All = new Key("View_All");
        public static readonly Key Pirs_Modules = new Key("Pirs_Modules");
        public static readonly Key View_All_Dupline = new Key("View_All_Dupline");
        public static readonly Key View_All_No_Dupline = new Key("View_All_No_Dupline");
        /// <summary>
        /// SimpleDupline, WirelessV2, CarPark and DriverList drop the underscore style, so a new
        /// key's text cannot be inferred from the others.
        /// </summary>
        public static readonly Key SimpleDupline = new Key("SimpleDupline");
        public static readonly Key WirelessV2 = new Key("WirelessV2");
        public static readonly Key CarPark = new Key("CarPark");
        public static readonly Key DriverList = new Key("DriverList");

        /// <summary>
        /// Must stay after the key fields so that C# static initialization order assigns them
        /// first.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();
        public class Key : BaseKey
        {
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

            public static implicit operator Key(string key) => new Key(key);
        }
        public class AllKey : AllKeysBase
        {
            public AllKey() : base(false) { }
        }
    }
}
