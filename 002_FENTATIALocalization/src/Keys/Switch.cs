// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Switch
        {
            public static class Status
            {
                public static readonly Key OffAuto = "OffAuto";
            }

            public static partial class Parameters
            {
                public static readonly Key TitleOff = "TitleOff";
                public static readonly Key TitleOn = "TitleOn";
            }
        }
    }
}
