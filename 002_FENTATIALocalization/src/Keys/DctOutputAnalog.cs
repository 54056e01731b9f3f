// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class DctOutputAnalog
        {
            public static class LiveIcon
            {
                public static readonly Key Disabled = "Disabled";
                public static readonly Key ErrorInputNull = "ErrorInputNull";
                public static readonly Key ErrorWithoutInput = "ErrorWithoutInput";
                public static readonly Key ErrorWrite = "ErrorWrite";
                public static readonly Key Forced = "Forced";
                public static readonly Key Running = "Running";
                public static readonly Key TimerDisable = "TimerDisable";
            }
        }
    }
}
