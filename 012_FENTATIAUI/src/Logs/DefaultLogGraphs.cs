/*
 * Holds shared brushes and image locations for styling log rows by severity. There is a background
 * and foreground brush pair for warnings, errors and information, and a WPF pack URI string for
 * each of four image resources in another assembly.
 */
using System.Windows.Media;

namespace FENTATIA.UI.Logs
{
    internal class DefaultLogGraphs
    {
        public static SolidColorBrush WarnBack = Brushes.LightYellow;
        public static SolidColorBrush WarnFore = Brushes.Black;
        public static SolidColorBrush ErrorBack = Brushes.WhiteSmoke;
        public static SolidColorBrush ErrorFore = Brushes.DarkRed;
        public static SolidColorBrush InfoBack = Brushes.White;
        public static SolidColorBrush InfoFore = Brushes.Black;
        public static string ErrorImg = "pack://application:,,,/UWP.UI;component/Resources/networkfull.png";
        public static string WarningImg = "pack://application:,,,/UWP.UI;component/Resources/networkalmostfull.png";
        public static string InfoImg = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmaster.png";
        public static string TraceImg = "pack://application:,,,/UWP.UI;component/Resources/defaultlog.png";
    }
}
