/*
 * Declares a fixed set of named Key values grouped under FullDescription.Module.Dct, each created
 * once from a string literal identical to the field's name. The outer FullDescription and Module
 * classes are partial, so this file contributes only the Dct class to them, while sibling classes
 * such as Dupline and Smart are declared alongside it. Callers reach a value by its qualified
 * path, for example FullDescription.Module.Dct.EM24, and get a Key built from the text "EM24".
 */
namespace FENTATIA.Localization.Keys;

public static partial class FullDescription
{
    public static partial class Module
    {
        /// <summary>
        /// Dct is not partial, so all of its members sit in this one class body; declaring a second
        /// Dct inside Module elsewhere would be a compile error rather than a merge.
        /// </summary>
        public static class Dct
        {
            /// <summary>
            /// Assigning a string literal to a Key field compiles only because Key accepts an
            /// implicit conversion from string. The fields are static readonly, so the type
            /// initializer sets them once before any of them is read, and nothing can reassign them
            /// afterwards.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key CPA050 = "CPA050";
            public static readonly ResourceLoader.Keys.Key CPA300 = "CPA300";
            public static readonly ResourceLoader.Keys.Key CPA300V = "CPA300V";
            /// <summary>
            /// The literal copies the identifier exactly, lowercase letters included: CPTDINxBX
            /// yields the nine-character text "CPTDINxBX", not an uppercased form. When adding
            /// entries, keep the field name and the literal in step so the name seen in code
            /// matches the value it carries.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key CPTDINxBX = "CPTDINxBX";
            public static readonly ResourceLoader.Keys.Key CPTDINxAX = "CPTDINxAX";
            public static readonly ResourceLoader.Keys.Key EM111 = "EM111";
            public static readonly ResourceLoader.Keys.Key EM112 = "EM112";
            public static readonly ResourceLoader.Keys.Key EM12 = "EM12";
            public static readonly ResourceLoader.Keys.Key EM210 = "EM210";
            public static readonly ResourceLoader.Keys.Key EM2172D = "EM2172D";
            public static readonly ResourceLoader.Keys.Key EM2172R = "EM2172R";
            public static readonly ResourceLoader.Keys.Key EM2172V = "EM2172V";
            public static readonly ResourceLoader.Keys.Key EM23 = "EM23";
            public static readonly ResourceLoader.Keys.Key EM24 = "EM24";
            public static readonly ResourceLoader.Keys.Key EM24xE1 = "EM24xE1";
            /// <summary>
            /// These are readonly fields rather than const, so code in other assemblies reads the
            /// current value at run time. Editing a literal here changes what those callers see
            /// once this assembly is rebuilt, without recompiling them.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key EM270fwB0 = "EM270fwB0";
            public static readonly ResourceLoader.Keys.Key EM270fwB4 = "EM270fwB4";
            public static readonly ResourceLoader.Keys.Key EM270WfwC0 = "EM270WfwC0";
            public static readonly ResourceLoader.Keys.Key EM271fwD0 = "EM271fwD0";
            public static readonly ResourceLoader.Keys.Key EM271fwD2 = "EM271fwD2";
            public static readonly ResourceLoader.Keys.Key EM280fwE0 = "EM280fwE0";
            public static readonly ResourceLoader.Keys.Key EM280fwE3 = "EM280fwE3";
            public static readonly ResourceLoader.Keys.Key EM26 = "EM26";
            public static readonly ResourceLoader.Keys.Key EM50 = "EM50";
            public static readonly ResourceLoader.Keys.Key EM530 = "EM530";
            public static readonly ResourceLoader.Keys.Key EM540 = "EM540";
            public static readonly ResourceLoader.Keys.Key EM630 = "EM630";
            public static readonly ResourceLoader.Keys.Key EM640 = "EM640";
            public static readonly ResourceLoader.Keys.Key EM330 = "EM330";
            public static readonly ResourceLoader.Keys.Key EM330xSFA = "EM330xSFA";
            public static readonly ResourceLoader.Keys.Key EM340 = "EM340";
            public static readonly ResourceLoader.Keys.Key EM340xSFA = "EM340xSFA";
            public static readonly ResourceLoader.Keys.Key EM511 = "EM511";
            public static readonly ResourceLoader.Keys.Key EM580 = "EM580";
            public static readonly ResourceLoader.Keys.Key ET112 = "ET112";
            public static readonly ResourceLoader.Keys.Key ET330 = "ET330";
            public static readonly ResourceLoader.Keys.Key ET340 = "ET340";
            public static readonly ResourceLoader.Keys.Key ET340xSFA = "ET340xSFA";
            public static readonly ResourceLoader.Keys.Key WM3 = "WM3";
            public static readonly ResourceLoader.Keys.Key WM4 = "WM4";
            public static readonly ResourceLoader.Keys.Key WM5 = "WM5";
            public static readonly ResourceLoader.Keys.Key WM14 = "WM14";
            public static readonly ResourceLoader.Keys.Key WM14xAX = "WM14xAX";
            public static readonly ResourceLoader.Keys.Key WM15 = "WM15";
            public static readonly ResourceLoader.Keys.Key WM20xRTU = "WM20xRTU";
            public static readonly ResourceLoader.Keys.Key WM20xTCP = "WM20xTCP";
            public static readonly ResourceLoader.Keys.Key WM30xRTU = "WM30xRTU";
            public static readonly ResourceLoader.Keys.Key WM30xTCP = "WM30xTCP";
            public static readonly ResourceLoader.Keys.Key WM40xRTU = "WM40xRTU";
            public static readonly ResourceLoader.Keys.Key WM40xTCP = "WM40xTCP";
            public static readonly ResourceLoader.Keys.Key WM50xRTU = "WM50xRTU";
            public static readonly ResourceLoader.Keys.Key WM50xTCP = "WM50xTCP";
            /// <summary>
            /// A field name must be a valid C# identifier, but the literal has no such limit. If a
            /// new value contains a character an identifier cannot hold, such as a hyphen, the
            /// field name and the literal have to differ.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key VMUEAV00 = "VMUEAV00";
            public static readonly ResourceLoader.Keys.Key VMUEAV10 = "VMUEAV10";
            public static readonly ResourceLoader.Keys.Key VMUMC = "VMUMC";
            public static readonly ResourceLoader.Keys.Key SHOWEAGPS = "SHOWEAGPS";
            public static readonly ResourceLoader.Keys.Key PM800 = "PM800";
            public static readonly ResourceLoader.Keys.Key NEMO96HD = "NEMO96HD";
            public static readonly ResourceLoader.Keys.Key ET300 = "ET300";
            public static readonly ResourceLoader.Keys.Key DCM1 = "DCM1";
            public static readonly ResourceLoader.Keys.Key DCM2 = "DCM2";
            public static readonly ResourceLoader.Keys.Key DCT1 = "DCT1";
            public static readonly ResourceLoader.Keys.Key EM511xSFA = "EM511xSFA";
            public static readonly ResourceLoader.Keys.Key EMS10 = "EMS10";
        }
    }
}
