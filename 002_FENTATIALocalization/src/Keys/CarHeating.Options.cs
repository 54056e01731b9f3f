// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class CarHeating
        {
            /// <summary>
            /// Unlike the partial classes of AnalogOutput10V, the classes nested in CarHeating are
            /// not partial, so a second declaration of CarHeating.Action or any sibling in another
            /// file would not compile; new keys for them go here. Action.ForceOff and
            /// Action.ForceOn share their literals with the Flag keys of the same names but are
            /// separate fields.
            /// </summary>
            public static class Action
            {
                public static readonly Key Comparator = "Comparator";
                public static readonly Key Disable = "Disable";
                public static readonly Key ForceOff = "ForceOff";
                public static readonly Key ForceOn = "ForceOn";
                public static readonly Key ManualOn = "ManualOn";
            }

            public static class DefaultNames
            {
                /// <summary>
                /// DefaultNames has its own Description and Name, plus three nested classes that
                /// repeat the same pair. So DefaultNames.Name and
                /// DefaultNames.FnCarHeatingMain.Name are different fields with equal literals,
                /// told apart only by their path.
                /// </summary>
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                public static class FnCarHeatingCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCarHeatingMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCarHeatingState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }

            public static class Flag
            {
                public static readonly Key Algorithm = "Algorithm";
                public static readonly Key AlgorithmEnable = "AlgorithmEnable";
                public static readonly Key AlgorithmTimer = "AlgorithmTimer";
                public static readonly Key ComparatorDisable = "ComparatorDisable";
                public static readonly Key ComparatorPath = "ComparatorPath";
                public static readonly Key ComparatorTimer = "ComparatorTimer";
                public static readonly Key ForceOff = "ForceOff";
                public static readonly Key ForceOn = "ForceOn";
                public static readonly Key Manual = "Manual";
                public static readonly Key ManualTimer = "ManualTimer";
                public static readonly Key On = "On";
            }

            public static class LiveIcon
            {
                /// <summary>
                /// LiveIcon.Off sits beside three nested icon groups. Inside LiveIcon the simple
                /// name Comparator binds to LiveIcon.Comparator, not to the Function.Comparator
                /// class, so code placed here that needs the latter must name it in full.
                /// </summary>
                public static readonly Key Off = "Off";

                public static class Algorithm
                {
                    /// <summary>
                    /// Algorithm and Comparator each carry four icon keys (Off, OffDis, On and
                    /// OnDis), while Manual below carries only Off and On.
                    /// </summary>
                    public static readonly Key Off = "Off";
                    public static readonly Key OffDis = "OffDis";
                    public static readonly Key On = "On";
                    public static readonly Key OnDis = "OnDis";
                }

                public static class Comparator
                {
                    public static readonly Key Off = "Off";
                    public static readonly Key OffDis = "OffDis";
                    public static readonly Key On = "On";
                    public static readonly Key OnDis = "OnDis";
                }

                public static class Manual
                {
                    public static readonly Key Off = "Off";
                    public static readonly Key On = "On";
                }
            }

            public static class Options
            {
                /// <summary>
                /// Options pairs numbered keys, AdvanceTime1 with AdvanceTime2 and Temperature1
                /// with Temperature2. It also holds three timer keys whose literals recur in
                /// Status.
                /// </summary>
                public static readonly Key AdvanceTime1 = "AdvanceTime1";
                public static readonly Key AdvanceTime2 = "AdvanceTime2";
                public static readonly Key Temperature1 = "Temperature1";
                public static readonly Key Temperature2 = "Temperature2";
                public static readonly Key TemperatureFailState = "TemperatureFailState";
                public static readonly Key TimerComparator = "TimerComparator";
                public static readonly Key TimerDisable = "TimerDisable";
                public static readonly Key TimerManual = "TimerManual";
            }

            public static class State
            {
                public static readonly Key Disabled = "Disabled";
                public static readonly Key Forced = "Forced";
                public static readonly Key Off = "Off";
                public static readonly Key On = "On";
            }

            public static class Status
            {
                /// <summary>
                /// Status repeats TimerComparator, TimerDisable and TimerManual from Options as
                /// separate fields. It adds AdvanceTimeAlgorithm, NextReadyTime and Temperature.
                /// </summary>
                public static readonly Key AdvanceTimeAlgorithm = "AdvanceTimeAlgorithm";
                public static readonly Key NextReadyTime = "NextReadyTime";
                public static readonly Key Temperature = "Temperature";
                public static readonly Key TimerComparator = "TimerComparator";
                public static readonly Key TimerDisable = "TimerDisable";
                public static readonly Key TimerManual = "TimerManual";
            }
        }
    }
}
