using System;

using Mono.Options;

using ResourceLoader;

namespace FENTATIA.IDE.CmdLineOptions
{
    /// <summary>
    /// Helper class to provide command line options parsing
    /// </summary>
    public class CmdLineOptions
    {
        /// <summary>
        /// The flag set by -ta is stored as _isNotTestAutomation and read inverted here, so passing
        /// -ta makes IsTestAutomation return true.
        /// </summary>
        public bool IsTestAutomation => !_isNotTestAutomation;
        public bool DebugMode = false;
        public bool LogWriterFileEnabled = false;
        public LocalizationNotFoundMode KeyNotFoundMode = LocalizationNotFoundMode.KeyName;
        public ViewMode LocalizationViewMode = ViewMode.Localized;
        public string OpenFile;
        public string ImportSbpWebFile;
        private string ProgramName;
        public string ControllerIpAddress;

        private bool _isNotTestAutomation = true;

        /// <summary>
        /// Username for SFTP login
        /// </summary>
        public string SftpUserName { get; set; }
        
        /// <summary>
        /// Password for SFTP login
        /// </summary>
        public string SftpPassword { get; set; }

        /// <summary>
        /// Host for SFTP login
        /// </summary>
        public string SftpHostname { get; set; }

        /// <summary>
        /// Directory to look for update
        /// </summary>
        public string SftpDirectory { get; set; }
        
        /// <summary>
        /// Activate TestMode
        /// </summary>
        public bool TestMode = false;

        /// <summary>
        /// Activate Upgrader
        /// </summary>
        public bool UpgraderEnabled = false;

        /// <summary>
        /// SitePassword password management optimization
        /// </summary>
        public bool EnableSecurePasswords { get; set; }

        // Features
        public bool Feature0123 = true;
        /// <summary>
        /// Feature0123 is on by default, and -f0123 only sets it to true, so the command line
        /// cannot turn it off; Feature0124 is off unless -f0124 is given.
        /// </summary>
        public bool Feature0124 = false;

        /// <summary>
        /// With no program name given, the namespace is used as the name in help and error output.
        /// </summary>
        public CmdLineOptions(string programName = null)
        {
            if (string.IsNullOrEmpty(programName))
            {
                var type = typeof(CmdLineOptions);
                this.ProgramName = type.Namespace;
            }
            else
                this.ProgramName = programName;
        }
        /// <summary>
        /// Parse the args to setup the Program/App
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool ParseArgs(string[] args)
        {
            bool showHelp = false;

            // The numeric switches 1048 and 1049 act exactly like -d and -l, and both log switches
            // also turn on debug mode.
            var options = new OptionSet()
            {
                {"1048", "Activate debug mode", v => DebugMode = v != null},
                {"d|debug", "Activate debug mode", v => DebugMode = v != null},
                {"1049", "Activate log writing mode", v => LogWriterFileEnabled = DebugMode = v != null},
                {"l|log", "Activate log writing mode", v => LogWriterFileEnabled = DebugMode = v != null},
                {"k|showkeys", "Show localization keys instead of localized strings", v => LocalizationViewMode = ViewMode.Keys},
                {"f|file=", "Automatically open file", v => OpenFile = CheckFileExists(v)},
                {"sbpfile=", "Automatically import old SbpWeb file", v => ImportSbpWebFile = CheckFileExists(v)},
                {"h|help",  "Show this message", v => showHelp = v != null},
                {"t|translation", "Show missing localization keys and other useful things when translating the program", v => KeyNotFoundMode = LocalizationNotFoundMode.Tag},
                {"i|ipaddress=", "Controller IP Address", v => ControllerIpAddress = v},
                {"ta|testAutomation",  "Activate test automation", v => _isNotTestAutomation = v == null},
                {"tm|testMode",  "Activate test mode", v => TestMode = v != null},
                {"ug|upgrader",  "Activate upgrader", v => UpgraderEnabled = v != null},
                {"u|user=", u => SftpUserName = u},
                {"P|password=", p => SftpPassword = p},
                {"H|hostname=", h => SftpHostname = h},
                {"D|directory=", d => SftpDirectory = d},
                {"sp|enableSecurePasswords", "Activate secure password management", sp => EnableSecurePasswords = sp != null},
                {"f0123",  "Activate feature 0123", v => Feature0123 = v != null},
                {"f0124",  "Activate feature 0124 (project tree copy and paste)", v => Feature0124 = v != null},
            };

            try
            {
                options.Parse(args);

                // Debug mode shows missing localization keys as null instead of the key name,
                // unless -t has already chosen tag mode.
                if (DebugMode && KeyNotFoundMode == LocalizationNotFoundMode.KeyName)
                    KeyNotFoundMode = LocalizationNotFoundMode.NullValue;
            }
            catch (OptionException e)
            {
                Console.Write("{0}: ", ProgramName);
                Console.WriteLine(e.Message);
                Console.WriteLine("Try `{0} --help' for more information.", ProgramName);
                // Returns true when parsing fails or help was shown, telling the caller to stop;
                // false means startup may continue.
                return true; //there are args
            }

            if (showHelp)
            {
                ShowHelp(ProgramName, options);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Show the help
        /// </summary>
        /// <param name="programName"></param>
        /// <param name="options"></param>
        void ShowHelp(string programName, OptionSet options)
        {
            Console.WriteLine("Usage: {0} [OPTIONS]", programName);
            Console.WriteLine();
            Console.WriteLine("Options:");
            options.WriteOptionDescriptions(Console.Out);
        }


        /// <summary>
        /// Check if exists the file name provided in the arguments
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        string CheckFileExists(string filename)
        {
            // A path that does not exist becomes null, so OpenFile or ImportSbpWebFile stays unset
            // without any error message.
            if (System.IO.File.Exists(filename) == false)
                return null;

            return filename;
        }
    }
}
