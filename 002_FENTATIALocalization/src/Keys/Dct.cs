/*
 * Holds localization keys for Live and Device texts, each a static readonly Key built from a
 * string equal to its field name.
 */
using System.Xml.Schema;
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

public static class Dct
{
    public static class Live
    {
        public static readonly Key Status = "Status";
    }

    public static class Device
    {
        public static readonly Key DriverReferences = "DriverReferences";
        public static readonly Key Timings = "Timings";
        public static readonly Key FrameRules = "FrameRules";
    }
}
