/*
 * Maps tag strings to localized display text and holds the catalogue of those tags. A tag can name
 * a module's bus, its family, its housing, or its functions, sensors and inputs/outputs. GetText
 * compares the incoming string against the constants of the nested tag classes and returns the
 * matching key's Localize() result, or the literal "unknown" when nothing matches. PN holds one
 * descriptor string per listed part, built by joining values from those same classes with no
 * separators: a bus value, a family value, a housing value, then zero, one or two tag values.
 * BitTagFunction is a separate set of single-bit function flags that GetText does not use.
 */
using Tree = FENTATIA.Localization.Keys.ModuleTemplate.Tree;
using Family = FENTATIA.Localization.Keys.ModuleTemplate.Tree.Family;
using Tag = FENTATIA.Localization.Keys.ModuleTemplate.Tag;

namespace FENTATIA.Model.ToolBehaviour.Tags
{
    /// <summary>
    /// Holds no state, only constants and a pure lookup, so GetText can be called from anywhere and
    /// in any order.
    /// </summary>
    public static class ModuleTag
    {
        /// <summary>
        /// Returns display text for one tag value. Matching uses the ordinal, case-sensitive string
        /// equality of a C# string switch. "Tcp" gives the localized bus text, while "tcp", a value
        /// with trailing spaces, or null matches no case and falls through to "unknown". Only
        /// single tag constants are recognized: a whole PN descriptor such as "DuplineCabinetDin2"
        /// equals no case label, so it also yields "unknown".
        /// </summary>
        public static string GetText(string tag)
        {
            // Every case label is a const from the nested classes below, which is what lets them
            // appear in a switch. The compiler rejects two labels with the same value, so a new
            // constant whose text already exists in another class breaks compilation as soon as it
            // gets a case here. Each constant of TreeBus, TreeFamily, TagFunction, TagSensor,
            // TagIO and TagHousing currently has exactly one case.
            switch (tag)
            {
                // Tree-Bus
                case TreeBus.Tcp:           return Tree.Bus.Tcp.Localize();
                case TreeBus.Rs485:         return Tree.Bus.Rs485.Localize();
                // Labels match on the constant's value, not its member name. This case fires for
                // the text "Smart-Dupline", and the Widup case below fires for "Wireless"; passing
                // the words "Smart" or "Widup" gives "unknown".
                case TreeBus.Smart:         return Tree.Bus.Smart.Localize();
                case TreeBus.Widup:         return Tree.Bus.Widup.Localize();
                case TreeBus.Dupline:       return Tree.Bus.Dupline.Localize();
                // Tree-Family
                case TreeFamily.Meter:                  return Family.Meter.Localize();
                // Family labels resolve through the Family alias, which points at Tree.Family,
                // while the bus labels above go through Tree.Bus. Both groups live under the same
                // Tree key root.
                case TreeFamily.Userspace:              return Family.Userspace.Localize();
                case TreeFamily.Others:                 return Family.Others.Localize();
                case TreeFamily.LightSwitch:            return Family.LightSwitch.Localize();
                case TreeFamily.MotionDetector:         return Family.MotionDetector.Localize();
                case TreeFamily.Alarm:                  return Family.Alarm.Localize();
                case TreeFamily.Temperature:            return Family.Temperature.Localize();
                case TreeFamily.DecentralDigital:       return Family.DecentralDigital.Localize();
                case TreeFamily.DecentralAnalog:        return Family.DecentralAnalog.Localize();
                case TreeFamily.Cabinet:                return Family.Cabinet.Localize();
                case TreeFamily.Environmental:          return Family.Environmental.Localize();
                case TreeFamily.GlassKeypad:            return Family.GlassKeypad.Localize();
                // Tag-Function
                case TagFunction.AnalyserEnergy:         return Tag.Function.AnalyserEnergy.Localize();
                case TagFunction.AnalyserPower:          return Tag.Function.AnalyserPower.Localize();
                case TagFunction.AnalyserACDC:           return Tag.Function.AnalyserACDC.Localize();
                case TagFunction.TransducerEnergy:       return Tag.Function.TransducerEnergy.Localize();
                case TagFunction.TransducerPower:        return Tag.Function.TransducerPower.Localize();
                case TagFunction.TrasducerCurrentACDC:   return Tag.Function.TrasducerCurrentACDC.Localize();
                case TagFunction.MeterDC:                return Tag.Function.MeterDC.Localize();
                case TagFunction.CounterPulse:           return Tag.Function.CounterPulse.Localize();
                case TagFunction.Branch:                 return Tag.Function.Branch.Localize();
                // The value of TagFunction.WeatherStation is "SensorWeatherStation", so that is
                // the text that selects Tag.Function.WeatherStation here. The label sits among the
                // function tags even though its text starts with "Sensor".
                case TagFunction.WeatherStation:         return Tag.Function.WeatherStation.Localize();
                case TagFunction.DaliMaster:             return Tag.Function.DaliMaster.Localize();
                case TagFunction.DisplayTemperature:     return Tag.Function.DisplayTemperature.Localize();
                case TagFunction.FireDamper:             return Tag.Function.FireDamper.Localize();
                case TagFunction.Keypad:                 return Tag.Function.Keypad.Localize();
                case TagFunction.Repeater:               return Tag.Function.Repeater.Localize();
                // Tag-Sensor
                case TagSensor.SensorPir150:                    return Tag.Sensor.SensorPir150.Localize();
                case TagSensor.SensorPir360:                    return Tag.Sensor.SensorPir360.Localize();
                case TagSensor.SensorPir90:                     return Tag.Sensor.SensorPir90.Localize();
                case TagSensor.SensorCo2:                       return Tag.Sensor.SensorCo2.Localize();
                case TagSensor.SensorHumidity:                  return Tag.Sensor.SensorHumidity.Localize();
                // SensorTemperature and SensorTemperatureHumidity are separate labels. The switch
                // compares whole strings, so the shorter value never captures the longer one here.
                case TagSensor.SensorTemperatureHumidity:       return Tag.Sensor.SensorTemperatureHumidity.Localize();
                case TagSensor.SensorInductive:                 return Tag.Sensor.SensorInductive.Localize();
                case TagSensor.SensorLux:                       return Tag.Sensor.SensorLux.Localize();
                case TagSensor.SensorMagnetic:                  return Tag.Sensor.SensorMagnetic.Localize();
                case TagSensor.SensorSmoke:                     return Tag.Sensor.SensorSmoke.Localize();
                case TagSensor.SensorTemperature:               return Tag.Sensor.SensorTemperature.Localize();
                case TagSensor.SensorWater:                     return Tag.Sensor.SensorWater.Localize();
                case TagSensor.SensorWind:                      return Tag.Sensor.SensorWind.Localize();
                // Tag-IO
                case TagIO.Input1:         return Tag.IO.Input1.Localize();
                case TagIO.Input2:         return Tag.IO.Input2.Localize();
                case TagIO.Input4:         return Tag.IO.Input4.Localize();
                case TagIO.Input8:         return Tag.IO.Input8.Localize();
                case TagIO.Pushbutton1:    return Tag.IO.Pushbutton1.Localize();
                case TagIO.Pushbutton2:    return Tag.IO.Pushbutton2.Localize();
                case TagIO.Pushbutton3:    return Tag.IO.Pushbutton3.Localize();
                case TagIO.Pushbutton4:    return Tag.IO.Pushbutton4.Localize();
                case TagIO.TouchButton:    return Tag.IO.TouchButton.Localize();
                case TagIO.InputAnalog:    return Tag.IO.InputAnalog.Localize();
                //output
                case TagIO.Relay1:    return Tag.IO.Relay1.Localize();
                // Output tags share the TagIO class and the Tag.IO key group with the input tags
                // above; GetText treats both alike.
                case TagIO.Relay2:    return Tag.IO.Relay2.Localize();
                case TagIO.Relay4:    return Tag.IO.Relay4.Localize();
                case TagIO.Relay8:    return Tag.IO.Relay8.Localize();
                case TagIO.Triac:     return Tag.IO.Triac.Localize();
                case TagIO.Dimmer:    return Tag.IO.Dimmer.Localize();
                case TagIO.MotorAc:   return Tag.IO.MotorAc.Localize();
                case TagIO.MotorDc:   return Tag.IO.MotorDc.Localize();
                case TagIO.OutputAnalog:   return Tag.IO.OutputAnalog.Localize();
                // Tag-Housing
                case TagHousing.Din1:          return Tag.Housing.Din1.Localize();
                case TagHousing.Din2:          return Tag.Housing.Din2.Localize();
                case TagHousing.Din3:          return Tag.Housing.Din3.Localize();
                case TagHousing.Din4:          return Tag.Housing.Din4.Localize();
                case TagHousing.Din6:          return Tag.Housing.Din6.Localize();
                case TagHousing.Din8:          return Tag.Housing.Din8.Localize();
                case TagHousing.PanelMount72:  return Tag.Housing.PanelMount72.Localize();
                case TagHousing.PanelMount96:  return Tag.Housing.PanelMount96.Localize();
                case TagHousing.Flush:         return Tag.Housing.Flush.Localize();
                // WallBox, WallBox44 and WallBox55 each have their own label and key. The same
                // holds for PanelMount, PanelMount72 and PanelMount96. Only an exact match selects
                // one of them.
                case TagHousing.WallBox:       return Tag.Housing.WallBox.Localize();
                case TagHousing.WallBox44:     return Tag.Housing.WallBox44.Localize();
                case TagHousing.WallBox55:     return Tag.Housing.WallBox55.Localize();
                case TagHousing.WallMount:     return Tag.Housing.WallMount.Localize();
                case TagHousing.PanelMount:    return Tag.Housing.PanelMount.Localize();
                case TagHousing.Box503:          return Tag.Housing.Box503.Localize();
                case TagHousing.Box60:         return Tag.Housing.Box60.Localize();
                case TagHousing.Ceiling:       return Tag.Housing.Ceiling.Localize();
                case TagHousing.BoxJunction:   return Tag.Housing.BoxJunction.Localize();
                case TagHousing.SmartMount:    return Tag.Housing.SmartMount.Localize();
            }
            // Reached for null, empty or unrecognized input. The fallback is the fixed literal
            // "unknown", returned without going through Localize, so it is the same text in every
            // language while every matched case returns localized text.
            return "unknown";
        }

