/*
 * Fixed names of the remote update layout: the version file, the updates folder, the UWP40_
 * release-folder prefix, the support_files folder, and the upgrader folder and executable, plus
 * connection defaults. Server joins PrefixUwpName with a full version string to name a release
 * folder. It uses VersionFileName for the remote file, the local copy and the upgrader's -j
 * argument.
 */
namespace FENTATIA.Model.WorkSpace.Upgrade
{
    public class SftpConstants
    {
        // FILES
        public const string VersionFileName = "versionHelperPro.json";
        public const string DirUpgraderSetup = "uwp_tool_upgrader";

        public const string PathUpdateFiles = "updates_pro";

        public const string PrefixUwpName = "UWP40_";
        public const string PrefixReleaseNotes = "release_notes_";
        public const string PrefixTermsConditions = "terms_and_conditions";
        public const string DirSupportFiles = "support_files";
        public const string UpgraderExeName = "UwpToolUpgrader.exe";

        // PATH
        public const int PortNumber = 22;
        public const int MinutesTimeOut = 4;

        public const string UserName = "sftpuser";
        public const string Password = "<SFTP_PASSWORD>";
        public const string HostName = "updates.example";
        
        public const string Directory = "html";
        public const string PathUwpToolUpgrader = "/html/updates_pro/uwp_tool_upgrader";
    }
}
