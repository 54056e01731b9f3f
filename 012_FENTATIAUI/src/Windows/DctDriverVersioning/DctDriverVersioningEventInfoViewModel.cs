/*
 * Wraps one NLog event for the DCT driver versioning log view. It exposes the timestamp as ticks
 * and picks an icon path, a text brush and a background brush from the event's level. The three
 * display properties are computed on each read from the level held by the base class. The tick
 * value is stored and raises change notification, so a grid filter can compare against it.
 */
using NLog;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;

using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Windows.DctDriverVersioning
{
    /// <summary>
    /// DctDriverVersioning 頁面的 訊息主要格式
    /// </summary>
    public class DctDriverVersioningEventInfoViewModel : BaseLogEventInfoViewModel
    {
        private long _TickForCurrentDate;

        public DctDriverVersioningEventInfoViewModel(LogEventInfo model) : base(model)
        {
            // Ticks count 100-nanosecond units, which lets the window's filter compare a plain
            // long instead of a DateTime.
            this.TickForCurrentDate = model.TimeStamp.Ticks;
        }

        /// <summary>
        /// These three are computed on every read and raise no change notification; they follow
        /// whatever Level currently holds.
        /// </summary>
        public SolidColorBrush ForeColor { get { return this.GetForeColor(); } }
        public SolidColorBrush BackColor { get { return this.GetBackColor(); } }
        public string ImageSourceOnLogType { get { return this.GetImageSource(); } }
        public long TickForCurrentDate
        {
            get { return this._TickForCurrentDate; }
            set
            {
                if (this._TickForCurrentDate == value)
                { return; }

                this._TickForCurrentDate = value;
                this.OnPropertyChanged("TickForCurrentDate");
            }
        }

        /// <summary>
        /// 查看此 Event 是什麼類型，傳入對應的畫面要使用的 path，for image source
        /// </summary>
        private string GetImageSource()
        {
            // Info is the starting value. Warn gets the warning image, Error and Fatal share the
            // error image, and every other level keeps the info image.
            var path = DefaultLogGraphs.InfoImg;
            if (this.Level == LogLevel.Warn)
            {
                path = DefaultLogGraphs.WarningImg;
            }
            else if (this.Level == LogLevel.Error)
            {
                path = DefaultLogGraphs.ErrorImg;
            }
            else if (this.Level == LogLevel.Fatal)
            {
                path = DefaultLogGraphs.ErrorImg;
            }

            return path;
        }

        /// <summary>
        /// 查看此 Event 是什麼類型，傳入對應的畫面要使用的 SolidColorBrush
        /// for ForeColor
        /// </summary>
        private SolidColorBrush GetForeColor()
        {
            // Same mapping as the icon: Warn has its own foreground, Error and Fatal share the
            // error foreground, and any other level keeps the info foreground.
            SolidColorBrush result = DefaultLogGraphs.InfoFore;
            if (this.Level == LogLevel.Warn)
            {
                result = DefaultLogGraphs.WarnFore;
            }
            else if (this.Level == LogLevel.Error)
            {
                result = DefaultLogGraphs.ErrorFore;
            }
            else if (this.Level == LogLevel.Fatal)
            {
                result = DefaultLogGraphs.ErrorFore;
            }

            return result;
        }

        /// <summary>
        /// 查看此 Event 是什麼類型，傳入對應的畫面要使用的 SolidColorBrush
        /// for BackColor
        /// </summary>
        private SolidColorBrush GetBackColor()
        {
            SolidColorBrush result = DefaultLogGraphs.ErrorBack;
            if (this.Level == LogLevel.Warn)
            {
                result = DefaultLogGraphs.WarnBack;
            }
            else if (this.Level == LogLevel.Error)
            {
                result = DefaultLogGraphs.ErrorBack;
            }
            else if (this.Level == LogLevel.Fatal)
            {
                result = DefaultLogGraphs.ErrorBack;
            }

            return result;
        }
    }
}
