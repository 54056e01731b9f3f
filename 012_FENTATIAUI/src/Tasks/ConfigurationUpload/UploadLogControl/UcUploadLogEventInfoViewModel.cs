/*
 * Wraps an NLog LogEventInfo for display in the upload log. It exposes the event timestamp as
 * ticks for the control's filter, and an icon, foreground brush and background brush chosen by log
 * level.
 */
namespace FENTATIA.UI.Tasks.ConfigurationUpload.UploadLogControl
{
    using NLog;
    using System.Windows.Media;
    using FENTATIA.UI.Logs;

    public class UcUploadLogEventInfoViewModel : BaseLogEventInfoViewModel
    {
        #region Fields
        private long tickForCurrentDate;
        #endregion

        #region Constructor
        public UcUploadLogEventInfoViewModel(LogEventInfo model)
            : base(model)
        {
            // These ticks are what UcUploadLog's filter compares against its creation time, so
            // events logged before the control existed never show.
            this.TickForCurrentDate = model.TimeStamp.Ticks;
        }
        #endregion Constructors

        #region Properties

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
        public long TickForCurrentDate {
            get { return this.tickForCurrentDate; }
            set
            {
                // PropertyChanged is raised only when the value actually changes. Setting the same
                // ticks again notifies nothing.
                if (this.tickForCurrentDate == value)
                {
                    return;
                }

                this.tickForCurrentDate = value;
                this.OnPropertyChanged("TickForCurrentDate");
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Trace, Info and Debug keep the info image, Warn maps to the warning image, and Error and
        /// Fatal map to the error image. Any other level, such as Off, also keeps the initial info
        /// image.
        /// </summary>
        private string GetImageSource()
        {
            string imgSource = DefaultLogGraphs.InfoImg;

            if (Level == LogLevel.Trace || Level == LogLevel.Info || Level == LogLevel.Debug)
            {
                //Do not change
            }
            else if (Level == LogLevel.Warn)
            {
                imgSource = DefaultLogGraphs.WarningImg;
            }
            else if (Level == LogLevel.Error || Level == LogLevel.Fatal)
            {
                imgSource = DefaultLogGraphs.ErrorImg;
            }

            return imgSource;
        }

        /// <summary>
        /// This uses the same level grouping as GetImageSource: Warn and Error/Fatal replace the
        /// initial InfoFore brush, and every other level keeps it.
        /// </summary>
        private SolidColorBrush GetForeColor()
        {
            SolidColorBrush foreColor = DefaultLogGraphs.InfoFore;
            if (Level == LogLevel.Trace || Level == LogLevel.Info || Level == LogLevel.Debug)
            {
                //Do not change
            }
            else if (Level == LogLevel.Warn)
            {
                foreColor = DefaultLogGraphs.WarnFore;
            }
            else if (Level == LogLevel.Error || Level == LogLevel.Fatal)
            {
                foreColor = DefaultLogGraphs.ErrorFore;
            }

            return foreColor;
        }

        private SolidColorBrush GetBackColor()
        {
            // Only Warn changes the result here. Trace, Info, Debug, Error, Fatal and any other
            // level all return the initial ErrorBack brush.
            SolidColorBrush backColor = DefaultLogGraphs.ErrorBack;
            if (Level == LogLevel.Trace || Level == LogLevel.Info || Level == LogLevel.Debug)
            {
                //Do not change
            }
            else if (Level == LogLevel.Warn)
            {
                backColor = DefaultLogGraphs.WarnBack;
            }
            else if (Level == LogLevel.Error || Level == LogLevel.Fatal)
            {
                backColor = DefaultLogGraphs.ErrorBack;
            }

            return backColor;
        }
        #endregion Methods
    }
}
