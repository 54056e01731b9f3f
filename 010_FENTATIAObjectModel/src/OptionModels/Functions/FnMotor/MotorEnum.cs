/*
 * Holds the motor function's value sets and turns their numbers into localization keys for panels
 * and command text. The enums give the numeric values of actions, automation and disable commands,
 * states, output types and bit masks. The Get...Map methods pair each value with a key from the
 * Motor localization keys. GetActionTxt ties these together: it reads an ActionMotor, filters its
 * action through GetActionMap using the ConfigFlags tilt bit, and then appends the texts of the
 * digital and disable commands. The state and flag maps are built once and cached in static
 * fields, while every other map is a new dictionary on each call.
 */
using System;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using Keys = FENTATIA.Localization.Keys.Function.Motor;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor
{
    // Enumeration class for the "Motor" function
    public static class MotorEnum
    {
        // Enumeration of the function actions
        public enum ActionEnum
        {
            /// <summary>
            /// Values start with None at 0 and rise by one, so Up is 1 and Refresh100 is 13.
            /// GetMapActionWebApi lists its commands from Up in this same order, so a command's
            /// list index is its value minus 1.
            /// </summary>
            None = 0,
            Up,
            Down,
            Stop,
            Toggle,
            Position,
            PositionTilt,
            Tilt,
            StepUp,
            StepDown,
            Tilt0,
            Tilt100,
            Refresh0,
            Refresh100,
        }

        // Enumeration of the digital automation commands
        public enum DigitalCmdEnum
        {
            /// <summary>
            /// GetDigitalCmdMap lists None with an empty text, but GetActionTxt skips None, so 0
            /// adds nothing to the command text.
            /// </summary>
            None = 0,
            AutomationOn,
            AutomationOff,
        }

        // Enumeration of the disable commands
        public enum DisableCmdEnum
        {
            /// <summary>
            /// None is skipped by GetActionTxt in the same way, so an action whose Disable is 0
            /// adds no disable text.
            /// </summary>
            None = 0,
            DisableOn,
            DisableOff,
        }

        // Enumeration of the motor state
        public enum StateEnum
        {
            /// <summary>
            /// Values 0 to 6 are the keys of GetMapState, and GetStateString shows any other number
            /// as its digits.
            /// </summary>
            Stopped = 0,
            Opening,
            Closing,
            Open,
            Closed,
            Emergency,
            Disabled,
        }

        // Enumeration of the state of an analog automation (light, wind, temperature, analog)
        public enum AutomationStateEnum
        {
            /// <summary>
            /// Values 0 to 3 are the keys of GetAutomationStatesMap.
            /// </summary>
            Disabled = 0,
            Low,
            Idle,
            High,
        }

        // Enumeration of the state of the rain automation
        public enum RainStateEnum
        {
            Disabled = 0,
            NoRain,
            Rain,
        }

        // Type of the output that drives the motor (wizard choice)
        public enum OutputTypeEnum
        {
            /// <summary>
            /// Values 0 to 2 are the keys of GetOutputTypeList.
            /// </summary>
            RELAY_COMBINED = 0,
            RELAY_DIRECTION,
            MOTOR_MODULE,
        }

        /// <summary>
        /// Bits of the ConfigFlags option. Several names stand for one bit: the wizard's names
        /// (upper case), the names the maps, the compiler and the panels read.
        /// </summary>
        [Flags]
        public enum ConfigFlagsBit
        {
            /// <summary>
            /// Aliases share a value, so setting any one name sets every name for that bit. Tilt,
            /// MotorIsPositional and Hvac are all 0x2, and IsTiltActivated tests only that bit.
            /// OUTPUT_SIGNAL_IS_MOTOR (1) reads the same as Local and BitRM.
            /// </summary>
            NONE = 0,
            OUTPUT_SIGNAL_IS_MOTOR = 0x00001,
            ENABLE_USER_CONTROL_TILT = 0x00002,
            OUTPUT_SIGNAL_IS_MOTOR_CONTROL_ONLY = 0x00004,
            OUTPUT_SIGNAL_IS_MOTOR_MODULE = 0x00008,
            INPUT_SIGNAL_IS_ANALOG = 0x00010,
            ENABLE_EMERGENCY_INPUTS = 0x00020,
            // The automations: the bits the live icons and the action panel test (256 to 4096)
            ENABLE_USER_CONTROL_LIGHT = 0x00100,
            ENABLE_USER_CONTROL_WIND = 0x00200,
            ENABLE_USER_CONTROL_TEMPERATURE = 0x00400,
            ENABLE_USER_CONTROL_RAIN = 0x00800,
            ENABLE_AUTOMATION_LIGHT_TEMP_RAIN = 0x01000,
            /// <summary>
            /// The Jumper bits run from 0x2000 to 0x20000, above the automation bits, and each has
            /// an ...Unvisible alias further down.
            /// </summary>
            JumperLight = 0x02000,
            JumperWind = 0x04000,
            JumperTemperature = 0x08000,
            JumperRain = 0x10000,
            JumperAnalog = 0x20000,

            /// <summary>
            /// Every name from here on is an alias of a bit above and adds no new bit. For example,
            /// 0x3 has OUTPUT_SIGNAL_IS_MOTOR, Local, BitRM, ENABLE_USER_CONTROL_TILT, Tilt,
            /// MotorIsPositional and Hvac all set.
            /// </summary>
            Local = OUTPUT_SIGNAL_IS_MOTOR,
            BitRM = OUTPUT_SIGNAL_IS_MOTOR,
            Tilt = ENABLE_USER_CONTROL_TILT,
            MotorIsPositional = ENABLE_USER_CONTROL_TILT,
            Hvac = ENABLE_USER_CONTROL_TILT,
            DigitalOutput = OUTPUT_SIGNAL_IS_MOTOR_CONTROL_ONLY,
            BitCM = OUTPUT_SIGNAL_IS_MOTOR_CONTROL_ONLY,
            MotorModule = OUTPUT_SIGNAL_IS_MOTOR_MODULE,
            BitEM = OUTPUT_SIGNAL_IS_MOTOR_MODULE,
            AnalogInput = INPUT_SIGNAL_IS_ANALOG,
            BitAN = INPUT_SIGNAL_IS_ANALOG,
            // The detail panel shows the analog input's settings instead of the command buttons
            NoCustomCommandButtons = INPUT_SIGNAL_IS_ANALOG,
            BitES = ENABLE_EMERGENCY_INPUTS,
            // The compile step checks the emergency signals under this name
            FastOutput = ENABLE_EMERGENCY_INPUTS,
            Wind = ENABLE_USER_CONTROL_WIND,
            WindSensor = ENABLE_USER_CONTROL_WIND,
            BitRW = ENABLE_USER_CONTROL_WIND,
            DayLight = ENABLE_USER_CONTROL_LIGHT,
            LightSensor = ENABLE_USER_CONTROL_LIGHT,
            BitRN = ENABLE_USER_CONTROL_LIGHT,
            Temperature = ENABLE_USER_CONTROL_TEMPERATURE,
            TemperatureSensor = ENABLE_USER_CONTROL_TEMPERATURE,
            BitRE = ENABLE_USER_CONTROL_TEMPERATURE,
            Rain = ENABLE_USER_CONTROL_RAIN,
            RainSensor = ENABLE_USER_CONTROL_RAIN,
            BitRD = ENABLE_USER_CONTROL_RAIN,
            Analog = ENABLE_AUTOMATION_LIGHT_TEMP_RAIN,
            AnalogSensor = ENABLE_AUTOMATION_LIGHT_TEMP_RAIN,
            BitRT = ENABLE_AUTOMATION_LIGHT_TEMP_RAIN,
            LightUnvisible = JumperLight,
            WindUnvisible = JumperWind,
            ThermometerUnvisible = JumperTemperature,
            RainUnvisible = JumperRain,
            AnalogUnvisible = JumperAnalog,
        }

        // Bits of the status flags (live icons); the digital automation is bit 13 (017 ApiNotes)
        [Flags]
        public enum FlagEnum
        {
            /// <summary>
            /// Each name is a single bit, and GetMapFlag keys its texts by these bits. The values
            /// are not in name order: AutomationWindDisabled is 0x100, below
            /// AutomationDigitalDisabled at 0x200, and AutomationDigitalOn is 0x2000. Match bits by
            /// their numbers, not by their place in this list.
            /// </summary>
            None = 0,
            Working = 0x00001,
            Running100 = 0x00002,
            Running0 = 0x00004,
            FreeTime = 0x00008,
            Emergency = 0x00010,
            Forced = 0x00020,
            DisableTimer = 0x00040,
            HWError = 0x00080,
            AutomationDigitalOn = 0x02000,
            AutomationDigitalDisabled = 0x00200,
            AutomationLightOn = 0x00400,
            AutomationLightDisabled = 0x00800,
            AutomationWindOn = 0x01000,
            AutomationWindDisabled = 0x00100,
            AutomationTemperatureOn = 0x04000,
            AutomationTemperatureDisabled = 0x08000,
            AutomationRainOn = 0x10000,
            AutomationRainDisabled = 0x20000,
            AutomationWindPowerOn = 0x40000,
            AutomationWindPowerDisabled = 0x80000,
        }

        // Bits of the disable flags of an action: one bit per automation
        [Flags]
        public enum AutomationBit
        {
            /// <summary>
            /// One bit per automation, from 1 to 32, and these are the keys of
            /// GetAutomationListMap. A mask of 5, for example, means Digital and Wind.
            /// </summary>
            Digital = 1,
            Light = 2,
            Wind = 4,
            Temperature = 8,
            Rain = 16,
            Analog = 32,
        }

        /// <summary>
        /// Filled on first use by GetMapState and reused after that, so every caller gets this same
        /// dictionary instance.
        /// </summary>
        private static IDictionary<int, string> _MapState;
        /// <summary>
        /// Cache behind GetMapFlag, shared the same way. GetMapStateBit and GetFlagString both read
        /// it.
        /// </summary>
        private static IDictionary<int, string> _MapFlag;

        // Returns the action map; the tilt actions only when the tilt is enabled in the flags
        public static IDictionary<int, string> GetActionMap(int configFlags = (int)ConfigFlagsBit.Tilt)
        {
            // Built anew on every call. The default argument is the Tilt bit, so a call without
            // flags gets all 14 actions. With flags 0x1 the four tilt actions are left out and 10
            // remain.
            var map = new Dictionary<int, string>
            {
                { (int)ActionEnum.None, string.Empty },
                { (int)ActionEnum.Up, Keys.Action.Up },
                { (int)ActionEnum.Down, Keys.Action.Down },
                { (int)ActionEnum.Stop, Keys.Action.Stop },
                { (int)ActionEnum.Toggle, Keys.Action.Toggle },
                { (int)ActionEnum.Position, Keys.Action.Position },
            };
            // The tilt entries are split into two blocks so that the map is filled in ActionEnum
            // order.
            if (IsTiltActivated(configFlags))
            {
                map.Add((int)ActionEnum.PositionTilt, Keys.Action.PositionTilt);
                map.Add((int)ActionEnum.Tilt, Keys.Action.Tilt);
            }
            map.Add((int)ActionEnum.StepUp, Keys.Action.StepUp);
            map.Add((int)ActionEnum.StepDown, Keys.Action.StepDown);
            if (IsTiltActivated(configFlags))
            {
                map.Add((int)ActionEnum.Tilt0, Keys.Action.Tilt0);
                map.Add((int)ActionEnum.Tilt100, Keys.Action.Tilt100);
            }
            map.Add((int)ActionEnum.Refresh0, Keys.Action.Refresh0);
            map.Add((int)ActionEnum.Refresh100, Keys.Action.Refresh100);
            return map;
        }

        public static bool IsTiltActivated(int configFlags)
        {
            // Only the 0x2 bit matters: 0x3 gives true and 0x1 gives false. Hvac and
            // MotorIsPositional share this bit, so either of them also turns tilt on.
            return ((ConfigFlagsBit)configFlags).HasFlag(ConfigFlagsBit.Tilt);
        }

        public static bool HasPosition(ActionEnum act)
        {
            // Position and PositionTilt carry a position percentage, which GetActionTxt appends.
            return act == ActionEnum.Position || act == ActionEnum.PositionTilt;
        }

        public static bool HasTilt(ActionEnum act)
        {
            // Tilt0 and Tilt100 are not included, so GetActionTxt adds no tilt figure for them.
            return act == ActionEnum.PositionTilt || act == ActionEnum.Tilt;
        }

        public static bool HasStep(ActionEnum act)
        {
            // StepUp and StepDown carry a step count, which is appended without a percent sign.
            return act == ActionEnum.StepUp || act == ActionEnum.StepDown;
        }

        /// <summary>
        /// Text of a motor command: the action with its position, tilt or step, then the digital
        /// automation and the disable command when set.
        /// </summary>
        public static string GetActionTxt(BaseAction act, int configFlags)
        {
            // Any other BaseAction, and null, gives an empty string.
            if (act is not ActionMotor cmd)
                return string.Empty;

            var parts = new List<string>();
            var map = GetActionMap(configFlags);
            var type = (ActionEnum)cmd.Action;
            // An action missing from the map, such as Tilt when the flags lack the tilt bit, adds
            // no action part, but the digital and disable parts are still added. Example: Position
            // with Position 40 and ActionDigital AutomationOn gives the Position text, then "
            // 40%", a comma and the AutomationOn text.
            if (type != ActionEnum.None && map.TryGetValue(cmd.Action, out var txt))
            {
                if (HasPosition(type)) txt += $" {cmd.Position}%";
                // PositionTilt gets both figures, position first and then tilt, for example " 40%
                // 10%".
                if (HasTilt(type) && IsTiltActivated(configFlags)) txt += $" {cmd.Tilt}%";
                if (HasStep(type)) txt += $" {cmd.Step}";
                parts.Add(txt);
            }
            // A value missing from the map, such as 3, is skipped and does not throw.
            if (cmd.ActionDigital != (int)DigitalCmdEnum.None && GetDigitalCmdMap().TryGetValue(cmd.ActionDigital, out var dig))
                parts.Add(dig);
            if (cmd.Disable != (int)DisableCmdEnum.None && GetDisableCommandMap().TryGetValue(cmd.Disable, out var dis))
                parts.Add(dis);
            // When every part is skipped, the result is an empty string.
            return string.Join(", ", parts);
        }

        public static IDictionary<int, string> GetDigitalCmdMap()
        {
            return new Dictionary<int, string>
            {
                { (int)DigitalCmdEnum.None, string.Empty },
                { (int)DigitalCmdEnum.AutomationOn, Keys.ActionDigital.AutomationOn },
                { (int)DigitalCmdEnum.AutomationOff, Keys.ActionDigital.AutomationOff },
            };
        }

        public static IDictionary<int, string> GetDisableCommandMap()
        {
            return new Dictionary<int, string>
            {
                { (int)DisableCmdEnum.None, string.Empty },
                { (int)DisableCmdEnum.DisableOn, Keys.ActionDisable.DisableOn },
                { (int)DisableCmdEnum.DisableOff, Keys.ActionDisable.DisableOff },
            };
        }

        // Bits of the disable flags with their labels
        public static IDictionary<int, string> GetAutomationListMap()
        {
            // Keyed by single AutomationBit values, so a combined mask such as 3 has no entry of
            // its own.
            return new Dictionary<int, string>
            {
                { (int)AutomationBit.Digital, Keys.Automation.Digital },
                { (int)AutomationBit.Light, Keys.Automation.Light },
                { (int)AutomationBit.Wind, Keys.Automation.Wind },
                { (int)AutomationBit.Temperature, Keys.Automation.Temperature },
                { (int)AutomationBit.Rain, Keys.Automation.Rain },
                { (int)AutomationBit.Analog, Keys.Automation.Analog },
            };
        }

        public static IDictionary<int, string> GetAutomationStatesMap()
        {
            return new Dictionary<int, string>
            {
                { (int)AutomationStateEnum.Disabled, Keys.AutomationState.Disabled },
                { (int)AutomationStateEnum.Low, Keys.AutomationState.Low },
                { (int)AutomationStateEnum.Idle, Keys.AutomationState.Idle },
                { (int)AutomationStateEnum.High, Keys.AutomationState.High },
            };
        }

        public static IDictionary<int, string> GetRainStatesMap()
        {
            return new Dictionary<int, string>
            {
                { (int)RainStateEnum.Disabled, Keys.RainState.Disabled },
                { (int)RainStateEnum.NoRain, Keys.RainState.NoRain },
                { (int)RainStateEnum.Rain, Keys.RainState.Rain },
            };
        }

        public static IDictionary<int, string> GetOutputTypeList()
        {
            return new Dictionary<int, string>
            {
                { (int)OutputTypeEnum.RELAY_COMBINED, Keys.OutputType.RelayCombined },
                { (int)OutputTypeEnum.RELAY_DIRECTION, Keys.OutputType.RelayDirection },
                { (int)OutputTypeEnum.MOTOR_MODULE, Keys.OutputType.MotorModule },
            };
        }

        /// <summary>
        /// Fills _MapState on the first call. Later calls return the same instance, so a change one
        /// caller makes to it is seen by all callers.
        /// </summary>
        public static IDictionary<int, string> GetMapState()
        {
            if (_MapState == null)
            {
                _MapState = new Dictionary<int, string>
                {
                    { (int)StateEnum.Stopped, Keys.State.Stopped },
                    { (int)StateEnum.Opening, Keys.State.Opening },
                    { (int)StateEnum.Closing, Keys.State.Closing },
                    { (int)StateEnum.Open, Keys.State.Open },
                    { (int)StateEnum.Closed, Keys.State.Closed },
                    { (int)StateEnum.Emergency, Keys.State.Emergency },
                    { (int)StateEnum.Disabled, Keys.State.Disabled },
                };
            }
            return _MapState;
        }

        public static string GetStateString(int state)
        {
            // An unknown state falls back to its number text; for example, 9 gives "9".
            return GetMapState().TryGetValue(state, out var txt) ? txt : state.ToString();
        }

        // Bits of the state for the custom signal: the status flags
        public static IDictionary<int, string> GetMapStateBit()
        {
            // Returns the same cached dictionary as GetMapFlag, not a copy.
            return GetMapFlag();
        }

        public static IDictionary<int, string> GetMapFlag()
        {
            // Uses the same lazy pattern as GetMapState. None (0) is not a key in this map.
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>
                {
                    { (int)FlagEnum.Working, Keys.Flags.Working },
                    { (int)FlagEnum.Running100, Keys.Flags.Running100 },
                    { (int)FlagEnum.Running0, Keys.Flags.Running0 },
                    { (int)FlagEnum.FreeTime, Keys.Flags.FreeTime },
                    { (int)FlagEnum.Emergency, Keys.Flags.Emergency },
                    { (int)FlagEnum.Forced, Keys.Flags.Forced },
                    { (int)FlagEnum.DisableTimer, Keys.Flags.DisableTimer },
                    { (int)FlagEnum.HWError, Keys.Flags.HWError },
                    { (int)FlagEnum.AutomationDigitalOn, Keys.Flags.AutomationDigitalOn },
                    { (int)FlagEnum.AutomationDigitalDisabled, Keys.Flags.AutomationDigitalDisabled },
                    { (int)FlagEnum.AutomationLightOn, Keys.Flags.AutomationLightOn },
                    { (int)FlagEnum.AutomationLightDisabled, Keys.Flags.AutomationLightDisabled },
                    { (int)FlagEnum.AutomationWindOn, Keys.Flags.AutomationWindOn },
                    { (int)FlagEnum.AutomationWindDisabled, Keys.Flags.AutomationWindDisabled },
                    { (int)FlagEnum.AutomationTemperatureOn, Keys.Flags.AutomationTemperatureOn },
                    { (int)FlagEnum.AutomationTemperatureDisabled, Keys.Flags.AutomationTemperatureDisabled },
                    { (int)FlagEnum.AutomationRainOn, Keys.Flags.AutomationRainOn },
                    { (int)FlagEnum.AutomationRainDisabled, Keys.Flags.AutomationRainDisabled },
                    { (int)FlagEnum.AutomationWindPowerOn, Keys.Flags.AutomationWindPowerOn },
                    { (int)FlagEnum.AutomationWindPowerDisabled, Keys.Flags.AutomationWindPowerDisabled },
                };
            }
            return _MapFlag;
        }

        public static string GetFlagString(FlagEnum flag)
        {
            // Only single mapped bits are found. A combined value such as Working | Forced (0x21)
            // is not found and falls back to the enum's own text, "Working, Forced", and None
            // gives "None".
            return GetMapFlag().TryGetValue((int)flag, out var txt) ? txt : flag.ToString();
        }

        // Commands of the web api, in the order of ActionEnum from Up
        public static IList<string> GetMapActionWebApi()
        {
            // Index 0 is Up, so an ActionEnum value minus 1 is its index; for example, Position
            // (5) is entry 4. Entries that take arguments put them after a "|".
            return new List<string>
            {
                "Up", "Down", "Stop", "Toggle",
                "Position|{“p”: <value>}", "PositionTilt|{“p”: <value>, “t”: <value>}", "Tilt|{“t”: <value>}",
                "StepUp|{“s”: <value>}", "StepDown|{“s”: <value>}",
                "Tilt0", "Tilt100", "Refresh0", "Refresh100",
            };
        }

        #region Links commands

        public static BaseLink OnGeDefaultLinkCommandPush()
        {
            // In the default push link only the click does anything, toggling the motor. The
            // rising edge, long press and very long press are all set to None.
            return new LinkPush
            {
                Inverted = false,
                Rising = new ActionMotor((int)ActionEnum.None, 0),
                Click = new ActionMotor((int)ActionEnum.Toggle, 0),
                Long = new ActionMotor((int)ActionEnum.None, 0),
                VeryLong = new ActionMotor((int)ActionEnum.None, 0),
            };
        }

        public static BaseLink OnGeDefaultLinkCommandSwitch()
        {
            // In the default switch link the rising edge drives Up and the falling edge drives
            // Down, and the link is not inverted.
            return new LinkSwitch
            {
                Inverted = false,
                Rising = new ActionMotor((int)ActionEnum.Up, 0),
                Falling = new ActionMotor((int)ActionEnum.Down, 0),
            };
        }

        public static BaseLink GeDefaultLinkCommandValue()
        {
            // Uses the same Up and Down pair as the switch link, set on a LinkValue.
            return new LinkValue
            {
                Rising = new ActionMotor((int)ActionEnum.Up, 0),
                Falling = new ActionMotor((int)ActionEnum.Down, 0),
            };
        }

        #endregion
    }
}
