// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static class Motor
        {
            public static class Parameters
            {
                public static class Control
                {
                    public static readonly Key StartUp = "StartUp";
                    public static readonly Key TopAction = "TopAction";
                    public static readonly Key TopAutomation = "TopAutomation";
                    public static readonly Key TopDelay = "TopDelay";
                }
            }

            public static class Status
            {
                public static class Control
                {
                    public static readonly Key CurrentInterval = "CurrentInterval";
                    public static readonly Key Delay = "Delay";
                    public static readonly Key SpHigh = "SpHigh";
                    public static readonly Key SpLow = "SpLow";
                }

                public static class Wind
                {
                    public static readonly Key Var = "Var";
                }
            }
        }
    }
}