        /// <summary>
        /// Bus names. Three of these values, "Smart-Dupline", "Wireless" and "Dupline", are the
        /// leading segment of every PN descriptor. Tcp and Rs485 begin none of the PN values.
        /// </summary>
        public class TreeBus
        {
            public const string Tcp = "Tcp";
            public const string Rs485 = "Rs485";
            /// <summary>
            /// This text begins with "Smart-", not "Dupline". A PN value that starts with "Dupline"
            /// is therefore always a plain Dupline descriptor, never a Smart-Dupline one.
            /// </summary>
            public const string Smart = "Smart-Dupline";
            /// <summary>
            /// The value is "Wireless", which is also the prefix of the wireless PN descriptors.
            /// Code that searches for the member name "Widup" inside those strings finds nothing.
            /// </summary>
            public const string Widup = "Wireless";
            public const string Dupline = "Dupline";
        }

        /// <summary>
        /// Family names. They form the second segment of each PN descriptor, right after the bus
        /// text. Meter, Userspace and Others occur only as GetText labels; no PN value carries
        /// them.
        /// </summary>
        public class TreeFamily
        {
            public const string Meter = "Meter";
            public const string Userspace = "Userspace";
            public const string Others = "Others";
            public const string LightSwitch = "LightSwitch";
            public const string MotionDetector = "MotionDetector";
            public const string Alarm = "Alarm";
            public const string Temperature = "Temperature";
            public const string DecentralDigital = "DecentralDigital";
            public const string DecentralAnalog = "DecentralAnalog";
            public const string Cabinet = "Cabinet";
            public const string Environmental = "Environmental";
            public const string GlassKeypad = "GlassKeypad";
        }

