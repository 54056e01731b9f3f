/*
 * Reads the program's command-line arguments with Mono.Options into public fields and properties
 * that other code reads after startup. The constructor only sets the name used in error and usage
 * messages. ParseArgs is then called with the raw arguments, and each option's callback fills its
 * field as that option is met. After parsing, debug mode changes the localization not-found mode
 * unless a translation option already set it. A true result means an error or the help text was
 * printed and the caller should stop.
 */
using System;
using System.IO;
using FENTATIA.Localization;
using Mono.Options;

namespace FENTATIA.CmdLineOptions
{
    public class CmdLineOptions
    {
        public bool DebugMode;
        public bool LogWriterFileEnabled;
        public ViewMode LocalizationViewMode;
        public LocalizationNotFoundMode KeyNotFoundMode = LocalizationNotFoundMode.Default;
        public string OpenFile;
        public string ImportSxWebFile;
        private readonly string ProgramName;
        public string ControllerIpAddress;
        /// <summary>
        /// Stored inverted, so IsTestAutomation stays false unless "ta" or "testAutomation" is
        /// passed, which makes the callback store false here.
        /// </summary>
        private bool _isNotTestAutomation = true;
        public bool TestMode;
        public bool IsTestAutomation => !_isNotTestAutomation;
        public string SftpUser { get; set; }
        public string SftpPassword { get; set; }
        public string SftpHostname { get; set; }
        public string SftpDirectory { get; set; }
        public int TimeoutFallbackTlsConnection { get; set; }
        public bool ParkHelp { get; set; }

        public CmdLineOptions(string programName = null)
        {
            // A null or empty name falls back to the type's namespace text,
            // "FENTATIA.CmdLineOptions".
            if (string.IsNullOrEmpty(programName))
            {
                Type type = typeof(CmdLineOptions);
                ProgramName = type.Namespace; // this gets the current namespace
            }
            else
            {
                ProgramName = programName;
            }
        }

        #region ParseArgs

        public bool ParseArgs(string[] args)
        {
            bool showHelp = false;
            // In each prototype, "|" separates aliases and a trailing "=" means the option needs a
            // value. The numeric names duplicate the debug and log switches, and the log switches
            // also turn on DebugMode, so the fallback below applies to them too.
            OptionSet options = new OptionSet {
                { "1048", "Activate debug mode",   v => DebugMode = v != null },
                { "d|debug", "Activate debug mode",   v => DebugMode = v != null },
                { "1049", "Activate log writing mode",    v => LogWriterFileEnabled = DebugMode = v != null },
                { "l|log", "Activate log writing mode",   v => LogWriterFileEnabled = DebugMode = v != null },
                { "k|showkeys", "Show localization keys instead of localized strings", v => LocalizationViewMode = ViewMode.FullKeys },
                { "f|file=", "Automatically open file",   v => OpenFile = CheckFileExists(v) },
                { "sxfile=", "Automatically import old SxWeb file",   v => ImportSxWebFile = CheckFileExists(v) },
                { "h|help", "Show this message", v => showHelp = v != null },
                {
                    "t|translation", "Show missing localization keys and other useful things when translating the program",
                    v => KeyNotFoundMode = LocalizationNotFoundMode.ShowNotAvailableMsg
                },
                { "i|ipaddress=", "Controller IP Address", v => ControllerIpAddress = v },
                // Used only by test automation
                { "ta|testAutomation", "Activate test automation",   v => _isNotTestAutomation = v == null },
                { "tm|testMode", "Activate test mode",   v => TestMode = v != null },
                { "u|user=", u => SftpUser = u },
                { "P|password=", p => SftpPassword = p },
                { "H|hostname=", h => SftpHostname = h },
                { "D|directory=", d => SftpDirectory = d },
                { "tlsTimeout=", "Timeout fallback tls connection", t => TimeoutFallbackTlsConnection = Convert.ToInt32(t) },
                { "parkhelp", "managed parkhelp display", p => ParkHelp = p != null }
            };

            try
            {
                // parse the command line
                options.Parse(args);

                // If -d is used and -t is not given, the not-found mode is switched from its default
                if (DebugMode && KeyNotFoundMode == LocalizationNotFoundMode.Default)
                {
                    // For example, "-d" alone gives FallbackToEnglish, while "-d -t" keeps
                    // ShowNotAvailableMsg because "-t" already moved the mode away from Default.
                    KeyNotFoundMode = LocalizationNotFoundMode.FallbackToEnglish;
                }
            }
            catch (OptionException e)
            {
                Console.Write("{0}: ", ProgramName);
                Console.WriteLine(e.Message);
                Console.WriteLine("Try `{0} --help' for more information.", ProgramName);
                // Errors return true just like help, so the caller treats both as "do not start
                // normally".
                return true;
            }

            if (showHelp)
            {
                ShowHelp(ProgramName, options);
                return true;
            }

            // False means parsing succeeded without help, and the filled fields are ready to use.
            return false;
        }

        #endregion

        #region ShowHelp

        private void ShowHelp(string programName, OptionSet options)
        {
            Console.WriteLine("Usage: {0} [OPTIONS]", programName);
            Console.WriteLine();
            Console.WriteLine("Options:");
            // Each registered prototype is printed with its description text; the SFTP options
            // were added without one.
            options.WriteOptionDescriptions(Console.Out);
        }

        #endregion

        #region CheckFileExists

        private static string CheckFileExists(string filename)
        {
            // A missing path is stored as null rather than raising an error, so a null OpenFile or
            // ImportSxWebFile covers both "not given" and "not found".
            return File.Exists(filename) ? filename : null;
        }

        #endregion
    }
}
