/*
 * Turns a decimal-places setting into its localized label key and into the step a value moves by.
 * GetResolutionTxt and GetResulutionStep each take one setting and fall back to the Dp0 answer for
 * anything else, Auto included. GetMapResolution builds a lookup of the four fixed settings once
 * and caches it, and Auto has no entry in it.
 */
using System.Collections.Generic;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.Common
{
    public class Resolution
    {
        public enum ResolutionEnum
        {
            Dp0,
            Dp1,
            Dp2,
            Dp3,
            // Decimals chosen from the signal; shown and stepped as Dp0.
            Auto
        }

        /// <summary>
        /// Null until the first GetMapResolution call fills it; every later call returns this same
        /// dictionary, so a change one caller makes to it is seen by all.
        /// </summary>
        private static IDictionary<int, string> _MapResolution;

        public static string GetResolutionTxt(ResolutionEnum sel)
        {
            string s = string.Empty;
            switch (sel)
            {
                case ResolutionEnum.Dp0: s = Keys.Generic.Resolution.Dp0; break;
                case ResolutionEnum.Dp1: s = Keys.Generic.Resolution.Dp1; break;
                case ResolutionEnum.Dp2: s = Keys.Generic.Resolution.Dp2; break;
                case ResolutionEnum.Dp3: s = Keys.Generic.Resolution.Dp3; break;
                default: s = Keys.Generic.Resolution.Dp0; break;
            }

            return s;
        }


        public static IDictionary<int, string> GetMapResolution()
        {
            if (_MapResolution == null)
            {
                _MapResolution = new Dictionary<int, string>();
                _MapResolution.Add((int)ResolutionEnum.Dp0, Keys.Generic.Resolution.Dp0);
                _MapResolution.Add((int)ResolutionEnum.Dp1, Keys.Generic.Resolution.Dp1);
                _MapResolution.Add((int)ResolutionEnum.Dp2, Keys.Generic.Resolution.Dp2);
                _MapResolution.Add((int)ResolutionEnum.Dp3, Keys.Generic.Resolution.Dp3);
            }

            return _MapResolution;
        }


        /// <summary>
        /// Casts the raw int to the enum; the step is ten to the minus number of decimals, e.g. 2
        /// (Dp2) gives 0.01, while Auto (4) or any other number gives 1.0.
        /// </summary>
        public static double GetResulutionStep(int r)
        {
            switch ((ResolutionEnum)r)
            {
                case ResolutionEnum.Dp0: return 1.0;
                case ResolutionEnum.Dp1: return 0.1;
                case ResolutionEnum.Dp2: return 0.01;
                case ResolutionEnum.Dp3: return 0.001;
                default: return 1.0;
            }
        }
    }
}