        /// <summary>
        /// Function tags. In PN they follow the housing, either alone, as with AnalyserEnergy,
        /// Repeater, DaliMaster, Keypad or DisplayTemperature, or after an IO tag, as in
        /// "...Input4FireDamper".
        /// </summary>
        public class TagFunction
        {
            public const string AnalyserEnergy = "AnalyserEnergy";
            public const string AnalyserPower = "AnalyserPower";
            public const string AnalyserACDC = "AnalyserACDC";
            public const string TransducerEnergy = "TransducerEnergy";
            public const string TransducerPower = "TransducerPower";
            public const string TrasducerCurrentACDC = "TrasducerCurrentACDC";
            public const string MeterDC = "MeterDC";
            public const string CounterPulse = "CounterPulse";
            public const string Branch = "Branch";
            /// <summary>
            /// The member name lacks the "Sensor" prefix that its value carries. A caller holding
            /// "SensorWeatherStation" gets the weather-station text through this TagFunction
            /// constant, not through anything in TagSensor.
            /// </summary>
            public const string WeatherStation = "SensorWeatherStation";
            public const string DaliMaster = "DaliMaster";
            public const string DisplayTemperature = "DisplayTemperature";
            public const string FireDamper = "FireDamper";
            public const string Keypad = "Keypad";
            public const string Repeater = "Repeater";
        }

        /// <summary>
        /// Sensor tags; every value begins with "Sensor". SensorTemperature is a prefix of
        /// SensorTemperatureHumidity. Taking the first tag that matches as a prefix would split
        /// "...WallMountSensorTemperatureHumidity" into SensorTemperature plus a leftover
        /// "Humidity".
        /// </summary>
        public class TagSensor
        {
            public const string SensorPir90 = "SensorPir90";
            public const string SensorPir150 = "SensorPir150";
            public const string SensorPir360 = "SensorPir360";
            public const string SensorTemperature = "SensorTemperature";
            public const string SensorHumidity = "SensorHumidity";
            public const string SensorTemperatureHumidity = "SensorTemperatureHumidity";
            public const string SensorLux = "SensorLux";
            public const string SensorCo2 = "SensorCo2";
            public const string SensorSmoke = "SensorSmoke";
            public const string SensorWater = "SensorWater";
            public const string SensorWind = "SensorWind";
            public const string SensorInductive = "SensorInductive";
            public const string SensorMagnetic = "SensorMagnetic";
        }

        /// <summary>
        /// Input, push-button and output tags. In PN they follow the housing and can be followed by
        /// a function or sensor tag, as in Input4FireDamper and
        /// Pushbutton4SensorTemperatureHumidity.
        /// </summary>
        public class TagIO
        {
            public const string Input1 = "Input1";
            public const string Input2 = "Input2";
            public const string Input4 = "Input4";
            public const string Input8 = "Input8";
            public const string Pushbutton1 = "Pushbutton1";
            public const string Pushbutton2 = "Pushbutton2";
            public const string Pushbutton3 = "Pushbutton3";
            public const string Pushbutton4 = "Pushbutton4";
            public const string TouchButton = "TouchButton";
            public const string InputAnalog = "InputAnalog";
            public const string Relay1 = "Relay1";
            public const string Relay2 = "Relay2";
            public const string Relay4 = "Relay4";
            public const string Relay8 = "Relay8";
            public const string Triac = "Triac";
            public const string Dimmer = "Dimmer";
            public const string MotorAc = "MotorAc";
            public const string MotorDc = "MotorDc";
            public const string OutputAnalog = "OutputAnalog";
        }

        /// <summary>
        /// Housing tags, the third PN segment. WallBox is a prefix of WallBox44 and WallBox55, and
        /// PanelMount is a prefix of PanelMount72 and PanelMount96. If the shorter name is taken
        /// first, "...LightSwitchWallBox44Pushbutton4" reads as housing WallBox followed by an
        /// unmatched "44Pushbutton4".
        /// </summary>
        public class TagHousing
        {
            public const string Din1 = "Din1";
            public const string Din2 = "Din2";
            public const string Din3 = "Din3";
            public const string Din4 = "Din4";
            public const string Din6 = "Din6";
            public const string Din8 = "Din8";
            public const string PanelMount72 = "PanelMount72";
            public const string PanelMount96 = "PanelMount96";
            public const string Flush = "Flush";
            public const string WallBox = "WallBox";
            public const string WallBox44 = "WallBox44";
            public const string WallBox55 = "WallBox55";
            public const string WallMount = "WallMount";
            public const string PanelMount = "PanelMount";
            public const string Box503 = "Box503";
            public const string Box60 = "Box60";
            public const string Ceiling = "Ceiling";
            public const string BoxJunction = "BoxJunction";
            public const string SmartMount = "SmartMount";
        }

