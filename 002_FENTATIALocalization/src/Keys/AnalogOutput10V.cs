// Keys of the 0-10 V analog output function (010 AnalogOutput10VEnum, and its options); each field's
// key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class AnalogOutput10V
        {
            public static partial class Action
            {
                /// <summary>
                /// Inside AnalogOutput10V the simple name Action binds to this nested class before
                /// any imported type of the same name, so code added here that needs another Action
                /// type has to qualify it. Each of the seven keys is a separate static field,
                /// created once when the class is first initialized.
                /// </summary>
                public static readonly Key SetActivateForce = "SetActivateForce";
                public static readonly Key SetForce = "SetForce";
                public static readonly Key ForceWithTimeoutToggle = "ForceWithTimeoutToggle";
                public static readonly Key DisableOn = "DisableOn";
                public static readonly Key DisableOff = "DisableOff";
                public static readonly Key DisableWithTimeoutToggle = "DisableWithTimeoutToggle";
                public static readonly Key PeriodicUpdateToggle = "PeriodicUpdateToggle";
            }

            public static partial class State
            {
                /// <summary>
                /// The three state keys use some of the same words as the Flag keys below, such as
                /// Running and IsRunning, but their literals differ, so a state and a flag never
                /// share a key.
                /// </summary>
                public static readonly Key Running = "Running";
                public static readonly Key Forced = "Forced";
                public static readonly Key Disabled = "Disabled";
            }

            public static partial class Flag
            {
                /// <summary>
                /// Flag holds nine keys: the three Is flags, then the timer, write and input
                /// conditions. OutOfRangeOver and OutOfRangeUnder are two separate keys, not one
                /// key with a direction.
                /// </summary>
                public static readonly Key IsRunning = "IsRunning";
                public static readonly Key IsForced = "IsForced";
                public static readonly Key IsDisabled = "IsDisabled";
                public static readonly Key TimerIsDisabled = "TimerIsDisabled";
                public static readonly Key WriteError = "WriteError";
                public static readonly Key InputNull = "InputNull";
                public static readonly Key OutOfRangeOver = "OutOfRangeOver";
                public static readonly Key OutOfRangeUnder = "OutOfRangeUnder";
                public static readonly Key InputNotValid = "InputNotValid";
            }

            public static partial class DisableMode
            {
                /// <summary>
                /// The Val prefix numbers the three modes 0 to 2 and is part of the literal as well
                /// as the field name, so renumbering a mode also changes the key it is looked up
                /// by.
                /// </summary>
                public static readonly Key Val0_DisableInput = "Val0_DisableInput";
                public static readonly Key Val1_DisableCalendar = "Val1_DisableCalendar";
                public static readonly Key Val2_DisableInputCalendar = "Val2_DisableInputCalendar";
            }

            public static partial class Parameters
            {
                /// <summary>
                /// Parameters and Status both declare TimerDisable and TimerRefresh. These are
                /// separate fields with equal literals, told apart only by the class they are
                /// reached through.
                /// </summary>
                public static readonly Key Settings = "Settings";
                public static readonly Key DisableMode = "DisableMode";
                public static readonly Key InputMode = "InputMode";
                public static readonly Key LabelUnit = "LabelUnit";
                public static readonly Key Resolution = "Resolution";
                public static readonly Key InputMin = "InputMin";
                public static readonly Key InputMax = "InputMax";
                public static readonly Key DefaultForce = "DefaultForce";
                public static readonly Key DefaultInput = "DefaultInput";
                public static readonly Key TimerDisable = "TimerDisable";
                public static readonly Key TimerRefresh = "TimerRefresh";
                public static readonly Key TimerWaitForWrite = "TimerWaitForWrite";
            }

            public static partial class Status
            {
                public static readonly Key ValueOutput = "ValueOutput";
                public static readonly Key ValueInput = "ValueInput";
                public static readonly Key ValueForce = "ValueForce";
                public static readonly Key ValueDisable = "ValueDisable";
                public static readonly Key TimerDisable = "TimerDisable";
                public static readonly Key TimerRefresh = "TimerRefresh";
            }
        }
    }
}
