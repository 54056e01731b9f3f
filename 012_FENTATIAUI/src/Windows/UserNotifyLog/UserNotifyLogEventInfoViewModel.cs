/*
 * Wraps one NLog event for the user notification log grid and derives display values from its
 * level. Warn gets the warning image and colours. Error and Fatal get the error image and colours.
 * Trace, Info, Debug and any other level fall back to the info image and foreground. The
 * background is WarnBack only for Warn and ErrorBack for every other level. The event's timestamp
 * ticks are exposed so the window can filter by time.
 */
using System.Windows.Media;
using FENTATIA.UI.Logs;
using NLog;

namespace FENTATIA.UI.Windows.UserNotifyLog
{
    public class UserNotifyLogEventInfoViewModel : BaseLogEventInfoViewModel
    {

        private long _tickForCurrentDate;
        public UserNotifyLogEventInfoViewModel(LogEventInfo model)
            : base(model)
        {
            // The value is stored as raw ticks so a grid filter can compare it numerically with
            // DateTime.Now.Ticks.
            TickForCurrentDate = model.TimeStamp.Ticks;
        }


        /// <summary>
        /// These getters are computed on every read and raise no change notification, so they
        /// follow Level only when the binding reads them again.
        /// </summary>
        public SolidColorBrush ForeColor => GetForeColor();

        public SolidColorBrush BackColor => GetBackColor();

        public string ImageSourceOnLogType => GetImageSource();

        /// <summary>
        /// The setter raises PropertyChanged only when the value actually changes.
        /// </summary>
        public long TickForCurrentDate
        {
            get => _tickForCurrentDate;
            set
            {
                var oldValue = _tickForCurrentDate;
                if (oldValue == value)
                    return;
                _tickForCurrentDate = value;
                OnPropertyChanged(nameof(TickForCurrentDate));
            }
        }

        private string GetImageSource()
        {
            // The info image is the default, so a level outside the listed ones, such as Off,
            // still gets an image.
            string img = DefaultLogGraphs.InfoImg;

            if (Level == LogLevel.Trace || Level == LogLevel.Info
                || Level == LogLevel.Debug)
            {
                img = DefaultLogGraphs.InfoImg;
            }
            else if (Level == LogLevel.Warn)
            {
                img = DefaultLogGraphs.WarningImg;
            }
            else if (Level == LogLevel.Error)
            {
                img = DefaultLogGraphs.ErrorImg;
            }
            else if (Level == LogLevel.Fatal)
            {
                img = DefaultLogGraphs.ErrorImg;
            }

            return img;
        }

        private SolidColorBrush GetForeColor()
        {
            SolidColorBrush foreColor = DefaultLogGraphs.InfoFore;

            if (Level == LogLevel.Trace || Level == LogLevel.Info
                || Level == LogLevel.Debug)
            {
                foreColor = DefaultLogGraphs.InfoFore;
            }
            else if (Level == LogLevel.Warn)
            {
                foreColor = DefaultLogGraphs.WarnFore;
            }
            else if (Level == LogLevel.Error)
            {
                foreColor = DefaultLogGraphs.ErrorFore;
            }
            else if (Level == LogLevel.Fatal)
            {
                foreColor = DefaultLogGraphs.ErrorFore;
            }

            return foreColor;
        }

        private SolidColorBrush GetBackColor()
        {
            // Any level other than Warn, including Trace, Info and Debug, leaves this at
            // ErrorBack.
            SolidColorBrush backColor = DefaultLogGraphs.ErrorBack;

            if (Level == LogLevel.Trace || Level == LogLevel.Info
                || Level == LogLevel.Debug)
            {
                backColor = DefaultLogGraphs.ErrorBack;
            }
            else if (Level == LogLevel.Warn)
            {
                backColor = DefaultLogGraphs.WarnBack;
            }
            else if (Level == LogLevel.Error)
            {
                backColor = DefaultLogGraphs.ErrorBack;
            }
            else if (Level == LogLevel.Fatal)
            {
                backColor = DefaultLogGraphs.ErrorBack;
            }

            return backColor;
        }

    }

}