        /// <summary>
        /// Function flags, one bit each, from bit 0 (F00, value 1) to bit 16 (F16, value 65536).
        /// Members combine with | and are tested with &amp;. F01_Pushbutton1 | F05_Pir90 = 2 | 32 =
        /// 34, and (34 &amp; F05_Pir90) != 0 detects the PIR bit. The enum has no [Flags]
        /// attribute, so ToString on 34 prints "34" instead of member names. No member equals 0, so
        /// default(BitTagFunction) names no function.
        /// </summary>
        public enum BitTagFunction
        {
            /// <summary>
            /// F00_Pushbutton takes bit 0 and the numbered push-button members take bits 1 to 4.
            /// They are independent bits, so the generic flag and a numbered one can be set
            /// together, for example 1 | 16 = 17.
            /// </summary>
            F00_Pushbutton = 1,
            F01_Pushbutton1 = 1 << 1,
            F02_Pushbutton2 = 1 << 2,
            F03_Pushbutton3 = 1 << 3,
            F04_Pushbutton4 = 1 << 4,
            F05_Pir90 = 1 << 5,
            F06_Pir360 = 1 << 6,
            F07_Pir150 = 1 << 7,
            F08_Alarm = 1 << 8,
            F09_Counter = 1 << 9,
            F10_Dali = 1 << 10,
            F11_Repeater = 1 << 11,
            F12_KeyPad = 1 << 12,
            F13_Input = 1 << 13,
            F14_Output = 1 << 14,
            F15_Indicator = 1 << 15,
            F16_CarDetector = 1 << 16,
        }

        /// <summary>
        /// Descriptor strings keyed by part identifiers. Values are not unique: B5XLS4U, BEWLS4U,
        /// SH8158 and SHE5XLS4P90L all hold the same text, so going from a descriptor back to a
        /// part gives several candidates. These are consts, so their values are compiled into any
        /// assembly that uses them, and a changed value reaches that code only after it is rebuilt.
        /// </summary>
        public static class PN
        {
            /// <summary>
            /// Worked layout: TreeBus.Smart "Smart-Dupline" + TreeFamily.LightSwitch "LightSwitch"
            /// + TagHousing.WallBox44 "WallBox44" + TagIO.Pushbutton4 "Pushbutton4" gives exactly
            /// this value.
            /// </summary>
            public const string B4XLS4U                 = "Smart-DuplineLightSwitchWallBox44Pushbutton4";
            public const string B5XLS4U                 = "Smart-DuplineLightSwitchWallBox55Pushbutton4";

            public const string BEWLS1U = "Smart-DuplineLightSwitchWallBox55Pushbutton1";
            public const string BEWLS2U = "Smart-DuplineLightSwitchWallBox55Pushbutton2";
            public const string BEWLS3U = "Smart-DuplineLightSwitchWallBox55Pushbutton3";
            public const string BEWLS4U = "Smart-DuplineLightSwitchWallBox55Pushbutton4";
            public const string SH8158            = "Smart-DuplineLightSwitchWallBox55Pushbutton4";
            /// <summary>
            /// Two tags follow the housing here, the IO tag Pushbutton4 and the sensor tag
            /// SensorTemperatureHumidity, so a light switch can also carry a sensor tag.
            /// </summary>
            public const string SHA4XLS4TH              = "Smart-DuplineLightSwitchWallBox44Pushbutton4SensorTemperatureHumidity";
            public const string SHE5XLS4TH              = "Smart-DuplineLightSwitchWallBox55Pushbutton4SensorTemperatureHumidity";
            /// <summary>
            /// Same value as B4XLS4U, and the next constant matches B5XLS4U. Neither carries a
            /// sensor tag.
            /// </summary>
            public const string SHA4XLS4P90L            = "Smart-DuplineLightSwitchWallBox44Pushbutton4";
            public const string SHE5XLS4P90L            = "Smart-DuplineLightSwitchWallBox55Pushbutton4";

