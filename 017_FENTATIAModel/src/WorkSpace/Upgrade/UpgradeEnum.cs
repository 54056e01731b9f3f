/*
 * Lists the stages Server reports while checking for and installing an upgrade, and maps each to
 * display text. GetStepTxt returns the matching Keys.Application.About.State entry, so a new Step
 * needs its own case there.
 */
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.Model.WorkSpace.Upgrade
{
    public class UpgradeEnum
    {

        /// <summary>
        /// Check passes through GettingVersion, ComparingVersion and GettingReleaseNote, ending in
        /// UpToDate, NewVersion or an error step. StartUpgrader passes through GettingInstaller and
        /// RunningInstaller, ending in ErrorInstaller or InstallerReady. Only Idle has an explicit
        /// value, 0; the rest count upward in declaration order.
        /// </summary>
        public enum Step
        {
            Idle = 0,             // Step.Idle,
            GettingVersion,       // Step.GettingVersion,
            ComparingVersion,     // Step.ComparingVersion,
            GettingReleaseNote,   // Step.GettingReleaseNote,
            UpToDate,             // Step.UpToDate,
            NewVersion,           // Step.NewVersion,
            ErrorFileJson,        // Step.ErrorFileJson,
            ErrorReleaseNote,     // Step.ErrorReleaseNote,
            GettingInstaller,     // Step.GettingInstaller,
            RunningInstaller,     // Step.RunningInstaller,
            ErrorInstaller,       // Step.ErrorInstaller,
            InstallerReady        // Step.InstallerReady            
        }

        public static string GetStepTxt(Step s)
        {
            switch (s)
            {
                // Idle maps to an empty string rather than to a key.
                case Step.Idle:
                    return "";

                case Step.GettingVersion:
                    return Keys.Application.About.State.GettingVersion;

                case Step.ComparingVersion:
                    return Keys.Application.About.State.ComparingVersion;

                case Step.GettingReleaseNote:
                    return Keys.Application.About.State.GettingReleaseNote;

                case Step.UpToDate:
                    return Keys.Application.About.State.UpToDate;

                case Step.NewVersion:
                    return Keys.Application.About.State.NewVersion;

                case Step.ErrorFileJson:
                    return Keys.Application.About.State.ErrorFileJson;

                case Step.ErrorReleaseNote:
                    return Keys.Application.About.State.ErrorReleaseNote;

                case Step.GettingInstaller:
                    return Keys.Application.About.State.GettingInstaller;

                case Step.RunningInstaller:
                    return Keys.Application.About.State.RunningInstaller;

                case Step.ErrorInstaller:
                    return Keys.Application.About.State.ErrorInstaller;

                case Step.InstallerReady:
                    return Keys.Application.About.State.InstallerReady;
            }

            // Reached only by a value outside the declared members, such as a cast int, which
            // yields the literal unknown.
            return "unknown";
        }
    }

}
