/*
 * Wraps an NLog log event for display in the wireless log list. It picks an icon, a foreground
 * brush and a background brush from DefaultLogGraphs according to the Level inherited from the
 * base view model, and it exposes the event timestamp as ticks.
 */
using System.Windows.Media;
using NLog;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Tasks.ConfigurationWireless.WirelessLogControl
{
    public class UcWirelessLogEventInfoViewModel : BaseLogEventInfoViewModel
    {
        /// <summary>
        /// Setting the ticks through the property setter raises a change notification, although
        /// nothing is usually subscribed yet during construction.
        /// </summary>
        public UcWirelessLogEventInfoViewModel(LogEventInfo model) : base(model)
        {
            TickForCurrentDate = model.TimeStamp.Ticks;
        }

        /// <summary>
        /// ForeColor, BackColor and ImageSourceOnLogType are recomputed on every read and raise no
        /// notification of their own, so they follow Level only when a binding re-reads them.
        /// </summary>
        public SolidColorBrush ForeColor => GetForeColor();

        public SolidColorBrush BackColor => GetBackColor();

        public string ImageSourceOnLogType => GetImageSource();

        long _tickForCurrentDate;

        public long TickForCurrentDate
        {
            get => _tickForCurrentDate;
            set
            {
                // An equal value returns early, so re-assigning the same timestamp raises no
                // PropertyChanged.
                if (_tickForCurrentDate == value)
                    return;

                _tickForCurrentDate = value;
                OnPropertyChanged(nameof(TickForCurrentDate));
            }
        }

        private string GetImageSource()
        {
            // The info image is the fallback, so a level not tested below, such as LogLevel.Off,
            // still gets it; the checks that follow are separate ifs, but at most one matches
            // because the levels are distinct.
            string _img = DefaultLogGraphs.InfoImg;
            if (Level == LogLevel.Trace || Level == LogLevel.Info || Level == LogLevel.Debug)
                _img = DefaultLogGraphs.InfoImg;
            if (Level == LogLevel.Warn)
                _img = DefaultLogGraphs.WarningImg;
            if (Level == LogLevel.Error)
                _img = DefaultLogGraphs.ErrorImg;
            if (Level == LogLevel.Fatal)
                _img = DefaultLogGraphs.ErrorImg;

            return _img;
        }

        private SolidColorBrush GetForeColor()
        {
            // The info foreground is the fallback for any level not tested below; Fatal shares the
            // error foreground with Error.
            SolidColorBrush _brush = DefaultLogGraphs.InfoFore;
            if (Level == LogLevel.Trace || Level == LogLevel.Info || Level == LogLevel.Debug)
                _brush = DefaultLogGraphs.InfoFore;
            if (Level == LogLevel.Warn)
                _brush = DefaultLogGraphs.WarnFore;
            if (Level == LogLevel.Error)
                _brush = DefaultLogGraphs.ErrorFore;
            if (Level == LogLevel.Fatal)
                _brush = DefaultLogGraphs.ErrorFore;

            return _brush;
        }

        private SolidColorBrush GetBackColor()
        {
            // Every level except Warn ends up with ErrorBack; only Warn yields WarnBack.
            SolidColorBrush _brush = DefaultLogGraphs.ErrorBack;
            if (Level == LogLevel.Trace || Level == LogLevel.Info || Level == LogLevel.Debug)
                _brush = DefaultLogGraphs.ErrorBack;
            if (Level == LogLevel.Warn)
                _brush = DefaultLogGraphs.WarnBack;
            if (Level == LogLevel.Error)
                _brush = DefaultLogGraphs.ErrorBack;
            if (Level == LogLevel.Fatal)
                _brush = DefaultLogGraphs.ErrorBack;

            return _brush;
        }
    }
}