            /// <summary>
            /// Motion-detector descriptors end in one of the three PIR sensor tags, while the
            /// housing varies among WallBox44, WallBox55, WallMount and Ceiling. The family alone
            /// does not fix the housing.
            /// </summary>
            public const string B4XPIR90U               = "Smart-DuplineMotionDetectorWallBox44SensorPir90";
            public const string B5XPIR90U               = "Smart-DuplineMotionDetectorWallBox55SensorPir90";
            public const string BSPPIR90xU              = "Smart-DuplineMotionDetectorWallMountSensorPir90";
            public const string SBQP360L24M             = "Smart-DuplineMotionDetectorCeilingSensorPir360";
            public const string SBQP360L24MF            = "Smart-DuplineMotionDetectorCeilingSensorPir360";
            public const string SBQP360L24MFO           = "Smart-DuplineMotionDetectorCeilingSensorPir360";
            public const string SHA4XP150               = "Smart-DuplineMotionDetectorWallBox44SensorPir150";
            public const string SHA4XP150L              = "Smart-DuplineMotionDetectorWallBox44SensorPir150";
            public const string SHA4XP90L               = "Smart-DuplineMotionDetectorWallBox44SensorPir90";
            public const string SHE5XP150               = "Smart-DuplineMotionDetectorWallBox55SensorPir150";
            public const string SHE5XP150L              = "Smart-DuplineMotionDetectorWallBox55SensorPir150";
            public const string SHE5XP90L               = "Smart-DuplineMotionDetectorWallBox55SensorPir90";
            public const string SHQP360L7M              = "Smart-DuplineMotionDetectorCeilingSensorPir360";
            public const string SHQP360L7MF             = "Smart-DuplineMotionDetectorCeilingSensorPir360";
            public const string SHQP360L7MFO            = "Smart-DuplineMotionDetectorCeilingSensorPir360";
            public const string SHSBP90L                = "Smart-DuplineMotionDetectorCeilingSensorPir90";
            public const string SHSDP90L                = "Smart-DuplineMotionDetectorWallMountSensorPir90";
            public const string SHSPP90Lx               = "Smart-DuplineMotionDetectorWallMountSensorPir90";
            public const string SHSQP360L               = "Smart-DuplineMotionDetectorWallMountSensorPir360";
            public const string BSBPIR90U               = "Smart-DuplineMotionDetectorCeilingSensorPir90";
            public const string BSDPIR90U               = "Smart-DuplineMotionDetectorCeilingSensorPir90";

            /// <summary>
            /// Alarm parts draw their last tag from three classes: Keypad from TagFunction, Input4
            /// from TagIO, and the smoke and water tags from TagSensor.
            /// </summary>
            public const string BACCKEYPADDCU           = "Smart-DuplineAlarmWallMountKeypad";
            public const string BDDINCON4U              = "Smart-DuplineAlarmWallBoxInput4";
            public const string BSGSMOAU                = "Smart-DuplineAlarmCeilingSensorSmoke";
            public const string BSGSMOU                 = "Smart-DuplineAlarmCeilingSensorSmoke";
            public const string BSFWATU                 = "Smart-DuplineAlarmWallBoxSensorWater";

            public const string BSITEMANAU               = "Smart-DuplineTemperatureWallMountSensorTemperature";
            public const string BSITEMANBU               = "Smart-DuplineTemperatureWallMountSensorTemperature";
            public const string SHA4XTEMDIS             = "Smart-DuplineTemperatureWallBox44DisplayTemperature";
            public const string SHA4XLS2TEMDIS          = "Smart-DuplineTemperatureWallBox44DisplayTemperature";
            public const string SHA4XLS2TEMDISU         = "Smart-DuplineTemperatureWallBox44DisplayTemperature";
            public const string SHE5XTEMDIS             = "Smart-DuplineTemperatureWallBox55DisplayTemperature";
            public const string SHE5XLS2TEMDIS          = "Smart-DuplineTemperatureWallBox55DisplayTemperature";
            public const string SHE5XLS2TEMDISU         = "Smart-DuplineTemperatureWallBox55DisplayTemperature";
            public const string SHEKxTEMDIS             = "Smart-DuplineTemperatureWallBox55DisplayTemperature";

            /// <summary>
            /// Every Smart-Dupline DecentralDigital descriptor in this group uses the BoxJunction
            /// housing. The Dupline DecentralDigital group further down uses WallBox, and the
            /// wireless one uses Flush, WallBox or Din2.
            /// </summary>
            public const string BDAINVOLU               = "Smart-DuplineDecentralDigitalBoxJunctionInput1";
            public const string BDBINCON4U                     = "Smart-DuplineDecentralDigitalBoxJunctionInput4";
            public const string BDBINCON8U                     = "Smart-DuplineDecentralDigitalBoxJunctionInput8";
            public const string BDBIOCP8AU                     = "Smart-DuplineDecentralDigitalBoxJunctionInput4";
            public const string BDBIOCP8U                      = "Smart-DuplineDecentralDigitalBoxJunctionInput4";
            public const string SHPINCNT4               = "Smart-DuplineDecentralDigitalBoxJunctionInput4";
            public const string SHPINCNTS04             = "Smart-DuplineDecentralDigitalBoxJunctionInput4";
            public const string SHDRODC230              = "Smart-DuplineDecentralDigitalBoxJunctionMotorDc";
            public const string BDARE13AU               = "Smart-DuplineDecentralDigitalBoxJunctionRelay1";
            /// <summary>
            /// Two tags follow the housing: the IO tag Input4 and then the function tag FireDamper.
            /// All the SBB entries share this value except SBB2I, which differs only in carrying
            /// Input2.
            /// </summary>
            public const string SBB4I2O230              = "Smart-DuplineDecentralDigitalBoxJunctionInput4FireDamper";
            public const string SBB4I2O230B             = "Smart-DuplineDecentralDigitalBoxJunctionInput4FireDamper";
            public const string SBB4I2O230T             = "Smart-DuplineDecentralDigitalBoxJunctionInput4FireDamper";
            public const string SBB4I2O230T6            = "Smart-DuplineDecentralDigitalBoxJunctionInput4FireDamper";
            public const string SBB4I2O230T6TB          = "Smart-DuplineDecentralDigitalBoxJunctionInput4FireDamper";
            public const string SBB4I2O24               = "Smart-DuplineDecentralDigitalBoxJunctionInput4FireDamper";
            public const string SBB4I2O24B              = "Smart-DuplineDecentralDigitalBoxJunctionInput4FireDamper";
            public const string SBB4I2O24T              = "Smart-DuplineDecentralDigitalBoxJunctionInput4FireDamper";
            public const string SBB4I2O24T6             = "Smart-DuplineDecentralDigitalBoxJunctionInput4FireDamper";
            public const string SBB4I2O24T6TB           = "Smart-DuplineDecentralDigitalBoxJunctionInput4FireDamper";
            public const string SBB4I                   = "Smart-DuplineDecentralDigitalBoxJunctionInput4FireDamper";
            public const string SBB2I                   = "Smart-DuplineDecentralDigitalBoxJunctionInput2FireDamper";

