/*
 * Declares the Key values for signal-related text, grouped into nested static classes:
 * ToolProperties; Properties, which holds Global (with its own Bits), IfInvalid and CounterReset;
 * State; and Info. Each field is a static readonly Key cast from a literal identical to its field
 * name. Nesting only qualifies the C# name, since no literal carries its parent class. So
 * Signal.ToolProperties.Title and Signal.Properties.Title are built from the same string, and so
 * are the two Tooltip keys. Each nested class initializes on its own first use, independently of
 * Signal.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

/// <summary>
/// Top-level holder. Every key except Name sits in a nested class, so callers reach most keys
/// through paths such as Signal.Properties.Global.Bits.
/// </summary>
public static class Signal
{
    /// <summary>
    /// The only key declared directly on Signal. Its literal is just Name, with nothing in it that
    /// marks it as belonging to Signal.
    /// </summary>
    public static readonly Key Name = (Key)"Name";

    /// <summary>
    /// Holds a title, an option-bits key and four keys named as panel ordinals for location,
    /// module, function and signal.
    /// </summary>
    public static class ToolProperties
    {
        /// <summary>
        /// Same literal as Properties.Title below. The two fields are different C# members but hold
        /// the same string.
        /// </summary>
        public static readonly Key Title = (Key)"Title";

        public static readonly Key ToolOptionBits = (Key)"ToolOptionBits";

        public static readonly Key PanelLocationOrdinal = (Key)"PanelLocationOrdinal";

        public static readonly Key PanelModuleOrdinal = (Key)"PanelModuleOrdinal";

        public static readonly Key PanelFunctionOrdinal = (Key)"PanelFunctionOrdinal";

        public static readonly Key PanelSignalOrdinal = (Key)"PanelSignalOrdinal";
    }

    /// <summary>
    /// The largest group, with keys named after signal properties such as value limits, logging,
    /// variable names and counter reset. Three nested classes add global settings, the choices for
    /// invalid values and the choices for counter reset.
    /// </summary>
    public static class Properties
    {
        public static readonly Key Title = (Key)"Title";

        public static readonly Key TitleLocal = (Key)"TitleLocal";

        public static readonly Key TitleGlobal = (Key)"TitleGlobal";

        public static readonly Key SetDefault = (Key)"SetDefault";

        public static readonly Key SetRollback = (Key)"SetRollback";

        public static readonly Key StatusFlag = (Key)"StatusFlag";

        /// <summary>
        /// The literal keeps the field name's spelling exactly. Changing only one of the two makes
        /// the field name and the key string differ.
        /// </summary>
        public static readonly Key VarNameOvveride = (Key)"VarNameOvveride";

        public static readonly Key VarName = (Key)"VarName";

        public static readonly Key MeasureUnit = (Key)"MeasureUnit";

        public static readonly Key WhenInvalid = (Key)"WhenInvalid";

        public static readonly Key ResetCounter = (Key)"ResetCounter";

        public static readonly Key Resolution = (Key)"Resolution";

        /// <summary>
        /// ValueMin through ValueCheck form a run of Value-prefixed keys. They are plain labels,
        /// and no limit or check logic is attached to them here.
        /// </summary>
        public static readonly Key ValueMin = (Key)"ValueMin";

        public static readonly Key ValueMax = (Key)"ValueMax";

        public static readonly Key ValueDefault = (Key)"ValueDefault";

        public static readonly Key ValueOffset = (Key)"ValueOffset";

        public static readonly Key ValueCheck = (Key)"ValueCheck";

        public static readonly Key LogSet = (Key)"LogSet";

        public static readonly Key LogAvgTime = (Key)"LogAvgTime";

        public static readonly Key LogEventDelta = (Key)"LogEventDelta";

        public static readonly Key LogReportColumn = (Key)"LogReportColumn";

        public static readonly Key Advanced = (Key)"Advanced";

        public static readonly Key Basic = (Key)"Basic";

        public static readonly Key Local = (Key)"Local";

        public static readonly Key InitAll = (Key)"InitAll";

        public static readonly Key ScalingFactor = (Key)"ScalingFactor";

        /// <summary>
        /// Keys named after input and output ranges (suffixed V, mA and Perc), filter and pulse
        /// settings, point levels, fail values and communication status. The nested Bits class
        /// holds single-word status keys.
        /// </summary>
        public static class Global
        {
            public static readonly Key InputRangeMinV = (Key)"InputRangeMinV";

            public static readonly Key InputRangeMaxV = (Key)"InputRangeMaxV";

            public static readonly Key InputRangeMinmA = (Key)"InputRangeMinmA";

            public static readonly Key InputRangeMaxmA = (Key)"InputRangeMaxmA";

            public static readonly Key ProbeType = (Key)"ProbeType";

            public static readonly Key InputRangeMinPerc = (Key)"InputRangeMinPerc";

            public static readonly Key InputRangeMaxPerc = (Key)"InputRangeMaxPerc";

            public static readonly Key OutputRangeMinV = (Key)"OutputRangeMinV";

            public static readonly Key OutputRangeMaxV = (Key)"OutputRangeMaxV";

            public static readonly Key InputWorkMode = (Key)"InputWorkMode";

            public static readonly Key InputNormal = (Key)"InputNormal";

            public static readonly Key Filterlevel = (Key)"Filterlevel";

            public static readonly Key LongTime = (Key)"LongTime";

            public static readonly Key VeryLongTime = (Key)"VeryLongTime";

            public static readonly Key PulseWeight = (Key)"PulseWeight";

            public static readonly Key EnableGLight = (Key)"EnableGLight";

            public static readonly Key Sensitivity = (Key)"Sensitivity";

            public static readonly Key PulseNumber = (Key)"PulseNumber";

            public static readonly Key TimeWindow = (Key)"TimeWindow";

            public static readonly Key FilterMode = (Key)"FilterMode";

            public static readonly Key Direction = (Key)"Direction";

            public static readonly Key PointOff = (Key)"PointOff";

            /// <summary>
            /// PointOff and Point10 through Point90 differ only in the text of the literal. The
            /// numbers are characters in the key, not values any code here uses.
            /// </summary>
            public static readonly Key Point10 = (Key)"Point10";

            public static readonly Key Point30 = (Key)"Point30";

            public static readonly Key Point50 = (Key)"Point50";

            public static readonly Key Point70 = (Key)"Point70";

            public static readonly Key Point90 = (Key)"Point90";

            public static readonly Key Dimmer = (Key)"Dimmer";

            public static readonly Key Action = (Key)"Action";

            public static readonly Key LedColor = (Key)"LedColor";

            public static readonly Key SafeMode = (Key)"SafeMode";

            public static readonly Key FailValueV = (Key)"FailValueV";

            public static readonly Key ElectricMin = (Key)"ElectricMin";

            public static readonly Key ElectricMax = (Key)"ElectricMax";

            public static readonly Key StatusCommunicationError = (Key)"StatusCommunicationError";

            public static readonly Key StatusCommunicationOk = (Key)"StatusCommunicationOk";

            public static readonly Key LocalTimeout = (Key)"LocalTimeout";

            /// <summary>
            /// Nested two levels below Properties. Its literals, such as Hw and Short, are bare
            /// words with no Bits or Global prefix, so the string alone does not show which group
            /// they came from.
            /// </summary>
            public static class Bits
            {
                public static readonly Key OverLoad = (Key)"OverLoad";

                public static readonly Key Spike = (Key)"Spike";

                public static readonly Key Peak = (Key)"Peak";

                public static readonly Key Hw = (Key)"Hw";

                public static readonly Key OverTemp = (Key)"OverTemp";

                public static readonly Key Load = (Key)"Load";

                public static readonly Key Short = (Key)"Short";

                public static readonly Key HwDev = (Key)"HwDev";

                public static readonly Key Lamp = (Key)"Lamp";

                public static readonly Key Conflict = (Key)"Conflict";

                public static readonly Key NoReplay = (Key)"NoReplay";

                public static readonly Key NoReplayAll = (Key)"NoReplayAll";

                public static readonly Key BusLow = (Key)"BusLow";

                public static readonly Key BusShort = (Key)"BusShort";
            }
        }

        /// <summary>
        /// The Snn_ prefixes number the choices from 00 to 06 in declaration order, and Tooltip
        /// closes the group. The prefix is part of each literal, so S00_Default and
        /// CounterReset.S00_Disabled share only that prefix and are different strings.
        /// </summary>
        public static class IfInvalid
        {
            public static readonly Key S00_Default = (Key)"S00_Default";

            public static readonly Key S01_MinMax = (Key)"S01_MinMax";

            public static readonly Key S02_Min = (Key)"S02_Min";

            public static readonly Key S03_Max = (Key)"S03_Max";

            public static readonly Key S04_LastValid = (Key)"S04_LastValid";

            public static readonly Key S05_Zero = (Key)"S05_Zero";

            public static readonly Key S06_Null = (Key)"S06_Null";

            /// <summary>
            /// Same literal as CounterReset.Tooltip, so the two keys cannot be told apart by their
            /// string.
            /// </summary>
            public static readonly Key Tooltip = (Key)"Tooltip";
        }

        /// <summary>
        /// Laid out like IfInvalid: three numbered choices, S00 to S02, followed by a Tooltip key.
        /// </summary>
        public static class CounterReset
        {
            public static readonly Key S00_Disabled = (Key)"S00_Disabled";

            public static readonly Key S01_CounterResetAny = (Key)"S01_CounterResetAny";

            public static readonly Key S02_CounterReset0 = (Key)"S02_CounterReset0";

            public static readonly Key Tooltip = (Key)"Tooltip";
        }
    }

    /// <summary>
    /// Fifteen keys, from S00Valid to S14CounterDecreased. They are numbered in declaration order
    /// and, unlike IfInvalid and CounterReset, have no underscore after the number.
    /// </summary>
    public static class State
    {
        public static readonly Key S00Valid = (Key)"S00Valid";

        public static readonly Key S01LimitedOver = (Key)"S01LimitedOver";

        public static readonly Key S02LimitedUnder = (Key)"S02LimitedUnder";

        public static readonly Key S03ReplacedByDefault = (Key)"S03ReplacedByDefault";

        public static readonly Key S04ReplacedByMinMax = (Key)"S04ReplacedByMinMax";

        public static readonly Key S05ReplacedByMin = (Key)"S05ReplacedByMin";

        public static readonly Key S06ReplacedByMax = (Key)"S06ReplacedByMax";

        public static readonly Key S07ReplacedBylastValid = (Key)"S07ReplacedBylastValid";

        public static readonly Key S08ReplacedByZero = (Key)"S08ReplacedByZero";

        public static readonly Key S09ReplacedByLow = (Key)"S09ReplacedByLow";

        public static readonly Key S10ReplacedByHigh = (Key)"S10ReplacedByHigh";

        public static readonly Key S11Invalid = (Key)"S11Invalid";

        public static readonly Key S12WritePending = (Key)"S12WritePending";

        public static readonly Key S13WriteError = (Key)"S13WriteError";

        public static readonly Key S14CounterDecreased = (Key)"S14CounterDecreased";
    }

    /// <summary>
    /// Keys named after a signal's addresses, tag, default name and state list. LppAddressTooltip
    /// pairs with LppAddress.
    /// </summary>
    public static class Info
    {
        public static readonly Key LppAddress = (Key)"LppAddress";

        public static readonly Key LppAddressTooltip = (Key)"LppAddressTooltip";

        public static readonly Key StateList = (Key)"StateList";

        public static readonly Key SignalTag = (Key)"SignalTag";

        public static readonly Key DefaultName = (Key)"DefaultName";

        public static readonly Key SinAddress = (Key)"SinAddress";

        public static readonly Key ShortAddress = (Key)"ShortAddress";
    }
}
