/*
 * Holds a three-part version number, with each part stored as a byte and printed back as
 * "Major.Minor.Build".
 */
using System;

namespace FENTATIA.Common
{
    public class RevisionInfo
    {
        public RevisionInfo()
        {
            Major = Minor = Build = 0;
        }
        public RevisionInfo(string revision)
        {
            string[] substring = revision.Split('.');
            // Only exactly three parts are read, so "1.2" leaves 0.0.0. A part such as "300" or
            // "x" throws from Convert.ToByte.
            if (substring.Length == 3)
            {
                Major = Convert.ToByte(substring[0]);
                Minor = Convert.ToByte(substring[1]);
                Build = Convert.ToByte(substring[2]);
            }
        }
        public Byte Major { get; set; }
        public Byte Minor { get; set; }
        public Byte Build { get; set; }

        public override string ToString()
        {
            return $"{Major}.{Minor}.{Build}";
        }
    }
}
