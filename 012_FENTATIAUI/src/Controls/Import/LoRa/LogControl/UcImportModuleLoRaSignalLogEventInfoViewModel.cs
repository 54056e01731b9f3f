/*
 * Wraps one NLog event for display in the import log, adding a tick value used for filtering plus
 * a level-dependent icon and colours. ForeColor, BackColor and ImageSourceOnLogType are computed
 * on every read from the Level inherited from the base class, and they pick their resources from
 * DefaultLogGraphs. None of them raises change notification.
 */
using NLog;
using System.Windows.Media;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Controls.Import.LoRa.LogControl
{
    public class UcImportModuleLoRaSignalLogEventInfoViewModel : BaseLogEventInfoViewModel
    {
        private long _tickForCurrentDate;

        public UcImportModuleLoRaSignalLogEventInfoViewModel(LogEventInfo model)
            : base(model)
        {
            // The event's timestamp is stored as ticks so the log view's filter can compare it
            // against the DateTime.Now.Ticks value taken when the view was created and hide older
            // entries.
            TickForCurrentDate = model.TimeStamp.Ticks;
        }

        public System.Windows.Media.SolidColorBrush ForeColor
        {
            get
            {
                return GetForeColor();
            }
        }

        public SolidColorBrush BackColor
        {
            get
            {
                return GetBackColor();
            }
        }

        public string ImageSourceOnLogType
        {
            get
            {
                return GetImageSource();
            }
        }

        public long TickForCurrentDate
        {
            get => _tickForCurrentDate;
            set
            {
                if (_tickForCurrentDate == value)
                {
                    return;
                }
                _tickForCurrentDate = value;
                OnPropertyChanged(nameof(TickForCurrentDate));
            }
        }

        private string GetImageSource()
        {
            // The default covers any level not matched below, including Off, so every level yields
            // one of the DefaultLogGraphs images.
            string toReturn = DefaultLogGraphs.InfoImg;
            if (Level == LogLevel.Trace ||
                Level == LogLevel.Info ||
                Level == LogLevel.Debug)
            {
                toReturn = DefaultLogGraphs.InfoImg;
            }
            else
            if (Level == LogLevel.Warn)
            {
                // For example, a Warn event shows the warning image, while Error and Fatal share
                // the error image.
                toReturn = DefaultLogGraphs.WarningImg;
            }
            else
            if (Level == LogLevel.Error)
            {
                toReturn = DefaultLogGraphs.ErrorImg;
            }
            else
            if (Level == LogLevel.Fatal)
            {
                toReturn = DefaultLogGraphs.ErrorImg;
            }

            return toReturn;
        }

        private SolidColorBrush GetForeColor()
        {
            // Trace, Debug and Info, along with any unmatched level, get the info foreground,
            // while Error and Fatal share the error foreground.
            SolidColorBrush toReturn = DefaultLogGraphs.InfoFore;
            if (Level == LogLevel.Trace ||
                Level == LogLevel.Info ||
                Level == LogLevel.Debug)
            {
                toReturn = DefaultLogGraphs.InfoFore;
            }
            else
            if (Level == LogLevel.Warn)
            {
                toReturn = DefaultLogGraphs.WarnFore;
            }
            else
            if (Level == LogLevel.Error)
            {
                toReturn = DefaultLogGraphs.ErrorFore;
            }
            else
            if (Level == LogLevel.Fatal)
            {
                toReturn = DefaultLogGraphs.ErrorFore;
            }

            return toReturn;
        }

        private SolidColorBrush GetBackColor()
        {
            // Warn is the only level that gets its own background; every other level, matched or
            // not, ends up with the ErrorBack brush.
            SolidColorBrush toReturn = DefaultLogGraphs.ErrorBack;
            if (Level == LogLevel.Trace ||
                Level == LogLevel.Info ||
                Level == LogLevel.Debug)
            {
                toReturn = DefaultLogGraphs.ErrorBack;
            }
            else
            if (Level == LogLevel.Warn)
            {
                toReturn = DefaultLogGraphs.WarnBack;
            }
            else
            if (Level == LogLevel.Error)
            {
                toReturn = DefaultLogGraphs.ErrorBack;
            }
            else
                if (Level == LogLevel.Fatal)
            {
                toReturn = DefaultLogGraphs.ErrorBack;
            }

            return toReturn;
        }
    }
}
