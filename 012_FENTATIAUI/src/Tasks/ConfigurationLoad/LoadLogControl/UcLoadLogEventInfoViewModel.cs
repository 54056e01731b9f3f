/*
 * Wraps an NLog LogEventInfo as a row for the load-log grid. The constructor copies the event's
 * timestamp ticks into TickForCurrentDate, which is the column the UcLoadLog filter compares
 * against. ForeColor, BackColor and ImageSourceOnLogType are recomputed on every read: each one
 * maps the inherited Level to a DefaultLogGraphs resource through its private Get method. Nothing
 * caches these values, so a change to Level shows up on the next binding read.
 */
using System.Windows.Media;
using NLog;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Tasks.ConfigurationLoad.LoadLogControl
{

    public class UcLoadLogEventInfoViewModel : BaseLogEventInfoViewModel
    {

        #region Constructors
        
        public UcLoadLogEventInfoViewModel(LogEventInfo model) : base(model)
        {
            TickForCurrentDate = model.TimeStamp.Ticks;
        }

        #endregion

        #region Properties (Public)

        public SolidColorBrush ForeColor => GetForeColor();

        public SolidColorBrush BackColor => GetBackColor();

        public string ImageSourceOnLogType => GetImageSource();

        #endregion

        #region Fields

        private long bsv;

        #endregion

        #region Properties (Public)
        /// <summary>
        /// The setter returns early when the value is unchanged, so PropertyChanged is raised only
        /// on a real change.
        /// </summary>
        public long TickForCurrentDate
        {
            get { return bsv;  }
            set 
            {
                if (bsv == value)
                {
                    return;
                }
                {
                    bsv = value;
                    OnPropertyChanged(nameof(TickForCurrentDate));
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Trace, Debug and Info use the info image, Warn uses the warning image, and Error and
        /// Fatal share the error image. Any other level, such as Off, keeps the InfoImg default.
        /// </summary>
        private string GetImageSource()
        {
            var imgSrc = DefaultLogGraphs.InfoImg;

            if (Level == LogLevel.Trace || Level == LogLevel.Info || Level == LogLevel.Debug)
            {
                imgSrc = DefaultLogGraphs.InfoImg;
            }
            else if (Level == LogLevel.Warn)
            {
                imgSrc = DefaultLogGraphs.WarningImg;
            }
            else if (Level == LogLevel.Error)
            {
                imgSrc = DefaultLogGraphs.ErrorImg;
            }
            else if (Level == LogLevel.Fatal)
            {
                imgSrc = DefaultLogGraphs.ErrorImg;
            }
            return imgSrc;
        }

        /// <summary>
        /// The level mapping matches GetImageSource. Levels outside the listed ones keep InfoFore.
        /// </summary>
        private SolidColorBrush GetForeColor()
        {
            SolidColorBrush foreColor = DefaultLogGraphs.InfoFore;
            if (Level == LogLevel.Trace || Level == LogLevel.Info || Level == LogLevel.Debug)
                foreColor = DefaultLogGraphs.InfoFore;
            else if (Level == LogLevel.Warn)
                foreColor = DefaultLogGraphs.WarnFore;
            else if (Level == LogLevel.Error)
                foreColor = DefaultLogGraphs.ErrorFore;
            else if (Level == LogLevel.Fatal)
                foreColor = DefaultLogGraphs.ErrorFore;
            return foreColor;
        }

        /// <summary>
        /// Only Warn gets WarnBack. Every other level, including the default case, gets ErrorBack.
        /// </summary>
        private SolidColorBrush GetBackColor()
        {
            SolidColorBrush backColor = DefaultLogGraphs.ErrorBack;
            if (Level == LogLevel.Trace || Level == LogLevel.Info || Level == LogLevel.Debug)
                backColor = DefaultLogGraphs.ErrorBack;
            else if (Level == LogLevel.Warn)
                backColor = DefaultLogGraphs.WarnBack;
            else if (Level == LogLevel.Error)
                backColor = DefaultLogGraphs.ErrorBack;
            else if (Level == LogLevel.Fatal)
                backColor = DefaultLogGraphs.ErrorBack;
            return backColor;
        }

        #endregion
    }
}
