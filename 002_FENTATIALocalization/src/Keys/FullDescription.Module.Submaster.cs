/*
 * Declares the Key values of the Submaster group under FullDescription.Module, each built once
 * from a literal matching its field name; for example, DCTTCPIPMASTER carries the text
 * "DCTTCPIPMASTER".
 */
namespace FENTATIA.Localization.Keys;

public static partial class FullDescription
{
    public static partial class Module
    {
        public static class Submaster
        {
            public static readonly ResourceLoader.Keys.Key SH2MCG24 = "SH2MCG24";
            public static readonly ResourceLoader.Keys.Key SBP2MCG324 = "SBP2MCG324";
            public static readonly ResourceLoader.Keys.Key SH2DUG24 = "SH2DUG24";
            public static readonly ResourceLoader.Keys.Key SH2WBU230 = "SH2WBU230";
            /// <summary>
            /// SH2WBU230N is a separate value from SH2WBU230 above; the two differ only by the
            /// trailing N.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key SH2WBU230N = "SH2WBU230N";
            public static readonly ResourceLoader.Keys.Key DCTMASTERRS485A = "DCTMASTERRS485A";
            public static readonly ResourceLoader.Keys.Key DCTMASTERRS485B = "DCTMASTERRS485B";
            public static readonly ResourceLoader.Keys.Key DCTTCPIPMASTER = "DCTTCPIPMASTER";
        }

    }
}
