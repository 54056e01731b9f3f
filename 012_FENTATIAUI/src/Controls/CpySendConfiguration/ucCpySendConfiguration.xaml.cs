/*
 * Code-behind for the send-configuration control: it exposes its DataContext as the view model and
 * holds constants shared by the view model and its step objects.
 */
namespace FENTATIA.UI.Controls.CpySendConfiguration
{
    using System.Windows.Controls;
    using System.Windows.Threading;
    using FENTATIA.UI.Common;

    /// <summary>
    /// Interaction logic for ucCpySendConfiguration.xaml
    /// </summary>
    public partial class UcCpySendConfiguration : UserControl
    {
        public UcCpySendConfiguration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the view model bound to the control.
        /// </summary>
        public UcCpySendConfigurationViewModel ViewModel
        {
            get
            {
                // Uses an `as` cast, so this returns null when the DataContext is unset or of
                // another type.
                return this.DataContext as UcCpySendConfigurationViewModel;
            }
        }
    }

    /// <summary>
    /// Constants defining the used icon on each activity.
    /// </summary>
    internal class Constants
    {
        /// <summary>
        /// These paths also serve as step state values. The view model writes them into
        /// CurrentStateImagePath, and the tooltip switch matches them exactly. STATE_BLOKEDWARNING
        /// has no case there, so it falls through to the Error label.
        /// </summary>
        public const string STATE_ERROR = "pack://application:,,,/UWP.UI;component/Resources/error.png";
        public const string STATE_WARNING = "pack://application:,,,/UWP.UI;component/Resources/warning.png";
        public const string STATE_BLOKEDWARNING = "pack://application:,,,/UWP.UI;component/Resources/blockedwarning.png";

        /// <summary>
        /// The step object's IsRotating compares against this same literal, so both must change
        /// together.
        /// </summary>
        public const string STATE_RUNNING = "pack://application:,,,/UWP.UI;component/Resources/progress.png";
        public const string STATE_COMPLETED = "pack://application:,,,/UWP.UI;component/Resources/enable.png";
        public const string STATE_TOBECOMPUTED = "pack://application:,,,/UWP.UI;component/Resources/progressBN.png";

        /// <summary>
        /// These become each step's StepKeyName.
        /// </summary>
        public const string ACT_Inizializing_Structure = "InizializingStructure";
        public const string ACT_Downloading_Configuration = "DownloadingConfiguration";
    }
}
