
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Common
        {
            /// <summary>
            /// Captions of the digital link editors (thresholds, pulse actions and triggers).
            /// </summary>
            public static class EditorDigital
            {
                public static readonly Key Inverted = "Inverted";
                public static readonly Key RisingThreshold = "RisingThreshold";
                public static readonly Key FallingThreshold = "FallingThreshold";
                public static readonly Key Rising = "Rising";
                public static readonly Key ShortPulse = "ShortPulse";
                public static readonly Key LongPulse = "LongPulse";
                public static readonly Key VeryLongPulse = "VeryLongPulse";
                public static readonly Key Falling = "Falling";
                public static readonly Key TriggerRising = "TriggerRising";
                public static readonly Key TriggerShortPulse = "TriggerShortPulse";
                public static readonly Key TriggerLongPulse = "TriggerLongPulse";
                public static readonly Key TriggerVeryLongPulse = "TriggerVeryLongPulse";
                public static readonly Key TriggerFalling = "TriggerFalling";
                public static readonly Key EnablePulse = "EnablePulse";
                public static readonly Key DelayOn = "DelayOn";
                public static readonly Key DelayOff = "DelayOff";
                public static readonly Key PulseNumber = "PulseNumber";
                public static readonly Key WindowTime = "WindowTime";

                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class AllKey : AllKeysBase
                {
                }
            }
        }
    }
}
