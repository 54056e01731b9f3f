/*
 * Sorts strings so that digit runs compare by numeric value and other characters compare
 * case-insensitively, putting "Item2" before "item10". Compare walks both strings with one index
 * each, and the string that runs out first sorts first.
 */
using System.Collections.Generic;

namespace FENTATIA.Comparers
{
    public sealed class NaturalStringComparer : IComparer<string>
    {
        public static readonly NaturalStringComparer Default = new NaturalStringComparer();

        /// <summary>
        /// Both arguments must be non-null; runs that differ only in leading zeros compare equal,
        /// so "a02" against "a2" returns 0.
        /// </summary>
        public int Compare(string x, string y)
        {            
            int ix = 0;
            int iy = 0;

            while (true)
            {
                if (ix == x.Length)
                {
                    return (iy == y.Length) ? 0 : -1;
                }
                if (iy == y.Length)
                    return 1;

                char cx = x[ix];
                char cy = y[iy];

                if (char.IsDigit(cx) && char.IsDigit(cy))
                {
                    // skip over leading zeros
                    while (ix < x.Length && x[ix] == '0')
                        ix++;
                    while (iy < y.Length && y[iy] == '0')
                        iy++;

                    int nx = ix;
                    int ny = iy;
                    while (nx < x.Length && char.IsDigit(x[nx]))
                        nx++;
                    while (ny < y.Length && char.IsDigit(y[ny]))
                        ny++;

                    int lenx = nx - ix;
                    int leny = ny - iy;
                    // With leading zeros skipped, the longer run is the bigger number: "007"
                    // against "12" leaves runs of lengths 1 and 2, so x sorts first.
                    if (lenx != leny)
                        return lenx - leny;

                    // For runs of equal length the first differing digit decides; no number is
                    // parsed, so long runs cannot overflow.
                    while (ix < nx)
                    {
                        if (x[ix] != y[iy])
                            return x[ix] - y[iy];
                        ix++;
                        iy++;
                    }
                }
                else
                {
                    int cxy = char.ToUpperInvariant(cx).CompareTo(char.ToUpperInvariant(cy));
                    if (cxy != 0)
                        return cxy;
                    ix++;
                    iy++;
                }
            }
        }
    }

}
