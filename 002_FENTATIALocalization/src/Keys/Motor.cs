// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Motor
        {
            /// <summary>
            /// Motor sits in the same partial Function class that also holds the Alarm, Math,
            /// Counter and other keys in this namespace, so these classes appear beside them under
            /// Function.Motor. Action is not partial, so all action keys go here.
            /// </summary>
            public static class Action
            {
                public static readonly Key Down = "Down";
                public static readonly Key Position = "Position";
                public static readonly Key PositionTilt = "PositionTilt";
                public static readonly Key Refresh0 = "Refresh0";
                public static readonly Key Refresh100 = "Refresh100";
                public static readonly Key StepDown = "StepDown";
                public static readonly Key StepUp = "StepUp";
                public static readonly Key Stop = "Stop";
                public static readonly Key Tilt = "Tilt";
                /// <summary>
                /// Tilt0 and Tilt100, like Refresh0 and Refresh100, keep their digits in both the
                /// name and the literal. Tilt and Position also appear as field names in Status, as
                /// separate fields.
                /// </summary>
                public static readonly Key Tilt0 = "Tilt0";
                public static readonly Key Tilt100 = "Tilt100";
                public static readonly Key Toggle = "Toggle";
                public static readonly Key Up = "Up";
            }
            /// <summary>
            /// ActionDigital and ActionDisable each hold an Off/On pair. The literals carry the
            /// words Automation and Disable, so the two pairs never share a string.
            /// </summary>
            public static class ActionDigital
            {
                public static readonly Key AutomationOff = "AutomationOff";
                public static readonly Key AutomationOn = "AutomationOn";
            }
            public static class ActionDisable
            {
                public static readonly Key DisableOff = "DisableOff";
                public static readonly Key DisableOn = "DisableOn";
            }
            /// <summary>
            /// Automation lists six kinds, and LiveIcon has a nested class for each of them. Flags,
            /// however, has Disabled/On pairs only for Digital, Light, Rain, Temperature, Wind and
            /// WindPower, so not every kind listed here has a flag key of that pattern.
            /// </summary>
            public static class Automation
            {
                public static readonly Key Analog = "Analog";
                public static readonly Key Digital = "Digital";
                public static readonly Key Light = "Light";
                public static readonly Key Rain = "Rain";
                public static readonly Key Temperature = "Temperature";
                public static readonly Key Wind = "Wind";
            }
            /// <summary>
            /// Disabled appears with the same literal in AutomationState, RainState and State. Each
            /// is a separate field, told apart in code only by its class path.
            /// </summary>
            public static class AutomationState
            {
                public static readonly Key Disabled = "Disabled";
                public static readonly Key High = "High";
                public static readonly Key Idle = "Idle";
                public static readonly Key Low = "Low";
            }
            public static partial class DefaultNames
            {
                /// <summary>
                /// DefaultNames is partial, so Name merges with any default names for Motor
                /// declared elsewhere; another field called Name in a second part would not
                /// compile.
                /// </summary>
                public static readonly Key Name = "Name";
            }
            public static class Flags
            {
                public static readonly Key AutomationDigitalDisabled = "AutomationDigitalDisabled";
                public static readonly Key AutomationDigitalOn = "AutomationDigitalOn";
                public static readonly Key AutomationLightDisabled = "AutomationLightDisabled";
                public static readonly Key AutomationLightOn = "AutomationLightOn";
                public static readonly Key AutomationRainDisabled = "AutomationRainDisabled";
                public static readonly Key AutomationRainOn = "AutomationRainOn";
                public static readonly Key AutomationTemperatureDisabled = "AutomationTemperatureDisabled";
                public static readonly Key AutomationTemperatureOn = "AutomationTemperatureOn";
                public static readonly Key AutomationWindDisabled = "AutomationWindDisabled";
                public static readonly Key AutomationWindOn = "AutomationWindOn";
                public static readonly Key AutomationWindPowerDisabled = "AutomationWindPowerDisabled";
                public static readonly Key AutomationWindPowerOn = "AutomationWindPowerOn";
                /// <summary>
                /// DisableTimer here is a different key from Options.TimerDisable and
                /// Status.TimerDisable, which both use the reversed word order and share one
                /// literal.
                /// </summary>
                public static readonly Key DisableTimer = "DisableTimer";
                public static readonly Key Emergency = "Emergency";
                public static readonly Key Forced = "Forced";
                public static readonly Key FreeTime = "FreeTime";
                public static readonly Key HWError = "HWError";
                /// <summary>
                /// Running0 and Running100 keep their digits in both the field name and the
                /// literal.
                /// </summary>
                public static readonly Key Running0 = "Running0";
                public static readonly Key Running100 = "Running100";
                public static readonly Key Working = "Working";
            }
            public static class LiveIcon
            {
                /// <summary>
                /// Each of the six nested icon classes declares the same four names, Off, OffDis,
                /// On and OnDis, with identical literals. The string alone cannot tell which
                /// automation an icon key belongs to, so code picks the class first, as in
                /// LiveIcon.AutomationRain.OnDis.
                /// </summary>
                public static class AutomationAnalog
                {
                    public static readonly Key Off = "Off";
                    public static readonly Key OffDis = "OffDis";
                    public static readonly Key On = "On";
                    public static readonly Key OnDis = "OnDis";
                }
                public static class AutomationDigital
                {
                    public static readonly Key Off = "Off";
                    public static readonly Key OffDis = "OffDis";
                    public static readonly Key On = "On";
                    public static readonly Key OnDis = "OnDis";
                }
                public static class AutomationLight
                {
                    public static readonly Key Off = "Off";
                    public static readonly Key OffDis = "OffDis";
                    public static readonly Key On = "On";
                    public static readonly Key OnDis = "OnDis";
                }
                public static class AutomationRain
                {
                    public static readonly Key Off = "Off";
                    public static readonly Key OffDis = "OffDis";
                    public static readonly Key On = "On";
                    public static readonly Key OnDis = "OnDis";
                }
                public static class AutomationTemperature
                {
                    public static readonly Key Off = "Off";
                    public static readonly Key OffDis = "OffDis";
                    public static readonly Key On = "On";
                    public static readonly Key OnDis = "OnDis";
                }
                public static class AutomationWind
                {
                    public static readonly Key Off = "Off";
                    public static readonly Key OffDis = "OffDis";
                    public static readonly Key On = "On";
                    public static readonly Key OnDis = "OnDis";
                }
                /// <summary>
                /// Steady sits directly on LiveIcon, beside the nested classes rather than inside
                /// any of them.
                /// </summary>
                public static readonly Key Steady = "Steady";
            }
            public static class Options
            {
                /// <summary>
                /// Options and OutputType both declare MotorModule with the same literal. They are
                /// separate fields, so changing one leaves the other as it is.
                /// </summary>
                public static readonly Key AnalogControl = "AnalogControl";
                public static readonly Key AnalogInput = "AnalogInput";
                public static readonly Key AnalogStatus = "AnalogStatus";
                public static readonly Key BasicAction = "BasicAction";
                public static readonly Key DigitalAutomationAction = "DigitalAutomationAction";
                public static readonly Key DisableAction = "DisableAction";
                public static readonly Key LightControl = "LightControl";
                public static readonly Key LightStatus = "LightStatus";
                public static readonly Key MotorModule = "MotorModule";
                public static readonly Key MotorSettings = "MotorSettings";
                public static readonly Key RainControl = "RainControl";
                public static readonly Key RainStatus = "RainStatus";
                public static readonly Key TemperatureControl = "TemperatureControl";
                public static readonly Key TemperatureStatus = "TemperatureStatus";
                public static readonly Key TimerDisable = "TimerDisable";
                /// <summary>
                /// Title0 and Title100 keep their digits in both the name and the literal.
                /// </summary>
                public static readonly Key Title0 = "Title0";
                public static readonly Key Title100 = "Title100";
                public static readonly Key WindControl = "WindControl";
                public static readonly Key WindStatus = "WindStatus";
            }
            public static class OutputType
            {
                /// <summary>
                /// OutputType is not partial and holds three keys, MotorModule, RelayCombined and
                /// RelayDirection; any further output type key has to be added here.
                /// </summary>
                public static readonly Key MotorModule = "MotorModule";
                public static readonly Key RelayCombined = "RelayCombined";
                public static readonly Key RelayDirection = "RelayDirection";
            }
            /// <summary>
            /// Parameters nests five classes for grouped keys and keeps its general keys directly
            /// on itself. Level is declared in AnalogInput, Light and Wind with one literal, as
            /// three separate fields.
            /// </summary>
            public static class Parameters
            {
                public static class AnalogInput
                {
                    public static readonly Key InLabel = "InLabel";
                    public static readonly Key InMax = "InMax";
                    public static readonly Key InMin = "InMin";
                    public static readonly Key InResolution = "InResolution";
                    public static readonly Key Invalid = "Invalid";
                    public static readonly Key OutMax = "OutMax";
                    public static readonly Key OutMin = "OutMin";
                    public static readonly Key Level = "Level";
                }
                public static class Control
                {
                    public static readonly Key StartUp = "StartUp";
                    public static readonly Key TopAction = "TopAction";
                    public static readonly Key TopAutomation = "TopAutomation";
                    public static readonly Key TopDelay = "TopDelay";
                }
                public static class Light
                {
                    public static readonly Key Level = "Level";
                }
                public static class Rain
                {
                    /// <summary>
                    /// These DelayOn and DelayOff keys share their names and literals with
                    /// Status.Control.DelayOn and DelayOff. They are reached through different
                    /// paths and remain separate fields.
                    /// </summary>
                    public static readonly Key ActionOff = "ActionOff";
                    public static readonly Key ActionOn = "ActionOn";
                    public static readonly Key DelayOff = "DelayOff";
                    public static readonly Key DelayOn = "DelayOn";
                }
                public static class Wind
                {
                    public static readonly Key Level = "Level";
                }
                /// <summary>
                /// These keys sit directly on Parameters, after its nested classes. Disable,
                /// DisableFlags and Enable are three separate keys, and declaration order has no
                /// effect on their values.
                /// </summary>
                public static readonly Key Abstract = "Abstract";
                public static readonly Key Analog = "Analog";
                public static readonly Key DigitalAutomation = "DigitalAutomation";
                public static readonly Key Disable = "Disable";
                public static readonly Key DisableFlags = "DisableFlags";
                public static readonly Key Enable = "Enable";
                public static readonly Key FastInput = "FastInput";
                public static readonly Key FastOutput = "FastOutput";
                public static readonly Key Group = "Group";
                public static readonly Key MaxFreeTime = "MaxFreeTime";
                public static readonly Key Step = "Step";
                /// <summary>
                /// Time0To100 and Time100To0 differ only in the order of their digits, and each
                /// literal repeats that order exactly.
                /// </summary>
                public static readonly Key Time0To100 = "Time0To100";
                public static readonly Key Time100To0 = "Time100To0";
                public static readonly Key TimeReverse = "TimeReverse";
                public static readonly Key TimeTilt = "TimeTilt";
            }
            /// <summary>
            /// RainState is a different class from Parameters.Rain and Status.Rain. Its Rain field
            /// shares its literal with Automation.Rain.
            /// </summary>
            public static class RainState
            {
                public static readonly Key Disabled = "Disabled";
                public static readonly Key NoRain = "NoRain";
                public static readonly Key Rain = "Rain";
            }
            /// <summary>
            /// State has seven keys. Emergency here and Flags.Emergency hold the same literal in
            /// separate fields.
            /// </summary>
            public static class State
            {
                public static readonly Key Closed = "Closed";
                public static readonly Key Closing = "Closing";
                public static readonly Key Disabled = "Disabled";
                public static readonly Key Emergency = "Emergency";
                public static readonly Key Open = "Open";
                public static readonly Key Opening = "Opening";
                public static readonly Key Stopped = "Stopped";
            }
            /// <summary>
            /// Status nests Analog, Control, Light, Rain, Temperature and Wind. Every one except
            /// Control holds a single Var key with the same literal, so only the class path tells
            /// them apart.
            /// </summary>
            public static class Status
            {
                public static class Analog
                {
                    public static readonly Key Var = "Var";
                }
                /// <summary>
                /// Status.Control is a different class from Parameters.Control. Both are
                /// non-partial and nested in different parents, so their names do not clash.
                /// </summary>
                public static class Control
                {
                    public static readonly Key CurrentInterval = "CurrentInterval";
                    public static readonly Key Delay = "Delay";
                    public static readonly Key DelayOff = "DelayOff";
                    public static readonly Key DelayOn = "DelayOn";
                    public static readonly Key SpHigh = "SpHigh";
                    public static readonly Key SpLow = "SpLow";
                }
                public static class Light
                {
                    public static readonly Key Var = "Var";
                }
                public static class Rain
                {
                    public static readonly Key Var = "Var";
                }
                public static class Temperature
                {
                    public static readonly Key Var = "Var";
                }
                public static class Wind
                {
                    public static readonly Key Var = "Var";
                }
                /// <summary>
                /// Position, Tilt and TimerDisable sit directly on Status. Position and Tilt repeat
                /// names from Action but are separate fields.
                /// </summary>
                public static readonly Key Position = "Position";
                public static readonly Key Tilt = "Tilt";
                public static readonly Key TimerDisable = "TimerDisable";
            }
        }
    }
}
