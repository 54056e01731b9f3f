/*
 * Plain data row for one restorable backup file; FileBaseName strips directories from FileName and
 * returns an empty string when FileName is null.
 */
namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup
{
    using System;
    using System.IO;

    public class RestoreRow
    {
        public string FileName { get; set; }

        public string FileBaseName => this.FileName == null ? string.Empty : Path.GetFileName(this.FileName);

        public string BackupName { get; set; }

        public string Size { get; set; }

        public string Password { get; set; }

        public string Serial { get; set; }

        public DateTime Date { get; set; }
    }
}
