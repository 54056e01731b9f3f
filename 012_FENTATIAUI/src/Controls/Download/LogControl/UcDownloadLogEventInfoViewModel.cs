/*
 * Wraps one NLog event for the download log grid and adds display values computed from its level.
 * TickForCurrentDate copies the ticks of the event's timestamp so the grid filter in UcDownloadLog
 * can compare them with the time the control was created. The image path and both brushes are
 * recomputed on every read. Trace, Info and Debug map to the info look, Warn to warning, and Error
 * and Fatal to error.
 */
using NLog;
using System.Windows.Media;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Controls.Download.LogControl
{
    public class UcDownloadLogEventInfoViewModel : BaseLogEventInfoViewModel
    {
        public UcDownloadLogEventInfoViewModel(LogEventInfo model) : base(model)
        {
            TickForCurrentDate = model.TimeStamp.Ticks;
        }

        public SolidColorBrush ForeColor => GetForeColor();

        public SolidColorBrush BackColor => GetBackColor();

        public string ImageSourceOnLogType => GetImageSource();

        private long _tickForCurrentDate;

        public long TickForCurrentDate
        {
            get => _tickForCurrentDate;
            set
            {
                // Set once by the constructor. The setter still skips the notification when the
                // ticks are unchanged.
                if (_tickForCurrentDate == value) return;
                _tickForCurrentDate = value;
                OnPropertyChanged(nameof(TickForCurrentDate));
            }
        }

        private string GetImageSource()
        {
            // Levels outside the six listed, such as Off, keep this info default.
            var sourceImage = DefaultLogGraphs.InfoImg; ;
            if (Level == LogLevel.Trace ||
                Level == LogLevel.Info ||
                Level == LogLevel.Debug)
                sourceImage = DefaultLogGraphs.InfoImg;
            else if (Level == LogLevel.Warn)
                sourceImage = DefaultLogGraphs.WarningImg;
            else if (Level == LogLevel.Error)
                sourceImage = DefaultLogGraphs.ErrorImg;
            else if (Level == LogLevel.Fatal)
                sourceImage = DefaultLogGraphs.ErrorImg;

            return sourceImage;
        }

        private SolidColorBrush GetForeColor()
        {
            // Uses the same level mapping as the image: the info, warn or error fore brush, with
            // info as the default.
            var sourceImage = DefaultLogGraphs.InfoFore;
            if (Level == LogLevel.Trace ||
                Level == LogLevel.Info ||
                Level == LogLevel.Debug)
                sourceImage = DefaultLogGraphs.InfoFore;
            else if (Level == LogLevel.Warn)
                sourceImage = DefaultLogGraphs.WarnFore;
            else if (Level == LogLevel.Error)
                sourceImage = DefaultLogGraphs.ErrorFore;
            else if (Level == LogLevel.Fatal)
                sourceImage = DefaultLogGraphs.ErrorFore;

            return sourceImage;
        }

        private SolidColorBrush GetBackColor()
        {
            // The back brush is ErrorBack for every level except Warn, which gets WarnBack. The
            // default matches this.
            var sourceImage = DefaultLogGraphs.ErrorBack;
            if (Level == LogLevel.Trace ||
                Level == LogLevel.Info ||
                Level == LogLevel.Debug)
                sourceImage = DefaultLogGraphs.ErrorBack;
            else if (Level == LogLevel.Warn)
                sourceImage = DefaultLogGraphs.WarnBack;
            else if (Level == LogLevel.Error)
                sourceImage = DefaultLogGraphs.ErrorBack;
            else if (Level == LogLevel.Fatal)
                sourceImage = DefaultLogGraphs.ErrorBack;

            return sourceImage;
        }
    }
}
