/*
 * Shared format string: four-digit year, month, day, then 24-hour hours, minutes, seconds.
 */
namespace FENTATIA.UI.Controls.DisasterRecovery.Common {
    public static class Consts {
        public const string DATE_TIME_FMT = "yyyy-MM-dd HH:mm:ss";
    }
}
