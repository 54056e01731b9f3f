/*
 * Wraps one NLog LogEventInfo for display in the import log grid. It adds foreground and
 * background brushes and an icon chosen from the entry's level, and exposes the timestamp as
 * ticks. UcImportModuleSignalLog's grid filter compares that tick value with the control's
 * construction time.
 */
using System.Windows.Media;
using NLog;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Controls.Import.Network.LogControl
{
    public class UcImportModuleSignalLogEventInfoViewModel : BaseLogEventInfoViewModel
    {
        #region Constructor(s)

        public UcImportModuleSignalLogEventInfoViewModel(LogEventInfo model) :
            base(model)
        {
            // The raw Ticks of TimeStamp are copied unchanged; they are what the grid filter
            // compares against.
            TickForCurrentDate = model.TimeStamp.Ticks;
        }
        
        #endregion

        #region Public Property(ies)

        /// <summary>
        /// These three are recomputed from Level on every read and raise no change notification of
        /// their own.
        /// </summary>
        public SolidColorBrush ForeColor => GetForeColor();

        public SolidColorBrush BackColor => GetBackColor();

        public string ImageSourceOnLogType => GetImageSource();

        private long _tickForCurrentDate;

        public long TickForCurrentDate
        {
            get => _tickForCurrentDate;
            set
            {
                if (_tickForCurrentDate == value)
                    return;
                _tickForCurrentDate = value;
                OnPropertyChanged("TickForCurrentDate");
            }
        }

        #endregion

        #region Private Method(s)

        private string GetImageSource()
        {
            // Sinon const par default
            string val = DefaultLogGraphs.InfoImg;

            // Level.Name is compared with the nameof of each LogLevel field, that is the plain
            // strings Trace, Info, Debug, Warn, Error and Fatal. Warn gets the warning image,
            // Error and Fatal share the error image, and any other name keeps the info image.
            switch (Level.Name)
            {
                case nameof(LogLevel.Trace):
                case nameof(LogLevel.Info):
                case nameof(LogLevel.Debug):
                    break;
                case nameof(LogLevel.Warn):
                    val = DefaultLogGraphs.WarningImg;
                    break;
                case nameof(LogLevel.Error):
                    val = DefaultLogGraphs.ErrorImg;
                    break;
                case nameof(LogLevel.Fatal):
                    val = DefaultLogGraphs.ErrorImg;
                    break;
            }
            return val;
        }

        private SolidColorBrush GetForeColor()
        {
            // Sinon const par default
            SolidColorBrush fore = DefaultLogGraphs.InfoFore;

            // Warn gets the warning foreground, Error and Fatal share the error foreground, and
            // other levels keep the info foreground.
            switch (Level.Name)
            {
                case nameof(LogLevel.Trace):
                case nameof(LogLevel.Info):
                case nameof(LogLevel.Debug):
                    break;
                case nameof(LogLevel.Warn):
                    fore = DefaultLogGraphs.WarnFore;
                    break;
                case nameof(LogLevel.Error):
                    fore = DefaultLogGraphs.ErrorFore;
                    break;
                case nameof(LogLevel.Fatal):
                    fore = DefaultLogGraphs.ErrorFore;
                    break;
            }
            return fore;
        }

        private SolidColorBrush GetBackColor()
        {
            // Sinon const par default
            SolidColorBrush back = DefaultLogGraphs.ErrorBack;

            // Warn switches to the warning background, and Error and Fatal select the error
            // background.
            switch (Level.Name)
            {
                case nameof(LogLevel.Trace):
                case nameof(LogLevel.Info):
                case nameof(LogLevel.Debug):
                    break;
                case nameof(LogLevel.Warn):
                    back = DefaultLogGraphs.WarnBack;
                    break;
                case nameof(LogLevel.Error):
                    back = DefaultLogGraphs.ErrorBack;
                    break;
                case nameof(LogLevel.Fatal):
                    back = DefaultLogGraphs.ErrorBack;
                    break;
            }
            return back;
        }

        #endregion
    }
}
