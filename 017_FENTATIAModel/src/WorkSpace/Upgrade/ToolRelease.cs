/*
 * Parses a dotted version string into numeric parts that ToolReleaseHelper compares field by
 * field. With fewer than five parts, Valid stays false and every number stays 0. The fifth part
 * selects the layout: if it contains M or R it is a modifier followed by date and time parts;
 * otherwise it is the date part.
 */
namespace FENTATIA.Model.WorkSpace.Upgrade
{
    public class ToolRelease
    {

        public ToolRelease(string ver)
        {

            FullTxt = ver;

            // RemoveEmptyEntries drops empty parts, so 6..2 yields two parts.
            var v = ver.Split(new[] { "." }, System.StringSplitOptions.RemoveEmptyEntries);
            bool mr = false;

            if (v.Length >= 5)
            {
                Major = System.Convert.ToInt32(v[0]);
                Minor = System.Convert.ToInt32(v[1]);
                Update = System.Convert.ToInt32(v[2]);
                Target = System.Convert.ToInt32(v[3]);

                RC = 0;
                MS = 0;

                // For 6.2.4.300.M8.113.0921: MS is 8, ValDate 113, ValTime 921 (the leading zero
                // is lost), DateTxt (113.0921) and MainTxt 6.2.4.300.M8. This layout needs seven
                // parts, because v[5] and v[6] are read.
                if ((v[4].IndexOf("M") >= 0) || (v[4].IndexOf("R") >= 0))
                {
                    ValDate = System.Convert.ToInt32(v[5]);
                    ValTime = System.Convert.ToInt32(v[6]);

                    DateTxt = "(" + v[5] + "." + v[6] + ")";

                    if (v[4].IndexOf("M") >= 0)
                    {
                        MS = System.Convert.ToInt32(v[4].Substring(1));
                        mr = true;
                    }
                    if (v[4].IndexOf("R") >= 0)
                    {
                        // The R value skips two characters and the M value one; a part containing
                        // both letters sets both.
                        RC = System.Convert.ToInt32(v[4].Substring(2));
                        mr = true;
                    }
                }
                else
                {
                    // For 6.2.4.300.113.0921: ValDate 113, ValTime 921, MainTxt 6.2.4.300.
                    // Non-numeric parts make Convert.ToInt32 throw FormatException.
                    ValDate = System.Convert.ToInt32(v[4]);
                    ValTime = System.Convert.ToInt32(v[5]);

                    DateTxt = "(" + v[4] + "." + v[5] + ")";
                }

                if (mr)
                {
                    MainTxt = v[0] + "." + v[1] + "." + v[2] + "." + v[3] + "." + v[4];
                }
                else
                {
                    MainTxt = v[0] + "." + v[1] + "." + v[2] + "." + v[3];
                }

                Valid = true;
            }
        }

        // full ver: EG: 6.2.4.300.M8.113.0921
        public string FullTxt { get; internal set; }

        // main ver: EG: 6.2.4.300.M8
        public string MainTxt { get; internal set; }

        // data ver: EG: (113.0921)
        public string DateTxt { get; internal set; }

        // main ver elems
        public int Major { get; internal set; }      // MainVersionMajor
        public int Minor { get; internal set; }      // MainVersionMinor
        public int Update { get; internal set; }       // versionUpd
        public int Target { get; internal set; }       // versionInstall

        // date ver elems
        public int ValDate { get; internal set; }      // versionDateDay
        public int ValTime { get; internal set; }      // versionDateTime

        // main ver ms/rc    
        public int RC { get; internal set; }        // VersionRcModif
        public int MS { get; internal set; }       // VersionMinorModif

        public bool Valid { get; internal set; } = false;

    }
}
