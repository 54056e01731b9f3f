// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static class SmartLight
        {
            public static class Module
            {
                public static class Dali
                {
                    public static readonly Key AdjRate = "AdjRate";
                    public static readonly Key AdjTime = "AdjTime";
                    public static readonly Key DaliMax = "DaliMax";
                    public static readonly Key DaliMin = "DaliMin";
                    public static readonly Key TcMax = "TcMax";
                    public static readonly Key TcMin = "TcMin";
                }

                public static class Dimmer
                {
                    public static readonly Key LevelMax = "LevelMax";
                    public static readonly Key LevelMin = "LevelMin";
                    public static readonly Key ProtectionHw = "ProtectionHw";
                    public static readonly Key ProtectionSw = "ProtectionSw";
                    public static readonly Key RampTime = "RampTime";
                    public static readonly Key SoftStart = "SoftStart";
                    public static readonly Key SoftStop = "SoftStop";

                    public static class FailState
                    {
                        public static readonly Key Timeout = "Timeout";
                        public static readonly Key Title = "Title";
                    }

                    public static class LoadMode
                    {
                        public static readonly Key Title = "Title";
                    }

                    public static class LoadType
                    {
                        public static readonly Key Title = "Title";
                    }
                }
            }
        }
    }
}
