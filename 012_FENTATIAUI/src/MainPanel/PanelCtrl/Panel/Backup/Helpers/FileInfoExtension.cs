/*
 * Extension methods that read a FileInfo entry's F and D fields: they derive a backup name and
 * serial from the file name, and a timestamp parsed from the name or taken from D. GetSerialNumber
 * and GetDateTime both depend on GetBackupName producing a name of the form serial_date_time.
 */
namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup.Helpers
{
    using System;
    using Remote.DisasterRecovery.MessageBodies;
    using FENTATIA.Extensions;

    internal static class FileInfoExtension
    {
        public static string GetBackupName(this FileInfo fileInfo)
        {
            // GetFileName drops the directory part before the prefixes and the extension are
            // stripped.
            return System.IO.Path.GetFileName(fileInfo.F)
                .Replace("/mnt/sd/", "")
                .Replace("/mnt/usb/", "")
                .Replace("UWP_", "")
                .Replace("UWPBACKUP_", "")
                .Replace(".bck", "");
        }

        public static string GetSerialNumber(this FileInfo fileInfo)
        {
            string serial = string.Empty;
            string[] nameSplit = fileInfo.GetBackupName().Split('_');
            if (nameSplit.Length == 3)
            {
                serial = nameSplit[0];
            }

            return serial;
        }

        public static DateTime GetDateTime(this FileInfo fileInfo)
        {
            DateTime dateTime = new DateTime();
            string[] nameSplit = fileInfo.GetBackupName().Split('_');
            bool dateParsed = false;
            // With three parts, the date and time parts are joined with a space to match the
            // "yyyy-MM-dd HH-mm-ss" pattern. Dashes separate the time fields because they sit
            // inside an underscore-split file name.
            if (nameSplit.Length == 3)
            {
                string date = nameSplit[1];
                string time = nameSplit[2];

                string dt = date + " " + time;

                try
                {
                    dateTime = DateTimeExtensions.ParseTimeString(dt, "yyyy-MM-dd HH-mm-ss");
                    dateParsed = true;
                }
                catch (InvalidParseTimeStringException)
                {
                    dateParsed = false;
                }
            }

            // Falls back to D as an epoch value when the name does not have three parts or its
            // timestamp fails to parse.
            if (!dateParsed)
            {
                dateTime = fileInfo.D.EpochToLocalTime();
            }

            return dateTime;
        }
    }
}
