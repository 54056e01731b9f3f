// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class TemperatureSystem
        {
            /// <summary>
            /// The A01_ to A06_ prefixes keep the six actions in their numbered order when the key
            /// strings are sorted ordinally. Without the prefixes, Automatic would sort before Mid,
            /// Summer and Winter, and the DisableOn and DisableOff pair would move to the front.
            /// </summary>
            public static class Action
            {
                public static readonly Key A01_Winter = "A01_Winter";
                public static readonly Key A02_Summer = "A02_Summer";
                public static readonly Key A03_Mid = "A03_Mid";
                public static readonly Key A04_Automatic = "A04_Automatic";
                public static readonly Key A05_DisableOn = "A05_DisableOn";
                public static readonly Key A06_DisableOff = "A06_DisableOff";
            }

            /// <summary>
            /// Its Mid, Summer and Winter strings are the same as those in State, and Off is the
            /// same as PumpState.Off. Only the enclosing class tells these keys apart, so a lookup
            /// by the string alone would treat each pair as one key.
            /// </summary>
            public static class AlgorithmState
            {
                public static readonly Key Mid = "Mid";
                public static readonly Key Off = "Off";
                public static readonly Key Summer = "Summer";
                public static readonly Key Winter = "Winter";
            }

            public static class AndOr
            {
                public static readonly Key And = "And";
                public static readonly Key Or = "Or";
            }

            public static partial class DefaultNames
            {
                /// <summary>
                /// Because the class is declared partial like TemperatureSystem, its keys can be
                /// split across several declarations, which the compiler merges into one class.
                /// </summary>
                public static readonly Key Name = "Name";
            }

            /// <summary>
            /// Holds 14 keys: DisableAutomation, TimerDisableLive, and for each of the three
            /// seasons a plain key plus its Algorithm, Forced and Rtc variants (3 × 4 = 12).
            /// </summary>
            public static class LiveIcon
            {
                public static readonly Key DisableAutomation = "DisableAutomation";
                public static readonly Key SeasonMid = "SeasonMid";
                public static readonly Key SeasonMidAlgorithm = "SeasonMidAlgorithm";
                public static readonly Key SeasonMidForced = "SeasonMidForced";
                public static readonly Key SeasonMidRtc = "SeasonMidRtc";
                public static readonly Key SeasonSummer = "SeasonSummer";
                public static readonly Key SeasonSummerAlgorithm = "SeasonSummerAlgorithm";
                public static readonly Key SeasonSummerForced = "SeasonSummerForced";
                public static readonly Key SeasonSummerRtc = "SeasonSummerRtc";
                public static readonly Key SeasonWinter = "SeasonWinter";
                public static readonly Key SeasonWinterAlgorithm = "SeasonWinterAlgorithm";
                public static readonly Key SeasonWinterForced = "SeasonWinterForced";
                public static readonly Key SeasonWinterRtc = "SeasonWinterRtc";
                /// <summary>
                /// The string is the same as Status.TimerDisableLive; only the enclosing class
                /// separates the two keys.
                /// </summary>
                public static readonly Key TimerDisableLive = "TimerDisableLive";
            }

            public static class Options
            {
                /// <summary>
                /// The string Algorithm here is shared with SeasonSource.Algorithm, and it also
                /// names the nested Parameters.Algorithm class. SeasonRtc follows the same pattern
                /// with Parameters.SeasonRtc. Code reaches each of these by a different class path.
                /// </summary>
                public static readonly Key Algorithm = "Algorithm";
                public static readonly Key AlgorithmStatus = "AlgorithmStatus";
                public static readonly Key PumpCooling = "PumpCooling";
                public static readonly Key PumpCoolingStatus = "PumpCoolingStatus";
                public static readonly Key PumpHeating = "PumpHeating";
                public static readonly Key PumpHeatingStatus = "PumpHeatingStatus";
                public static readonly Key RtcAndOrAlgorithm = "RtcAndOrAlgorithm";
                public static readonly Key SeasonRtc = "SeasonRtc";
                public static readonly Key TimerDisable = "TimerDisable";
            }

            public static class Parameters
            {
                /// <summary>
                /// Parameters holds three nested groups, Algorithm, Pump and SeasonRtc, each with
                /// the keys for one set of parameters. In this group SampleLong pairs with
                /// SampleShort, and SpSummer pairs with SpWinter.
                /// </summary>
                public static class Algorithm
                {
                    public static readonly Key Command = "Command";
                    public static readonly Key DmdTime = "DmdTime";
                    public static readonly Key SampleLong = "SampleLong";
                    public static readonly Key SampleShort = "SampleShort";
                    public static readonly Key SpSummer = "SpSummer";
                    public static readonly Key SpWinter = "SpWinter";
                }

                public static class Pump
                {
                    public static readonly Key DelayPump = "DelayPump";
                    public static readonly Key DelayValve = "DelayValve";
                }

                public static class SeasonRtc
                {
                    /// <summary>
                    /// These eight keys give a start and an end, each as a day and a month, for
                    /// summer and for winter. The fields are listed alphabetically, so each
                    /// season's end comes before its start.
                    /// </summary>
                    public static readonly Key SummerEndDay = "SummerEndDay";
                    public static readonly Key SummerEndMonth = "SummerEndMonth";
                    public static readonly Key SummerStartDay = "SummerStartDay";
                    public static readonly Key SummerStartMonth = "SummerStartMonth";
                    public static readonly Key WinterEndDay = "WinterEndDay";
                    public static readonly Key WinterEndMonth = "WinterEndMonth";
                    public static readonly Key WinterStartDay = "WinterStartDay";
                    public static readonly Key WinterStartMonth = "WinterStartMonth";
                }
            }

            public static class PumpState
            {
                /// <summary>
                /// DelayPump and DelayValve repeat the strings of Parameters.Pump, and Off repeats
                /// AlgorithmState.Off. Only the class path separates them.
                /// </summary>
                public static readonly Key DelayPump = "DelayPump";
                public static readonly Key DelayValve = "DelayValve";
                public static readonly Key Off = "Off";
                public static readonly Key On = "On";
            }

            public static class SeasonSource
            {
                /// <summary>
                /// This class keys three season sources. LiveIcon's variants use Rtc where this
                /// class uses Calendar, so the two sets share the Algorithm and Forced strings but
                /// not that one.
                /// </summary>
                public static readonly Key Algorithm = "Algorithm";
                public static readonly Key Calendar = "Calendar";
                public static readonly Key Forced = "Forced";
            }

            public static class State
            {
                public static readonly Key Mid = "Mid";
                public static readonly Key Summer = "Summer";
                public static readonly Key Winter = "Winter";
            }

            public static class Status
            {
                /// <summary>
                /// DelayPumpLive and DelayValveLive add a Live suffix to the Parameters.Pump names,
                /// so these strings stay distinct from the parameter keys, unlike the repeats in
                /// PumpState.
                /// </summary>
                public static readonly Key DelayPumpLive = "DelayPumpLive";
                public static readonly Key DelayValveLive = "DelayValveLive";
                public static readonly Key DmDLong = "DmDLong";
                public static readonly Key DmdShort = "DmdShort";
                public static readonly Key TimerDisableLive = "TimerDisableLive";
                public static readonly Key Tout = "Tout";
            }
        }
    }
}
