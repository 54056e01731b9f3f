using System.Windows;
using System.Windows.Media;

namespace ResourceLoader.Images
{
    /// <summary>
    /// The theme's named colours as brushes (e.g. "CalmetoWhite"). A brush of that name in the
    /// application's resources is taken first; otherwise a plain colour of the same meaning (chosen:
    /// no file gives the theme's colours).
    /// </summary>
    public static class CustomColor
    {
        public enum Colors
        {
            CalmetoWhite,
            CalmetoBlack,
            CalmetoGrey1,
            CalmetoGrey2,
            CalmetoGrey3,
            CalmetoRed,
            CalmetoGreen,
            CalmetoOrange
        }

        public const string CalmetoWhite = nameof(Colors.CalmetoWhite);
        public const string CalmetoGrey1 = nameof(Colors.CalmetoGrey1);
        public const string CalmetoRed = nameof(Colors.CalmetoRed);
        public const string CalmetoGreen = nameof(Colors.CalmetoGreen);

        public static SolidColorBrush GetColor(string name)
        {
            if (Application.Current?.TryFindResource(name) is SolidColorBrush themed)
                return themed;

            switch (name)
            {
                case nameof(Colors.CalmetoBlack): return Brushes.Black;
                case nameof(Colors.CalmetoGrey1): return Brushes.WhiteSmoke;
                case nameof(Colors.CalmetoGrey2): return Brushes.LightGray;
                case nameof(Colors.CalmetoGrey3): return Brushes.Gray;
                case nameof(Colors.CalmetoRed): return Brushes.Red;
                case nameof(Colors.CalmetoGreen): return Brushes.Green;
                case nameof(Colors.CalmetoOrange): return Brushes.Orange;
                default: return Brushes.White;
            }
        }
    }
}
