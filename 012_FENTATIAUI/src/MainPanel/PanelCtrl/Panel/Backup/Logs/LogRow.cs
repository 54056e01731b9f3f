/*
 * Plain display row for one backup or restore log entry. It adds three derived values for the
 * grid: a readable duration from the start and finish times, the file name without directories,
 * and a status-dependent progress color. The class has no change notification, so edits made after
 * the row is bound do not refresh the view.
 */
namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup.Logs
{
    using System;
    using System.IO;
    using System.Windows.Media;
    using ResourceLoader.Images;

    public class LogRow
    {
        public bool IsRemote { get; set; }

        public string Serial { get; set; }

        public DateTime Date { get; set; }

        public DateTime FinishDate { get; set; }

        public string Duration
        {
            get
            {
                // Uses the span's component fields, not totals, and joins the pieces without
                // separators. For example, 1 hour and 5 seconds gives "1 hours5 s".
                TimeSpan span = this.FinishDate - this.Date;
                int days = span.Days;
                int hours = span.Hours;
                int minutes = span.Minutes;
                int seconds = span.Seconds;

                string duration = string.Empty;
                if (days > 0)
                {
                    duration += $"{days} days";
                }

                if (hours > 0)
                {
                    duration += $"{hours} hours";
                }

                if (minutes > 0)
                {
                    duration += $"{minutes} min";
                }

                if (seconds > 0)
                {
                    duration += $"{seconds} s";
                }

                // A zero span, or a negative one where the finish is before the start (all
                // components at or below zero), shows as "0 s".
                if (duration == string.Empty)
                {
                    duration = "0 s";
                }

                return duration;
            }
        }

        public string Operation { get; set; }

        public string Storage { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Returns an empty string for a null FileName instead of passing null to Path.GetFileName.
        /// </summary>
        public string FileBaseName => this.FileName == null ? string.Empty : Path.GetFileName(this.FileName);

        public string Size { get; set; }

        public int Progress { get; set; }

        public Brush ProgressBrush
        {
            get
            {
                SolidColorBrush brush;
                // Running and End show the green brush, and every other status, including Unknown,
                // shows red.
                if (this.Status == LogStatus.End || this.Status == LogStatus.Running)
                {
                    brush = CustomColor.GetColor("CalmetoGreen");
                }
                else
                {
                    brush = CustomColor.GetColor("CalmetoRed");
                }

                return brush;
            }
        }

        public LogStatus Status { get; set; }

        public string ErrorMsg { get; set; }
    }
}