            /// <summary>
            /// Analog inputs and outputs share family and housing. Only the final tag, InputAnalog
            /// versus OutputAnalog, tells them apart.
            /// </summary>
            public const string SHPINA224               = "Smart-DuplineDecentralAnalogWallBoxInputAnalog";
            public const string SHPINNI2                = "Smart-DuplineDecentralAnalogWallBoxInputAnalog";
            public const string SHPINT1P1               = "Smart-DuplineDecentralAnalogWallBoxInputAnalog";
            public const string SHPINV2T1P124           = "Smart-DuplineDecentralAnalogWallBoxInputAnalog";
            public const string SHPINV324               = "Smart-DuplineDecentralAnalogWallBoxInputAnalog";
            public const string SHPOUTV224              = "Smart-DuplineDecentralAnalogWallBoxOutputAnalog";

            /// <summary>
            /// Every Smart-Dupline Cabinet descriptor uses the Din2 housing, so here the final tag
            /// is what distinguishes the parts.
            /// </summary>
            public const string SB2DALIT8230            = "Smart-DuplineCabinetDin2DaliMaster";
            public const string SB2REP230               = "Smart-DuplineCabinetDin2Repeater";
            public const string SH2D10V424              = "Smart-DuplineCabinetDin2Dimmer";
            public const string SH2D500W1230            = "Smart-DuplineCabinetDin2Dimmer";
            public const string SH2D500WE230            = "Smart-DuplineCabinetDin2Dimmer";
            public const string SH2EM16A230             = "Smart-DuplineCabinetDin2AnalyserEnergy";
            public const string SH2INDI424              = "Smart-DuplineCabinetDin2Input4";
            public const string SH2RE16A2E230           = "Smart-DuplineCabinetDin2Relay2";
            public const string SH2RE16A4               = "Smart-DuplineCabinetDin2Relay4";
            public const string SH2RE1A424              = "Smart-DuplineCabinetDin2Relay4";
            public const string SH2RODC224              = "Smart-DuplineCabinetDin2MotorDc";
            public const string SH2ROAC224              = "Smart-DuplineCabinetDin2MotorAc";
            public const string SH2SSTRI424             = "Smart-DuplineCabinetDin2Triac";
            /// <summary>
            /// Ends right after the housing with no tag, so the part of the text after the housing
            /// is empty for this part.
            /// </summary>
            public const string SBP2DI48524             = "Smart-DuplineCabinetDin2";

            public const string SHSUCOT                 = "Smart-DuplineEnvironmentalWallMountSensorCo2";
            public const string SHSUCOTD                = "Smart-DuplineEnvironmentalWallMountSensorCo2";
            public const string SHSUCOTH                = "Smart-DuplineEnvironmentalWallMountSensorCo2";
            public const string SHSUCOTHD               = "Smart-DuplineEnvironmentalWallMountSensorCo2";
            public const string SHSUCOTHL               = "Smart-DuplineEnvironmentalWallMountSensorCo2";
            public const string SHSUCOTL                = "Smart-DuplineEnvironmentalWallMountSensorCo2";
            public const string SHSUT                   = "Smart-DuplineEnvironmentalWallMountSensorTemperature";
            public const string SHSUTD                  = "Smart-DuplineEnvironmentalWallMountSensorTemperatureHumidity";
            public const string SHSUTH                  = "Smart-DuplineEnvironmentalWallMountSensorTemperatureHumidity";
            public const string SHSUTHD                 = "Smart-DuplineEnvironmentalWallMountSensorTemperatureHumidity";
            public const string BSHLUXU                 = "Smart-DuplineEnvironmentalWallMountSensorLux";
            public const string BSNANEU                 = "Smart-DuplineEnvironmentalWallMountSensorWind";

            /// <summary>
            /// Box60 and Box503 are the housings here. The ...SLD entries end after the housing
            /// with no tag, the ...SLT entries carry DisplayTemperature, and the ...LS4 and ...LS6
            /// entries carry TouchButton.
            /// </summary>
            public const string SHG060BLS4              = "Smart-DuplineGlassKeypadBox60TouchButton";
            public const string SHG060BSLD              = "Smart-DuplineGlassKeypadBox60";
            public const string SHG060BSLT              = "Smart-DuplineGlassKeypadBox60DisplayTemperature";
            public const string SHG060WLS4              = "Smart-DuplineGlassKeypadBox60TouchButton";
            public const string SHG060WSLD              = "Smart-DuplineGlassKeypadBox60";
            public const string SHG060WSLT              = "Smart-DuplineGlassKeypadBox60DisplayTemperature";
            public const string SHG503BLS6              = "Smart-DuplineGlassKeypadBox503TouchButton";
            public const string SHG503BSLD              = "Smart-DuplineGlassKeypadBox503";
            public const string SHG503BSLT              = "Smart-DuplineGlassKeypadBox503DisplayTemperature";
            public const string SHG503WLS6              = "Smart-DuplineGlassKeypadBox503TouchButton";
            public const string SHG503WSLD              = "Smart-DuplineGlassKeypadBox503";
            public const string SHG503WSLT              = "Smart-DuplineGlassKeypadBox503DisplayTemperature";

