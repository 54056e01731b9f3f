/*
 * Wraps an NLog log event as one row of the firmware log grid. The constructor copies the event
 * timestamp as ticks into TickForCurrentDate, and the grid filter compares against that value. The
 * image and colour properties are recomputed from the log level on every read. Trace, Info and
 * Debug get the info image and foreground, Warn the warning ones, and Error and Fatal the error
 * ones. The background follows its own mapping.
 */
using System.Windows.Media;
using NLog;
using FENTATIA.UI.Logs;


namespace FENTATIA.UI.Tasks.FirmwareUpdate.FirmwareLogControl
{
    public class UcFirmwareLogEventInfoViewModel : BaseLogEventInfoViewModel
    {
        public UcFirmwareLogEventInfoViewModel(LogEventInfo model) : base(model)
        {
            // Stored as ticks so the filter compares a plain number: an event logged before the
            // log control was created gets a smaller value and is hidden.
            this.TickForCurrentDate = model.TimeStamp.Ticks;
        }

        public SolidColorBrush ForeColor
        { get { return this.GetForeColor(); } }

        public SolidColorBrush BackColor
        { get { return this.GetBackColor(); } }

        public string ImageSourceOnLogType
        { get { return this.GetImageSource(); } }

        private long _tickForCurrentDate;

        public long TickForCurrentDate
        {
            get
            {
                return this._tickForCurrentDate;
            }
            set
            {
                // Assigning the current value raises no PropertyChanged, so repeated sets do not
                // refresh bindings.
                if (this._tickForCurrentDate == value)
                    return;
                this._tickForCurrentDate = value;
                this.OnPropertyChanged(nameof(TickForCurrentDate));
            }
        }

        private string GetImageSource()
        {
            // Info is the starting value, so a level matched by none of the branches below, such
            // as Off, still shows the info image.
            var resultString = DefaultLogGraphs.InfoImg;

            if(this.Level == LogLevel.Trace 
                || this.Level == LogLevel.Info 
                || this.Level == LogLevel.Debug)
            {
                resultString = DefaultLogGraphs.InfoImg;
            }
            else if(this.Level == LogLevel.Warn)
            {
                resultString = DefaultLogGraphs.WarningImg;
            }
            else if(this.Level == LogLevel.Error)
            {
                resultString = DefaultLogGraphs.ErrorImg;
            }
            else if(this.Level == LogLevel.Fatal)
            {
                resultString = DefaultLogGraphs.ErrorImg;
            }

            return resultString;
        }

        private SolidColorBrush GetForeColor()
        {
            // Same level mapping as the image; a level no branch matches keeps the info
            // foreground.
            var resultColor = DefaultLogGraphs.InfoFore;

            if (this.Level == LogLevel.Trace
                || this.Level == LogLevel.Info
                || this.Level == LogLevel.Debug)
            {
                resultColor = DefaultLogGraphs.InfoFore;
            }
            else if (this.Level == LogLevel.Warn)
            {
                resultColor = DefaultLogGraphs.WarnFore;
            }
            else if (this.Level == LogLevel.Error)
            {
                resultColor = DefaultLogGraphs.ErrorFore;
            }
            else if (this.Level == LogLevel.Fatal)
            {
                resultColor = DefaultLogGraphs.ErrorFore;
            }
            return resultColor;
        }

        private SolidColorBrush GetBackColor()
        {
            // Only Warn changes the background: Trace, Info, Debug, Error, Fatal and any unmatched
            // level all end with ErrorBack.
            var resultColor = DefaultLogGraphs.ErrorBack;

            if (this.Level == LogLevel.Trace
                || this.Level == LogLevel.Info
                || this.Level == LogLevel.Debug)
            {
                resultColor = DefaultLogGraphs.ErrorBack;
            }
            else if (this.Level == LogLevel.Warn)
            {
                resultColor = DefaultLogGraphs.WarnBack;
            }
            else if (this.Level == LogLevel.Error)
            {
                resultColor = DefaultLogGraphs.ErrorBack;
            }
            else if (this.Level == LogLevel.Fatal)
            {
                resultColor = DefaultLogGraphs.ErrorBack;
            }
            return resultColor;
        }
    }
}
