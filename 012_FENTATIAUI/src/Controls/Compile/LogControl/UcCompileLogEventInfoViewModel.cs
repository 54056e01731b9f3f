/*
 * Wraps one NLog LogEventInfo for display in the compile log grid. On top of the base view model
 * it exposes a text brush, a background brush and an icon path, all chosen from the event level.
 * It also exposes the event timestamp as ticks so the log grid can filter on it. The brushes and
 * icon are recomputed on every property read; only TickForCurrentDate is stored and raises change
 * notification.
 */
using System.Windows.Media;
using NLog;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Logs;
using static FENTATIA.Localization.Keys.Configuration;

namespace FENTATIA.UI.Controls.Compile.LogControl
{
    public class UcCompileLogEventInfoViewModel : BaseLogEventInfoViewModel
    {
        /// <summary>
        /// Holds model.TimeStamp.Ticks. The value is set once in the constructor and compared
        /// against a ticks value by the log control's filter.
        /// </summary>
        long _tickForCurrentDate;

        public UcCompileLogEventInfoViewModel(LogEventInfo model)
            : base(model)
        {
            // Copies the timestamp as ticks so the grid can compare it against DateTime.Now.Ticks
            // with a plain numeric ">=" test.
            this.TickForCurrentDate = model.TimeStamp.Ticks;
        }

        /// <summary>
        /// Read-only and computed on each get. Since no change notification is raised for it, a
        /// later change of Level would not refresh a bound view.
        /// </summary>
        public SolidColorBrush ForeColor
        {
            get { return this.GetForeColor(); }
        }

        public SolidColorBrush BackColor
        {
            get { return this.GetBackColor(); }
        }

        public string ImageSourceOnLogType
        {

            get { return this.GetImageSource(); }

        }

        /// <summary>
        /// The setter raises PropertyChanged only when the value actually changes, so assigning the
        /// same ticks is a no-op.
        /// </summary>
        public long TickForCurrentDate
        {
            get
            {
                return _tickForCurrentDate;
            }
            set
            {
                if (_tickForCurrentDate == value) return;
                _tickForCurrentDate = value;
                OnPropertyChanged("TickForCurrentDate");
            }
        }

        /// <summary>
        /// Trace, Debug and Info map to the info icon, Warn to the warning icon, and both Error and
        /// Fatal to the error icon. Any other level, such as Off, keeps the initial info icon.
        /// </summary>
        private string GetImageSource()
        {
            string imgPath = DefaultLogGraphs.InfoImg;
            if (this.Level == LogLevel.Trace || this.Level == LogLevel.Info || this.Level == LogLevel.Debug)
            {
                imgPath = DefaultLogGraphs.InfoImg;
            }
            else if (this.Level == LogLevel.Warn)
            {
                imgPath = DefaultLogGraphs.WarningImg;
            }
            else if (this.Level == LogLevel.Error)
            {
                imgPath = DefaultLogGraphs.ErrorImg;
            }
            else if (this.Level == LogLevel.Fatal)
            {
                imgPath = DefaultLogGraphs.ErrorImg;
            }
            return imgPath;
        }

        /// <summary>
        /// Uses the same level grouping as GetImageSource: Warn gets WarnFore, Error and Fatal
        /// share ErrorFore, and everything else gets InfoFore.
        /// </summary>
        private SolidColorBrush GetForeColor()
        {
            SolidColorBrush foreColor = DefaultLogGraphs.InfoFore;
            if (this.Level == LogLevel.Trace || this.Level == LogLevel.Info || this.Level == LogLevel.Debug)
            {
                foreColor = DefaultLogGraphs.InfoFore;
            }
            else if (this.Level == LogLevel.Warn)
            {
                foreColor = DefaultLogGraphs.WarnFore;
            }
            else if (this.Level == LogLevel.Error)
            {
                foreColor = DefaultLogGraphs.ErrorFore;
            }
            else if (this.Level == LogLevel.Fatal)
            {
                foreColor = DefaultLogGraphs.ErrorFore;
            }
            return foreColor;
        }

        /// <summary>
        /// Every level except Warn ends up with ErrorBack, including Trace, Debug, Info and
        /// unlisted levels. Warn alone gets WarnBack.
        /// </summary>
        private SolidColorBrush GetBackColor()
        {
            SolidColorBrush foreColor = DefaultLogGraphs.ErrorBack;
            if (this.Level == LogLevel.Trace || this.Level == LogLevel.Info || this.Level == LogLevel.Debug)
            {
                foreColor = DefaultLogGraphs.ErrorBack;
            }
            else if (this.Level == LogLevel.Warn)
            {
                foreColor = DefaultLogGraphs.WarnBack;
            }
            else if (this.Level == LogLevel.Error)
            {
                foreColor = DefaultLogGraphs.ErrorBack;
            }
            else if (this.Level == LogLevel.Fatal)
            {
                foreColor = DefaultLogGraphs.ErrorBack;
            }
            return foreColor;
        }
    }
}
