/*
 * Wraps one NLog event for the switch log grid. It exposes the event's timestamp ticks so the grid
 * can filter rows by time. It also maps the event level to an image and to foreground and
 * background brushes taken from DefaultLogGraphs. Those display properties are recomputed on every
 * read and raise no change notification of their own. Only TickForCurrentDate notifies listeners
 * when it changes.
 */
using System.Windows.Media;
using NLog;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Tasks.ConfigurationSwitch.SwitchLogControl
{
    public class UcSwitchLogEventInfoViewModel : BaseLogEventInfoViewModel
    {
        #region Variable
        private long _tickForCurrentDate;
        #endregion

        #region Constructor
        public UcSwitchLogEventInfoViewModel(LogEventInfo model) : base(model)
        {
            // Raw ticks of the event time. UcSwitchLog compares them against the ticks taken when
            // the control was created.
            this.TickForCurrentDate = model.TimeStamp.Ticks;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Evaluated on each read from the current Level. A later Level change is picked up only
        /// when the binding reads the property again.
        /// </summary>
        public SolidColorBrush ForeColor => this.GetForeColor();

        public SolidColorBrush BackColor => this.GetBackColor();

        public string ImageSourceOnLogType => this.GetImageSource();

        public long TickForCurrentDate
        {
            get => this._tickForCurrentDate;
            set
            {
                // Skipping equal values avoids raising PropertyChanged needlessly.
                if (this._tickForCurrentDate == value)
                    return;
                this._tickForCurrentDate = value;
                this.OnPropertyChanged(nameof(TickForCurrentDate));
            }
        }
        #endregion

        #region Private Methods
        private string GetImageSource()
        {
            string str = DefaultLogGraphs.InfoImg;
            // Trace, Info and Debug keep the info image. Warn maps to the warning image, and both
            // Error and Fatal map to the error image. Any other level keeps the info image.
            if (this.Level != LogLevel.Trace && this.Level != LogLevel.Info && this.Level != LogLevel.Debug)
            {
                if (this.Level == LogLevel.Warn)
                    str = DefaultLogGraphs.WarningImg;
                else if (this.Level == LogLevel.Error)
                    str = DefaultLogGraphs.ErrorImg;
                else if (this.Level == LogLevel.Fatal)
                    str = DefaultLogGraphs.ErrorImg;
            }
            return str;
        }

        private SolidColorBrush GetForeColor()
        {
            SolidColorBrush debugFore = DefaultLogGraphs.InfoFore;
            // Same level mapping as the image: Warn gets WarnFore, Error and Fatal get ErrorFore,
            // and every other level keeps InfoFore.
            if (this.Level != LogLevel.Trace && this.Level != LogLevel.Info && this.Level != LogLevel.Debug)
            {
                if (this.Level == LogLevel.Warn)
                    debugFore = DefaultLogGraphs.WarnFore;
                else if (this.Level == LogLevel.Error)
                    debugFore = DefaultLogGraphs.ErrorFore;
                else if (this.Level == LogLevel.Fatal)
                    debugFore = DefaultLogGraphs.ErrorFore;
            }
            return debugFore;
        }

        private SolidColorBrush GetBackColor()
        {
            SolidColorBrush fatalBack = DefaultLogGraphs.ErrorBack;
            if (this.Level != LogLevel.Trace && this.Level != LogLevel.Info && this.Level != LogLevel.Debug)
            {
                if (this.Level == LogLevel.Warn)
                    fatalBack = DefaultLogGraphs.WarnBack;
                else if (this.Level == LogLevel.Error)
                    fatalBack = DefaultLogGraphs.ErrorBack;
                else if (this.Level == LogLevel.Fatal)
                    fatalBack = DefaultLogGraphs.ErrorBack;
            }
            return fatalBack;
        }
        #endregion
    }
}
