// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class DctOutputDigital
        {
            /// <summary>
            /// The classes nested in DctOutputDigital are not partial, so these keys cannot be
            /// extended from another file. The A01 to A11 prefix orders the eleven actions and is
            /// part of each literal, so renumbering an action changes its key.
            /// </summary>
            public static class Action
            {
                public static readonly Key A01_SetForceOn = "A01_SetForceOn";
                public static readonly Key A02_SetForce = "A02_SetForce";
                public static readonly Key A03_ForceOn = "A03_ForceOn";
                public static readonly Key A04_ForceOff = "A04_ForceOff";
                public static readonly Key A05_ForceOnOff = "A05_ForceOnOff";
                public static readonly Key A06_DisableOn = "A06_DisableOn";
                public static readonly Key A07_DisableOnTimeout = "A07_DisableOnTimeout";
                public static readonly Key A08_DisableOff = "A08_DisableOff";
                public static readonly Key A09_DisableOnOff = "A09_DisableOnOff";
                public static readonly Key A10_DisableOnOffTimeout = "A10_DisableOnOffTimeout";
                public static readonly Key A11_Refresh = "A11_Refresh";
            }

            public static class Parameters
            {
                /// <summary>
                /// Parameters holds six flat keys and two nested groups. DisableMode holds a Name
                /// key beside its three values Val0 to Val2; those three share their literals with
                /// AnalogOutput10V.DisableMode but are separate fields.
                /// </summary>
                public static readonly Key DefaultForce = "DefaultForce";
                public static readonly Key DefaultInput = "DefaultInput";
                public static readonly Key Labels = "Labels";
                public static readonly Key TimerDisable = "TimerDisable";
                public static readonly Key TimerRefresh = "TimerRefresh";
                public static readonly Key TimerWaitForWrite = "TimerWaitForWrite";

                public static class DisableMode
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Val0_DisableInput = "Val0_DisableInput";
                    public static readonly Key Val1_DisableCalendar = "Val1_DisableCalendar";
                    public static readonly Key Val2_DisableInputCalendar = "Val2_DisableInputCalendar";
                }

                public static class SignalModeInput
                {
                    /// <summary>
                    /// SignalModeInput holds a Title key beside the And and Or keys; all three are
                    /// plain static fields like the rest.
                    /// </summary>
                    public static readonly Key And = "And";
                    public static readonly Key Or = "Or";
                    public static readonly Key Title = "Title";
                }
            }

            public static class State
            {
                /// <summary>
                /// Three states numbered S01 to S03, with the same literals as
                /// DctOutputMultistate.State and DctOutputAnalog.State.
                /// </summary>
                public static readonly Key S01_Running = "S01_Running";
                public static readonly Key S02_Disabled = "S02_Disabled";
                public static readonly Key S03_Forced = "S03_Forced";
            }
        }
    }
}
