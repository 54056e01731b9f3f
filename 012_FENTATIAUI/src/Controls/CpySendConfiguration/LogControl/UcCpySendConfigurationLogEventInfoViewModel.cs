/*
 * Wraps one NLog event for the copy-send configuration log grid. It adds the event's timestamp in
 * ticks for filtering, plus the icon and colours to show for the event's level. The icon, fore
 * colour and back colour are computed from the base class's Level on each read, choosing among the
 * DefaultLogGraphs entries. Only TickForCurrentDate is stored.
 */
using System;
using System.Windows.Media;
using FENTATIA.Events;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.CpySendConfiguration.LogControl
{
    public class UcCpySendConfigurationLogEventInfoViewModel : Logs.BaseLogEventInfoViewModel
    {
        #region Constructors

        public UcCpySendConfigurationLogEventInfoViewModel(NLog.LogEventInfo model)
            : base(model)
        {
            // Copying the timestamp ticks here gives the grid a numeric column that the log
            // control's filter compares against the time the control was created.
            TickForCurrentDate = model.TimeStamp.Ticks;
        }
        #endregion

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
        private long tickForCurrentDate;
        public long TickForCurrentDate { get { return tickForCurrentDate; } set { if (tickForCurrentDate != value) { tickForCurrentDate = value; OnPropertyChanged("TickForCurrentDate"); } } }
        #endregion

        #region Private Methods

        /// <summary>
        /// Trace, Info and Debug use the info icon, Warn uses the warning icon, and Error and Fatal
        /// share the error icon. Any other level, such as Off, keeps the info default.
        /// </summary>
        private string GetImageSource()
        {
            String logImg = Logs.DefaultLogGraphs.InfoImg;

            if (Level == NLog.LogLevel.Trace ||
                Level == NLog.LogLevel.Info ||
                Level == NLog.LogLevel.Debug)
                logImg = Logs.DefaultLogGraphs.InfoImg;
            else if (Level == NLog.LogLevel.Warn)
            {
                logImg = Logs.DefaultLogGraphs.WarningImg;
            }
            else if (Level == NLog.LogLevel.Error)
            {
                logImg = Logs.DefaultLogGraphs.ErrorImg;
            }
            else if (Level == NLog.LogLevel.Fatal)
            {
                logImg = Logs.DefaultLogGraphs.ErrorImg;
            }

            return logImg;
        }

        /// <summary>
        /// Same mapping as the icon: Warn gets WarnFore, Error and Fatal get ErrorFore, and every
        /// other level falls back to InfoFore.
        /// </summary>
        private SolidColorBrush GetForeColor()
        {
            SolidColorBrush logFore = Logs.DefaultLogGraphs.InfoFore;

            if (Level == NLog.LogLevel.Trace ||
                Level == NLog.LogLevel.Info ||
                Level == NLog.LogLevel.Debug)
                logFore = Logs.DefaultLogGraphs.InfoFore;
            else if (Level == NLog.LogLevel.Warn)
            {
                logFore = Logs.DefaultLogGraphs.WarnFore;
            }
            else if (Level == NLog.LogLevel.Error)
            {
                logFore = Logs.DefaultLogGraphs.ErrorFore;
            }
            else if (Level == NLog.LogLevel.Fatal)
            {
                logFore = Logs.DefaultLogGraphs.ErrorFore;
            }

            return logFore;
        }

        /// <summary>
        /// Every level except Warn, including the Trace, Info and Debug branch and the default,
        /// resolves to ErrorBack. Only Warn returns WarnBack.
        /// </summary>
        private SolidColorBrush GetBackColor()
        {
            SolidColorBrush logBack = Logs.DefaultLogGraphs.ErrorBack;

            if (Level == NLog.LogLevel.Trace ||
                Level == NLog.LogLevel.Info ||
                Level == NLog.LogLevel.Debug)
                logBack = Logs.DefaultLogGraphs.ErrorBack;
            else if (Level == NLog.LogLevel.Warn)
            {
                logBack = Logs.DefaultLogGraphs.WarnBack;
            }
            else if (Level == NLog.LogLevel.Error)
            {
                logBack = Logs.DefaultLogGraphs.ErrorBack;
            }
            else if (Level == NLog.LogLevel.Fatal)
            {
                logBack = Logs.DefaultLogGraphs.ErrorBack;
            }


            return logBack;
        }

        #endregion
    }
}
