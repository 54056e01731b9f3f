using System.Linq;

namespace FENTATIA.ObjectModel.OptionModels.Modules.BaseSin
{
    /// <summary>
    /// A module's SIN (serial identification number) in its two forms: the number and the text
    /// "xxx.xxx.xxx" of its three bytes, high byte first.
    /// </summary>
    public class SinObject
    {
        public SinObject(int sin)
        {
            SinInt = sin;
            Valid = true;
        }

        /// <summary>
        /// From the text form; a text that is no SIN gives 0 and is not Valid.
        /// </summary>
        public SinObject(string sinTxt)
        {
            SinInt = SinHelper.GetInt(sinTxt);
            Valid = SinInt != 0 || (sinTxt ?? "").Trim().Split('.') is { Length: 3 } parts
                && parts.All(o => int.TryParse(o, out var b) && b == 0);
        }

        public int SinInt { get; set; }

        /// <summary>
        /// The text was a SIN (three bytes); "000.000.000" is valid but not NotZero.
        /// </summary>
        public bool Valid { get; }

        public bool NotZero => SinInt != 0;

        public string SinTxt => SinHelper.GetString(SinInt);
    }

    /// <summary>
    /// Conversions between the number and the text form of a SIN.
    /// </summary>
    public static class SinHelper
    {
        public static string GetString(int sin)
        {
            return $"{(sin >> 16) & 0xFF:000}.{(sin >> 8) & 0xFF:000}.{sin & 0xFF:000}";
        }

        /// <summary>
        /// Three numbers 0..255 separated by dots; any other text gives 0.
        /// </summary>
        public static int GetInt(string sinTxt)
        {
            var parts = (sinTxt ?? "").Trim().Split('.');
            if (parts.Length != 3)
                return 0;
            int sin = 0;
            foreach (var part in parts)
            {
                if (!int.TryParse(part, out var b) || b < 0 || b > 255)
                    return 0;
                sin = (sin << 8) | b;
            }
            return sin;
        }

        public static SinObject GetSin(int sin)
        {
            return new SinObject(sin);
        }

        public static void SetFromTxt(string sinTxt, SinObject sin)
        {
            sin.SinInt = GetInt(sinTxt);
        }
    }
}
