// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static class TemperatureZone
        {
            public static class Action
            {
                public static readonly Key A03_HeatingSetPointSelection = "A03_HeatingSetPointSelection";
                public static readonly Key A04_HeatingSetS1 = "A04_HeatingSetS1";
                public static readonly Key A05_HeatingSetS2 = "A05_HeatingSetS2";
                public static readonly Key A06_HeatingSetS3 = "A06_HeatingSetS3";
                public static readonly Key A07_HeatingAddOffset = "A07_HeatingAddOffset";
                public static readonly Key A08_HeatingFanSpeedMode = "A08_HeatingFanSpeedMode";
                public static readonly Key A18_CoolingSetPointSelection = "A18_CoolingSetPointSelection";
                public static readonly Key A19_CoolingSetS1 = "A19_CoolingSetS1";
                public static readonly Key A20_CoolingSetS2 = "A20_CoolingSetS2";
                public static readonly Key A21_CoolingSetS3 = "A21_CoolingSetS3";
                public static readonly Key A22_CoolingAddOffset = "A22_CoolingAddOffset";
                public static readonly Key A23_CoolingFanSpeedMode = "A23_CoolingFanSpeedMode";
            }

            public static class Parameters
            {
                public static readonly Key ActionDisable = "ActionDisable";
            }
        }
    }
}