            /// <summary>
            /// Wireless descriptors start with "Wireless", the value of TreeBus.Widup, and then
            /// follow the same family, housing, tag order.
            /// </summary>
            public const string SHA4XWLS4               = "WirelessLightSwitchWallBox44Pushbutton4";
            public const string SHE5XWLS4               = "WirelessLightSwitchWallBox55Pushbutton4";
            public const string SHE5XWLS4BF             = "WirelessLightSwitchFlushPushbutton4";
            public const string SHE5XWLS4BFT            = "WirelessLightSwitchFlushPushbutton4";
            public const string SHE5XWLS4WF             = "WirelessLightSwitchFlushPushbutton4";
            public const string SHE5XWLS4WFT            = "WirelessLightSwitchFlushPushbutton4";

            /// <summary>
            /// SHDWWISEN and SHDWWISENIN1 share family and the Flush housing and differ only in the
            /// IO tag, Input1 versus Input2.
            /// </summary>
            public const string SHDWWISEN               = "WirelessDecentralDigitalFlushInput1";
            public const string SHDWWISENIN1            = "WirelessDecentralDigitalFlushInput2";
            public const string SHJWINS04115            = "WirelessDecentralDigitalWallBoxInput4";
            public const string SHJWINS04230            = "WirelessDecentralDigitalWallBoxInput4";
            public const string SHDWEM16A230            = "WirelessDecentralDigitalWallBoxAnalyserEnergy";
            public const string SHDWRE16AE230           = "WirelessDecentralDigitalWallBoxRelay1";
            public const string SHJWD200WE115           = "WirelessDecentralDigitalWallBoxDimmer";
            public const string SHJWD200WE230           = "WirelessDecentralDigitalWallBoxDimmer";
            public const string SHJWD200WEBLS230        = "WirelessDecentralDigitalWallBoxDimmer";
            public const string SHJWD200WEWLS230        = "WirelessDecentralDigitalWallBoxDimmer";
            public const string SHJWEM16A115            = "WirelessDecentralDigitalWallBoxAnalyserEnergy";
            public const string SHJWEM16A230            = "WirelessDecentralDigitalWallBoxAnalyserEnergy";
            public const string SHJWRE10AE115           = "WirelessDecentralDigitalWallBoxRelay1";
            public const string SHJWRE10AE230           = "WirelessDecentralDigitalWallBoxRelay1";
            public const string SHJWRE10AEBLS230        = "WirelessDecentralDigitalWallBoxRelay1";
            public const string SHJWRE10AEWLS230        = "WirelessDecentralDigitalWallBoxRelay1";
            /// <summary>
            /// This repeater is filed under DecentralDigital with a Din2 housing. The Smart-Dupline
            /// repeater SB2REP230 is filed under Cabinet.
            /// </summary>
            public const string SBP2WREP230             = "WirelessDecentralDigitalDin2Repeater";

            /// <summary>
            /// Plain Dupline descriptors start with "Dupline" and otherwise use the same layout as
            /// the Smart-Dupline ones.
            /// </summary>
            public const string B4XLS4                  = "DuplineLightSwitchWallBox44Pushbutton4";
            public const string BEWLS1                  = "DuplineLightSwitchWallBox55Pushbutton1";
            public const string BEWLS2                  = "DuplineLightSwitchWallBox55Pushbutton2";
            public const string BEWLS3                  = "DuplineLightSwitchWallBox55Pushbutton3";
            public const string BEWLS4                  = "DuplineLightSwitchWallBox55Pushbutton4";
            public const string BFWLS4                  = "DuplineLightSwitchWallBox44Pushbutton4";
            public const string B5XLS4                  = "DuplineLightSwitchWallBox55Pushbutton4";
            public const string BOWLS4                  = "DuplineLightSwitchWallBox44Pushbutton4";

            public const string B4XPIR90                = "DuplineMotionDetectorWallBox44SensorPir90";
            public const string B5XPIR90                = "DuplineMotionDetectorWallBox55SensorPir90";
            public const string BELPIR90                = "DuplineMotionDetectorWallBox44SensorPir90";
            public const string BFWPIR90                = "DuplineMotionDetectorWallBox44SensorPir90";
            public const string BOWPIR90                = "DuplineMotionDetectorWallBox44SensorPir90";
            public const string BOWPIR90A               = "DuplineMotionDetectorWallBox44SensorPir90";
            public const string BSBPIR90                = "DuplineMotionDetectorWallMountSensorPir90";
            public const string BSDPIR90                = "DuplineMotionDetectorWallMountSensorPir90";
            public const string BSDPIR90A                = "DuplineMotionDetectorWallMountSensorPir90";
            public const string BSPPIR90                = "DuplineMotionDetectorWallMountSensorPir90";
            public const string BSPPIR90A               = "DuplineMotionDetectorWallMountSensorPir90";
            /// <summary>
            /// The only Dupline motion detector with a Ceiling housing and the SensorPir360 tag;
            /// the other Dupline motion detectors use WallBox44, WallBox55 or WallMount with
            /// SensorPir90.
            /// </summary>
            public const string BSQPIR360               = "DuplineMotionDetectorCeilingSensorPir360";

