/*
 * Shared string constants for the download controls: pack URIs for the image shown for each step
 * state, and plain identifiers for six download steps.
 */
using System.Windows;

namespace FENTATIA.UI.Controls.Download
{
    public class Constants
    {
        /// <summary>
        /// Pack URIs with the application authority resolve to resources compiled into the named
        /// assembly, not to files on disk.
        /// </summary>
        public const string STATE_ERROR = "pack://application:,,,/UWP.UI;component/Resources/error.png";
        public const string STATE_WARNING = "pack://application:,,,/UWP.UI;component/Resources/warning.png";
        public const string STATE_RUNNING = "pack://application:,,,/UWP.UI;component/Resources/progress.png";
        public const string STATE_COMPLETED = "pack://application:,,,/UWP.UI;component/Resources/enable.png";
        public const string STATE_TOBECOMPUTED = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png";

        /// <summary>
        /// Because these are consts, their values are compiled into any assembly that uses them, so
        /// a change needs those assemblies rebuilt.
        /// </summary>
        public const string VALIDATINGCONFIGURATION = "ValidatingConfiguration";
        public const string DOWNLOADINGCONFIGURATION = "DownloadingConfiguration";
        public const string GATHERINGMISSINGINFO = "GatheringMissingInfo";
        public const string NETWORKPROGRAMMING = "NetworkProgramming";
        public const string EXTENDEDPROGRAMMING = "ExtendedProgramming";
        public const string RUNNINGCONFIGURATION = "RunningConfiguration";
      
    }
}
