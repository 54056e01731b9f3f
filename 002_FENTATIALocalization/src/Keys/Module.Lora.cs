// Keys of the LoRa signal and module options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Module
    {
        public static class Lora
        {
            public static readonly Key VarKey = "VarKey";
            // The LoRa node and master options (UwpA, UwpM) their panels show.
            public static readonly Key UcsName = "UcsName";
            public static readonly Key DevEui = "DevEui";
            public static readonly Key AppEui = "AppEui";
            public static readonly Key DevAddr = "DevAddr";
            public static readonly Key AppKey = "AppKey";
            public static readonly Key AppSKey = "AppSKey";
            public static readonly Key NwkSKey = "NwkSKey";
            public static readonly Key Context = "Context";
            public static readonly Key DataRate = "DataRate";
            public static readonly Key TimeInterval = "TimeInterval";
            public static readonly Key JoinType = "JoinType";
            public static readonly Key Region = "Region";
            public static readonly Key Frequency = "Frequency";
        }
    }
}
