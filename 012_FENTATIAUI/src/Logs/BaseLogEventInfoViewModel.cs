/*
 * Turns an NLog LogEventInfo into a bindable row for a log view. The protected constructor copies
 * each value it needs from the event into string or LogLevel properties, and the event itself is
 * not kept. Every property setter compares the new value with the stored one and raises
 * PropertyChanged only when they differ, so bindings refresh only on real changes.
 */
namespace FENTATIA.UI.Logs
{
    using System;
    using System.ComponentModel;

    using NLog;

    /// <summary>
    /// Abstract, so a concrete row type must derive from it and pass the event through this
    /// constructor.
    /// </summary>
    public abstract class BaseLogEventInfoViewModel : INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// The setters run here, but no handler can be attached yet, so no PropertyChanged reaches
        /// anyone during construction. ToLongTimeString keeps only the time of day in the current
        /// culture's long time format, so events on different days at the same time show the same
        /// Timestamp.
        /// </summary>
        protected BaseLogEventInfoViewModel(LogEventInfo model)
        {
            this.Timestamp = model.TimeStamp.ToLongTimeString();
            this.LevelText = model.Level.ToString();
            this.Level = model.Level;
            
            this.FormattedMessage = model.FormattedMessage;
            // Exception.ToString includes the message and stack trace. An event without an
            // exception gets an empty string instead of null, so bindings never see null here.
            this.Exception = model.Exception != null ? model.Exception.ToString() : string.Empty;
            this.LoggerName = model.LoggerName;
            // Reads the event property keyed "TAGS" and turns the stored object into text with
            // Convert.ToString. When the key is absent, the value is an empty string.
            Tags = model.Properties.ContainsKey("TAGS") ? Convert.ToString(model.Properties["TAGS"]) : string.Empty;
        }

        #endregion

        #region Properties

        #region Timestamp

        private string _timestamp;

        public string Timestamp
        {
            get => _timestamp;
            set
            {
                // Ordinal comparison means a change in letter case counts as a change and raises
                // the event. Setting the same text again returns without notifying.
                if (string.Equals(_timestamp, value, StringComparison.Ordinal))
                {
                    return;
                }

                _timestamp = value;
                this.OnPropertyChanged("Timestamp");
            }
        }

        #endregion

        #region Level

        private string _levelText;

        public string LevelText
        {
            get => _levelText;
            set
            {
                if (string.Equals(_levelText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _levelText = value;
                this.OnPropertyChanged("LevelText");
            }
        }

        #endregion

        private string _formattedMessage;

        public string FormattedMessage
        {
            get => _formattedMessage;
            set
            {
                if (string.Equals(_formattedMessage, value, StringComparison.Ordinal))
                {
                    return;
                }

                _formattedMessage = value;
                this.OnPropertyChanged("FormattedMessage");
            }
        }

        #region Exception

        private string _exception;

        public string Exception
        {
            get => _exception;
            set
            {
                if (string.Equals(_exception, value, StringComparison.Ordinal))
                {
                    return;
                }

                _exception = value;
                this.OnPropertyChanged("Exception");
            }
        }

        #endregion

        #region Logger

        private string _loggerName;

        public string LoggerName
        {
            get => _loggerName;
            set
            {
                if (string.Equals(_loggerName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _loggerName = value;
                this.OnPropertyChanged("LoggerName");
            }
        }

        #endregion

        #region Level

        /// <summary>
        /// Kept beside LevelText so code can compare severities as LogLevel values while bindings
        /// show the text form.
        /// </summary>
        private LogLevel _level;

        public LogLevel Level
        {
            get { return _level; }
            set
            {
                // Compared with the LogLevel equality operator rather than a string comparison,
                // unlike the other properties.
                if (_level == value)
                {
                    return;
                }

                _level = value;
                this.OnPropertyChanged("Level");
            }
        }

        #endregion

        #region Tags

        private string _tags;

        public string Tags
        {
            get => _tags;
            set
            {
                if (string.Equals(_tags, value, StringComparison.Ordinal))
                {
                    return;
                }

                _tags = value;
                this.OnPropertyChanged("Tags");
            }
        }

        #endregion

        #endregion

        #region Methods

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the event to a local before the null check, so a handler removed on another
        /// thread between the check and the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
