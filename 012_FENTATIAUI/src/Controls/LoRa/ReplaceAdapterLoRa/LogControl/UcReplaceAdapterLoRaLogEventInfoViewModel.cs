/*
 * Wraps one NLog event for display in the replace-adapter log list. It keeps the event's timestamp
 * as ticks, and it maps the event's level to an icon, a foreground brush and a background brush
 * taken from DefaultLogGraphs. The three display properties are computed on every read by
 * if-chains over the level. Each chain starts from a default brush or icon and replaces it only
 * for Warn, Error or Fatal. Trace, Info and Debug fall into an empty branch and keep that default,
 * as does any level outside these six.
 */
using System.Windows;
using System.Windows.Media;
using NLog;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa.LogControl
{
    public class UcReplaceAdapterLoRaLogEventInfoViewModel : BaseLogEventInfoViewModel
    {
        /// <summary>
        /// Stores DateTime ticks (100-nanosecond units), so a larger value means a later event and
        /// the value can be used as a plain numeric sort key.
        /// </summary>
        private long _tickForCurrentDate;

        public UcReplaceAdapterLoRaLogEventInfoViewModel(LogEventInfo model) : base(model)
        {
            // Set once from the event's own timestamp, not the time of display, so entries keep
            // the order in which they were logged.
            TickForCurrentDate = model.TimeStamp.Ticks;
        }

        public SolidColorBrush ForeColor
        {
            get { return GetForeColor(); }
        }

        public SolidColorBrush BackColor
        {
            get { return GetBackColor(); }
        }

        public string ImageSourceOnLogType
        {
            get { return GetImageSource(); }
        }

        public long TickForCurrentDate
        {
            get { return _tickForCurrentDate; }
            set
            {
                if (_tickForCurrentDate == value) return;
                _tickForCurrentDate = value;
                OnPropertyChanged("TickForCurrentDate");
            }
        }

        /// <summary>
        /// Returns DefaultLogGraphs.WarningImg for Warn and ErrorImg for Error or Fatal. Every
        /// other level, including Trace, Info and Debug, keeps InfoImg.
        /// </summary>
        private string GetImageSource()
        {
            string dataGridCellStyle = DefaultLogGraphs.InfoImg;

            if (Level == LogLevel.Trace
                || Level == LogLevel.Info
                || Level == LogLevel.Debug)
            {
            }
            else if (Level == LogLevel.Warn)
            {
                dataGridCellStyle = DefaultLogGraphs.WarningImg;
            }
            else if (Level == LogLevel.Error)
            {
                dataGridCellStyle = DefaultLogGraphs.ErrorImg;
            }
            else if (Level == LogLevel.Fatal)
            {
                dataGridCellStyle = DefaultLogGraphs.ErrorImg;
            }
            return dataGridCellStyle;
        }

        /// <summary>
        /// Warn maps to WarnFore, while Error and Fatal share ErrorFore. Every other level keeps
        /// InfoFore.
        /// </summary>
        private SolidColorBrush GetForeColor()
        {
            SolidColorBrush dataGridCellStyle = DefaultLogGraphs.InfoFore;

            if (Level == LogLevel.Trace
                || Level == LogLevel.Info
                || Level == LogLevel.Debug)
            {
            }
            else if (Level == LogLevel.Warn)
            {
                dataGridCellStyle = DefaultLogGraphs.WarnFore;
            }
            else if (Level == LogLevel.Error)
            {
                dataGridCellStyle = DefaultLogGraphs.ErrorFore;
            }
            else if (Level == LogLevel.Fatal)
            {
                dataGridCellStyle = DefaultLogGraphs.ErrorFore;
            }
            return dataGridCellStyle;
        }

        /// <summary>
        /// Warn maps to WarnBack, while Error and Fatal map to ErrorBack.
        /// </summary>
        private SolidColorBrush GetBackColor()
        {
            SolidColorBrush dataGridCellStyle = DefaultLogGraphs.ErrorBack;

            if (Level == LogLevel.Trace
                || Level == LogLevel.Info
                || Level == LogLevel.Debug)
            {
            }
            else if (Level == LogLevel.Warn)
            {
                dataGridCellStyle = DefaultLogGraphs.WarnBack;
            }
            else if (Level == LogLevel.Error)
            {
                dataGridCellStyle = DefaultLogGraphs.ErrorBack;
            }
            else if (Level == LogLevel.Fatal)
            {
                dataGridCellStyle = DefaultLogGraphs.ErrorBack;
            }
            return dataGridCellStyle;
        }
    }
}
