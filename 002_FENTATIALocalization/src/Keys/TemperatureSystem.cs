// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static class TemperatureSystem
        {
            public static class Parameters
            {
                public static class SeasonRtc
                {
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
        }
    }
}
