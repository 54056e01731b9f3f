/*
 * Connects NLog to the UI log views through one shared instance. Construction creates an in-memory
 * target and a rule that sends Warn and above from every logger to it. Setup installs both in the
 * active NLog configuration and forwards each event the target receives to every registered
 * ILogObserver. Observers are kept in a list and told apart by Name, and SetLogLevel and
 * ResetLogLevel swap the rule so the lowest forwarded level can change at runtime.
 */
namespace FENTATIA.UI.Logs
{
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Linq;

    using NLog;
    using NLog.Config;
    using NLog.Targets;

    public class LogViewModelManager
    {
        public LogViewModelManager()
        {
            // The target must exist before GetRule runs, because GetRule adds this._logTarget to
            // the rule's targets.
            this._logTarget = new MemoryEventTarget();
            this._defaultRule = GetRule(DEFAULTRULE, LogLevel.Warn);

            Setup();
        }

        /// <summary>
        /// A static constructor runs once, before Instance is first read, so the first access to
        /// Instance creates the manager and runs Setup.
        /// </summary>
        static LogViewModelManager()
        {
            if (Instance == null)
            {
                Instance = new LogViewModelManager();
            }
        }

        public static LogViewModelManager Instance { get; private set; }

        private bool _isSetupDone;

        private const string DEFAULTRULE = "defaultrule";

        private const string CUSTOMRULE = "customrule";

        private readonly LoggingRule _defaultRule;

        private readonly MemoryEventTarget _logTarget;

        /// <summary>
        /// Guarded by _isSetupDone, so repeat calls neither replace Observers nor add the target,
        /// rule or handler a second time.
        /// </summary>
        public void Setup()
        {
            if (this._isSetupDone)
            {
                return;
            }

            this.Observers = new List<ILogObserver>();

            // Registers the target type under the name MemoryEvent; the next lines add this
            // specific instance under the same name.
            LogManager.Setup().SetupExtensions(extensions => extensions.RegisterTarget<MemoryEventTarget>("MemoryEvent"));

            var config = LogManager.Configuration;

            config.AddTarget("MemoryEvent", this._logTarget);
            config.LoggingRules.Add(this._defaultRule);

            // Existing loggers keep their old rules until reconfigured, so without this call they
            // would not forward events to the new target.
            LogManager.ReconfigExistingLoggers();

            this._logTarget.EventReceived += this.EventReceived;
            this._isSetupDone = true;
        }

        #region Methods

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Logs Creation

        /// <summary>
        /// Builds a rule for every logger name that enables minLogLevel through Fatal. For example,
        /// Info enables Info, Warn, Error and Fatal.
        /// </summary>
        private LoggingRule GetRule(string ruleName, LogLevel minLogLevel)
        {
            LoggingRule rule = new LoggingRule(ruleName);
            rule.LoggerNamePattern = "*";
            rule.EnableLoggingForLevels(minLogLevel, LogLevel.Fatal);
            rule.Targets.Add(this._logTarget);

            return rule;
        }

        #endregion

        #region Level Management

        /// <summary>
        /// Drops every observer without clearing their contents; ResetLogs does the opposite.
        /// </summary>
        public void Reset()
        {
            this.Observers.Clear();
        }

        #endregion

        #region Manage Observer

        private void EventReceived(NLog.LogEventInfo message)
        {
            // Iterates over a copy, so an observer that adds or removes observers while handling
            // an event does not break the loop.
            foreach (var observer in this.Observers.ToList())
            {
                observer.Publish(message);
            }
        }

        private IList<ILogObserver> Observers { get; set; }

        /// <summary>
        /// Returns null when no observer has that name.
        /// </summary>
        public ILogObserver GetObeserverByName(string name)
        {
            return this.Observers.FirstOrDefault(o => o.Name == name);
        }

        public void AddObserver(ILogObserver observerToAdd)
        {
            if (this.Observers.Any(o => o.Name == observerToAdd.Name))
            {
                return;
            }

            this.Observers.Add(observerToAdd);
        }

        public void RemoveObserver(ILogObserver obseverToRemove)
        {
            // The name check only decides whether to try the removal. The list then removes the
            // element equal to the argument, using the list's own equality.
            if (this.Observers.All(o => o.Name != obseverToRemove.Name))
            {
                return;
            }

            this.Observers.Remove(obseverToRemove);
        }

        public void ResetLogs()
        {
            foreach (var observer in this.Observers)
            {
                observer.Reset();
            }
        }

        #endregion

        /// <summary>
        /// Both rule names are removed before adding, so only one of the two rules is active after
        /// this call.
        /// </summary>
        public void SetLogLevel(LogLevel info)
        {
            var config = LogManager.Configuration;

            config.RemoveRuleByName(DEFAULTRULE);
            config.RemoveRuleByName(CUSTOMRULE);
            config.LoggingRules.Add(this.GetRule(CUSTOMRULE, info));

            LogManager.ReconfigExistingLoggers();
        }

        public void ResetLogLevel()
        {
            var config = LogManager.Configuration;

            config.RemoveRuleByName(CUSTOMRULE);
            config.RemoveRuleByName(DEFAULTRULE);
            // Builds a fresh Warn rule rather than reusing _defaultRule.
            config.LoggingRules.Add(this.GetRule(DEFAULTRULE, LogLevel.Warn));

            LogManager.ReconfigExistingLoggers();
        }
    }
}
