/*
 * Wraps one NLog LogEventInfo for display in the discovery log, deriving an icon path and
 * foreground and background brushes from the entry's Level and keeping the entry's timestamp as
 * ticks. The brush and image properties are recomputed on every read and raise no change
 * notification of their own. UcDiscoveryLog filters its grid on TickForCurrentDate against the
 * ticks taken when the control was built, so only entries stamped at or after that moment are
 * shown.
 */
using System.Windows.Media;
using FENTATIA.UI.Logs;
using NLog;

namespace FENTATIA.UI.Tasks.ModulesDiscovery.DiscoveryLogControl
{
    public class UcDiscoveryLogEventInfoViewModel : BaseLogEventInfoViewModel
    {
        private long tickForCurrentDate;

        public UcDiscoveryLogEventInfoViewModel(LogEventInfo model) : base(model)
        {
            // Goes through the setter, so PropertyChanged is raised unless the ticks equal the
            // field's initial 0.
            this.TickForCurrentDate = model.TimeStamp.Ticks;
        }

        public SolidColorBrush ForeColor { get { return this.GetForeColor(); } }

        public SolidColorBrush BackColor { get { return this.GetBackColor(); } }

        public string ImageSourceOnLogType { get { return this.GetImageSource(); } }

        public long TickForCurrentDate
        {
            get { return this.tickForCurrentDate; }
            set
            {
                // Assigning the current value does nothing and raises no PropertyChanged.
                if (this.tickForCurrentDate == value)
                {
                    return;
                }

                this.tickForCurrentDate = value;
                this.OnPropertyChanged(nameof(TickForCurrentDate));
            }
        }

        private string GetImageSource()
        {
            // Levels not matched below, such as LogLevel.Off, keep this info image.
            string imagePath = DefaultLogGraphs.InfoImg;

            if ((Level == NLog.LogLevel.Trace) ||
                (Level == NLog.LogLevel.Info)||
                (Level == NLog.LogLevel.Debug))
            {
                imagePath = DefaultLogGraphs.InfoImg;
            }

            else if (Level == NLog.LogLevel.Warn)
            {
                imagePath = DefaultLogGraphs.WarningImg;
            }
            else if (Level == NLog.LogLevel.Error)
            {
                // Error and Fatal share the error image.
                imagePath = DefaultLogGraphs.ErrorImg;
            }
            else if (Level == NLog.LogLevel.Fatal)
            {
                imagePath = DefaultLogGraphs.ErrorImg;
            }

            return imagePath;
        }

        private SolidColorBrush GetForeColor()
        {
            // Same level mapping as GetImageSource: Trace, Debug and Info use the info brush, Warn
            // the warning brush, Error and Fatal the error brush, and unmatched levels keep the
            // info brush.
            SolidColorBrush foreColor = DefaultLogGraphs.InfoFore;

            if ((Level == NLog.LogLevel.Trace) ||
                (Level == NLog.LogLevel.Info) ||
                (Level == NLog.LogLevel.Debug))
            {
                foreColor = DefaultLogGraphs.InfoFore;
            }
            else if (Level == NLog.LogLevel.Warn)
            {
                foreColor = DefaultLogGraphs.WarnFore;
            }
            else if (Level == NLog.LogLevel.Error)
            {
                foreColor = DefaultLogGraphs.ErrorFore;
            }
            else if (Level == NLog.LogLevel.Fatal)
            {
                foreColor = DefaultLogGraphs.ErrorFore;
            }

            return foreColor;
        }

        private SolidColorBrush GetBackColor()
        {
            SolidColorBrush backColor = DefaultLogGraphs.ErrorBack;

            if ((Level == NLog.LogLevel.Trace) ||
                (Level == NLog.LogLevel.Info) ||
                (Level == NLog.LogLevel.Debug))
            {
                backColor = DefaultLogGraphs.ErrorBack;
            }
            else if (Level == NLog.LogLevel.Warn)
            {
                backColor = DefaultLogGraphs.WarnBack;
            }
            else if (Level == NLog.LogLevel.Error)
            {
                backColor = DefaultLogGraphs.ErrorBack;
            }
            else if (Level == NLog.LogLevel.Fatal)
            {
                backColor = DefaultLogGraphs.ErrorBack;
            }

            return backColor;
        }
    }
}
