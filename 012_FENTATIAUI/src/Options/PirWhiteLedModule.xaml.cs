/*
 * Provides a WPF editor panel for an OptionPirWhiteLedModule object. Bind accepts any IEditable
 * but attaches only that option type, making it the DataContext so the XAML bindings read and
 * write its values. It then shows or hides the LED intensity buttons and the alarm group according
 * to flags on the option. Label text and tooltips are localized once at construction, and Unbind
 * detaches the option again.
 */
using DevExpress.Xpf.Editors;
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Core;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Options
{
    public partial class PirWhiteLedModule : UserControl, IEditor
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Option being edited; null before the first bind and after Unbind, and exposed through
        /// BoundElement.
        /// </summary>
        private OptionPirWhiteLedModule _currentOption;

        public PirWhiteLedModule()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the named controls it writes to exist only
            // once the XAML is loaded.
            LocalizeComponent();
        }

        public IEditable BoundElement => _currentOption;

        /// <summary>
        /// Clearing DataContext as well as the field stops the XAML bindings from writing further
        /// edits into the released option.
        /// </summary>
        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
        }

        public void Bind(IEditable objToEdit)
        {
            // Any other type, null included, leaves the current binding untouched and only logs a
            // warning.
            if (objToEdit is OptionPirWhiteLedModule option)
            {
                BindOption(option);
                return;
            }
            Logger.Warn("DimmerModule: richiesto bind di elemento non di tipo opzione.");
        }

        public void BindOption(OptionPirWhiteLedModule optionDimModule)
        {
            // The field must be set before UpdateVisibilityForRevision, which reads it; a null
            // argument therefore fails there with a NullReferenceException.
            _currentOption = optionDimModule;
            DataContext = optionDimModule;
            UpdateVisibilityForRevision();
        }

        public event System.EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Sets each label's Content and each toggle's ToolTip from the matching UILabels entry
        /// through Localize.
        /// </summary>
        private void LocalizeComponent()
        {
            lblpirPulses.Content = UILabels.PulsesNumberIPresence.Localize();
            lblPresenceWindow.Content = UILabels.TimeWindowPresence.Localize();
            lblPresenceThreshold.Content = UILabels.SensitivityPresence.Localize();
            lblpirPulses1.Content = UILabels.PulsesNumberIMovment.Localize();
            lblPresenceWindow1.Content = UILabels.TimeWindowMovment.Localize();
            lblPresenceThreshold1.Content = UILabels.SensitivityMovment.Localize();
            tbPresenceA.ToolTip = UILabels.AModePresence.Localize();
            tbPresenceB.ToolTip = UILabels.BModePresence.Localize();
            tbMovementA.ToolTip = UILabels.AModeMovment.Localize();
            tbMovementB.ToolTip = UILabels.BModeMovment.Localize();

            lblWhiteLedOtions.Content = UILabels.WhiteLed.Localize();
            tbwhiteLedNone.ToolTip = UILabels.WhiteLedOff.Localize();
            tbwhiteLedGuideLight.ToolTip = UILabels.WhiteLedGuideLight.Localize();
            tbwhiteLedPresence.ToolTip = UILabels.WhiteLedPresence.Localize();
            tbwhiteLedMovment.ToolTip = UILabels.WhiteLedMovment.Localize();

            tbAlarmA.ToolTip = UILabels.AModeAlarm.Localize();
            tbAlarmB.ToolTip = UILabels.BModeAlarm.Localize();
            lblAlarmWindow.Content = UILabels.TimeWindowAlarm.Localize();
            lblAlarmThreshold.Content = UILabels.SensitivityAlarm.Localize();
            lblpirPulsesAlarm.Content = UILabels.PulsesNumberIAlarm.Localize();
            labelMovementOpt.Content = UILabels.MovementOptions.Localize();
            labelPresenceOpt.Content = UILabels.PresenceOptions.Localize();
            labelAlarmOpt.Content = UILabels.AlarmOptions.Localize();

            labelLedOpt.Content = UILabels.LedOptions.Localize();
            lblLedIntensity.Content = UILabels.LedIntensity.Localize();
            tbLowIntensity.ToolTip = UILabels.LowIntensity.Localize();
            tbHighIntensity.ToolTip = UILabels.HighIntensity.Localize();
            tbAutoIntensity.ToolTip = UILabels.AutoIntensity.Localize();
        }

        /// <summary>
        /// Collapsed rather than Hidden, so a disabled control also gives up its layout space.
        /// Every bind recomputes all five controls, so binding an option with IsAlarmOptionEnabled
        /// true after one with it false shows grbBoxAlarm again.
        /// </summary>
        private void UpdateVisibilityForRevision()
        {
            tbAutoIntensity.Visibility = _currentOption.IsAutoIntensityEnabled ?
               System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            tbHighIntensity.Visibility = _currentOption.IsHighIntensityEnabled ?
                System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            tbLowIntensity.Visibility = _currentOption.IsLowIntensityEnabled ?
                System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            lblLedIntensity.Visibility = _currentOption.IsHighIntensityEnabled ?
               System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            grbBoxAlarm.Visibility = _currentOption.IsAlarmOptionEnabled ?
               System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        /// <summary>
        /// Every action is ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }
    }
}
