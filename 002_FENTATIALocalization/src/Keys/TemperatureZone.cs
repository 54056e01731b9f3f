// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class TemperatureZone
        {
            /// <summary>
            /// Heating keys run A01 to A08 and cooling keys A16 to A23, leaving A09 to A15 unused.
            /// Each cooling key is its heating twin plus 15, so A03_HeatingSetPointSelection pairs
            /// with A18_CoolingSetPointSelection and A08 pairs with A23. A new pair keeps this
            /// pattern only if both numbers are chosen together.
            /// </summary>
            public static class Action
            {
                /// <summary>
                /// Each field is given a plain string, which works because Key accepts an implicit
                /// conversion from string. The A01_ prefix is part of the text, so renumbering a
                /// field also changes the key it stands for.
                /// </summary>
                public static readonly Key A01_HeatingOn = "A01_HeatingOn";
                public static readonly Key A02_HeatingOff = "A02_HeatingOff";
                public static readonly Key A03_HeatingSetPointSelection = "A03_HeatingSetPointSelection";
                /// <summary>
                /// S1, S2 and S3 match the stage names of ConfigFlag.HeatingS1 to HeatingS3 and of
                /// SpState. No action here selects the SM stage that those two classes also list.
                /// </summary>
                public static readonly Key A04_HeatingSetS1 = "A04_HeatingSetS1";
                public static readonly Key A05_HeatingSetS2 = "A05_HeatingSetS2";
                public static readonly Key A06_HeatingSetS3 = "A06_HeatingSetS3";
                public static readonly Key A07_HeatingAddOffset = "A07_HeatingAddOffset";
                public static readonly Key A08_HeatingFanSpeedMode = "A08_HeatingFanSpeedMode";
                /// <summary>
                /// The cooling half lists the same eight actions, in the same order, as the heating
                /// half, from On through FanSpeedMode.
                /// </summary>
                public static readonly Key A16_CoolingOn = "A16_CoolingOn";
                public static readonly Key A17_CoolingOff = "A17_CoolingOff";
                public static readonly Key A18_CoolingSetPointSelection = "A18_CoolingSetPointSelection";
                public static readonly Key A19_CoolingSetS1 = "A19_CoolingSetS1";
                public static readonly Key A20_CoolingSetS2 = "A20_CoolingSetS2";
                public static readonly Key A21_CoolingSetS3 = "A21_CoolingSetS3";
                public static readonly Key A22_CoolingAddOffset = "A22_CoolingAddOffset";
                public static readonly Key A23_CoolingFanSpeedMode = "A23_CoolingFanSpeedMode";
            }

            /// <summary>
            /// Three choices, declared in alphabetical order like most classes here. These are
            /// fields, not enum members, so their order carries no value.
            /// </summary>
            public static class AuxAction
            {
                public static readonly Key Alone = "Alone";
                public static readonly Key Disabled = "Disabled";
                public static readonly Key WithMain = "WithMain";
            }

            /// <summary>
            /// The text Off recurs in FanMode, FanState, SafeMode, SpState, State and StateControl,
            /// and On recurs in StateControl. The text of a key therefore does not tell which class
            /// it came from, so refer to keys through their fields.
            /// </summary>
            public static class AuxState
            {
                public static readonly Key Delay = "Delay";
                public static readonly Key Off = "Off";
                public static readonly Key On = "On";
            }

            /// <summary>
            /// Heating and Cooling each come with four stage flags, S1, S2, S3 and SM, spelt with a
            /// capital M here and in SpState. Options uses SpHeatingSm with a small m, so key texts
            /// must be copied with their exact case.
            /// </summary>
            public static class ConfigFlag
            {
                public static readonly Key AntiFreeze = "AntiFreeze";
                public static readonly Key Auxiliary = "Auxiliary";
                public static readonly Key Co2Probe = "Co2Probe";
                public static readonly Key Cooling = "Cooling";
                public static readonly Key CoolingS1 = "CoolingS1";
                public static readonly Key CoolingS2 = "CoolingS2";
                public static readonly Key CoolingS3 = "CoolingS3";
                public static readonly Key CoolingSM = "CoolingSM";
                public static readonly Key FanCoil = "FanCoil";
                public static readonly Key Heating = "Heating";
                public static readonly Key HeatingS1 = "HeatingS1";
                public static readonly Key HeatingS2 = "HeatingS2";
                public static readonly Key HeatingS3 = "HeatingS3";
                public static readonly Key HeatingSM = "HeatingSM";
                public static readonly Key HumidityProbe = "HumidityProbe";
                public static readonly Key OutdoorProbe = "OutdoorProbe";
                public static readonly Key RangeMeasure = "RangeMeasure";
                /// <summary>
                /// The field is named like the SafeMode class, so within ConfigFlag the bare name
                /// SafeMode means this field, and the class has to be reached there as
                /// TemperatureZone.SafeMode.
                /// </summary>
                public static readonly Key SafeMode = "SafeMode";
                public static readonly Key Shared = "Shared";
                public static readonly Key ZoneDisplay = "ZoneDisplay";
            }

            /// <summary>
            /// For code inside Parameters, this name means Parameters.ControlMode, because the
            /// nested class hides this one. Such code reaches these two keys as
            /// TemperatureZone.ControlMode.
            /// </summary>
            public static class ControlMode
            {
                public static readonly Key OnOff = "OnOff";
                public static readonly Key PID = "PID";
            }

            public static partial class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";
            }

            /// <summary>
            /// Only On and Toggle have a Timeout form; Off comes in a single plain form.
            /// </summary>
            public static class Disable
            {
                public static readonly Key DisableOff = "DisableOff";
                public static readonly Key DisableOn = "DisableOn";
                public static readonly Key DisableOnTimeout = "DisableOnTimeout";
                public static readonly Key DisableToggle = "DisableToggle";
                public static readonly Key DisableToggleTimeout = "DisableToggleTimeout";
            }

            public static class FanMode
            {
                public static readonly Key Auto = "Auto";
                public static readonly Key Off = "Off";
                public static readonly Key Speed1 = "Speed1";
                public static readonly Key Speed2 = "Speed2";
                public static readonly Key Speed3 = "Speed3";
            }

            /// <summary>
            /// FanState holds the FanMode texts except Auto, and the four texts they share are
            /// equal strings.
            /// </summary>
            public static class FanState
            {
                public static readonly Key Off = "Off";
                public static readonly Key Speed1 = "Speed1";
                public static readonly Key Speed2 = "Speed2";
                public static readonly Key Speed3 = "Speed3";
            }

            /// <summary>
            /// IsDisableAutomationTimeRunning begins with the text of IsDisableAutomation, so any
            /// prefix match on the shorter key also hits the longer one.
            /// </summary>
            public static class Flag
            {
                public static readonly Key IsDisableAutomation = "IsDisableAutomation";
                public static readonly Key IsDisableAutomationTimeRunning = "IsDisableAutomationTimeRunning";
                public static readonly Key IsProbeError = "IsProbeError";
            }

            /// <summary>
            /// Disable and TimerDisable sit outside Cool and Heat, so one pair of keys serves both
            /// sides. TimerDisable has the same text as Options.TimerDisable.
            /// </summary>
            public static class LiveIcon
            {
                public static readonly Key Disable = "Disable";
                public static readonly Key TimerDisable = "TimerDisable";

                /// <summary>
                /// Cool lists the same twenty-one names as Heat, minus AntifreezeOn. A new icon
                /// added to one side has to be added to the other to keep the two lists parallel.
                /// </summary>
                public static class Cool
                {
                    public static readonly Key AuxOff = "AuxOff";
                    public static readonly Key AuxOn = "AuxOn";
                    public static readonly Key FanCoilAuto = "FanCoilAuto";
                    public static readonly Key FanCoilOff = "FanCoilOff";
                    public static readonly Key FanCoilSpeed1 = "FanCoilSpeed1";
                    public static readonly Key FanCoilSpeed2 = "FanCoilSpeed2";
                    public static readonly Key FanCoilSpeed3 = "FanCoilSpeed3";
                    public static readonly Key ForceOff = "ForceOff";
                    public static readonly Key ForceOn = "ForceOn";
                    /// <summary>
                    /// Each stage has an on icon and an Off icon, S1 with S1Off and so on, but SM
                    /// comes only in its on form.
                    /// </summary>
                    public static readonly Key S1 = "S1";
                    public static readonly Key S1Off = "S1Off";
                    public static readonly Key S2 = "S2";
                    public static readonly Key S2Off = "S2Off";
                    public static readonly Key S3 = "S3";
                    public static readonly Key S3Off = "S3Off";
                    public static readonly Key SM = "SM";
                    public static readonly Key SafeOff = "SafeOff";
                    public static readonly Key SafeOn = "SafeOn";
                    public static readonly Key StatusOff = "StatusOff";
                    public static readonly Key StatusOn = "StatusOn";
                    /// <summary>
                    /// SystemOff, like SM, has no paired form, unlike the Aux, Force, Safe, Status
                    /// and stage keys.
                    /// </summary>
                    public static readonly Key SystemOff = "SystemOff";
                }

                public static class Heat
                {
                    /// <summary>
                    /// AntifreezeOn is the only key that Heat has and Cool lacks, and it has no
                    /// AntifreezeOff form.
                    /// </summary>
                    public static readonly Key AntifreezeOn = "AntifreezeOn";
                    public static readonly Key AuxOff = "AuxOff";
                    public static readonly Key AuxOn = "AuxOn";
                    public static readonly Key FanCoilAuto = "FanCoilAuto";
                    public static readonly Key FanCoilOff = "FanCoilOff";
                    public static readonly Key FanCoilSpeed1 = "FanCoilSpeed1";
                    public static readonly Key FanCoilSpeed2 = "FanCoilSpeed2";
                    public static readonly Key FanCoilSpeed3 = "FanCoilSpeed3";
                    public static readonly Key ForceOff = "ForceOff";
                    public static readonly Key ForceOn = "ForceOn";
                    public static readonly Key S1 = "S1";
                    public static readonly Key S1Off = "S1Off";
                    public static readonly Key S2 = "S2";
                    public static readonly Key S2Off = "S2Off";
                    public static readonly Key S3 = "S3";
                    public static readonly Key S3Off = "S3Off";
                    public static readonly Key SM = "SM";
                    public static readonly Key SafeOff = "SafeOff";
                    public static readonly Key SafeOn = "SafeOn";
                    public static readonly Key StatusOff = "StatusOff";
                    public static readonly Key StatusOn = "StatusOn";
                    public static readonly Key SystemOff = "SystemOff";
                }
            }

            /// <summary>
            /// Twelve names combine a side (Cool or Heat), a group (Aux, Control or FanCoil) and a
            /// kind (Parameters or Status): 2 × 3 × 2 = 12. Four set point keys per side and
            /// TimerDisable follow them.
            /// </summary>
            public static class Options
            {
                public static readonly Key CoolAuxParameters = "CoolAuxParameters";
                public static readonly Key CoolAuxStatus = "CoolAuxStatus";
                public static readonly Key CoolControlParameters = "CoolControlParameters";
                public static readonly Key CoolControlStatus = "CoolControlStatus";
                public static readonly Key CoolFanCoilParameters = "CoolFanCoilParameters";
                public static readonly Key CoolFanCoilStatus = "CoolFanCoilStatus";
                public static readonly Key HeatAuxParameters = "HeatAuxParameters";
                public static readonly Key HeatAuxStatus = "HeatAuxStatus";
                public static readonly Key HeatControlParameters = "HeatControlParameters";
                public static readonly Key HeatControlStatus = "HeatControlStatus";
                public static readonly Key HeatFanCoilParameters = "HeatFanCoilParameters";
                public static readonly Key HeatFanCoilStatus = "HeatFanCoilStatus";
                /// <summary>
                /// The set point keys end in S1, S2, S3 and Sm. The small m differs from the SM
                /// used by ConfigFlag, LiveIcon and SpState.
                /// </summary>
                public static readonly Key SpCoolingS1 = "SpCoolingS1";
                public static readonly Key SpCoolingS2 = "SpCoolingS2";
                public static readonly Key SpCoolingS3 = "SpCoolingS3";
                public static readonly Key SpCoolingSm = "SpCoolingSm";
                public static readonly Key SpHeatingS1 = "SpHeatingS1";
                public static readonly Key SpHeatingS2 = "SpHeatingS2";
                public static readonly Key SpHeatingS3 = "SpHeatingS3";
                public static readonly Key SpHeatingSm = "SpHeatingSm";
                public static readonly Key TimerDisable = "TimerDisable";
            }

            public static class Parameters
            {
                public static readonly Key ActionDisable = "ActionDisable";

                /// <summary>
                /// This class hides TemperatureZone.ControlMode for code inside Parameters. Unlike
                /// most classes here, it lists Heating before Cooling.
                /// </summary>
                public static class ControlMode
                {
                    public static readonly Key Heating = "Heating";
                    public static readonly Key Cooling = "Cooling";
                }

                /// <summary>
                /// Seven Aux settings are followed by Heating and Cooling, whose texts equal those
                /// of Parameters.ControlMode just above and those of State.
                /// </summary>
                public static class Aux
                {
                    public static readonly Key AuxDelay = "AuxDelay";
                    public static readonly Key AuxHigh = "AuxHigh";
                    public static readonly Key AuxHys = "AuxHys";
                    public static readonly Key AuxLow = "AuxLow";
                    public static readonly Key AuxNull = "AuxNull";
                    public static readonly Key AuxOff = "AuxOff";
                    public static readonly Key AuxOn = "AuxOn";
                    public static readonly Key Heating = "Heating";
                    public static readonly Key Cooling = "Cooling";
                }

                // The set point editor's captions (heating, or shared when the zone shares them).
                public static readonly Key SpHeatingS1 = "SpHeatingS1";
                public static readonly Key SpHeatingS2 = "SpHeatingS2";
                public static readonly Key SpHeatingS3 = "SpHeatingS3";
                /// <summary>
                /// The shared captions mirror SpHeatingS1 to SpHeatingS3 one for one. Neither set
                /// has an SM caption, although Options lists SpHeatingSm and SpCoolingSm.
                /// </summary>
                public static readonly Key SpSharedS1 = "SpSharedS1";
                public static readonly Key SpSharedS2 = "SpSharedS2";
                public static readonly Key SpSharedS3 = "SpSharedS3";
            }

            /// <summary>
            /// StateControl.SafeMode, a field, hides this class inside StateControl, just as
            /// ConfigFlag.SafeMode does inside ConfigFlag.
            /// </summary>
            public static class SafeMode
            {
                public static readonly Key ForceOff = "ForceOff";
                public static readonly Key Off = "Off";
                public static readonly Key Recycle = "Recycle";
            }

            /// <summary>
            /// Off plus the four stages, with SM spelt as in ConfigFlag and LiveIcon rather than as
            /// the Sm of Options.
            /// </summary>
            public static class SpState
            {
                public static readonly Key Off = "Off";
                public static readonly Key S1 = "S1";
                public static readonly Key S2 = "S2";
                public static readonly Key S3 = "S3";
                public static readonly Key SM = "SM";
            }

            /// <summary>
            /// Disabled has the same text as AuxAction.Disabled, and Heating and Cooling have the
            /// same texts as in Parameters.ControlMode and Parameters.Aux.
            /// </summary>
            public static class State
            {
                public static readonly Key Cooling = "Cooling";
                public static readonly Key Disabled = "Disabled";
                public static readonly Key Heating = "Heating";
                public static readonly Key Off = "Off";
            }

            public static class StateControl
            {
                /// <summary>
                /// Antifreeze shares its stem with LiveIcon.Heat.AntifreezeOn and
                /// ConfigFlag.AntiFreeze, but the three texts differ, the last even in the case of
                /// its F.
                /// </summary>
                public static readonly Key Antifreeze = "Antifreeze";
                public static readonly Key Off = "Off";
                public static readonly Key On = "On";
                public static readonly Key ProbeError = "ProbeError";
                public static readonly Key SafeMode = "SafeMode";
            }

            /// <summary>
            /// Five keys end in Live, as do the TimerRecycleOffLive and TimerRecycleOnLive keys of
            /// Timer.Recycle.State. Troom and Toutdoor carry a T prefix that Temperature does not.
            /// </summary>
            public static class Status
            {
                public static readonly Key AuxDelayLive = "AuxDelayLive";
                public static readonly Key AuxState = "AuxState";
                public static readonly Key AuxTemp = "AuxTemp";
                public static readonly Key Co2 = "Co2";
                public static readonly Key FanCoilAnalog = "FanCoilAnalog";
                public static readonly Key FanCoilDelayLive = "FanCoilDelayLive";
                public static readonly Key FanCoilMode = "FanCoilMode";
                public static readonly Key FanCoilState = "FanCoilState";
                public static readonly Key Humidity = "Humidity";
                public static readonly Key Pid = "Pid";
                public static readonly Key SafeTimerOffLive = "SafeTimerOffLive";
                public static readonly Key SafeTimerOnLive = "SafeTimerOnLive";
                public static readonly Key Sp = "Sp";
                public static readonly Key StateSp = "StateSp";
                public static readonly Key Temperature = "Temperature";
                public static readonly Key TimerDisableLive = "TimerDisableLive";
                public static readonly Key Toutdoor = "Toutdoor";
                public static readonly Key Troom = "Troom";
            }
        }
    }
}
