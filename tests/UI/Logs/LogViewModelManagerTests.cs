/*
 * Tests that panes registered with the shared log manager receive events from Warn up, are looked
 * up by name with a same-named second pane ignored, and receive nothing after removal. They also
 * check that lower levels get through only while SetLogLevel is in force and that ResetLogs
 * empties every pane. Each test takes the singleton through Manager, which resets it first, then
 * logs through an NLog logger named after this class, whose events the Pane double records.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.UI.Logs;
using NLog;
using NLog.Config;
using Xunit;

namespace FENTATIA.Tests.UI.Logs
{
    // The log panes of the program register with LogViewModelManager.Instance; it puts its memory
    // target into NLog's configuration and hands every event from Warn up to each registered pane.
    public class LogViewModelManagerTests
    {
        /// <summary>
        /// Test double for a log pane: it returns empty tag arrays, a new one on each read, and
        /// keeps only the formatted text of the events it is handed.
        /// </summary>
        private sealed class Pane : ILogObserver
        {
            public Pane(string name) { Name = name; }

            public string Name { get; }
            public string[] MandatoryTags => new string[0];
            public string[] OptionalTags => new string[0];
            public string[] AvoidTags => new string[0];
            public List<string> Messages { get; } = new List<string>();

            // Other tests log in parallel: keep only this class's own logger.
            public void Publish(LogEventInfo published)
            {
                if (published.LoggerName == "LogViewModelManagerTests") Messages.Add(published.FormattedMessage);
            }
            public void Reset() => Messages.Clear();
        }

        /// <summary>
        /// Gives each test the shared manager in a known state; an empty NLog configuration is set
        /// only when none exists yet, and Reset is called every time so state left by an earlier
        /// test does not carry over.
        /// </summary>
        private static LogViewModelManager Manager()
        {
            if (LogManager.Configuration == null)
            {
                LogManager.Configuration = new LoggingConfiguration();
            }
            var manager = LogViewModelManager.Instance;
            manager.Reset();
            return manager;
        }

        [Fact]
        public void EventsFromWarnUpReachEveryRegisteredPane()
        {
            var manager = Manager();
            var first = new Pane("first");
            var second = new Pane("second");
            manager.AddObserver(first);
            manager.AddObserver(second);

            var log = LogManager.GetLogger("LogViewModelManagerTests");
            // Info is below Warn, so neither pane should get this line; the exact-sequence checks
            // below fail if it arrives.
            log.Info("info is below the default level");
            log.Warn("a warning");
            log.Error("an error");

            Assert.Equal(new[] { "a warning", "an error" }, first.Messages);
            Assert.Equal(new[] { "a warning", "an error" }, second.Messages);
        }

        [Fact]
        public void APaneIsKnownByItsNameAndASecondOneWithThatNameIsIgnored()
        {
            var manager = Manager();
            var pane = new Pane("pane");
            manager.AddObserver(pane);
            // Same name as the first pane: the lookup must still return the first one, and that
            // pane must get the warning exactly once.
            manager.AddObserver(new Pane("pane"));

            LogManager.GetLogger("LogViewModelManagerTests").Warn("once");

            Assert.Same(pane, manager.GetObeserverByName("pane"));
            Assert.Equal(new[] { "once" }, pane.Messages);

            // After RemoveObserver nothing more reaches the pane, so its list still holds only
            // "once".
            manager.RemoveObserver(pane);
            LogManager.GetLogger("LogViewModelManagerTests").Warn("after removal");
            Assert.Equal(new[] { "once" }, pane.Messages);
        }

        [Fact]
        public void SetLogLevelLetsLowerLevelsThroughUntilTheLevelIsReset()
        {
            var manager = Manager();
            var pane = new Pane("levels");
            manager.AddObserver(pane);
            var log = LogManager.GetLogger("LogViewModelManagerTests");

            // Debug gets through only between SetLogLevel and ResetLogLevel; the filter below
            // narrows the check to this test's debug lines.
            manager.SetLogLevel(LogLevel.Debug);
            log.Debug("debug shown");
            manager.ResetLogLevel();
            log.Debug("debug hidden again");

            Assert.Equal(new[] { "debug shown" }, pane.Messages.Where(m => m.StartsWith("debug")));
        }

        [Fact]
        public void ResetLogsClearsEveryPane()
        {
            var manager = Manager();
            var pane = new Pane("reset");
            manager.AddObserver(pane);
            LogManager.GetLogger("LogViewModelManagerTests").Warn("to be cleared");

            // Afterwards the pane's messages are empty, which is what Pane.Reset does when it is
            // called.
            manager.ResetLogs();

            Assert.Empty(pane.Messages);
        }
    }
}