            public const string BACCKEYPADDC            = "DuplineAlarmWallMountKeypad";
            public const string BDDINCON4               = "DuplineAlarmWallBoxInput4";
            public const string BSFWAT                  = "DuplineAlarmCeilingSensorWater";
            public const string BSGSMO                  = "DuplineAlarmCeilingSensorSmoke";
            public const string BSGSMOA                 = "DuplineAlarmWallBoxSensorSmoke";

            /// <summary>
            /// Parts in this one family draw their tag from two classes: DisplayTemperature from
            /// TagFunction and SensorTemperature from TagSensor.
            /// </summary>
            public const string B4XTEMDIS               = "DuplineTemperatureWallBox44DisplayTemperature";
            public const string B5XTEMDIS               = "DuplineTemperatureWallBox55DisplayTemperature";
            public const string BELTEMANA               = "DuplineTemperatureWallBox44SensorTemperature";
            public const string BEWTEMDIS               = "DuplineTemperatureWallBox44DisplayTemperature";
            public const string BFWTEMANA               = "DuplineTemperatureWallBox44SensorTemperature";
            public const string BFWTEMDIS               = "DuplineTemperatureWallBox44DisplayTemperature";
            public const string BFWTEMTHE               = "DuplineTemperatureWallBox44DisplayTemperature";
            public const string BOWTEMANA               = "DuplineTemperatureWallBox44SensorTemperature";
            public const string BOWTEMDIS               = "DuplineTemperatureWallBox44DisplayTemperature";
            public const string BOWTEMTHE               = "DuplineTemperatureWallBox44DisplayTemperature";
            public const string BSITEMANA               = "DuplineTemperatureWallMountSensorTemperature";

            public const string BDAINVOL                = "DuplineDecentralDigitalWallBoxInput1";
            public const string BDARE13A                = "DuplineDecentralDigitalWallBoxRelay1";
            public const string BDASSTRI1               = "DuplineDecentralDigitalWallBoxTriac";
            public const string BDBINCON4               = "DuplineDecentralDigitalWallBoxInput4";
            public const string BDBINCON8               = "DuplineDecentralDigitalWallBoxInput8";
            public const string BDBIOCP8                = "DuplineDecentralDigitalWallBoxInput4";
            public const string BDBIOCP8A               = "DuplineDecentralDigitalWallBoxInput4";
            public const string BDERE13A                = "DuplineDecentralDigitalWallBoxRelay1";
            public const string BPCINCON2               = "DuplineDecentralDigitalWallBoxInput2";
            public const string BPCINCON2A              = "DuplineDecentralDigitalWallBoxInput2";
            public const string BSAIND                  = "DuplineDecentralDigitalWallBoxSensorInductive";
            public const string BSAINDA                 = "DuplineDecentralDigitalWallBoxSensorInductive";
            public const string BSEMAG                  = "DuplineDecentralDigitalWallBoxSensorMagnetic";
            public const string BSEMAGA                 = "DuplineDecentralDigitalWallBoxSensorMagnetic";
            public const string BSKMAG                  = "DuplineDecentralDigitalWallBoxSensorMagnetic";
            public const string BSMCAPSTD1              = "DuplineDecentralDigitalWallBoxInput1";

            /// <summary>
            /// Ends after Din2 with no tag, like SBP2DI48524. This group uses Din2, Din4, Din6 and
            /// Din8; Din1 and Din3 from TagHousing occur in no PN value.
            /// </summary>
            public const string BH2SEP230               = "DuplineCabinetDin2";
            public const string BH4D500W230             = "DuplineCabinetDin4Dimmer";
            public const string BH4RE16A4230            = "DuplineCabinetDin4Relay1";
            public const string BH4RE16A8230            = "DuplineCabinetDin4Relay1";
            public const string BH4RO5A2230             = "DuplineCabinetDin4MotorAc";
            public const string BH4RO5ADC2230           = "DuplineCabinetDin4MotorDc";
            public const string BH4SSTRI8230            = "DuplineCabinetDin4Triac";
            public const string BH6D500W2230            = "DuplineCabinetDin6Dimmer";
            public const string BH8RE20A4230            = "DuplineCabinetDin8Relay1";
            public const string SH2D500W230             = "DuplineCabinetDin2Dimmer";
            public const string G34396470230            = "DuplineCabinetDin4Dimmer";
            public const string G42484134               = "DuplineCabinetDin4Dimmer";
            public const string BH4D230W2230            = "DuplineCabinetDin4Dimmer";

            /// <summary>
            /// This Dupline Environmental group mixes housings: WallBox44 for the humidity sensors,
            /// WallMount for the lux and wind sensors.
            /// </summary>
            public const string BFWHUM                  = "DuplineEnvironmentalWallBox44SensorHumidity";
            public const string BOWHUM                  = "DuplineEnvironmentalWallBox44SensorHumidity";
            public const string BSHLUXA                 = "DuplineEnvironmentalWallMountSensorLux";
            public const string BSHLUXB                 = "DuplineEnvironmentalWallMountSensorLux";
            public const string BSNANE                  = "DuplineEnvironmentalWallMountSensorWind";
            /// <summary>
            /// Shares its value with BSHLUXA and BSHLUXB, so all three parts read as the same
            /// descriptor.
            /// </summary>
            public const string G43111120               = "DuplineEnvironmentalWallMountSensorLux";
        }
    }
}
