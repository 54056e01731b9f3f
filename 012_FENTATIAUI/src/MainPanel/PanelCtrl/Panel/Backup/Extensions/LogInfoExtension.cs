/*
 * Extension methods that read a LogInfo entry: they derive a backup name and a serial number from
 * its N field and map its T field to LogStatus, falling back to Unknown.
 */
namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup.Extensions
{
    using System;
    using Logs;
    using Remote.DisasterRecovery.MessageBodies;

    internal static class LogInfoExtension
    {
        public static string GetBackupName(this LogInfo logInfo)
        {
            // Replace removes every occurrence anywhere in the string, not only at the start.
            return logInfo.N.Replace("/mnt/sd/", "")
                .Replace("/mnt/usb/", "")
                .Replace("UWP_", "")
                .Replace("UWPBACKUP_", "")
                .Replace(".bck", "");
        }

        public static string GetSerialNumber(this LogInfo logInfo)
        {
            string serial = string.Empty;
            string[] nameSplit = logInfo.GetBackupName().Split('_');
            // A serial is returned only when the cleaned name splits into exactly three parts on
            // '_'; otherwise the result is empty.
            if (nameSplit.Length == 3)
            {
                serial = nameSplit[0];
            }

            return serial;
        }

        public static LogStatus GetStatus(this LogInfo logInfo)
        {
            // Enum.TryParse is case-sensitive here and also accepts numeric strings.
            if (Enum.TryParse(logInfo.T, out LogStatus value))
            {
                return value;
            }

            return LogStatus.Unknown;
        }
    }
}
