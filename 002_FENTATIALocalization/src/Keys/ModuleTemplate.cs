/*
 * Defines nested static holders of Key values, so that code can name module-template keys through
 * typed members instead of raw strings. Each Key is built from a string literal that matches the
 * field's own name. Tree groups keys by bus and by family. Tag groups them by function, sensor,
 * input/output and housing. Assigning a string to a Key field needs an implicit conversion from
 * string declared on Key. The field initializers run once, as part of each nested class's static
 * initialization.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys
{
    /// <summary>
    /// The literals carry no prefix from their enclosing classes, so the nesting exists only in the
    /// C# access path. For example, ModuleTemplate.Tag.IO.Relay4 holds a Key made from just
    /// "Relay4".
    /// </summary>
    public static class ModuleTemplate
    {
       /// <summary>
       /// Tree holds the two groupings Bus and Family.
       /// </summary>
       public static class Tree
        {
            public static class Bus
            {
                /// <summary>
                /// The fields are static readonly rather than const, so each Key object is created
                /// at run time and cannot be reassigned by callers. Unlike a const string, it is
                /// not copied into other assemblies.
                /// </summary>
                public readonly static Key Tcp = "Tcp";
                public readonly static Key Rs485 = "Rs485";
                public readonly static Key Smart = "Smart";
                public readonly static Key Widup = "Widup";
                public readonly static Key Dupline = "Dupline";
            }
            /// <summary>
            /// Family keys are single words such as "Meter" or "GlassKeypad", each matching its
            /// field name.
            /// </summary>
            public static class Family
            {
                public readonly static Key Meter = "Meter";
                public readonly static Key Userspace = "Userspace";
                public readonly static Key Others = "Others";
                public readonly static Key LightSwitch = "LightSwitch";
                public readonly static Key MotionDetector = "MotionDetector";
                public readonly static Key Alarm = "Alarm";
                public readonly static Key Temperature = "Temperature";
                public readonly static Key DecentralDigital = "DecentralDigital";
                public readonly static Key DecentralAnalog = "DecentralAnalog";
                public readonly static Key Cabinet = "Cabinet";
                public readonly static Key Environmental = "Environmental";
                public readonly static Key GlassKeypad = "GlassKeypad";
            }
        }

        /// <summary>
        /// Tag holds four groupings: Function, Sensor, IO and Housing.
        /// </summary>
        public static class Tag
        {
            /// <summary>
            /// Function keys mix analysers, transducers, meters and devices. Each literal is
            /// spelled exactly as its field name.
            /// </summary>
            public static class Function
            {
                public readonly static Key AnalyserEnergy = "AnalyserEnergy";
                public readonly static Key AnalyserPower = "AnalyserPower";
                public readonly static Key AnalyserACDC = "AnalyserACDC";
                public readonly static Key TransducerEnergy = "TransducerEnergy";
                public readonly static Key TransducerPower = "TransducerPower";
                public readonly static Key TrasducerCurrentACDC = "TrasducerCurrentACDC";
                public readonly static Key MeterDC = "MeterDC";
                public readonly static Key CounterPulse = "CounterPulse";
                public readonly static Key Branch = "Branch";
                public readonly static Key WeatherStation = "WeatherStation";
                public readonly static Key DaliMaster = "DaliMaster";
                public readonly static Key DisplayTemperature = "DisplayTemperature";
                public readonly static Key FireDamper = "FireDamper";
                public readonly static Key Keypad = "Keypad";
                public readonly static Key Repeater = "Repeater";

            }
            /// <summary>
            /// Every Sensor literal repeats the word Sensor, unlike the IO and Housing literals,
            /// which hold the bare name.
            /// </summary>
            public static class Sensor
            {
                public readonly static Key SensorPir150 = "SensorPir150";
                public readonly static Key SensorPir360 = "SensorPir360";
                public readonly static Key SensorPir90 = "SensorPir90";
                public readonly static Key SensorCo2 = "SensorCo2";
                public readonly static Key SensorHumidity = "SensorHumidity";
                public readonly static Key SensorTemperatureHumidity = "SensorTemperatureHumidity";
                public readonly static Key SensorInductive = "SensorInductive";
                public readonly static Key SensorLux = "SensorLux";
                public readonly static Key SensorMagnetic = "SensorMagnetic";
                public readonly static Key SensorSmoke = "SensorSmoke";
                public readonly static Key SensorTemperature = "SensorTemperature";
                public readonly static Key SensorWater = "SensorWater";
                public readonly static Key SensorWind = "SensorWind";
            }

            /// <summary>
            /// The blank line separates the Input, Pushbutton, TouchButton and InputAnalog keys
            /// from the Relay, Triac, Dimmer, Motor and OutputAnalog keys. The trailing number is
            /// part of each literal, so Input4 and Input1 are distinct keys.
            /// </summary>
            public static class IO
            {
                public readonly static Key Input1 = "Input1";
                public readonly static Key Input2 = "Input2";
                public readonly static Key Input4 = "Input4";
                public readonly static Key Input8 = "Input8";
                public readonly static Key Pushbutton1 = "Pushbutton1";
                public readonly static Key Pushbutton2 = "Pushbutton2";
                public readonly static Key Pushbutton3 = "Pushbutton3";
                public readonly static Key Pushbutton4 = "Pushbutton4";
                public readonly static Key TouchButton = "TouchButton";
                public readonly static Key InputAnalog = "InputAnalog";

                /// <summary>
                /// Relay keys exist for 1, 2, 4 and 8 only, matching the Input counts above.
                /// </summary>
                public readonly static Key Relay1 = "Relay1";
                public readonly static Key Relay2 = "Relay2";
                public readonly static Key Relay4 = "Relay4";
                public readonly static Key Relay8 = "Relay8";
                public readonly static Key Triac = "Triac";
                public readonly static Key Dimmer = "Dimmer";
                public readonly static Key MotorAc = "MotorAc";
                public readonly static Key MotorDc = "MotorDc";
                public readonly static Key OutputAnalog = "OutputAnalog";
                
            }

            /// <summary>
            /// Din keys exist for 1, 2, 3, 4, 6 and 8; there is no Din5 or Din7 member.
            /// </summary>
            public static class Housing
            {
                public readonly static Key Din1 = "Din1";
                public readonly static Key Din2 = "Din2";
                public readonly static Key Din3 = "Din3";
                public readonly static Key Din4 = "Din4";
                public readonly static Key Din6 = "Din6";
                public readonly static Key Din8 = "Din8";

                /// <summary>
                /// PanelMount72 and PanelMount96 sit alongside a plain PanelMount at the end of the
                /// list, and WallBox sits alongside WallBox44 and WallBox55. Each is a separate key
                /// with its own literal.
                /// </summary>
                public readonly static Key PanelMount72 = "PanelMount72";
                public readonly static Key PanelMount96 = "PanelMount96";
                public readonly static Key Box503 = "Box503";
                public readonly static Key Box60 = "Box60";
                public readonly static Key Ceiling = "Ceiling";
                public readonly static Key SmartMount = "SmartMount";
                public readonly static Key BoxJunction = "BoxJunction";
                public readonly static Key Flush = "Flush";
                public readonly static Key WallBox = "WallBox";
                public readonly static Key WallBox44 = "WallBox44";
                public readonly static Key WallBox55 = "WallBox55";
                public readonly static Key WallMount = "WallMount";
                public readonly static Key PanelMount = "PanelMount";


            }
        }
    }
}
