/*
 * Wraps a log event for display and derives its look from the event's level. Trace, Info and Debug
 * use the info style. Warn uses the warning style, and Error and Fatal share the error style. Any
 * other level, such as Off, falls through to the info defaults. The properties compute their
 * values on each read, so they follow Level.
 */
using NLog;
using System;
using System.Windows.Media;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.MainViewsV2.ViewLogsControl
{
    public class UcViewLogsEventInfoViewModel : BaseLogEventInfoViewModel
    {
        public UcViewLogsEventInfoViewModel(LogEventInfo model) : base(model)
        {
        }

        #region Properties
        /// <summary>
        /// Text brush chosen by GetForeColor; for example, an Error entry gets dark red text.
        /// </summary>
        public SolidColorBrush ForeColor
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
        /// <summary>
        /// Icon source string for the entry's level, taken from DefaultLogGraphs.
        /// </summary>
        public string ImageSourceOnLogType
        {
            get
            {
                return GetImageSource();
            }
        }
        /// <summary>
        /// Three labeled lines, each ending in a newline, so the tooltip text ends with an empty
        /// line.
        /// </summary>
        public string TooltipValue
        {
            get
            {
                return
                      "Exception:  " + Exception + Environment.NewLine
                    + "Logger:     " + LoggerName + Environment.NewLine
                    + "Tags:       " + Tags + Environment.NewLine
                    ;
            }
        }
        #endregion

        #region Private Members
        private string GetImageSource()
        {
            // The initial value is the fallback for levels that none of the branches below match.
            string image = DefaultLogGraphs.InfoImg;

            if (Level == LogLevel.Trace || Level == LogLevel.Info || Level == LogLevel.Debug)
            {
                image = DefaultLogGraphs.InfoImg;
            }
            else if (Level == LogLevel.Warn)
            {
                image = DefaultLogGraphs.WarningImg;
            }
            else if (Level == LogLevel.Error)
            {
                image = DefaultLogGraphs.ErrorImg;
            }
            else if (Level == LogLevel.Fatal)
            {
                image = DefaultLogGraphs.ErrorImg;
            }

            return image;
        }
        private SolidColorBrush GetForeColor()
        {
            SolidColorBrush fore = _infoFore;

            if (Level == LogLevel.Trace || Level == LogLevel.Info || Level == LogLevel.Debug)
            {
                fore = _infoFore;
            }
            else if (Level == LogLevel.Warn)
            {
                fore = _warnFore;
            }
            else if (Level == LogLevel.Error)
            {
                fore = _errorFore;
            }
            else if (Level == LogLevel.Fatal)
            {
                fore = _errorFore;
            }

            return fore;
        }
        private SolidColorBrush GetBackColor()
        {
            SolidColorBrush back = _infoBack;

            if (Level == LogLevel.Trace || Level == LogLevel.Info || Level == LogLevel.Debug)
            {
                back = _infoBack;
            }
            else if (Level == LogLevel.Warn)
            {
                back = _warnBack;
            }
            else if (Level == LogLevel.Error)
            {
                back = _errorBack;
            }
            else if (Level == LogLevel.Fatal)
            {
                back = _errorBack;
            }

            return back;
        }
        #endregion
        #region Private Fields

        /// <summary>
        /// Shared by all instances; the predefined WPF Brushes are frozen, so sharing them across
        /// entries is allowed.
        /// </summary>
        static SolidColorBrush _warnBack = Brushes.LightYellow;
        static SolidColorBrush _warnFore = Brushes.Black;

        static SolidColorBrush _errorBack = Brushes.WhiteSmoke;
        static SolidColorBrush _errorFore = Brushes.DarkRed;

        static SolidColorBrush _infoBack = Brushes.White;
        static SolidColorBrush _infoFore = Brushes.Black;

        #endregion

    }
}
