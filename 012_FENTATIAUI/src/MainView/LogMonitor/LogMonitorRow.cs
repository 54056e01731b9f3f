/*
 * Holds one row of the log monitor grid, filled from a log event by LogMonitorViewModel.Publish.
 * Every setter returns early when the new value equals the stored one. Otherwise it stores the
 * value and raises OnPropertyChanged with the property's name, so bindings refresh only on real
 * changes.
 */
using System.Windows;
using System.Windows.Media;
using NLog;
using ResourceLoader.Images;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainView.LogMonitor
{
    public class LogMonitorRow : BaseViewModel
    {
        /// <summary>
        /// Level picks the row's icon in Publish and is the value the view model's FilterCriteria
        /// matches against the enabled levels.
        /// </summary>
        private LogLevel _level;
        private string _logTime;
        private string _logGroup;
        private string _logMessage;
        private int? _logId;
        private ImageSource _logIcon;
        /// <summary>
        /// Starts collapsed; Publish sets it to Visible only when the event carried a TagId, so
        /// rows without an id show no id button.
        /// </summary>
        private Visibility _buttonIdVisibility = Visibility.Collapsed;

        public LogLevel Level
        {
            get { return _level; }
            set
            {
                if (_level == value) return;
                _level = value;
                // The string passed must match the property name exactly, or bound cells will not
                // refresh.
                OnPropertyChanged("Level");
            }
        }

        /// <summary>
        /// This used for view in grid
        /// </summary>
        public string LogTime
        {
            get { return _logTime; }
            set
            {
                // Ordinal comparison is case-sensitive, so "error" replacing "Error" still counts
                // as a change and notifies.
                if (string.Equals(_logTime, value, System.StringComparison.Ordinal)) return;
                _logTime = value;
                OnPropertyChanged("LogTime");
            }
        }

        /// <summary>
        /// Group used for view in grid
        /// </summary>
        public string LogGroup
        {
            get { return _logGroup; }
            set
            {
                if (string.Equals(_logGroup, value, System.StringComparison.Ordinal)) return;
                _logGroup = value;
                OnPropertyChanged("LogGroup");
            }
        }

        /// <summary>
        /// Message used
        /// </summary>
        public string LogMessage
        {
            get { return _logMessage; }
            set
            {
                if (string.Equals(_logMessage, value, System.StringComparison.Ordinal)) return;
                _logMessage = value;
                OnPropertyChanged("LogMessage");
            }
        }

        /// <summary>
        /// Functional lod identification id
        /// </summary>
        public int? LogId
        {
            get { return _logId; }
            set
            {
                // object.Equals on boxed int? values treats null against null as equal and skips
                // notification, while 5 against null counts as a change.
                if (Equals(_logId, value)) return;
                _logId = value;
                OnPropertyChanged("LogId");
            }
        }

        /// <summary>
        /// Icon used in grid
        /// </summary>
        public ImageSource LogIcon
        {
            get { return _logIcon; }
            set
            {
                if (Equals(_logIcon, value)) return;
                _logIcon = value;
                OnPropertyChanged("LogIcon");
            }
        }

        /// <summary>
        /// Log button used in grid
        /// </summary>
        public Visibility ButtonIdVisibility
        {
            get { return _buttonIdVisibility; }
            set
            {
                if (_buttonIdVisibility == value) return;
                _buttonIdVisibility = value;
                OnPropertyChanged("ButtonIdVisibility");
            }
        }
    }
}
