namespace FENTATIA.Common
{
    /// <summary>
    /// The connection values given on the command line (controller address, SFTP host and login),
    /// kept for the session as FeatureFlags keeps the feature switches.
    /// </summary>
    public class ConnectionSettings
    {
        private static string _controllerIpAddress;
        private static string _sftpHostname;
        private static string _sftpUser;
        private static string _sftpPassword;
        private static string _sftpDirectory;

        public string ControllerIpAddress => _controllerIpAddress;
        public string SftpHostname => _sftpHostname;
        public string SftpUser => _sftpUser;
        public string SftpPassword => _sftpPassword;
        public string SftpDirectory => _sftpDirectory;

        public void Build(FENTATIA.CmdLineOptions.CmdLineOptions commandLine)
        {
            _controllerIpAddress = commandLine.ControllerIpAddress;
            _sftpHostname = commandLine.SftpHostname;
            _sftpUser = commandLine.SftpUser;
            _sftpPassword = commandLine.SftpPassword;
            _sftpDirectory = commandLine.SftpDirectory;
        }
    }
}
