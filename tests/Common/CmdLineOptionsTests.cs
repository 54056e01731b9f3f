/*
 * Checks CmdLineOptions.ParseArgs, which fills the option properties from an argument array and
 * returns true when the start must stop, as for help or a flag whose value is missing. The
 * localization not-found mode follows the flag combination: debug alone gives FallbackToEnglish,
 * debug with -t gives ShowNotAvailableMsg, and no flags leave Default.
 */
using FENTATIA.Localization;
using Xunit;
using Options = FENTATIA.CmdLineOptions.CmdLineOptions;

namespace FENTATIA.Tests.Common
{
    public class CmdLineOptionsTests
    {
        [Fact]
        public void KnownFlagsFillTheOptionsTheStartCopies()
        {
            var options = new Options("FENTATIA");

            // The executable name comes first, as in a raw command line, and is passed over like
            // any unknown argument; -k selects the full-keys view mode.
            var stop = options.ParseArgs(new[] { "FENTATIA.exe", "-d", "-tm", "-k", "-i", "127.0.0.1",
                "-H", "127.0.0.1", "-u", "user", "-P", "secret", "-D", "/updates" });

            Assert.False(stop);
            Assert.True(options.DebugMode);
            Assert.True(options.TestMode);
            Assert.Equal(ViewMode.FullKeys, options.LocalizationViewMode);
            Assert.Equal("127.0.0.1", options.ControllerIpAddress);
            Assert.Equal(("127.0.0.1", "user", "secret", "/updates"),
                (options.SftpHostname, options.SftpUser, options.SftpPassword, options.SftpDirectory));
            // Debug mode without -t reports missing localization keys.
            Assert.Equal(LocalizationNotFoundMode.FallbackToEnglish, options.KeyNotFoundMode);
        }

        [Fact]
        public void UnknownFlagIsIgnoredAndMissingValueStops()
        {
            var options = new Options("FENTATIA");

            Assert.False(options.ParseArgs(new[] { "--unknown" }));
            Assert.False(options.DebugMode);
            Assert.Equal(LocalizationNotFoundMode.Default, options.KeyNotFoundMode);

            // -i expects an address after it, so with nothing left the parse reports a stop.
            Assert.True(new Options("FENTATIA").ParseArgs(new[] { "-i" }));
        }

        [Fact]
        public void HelpStopsTheStart()
        {
            Assert.True(new Options("FENTATIA").ParseArgs(new[] { "--help" }));
        }

        [Fact]
        public void TranslationModeIsKeptInDebugMode()
        {
            var options = new Options("FENTATIA");

            options.ParseArgs(new[] { "-d", "-t" });

            Assert.Equal(LocalizationNotFoundMode.ShowNotAvailableMsg, options.KeyNotFoundMode);
        }
    }
}
