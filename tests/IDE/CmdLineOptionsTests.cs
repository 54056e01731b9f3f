/*
 * Checks how the options parser turns a desktop command line into flags and values. Each test
 * builds a fresh options object, calls ParseArgs once and reads back the properties it set.
 * ParseArgs returns true when the start should stop and false otherwise. The tests cover the full
 * switch set, the defaults, the log switch pulling in debug mode, the existence check on files to
 * open, and the cases that stop the start.
 */
using System.IO;
using ResourceLoader;
using Xunit;
using Options = FENTATIA.IDE.CmdLineOptions.CmdLineOptions;

namespace FENTATIA.Tests.IDE
{
    /// <summary>
    /// The desktop start's command line (App.OnStartup copies these values into the workspace).
    /// </summary>
    public class CmdLineOptionsTests
    {
        [Fact]
        public void SwitchesFillTheValuesTheStartCopiesIntoTheWorkspace()
        {
            var options = new Options();

            // The first element is the executable's name, as a process command line arrives.
            // Switches that take a value, such as -i, -H, -u, -P and -D, read the element after
            // them.
            var stop = options.ParseArgs(new[] { "FENTATIA.IDE.exe", "-d", "-tm", "-ug", "-k", "-i", "127.0.0.1",
                "-H", "127.0.0.1", "-u", "user", "-P", "secret", "-D", "/updates", "-sp", "-f0124" });

            Assert.False(stop);
            Assert.True(options.DebugMode && options.TestMode && options.UpgraderEnabled);
            // Feature0123 is already true without switches (see the defaults test), so -f0124 is
            // what turns Feature0124 on here.
            Assert.True(options.EnableSecurePasswords && options.Feature0123 && options.Feature0124);
            Assert.Equal(ViewMode.Keys, options.LocalizationViewMode);
            Assert.Equal("127.0.0.1", options.ControllerIpAddress);
            Assert.Equal(("127.0.0.1", "user", "secret", "/updates"),
                (options.SftpHostname, options.SftpUserName, options.SftpPassword, options.SftpDirectory));
            // Debug mode without -t shows missing localization keys as null.
            Assert.Equal(LocalizationNotFoundMode.NullValue, options.KeyNotFoundMode);
        }

        [Fact]
        public void WithoutSwitchesTheDefaultsStand()
        {
            var options = new Options();

            // Only the executable's name is passed, so every property keeps the value the
            // constructor gave it.
            Assert.False(options.ParseArgs(new[] { "FENTATIA.IDE.exe" }));
            Assert.False(options.DebugMode || options.TestMode || options.UpgraderEnabled || options.Feature0124);
            // Feature0123 is the one flag that is on by default.
            Assert.True(options.Feature0123);
            Assert.Equal(ViewMode.Localized, options.LocalizationViewMode);
            // KeyName is the mode when neither debug mode nor -t is given; debug alone gives
            // NullValue and -t gives Tag.
            Assert.Equal(LocalizationNotFoundMode.KeyName, options.KeyNotFoundMode);
        }

        [Fact]
        public void LogSwitchAlsoTurnsOnDebugAndTranslationModeIsKept()
        {
            var options = new Options();

            // The array starts directly with a switch and -l still takes effect, so the parser
            // does not blindly skip the first element.
            options.ParseArgs(new[] { "-l", "-t" });

            Assert.True(options.LogWriterFileEnabled && options.DebugMode);
            // Tag beats the NullValue that debug mode alone gives, so -t decides the mode even
            // when -l turns debug on.
            Assert.Equal(LocalizationNotFoundMode.Tag, options.KeyNotFoundMode);
        }

        [Fact]
        public void FileToOpenIsKeptOnlyWhenItExists()
        {
            // GetTempFileName creates the file, so this path exists when the parser checks it; the
            // finally block deletes it.
            var path = Path.GetTempFileName();
            try
            {
                var options = new Options();
                options.ParseArgs(new[] { "-f", path, "--sbpfile", path + ".missing" });

                Assert.Equal(path, options.OpenFile);
                // The second path was never created, so the property stays null rather than
                // holding the path.
                Assert.Null(options.ImportSbpWebFile);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MissingValueOrHelpStopsTheStart()
        {
            // Here -i is the last element and has no value to read, and ParseArgs asks the start
            // to stop instead of throwing.
            Assert.True(new Options().ParseArgs(new[] { "-i" }));
            Assert.True(new Options().ParseArgs(new[] { "--help" }));
        }
    }
}
