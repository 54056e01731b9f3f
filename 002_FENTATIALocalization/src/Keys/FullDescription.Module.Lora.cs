/*
 * Declares three Key values under FullDescription.Module.Lora, each initialized from a string
 * literal equal to its field name.
 */
namespace FENTATIA.Localization.Keys;

public static partial class FullDescription
{
    public static partial class Module
    {
        public static class Lora
        {
            public static readonly ResourceLoader.Keys.Key UWPMM1UL1X = "UWPMM1UL1X";
            public static readonly ResourceLoader.Keys.Key UWPMM1UL2X = "UWPMM1UL2X";
            public static readonly ResourceLoader.Keys.Key UWPA = "UWPA";
        }

    }
}
